/*
 * Runs a set of rule checks over an array of task records, each scanning the records whose rule
 * number equals strRuleNum in groups of adjacent records. The check methods sort the array first
 * (0207040001 only when cIsSort is 'Y'). Within each group they add up daily quantity times
 * execution frequency, or execution counts, and when the next record starts a new group they
 * compare the finished group with its limits. Over-limit records are trimmed in place, or reported
 * through tr_expert_jrnae_jojung_insert, tr_expert_jrnae_apit_rtn or tr_expert_jrnae_msg with a
 * result code. Every scan past the array's end reads a new S_TASK as an end marker, so the
 * group-closing code runs once more for the last group before the rule-number test breaks out.
 * tr_Expert_lm_double_check serves only the first check, choosing 'Y' or 'X' for its inserts.
 */
using System;
using System.Collections;

namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// Enforces a limit of 1 per group of records sharing a division code, with B3120 and C3825
		/// counted together as one group. When the next record opens a new group, the finished
		/// group is handled by its mix of clause classes: the whole group is reported, items are
		/// trimmed against a group total, or items are trimmed against a total for each sequence
		/// number.
		/// </summary>
		private int tr_expert_check_0207010001(S_TASK[] sPrmTaskArr)
		{
			string cPairDivCd = "";
			int nOneIbwonCnt = 0;
			int nInpatientCnt = 0;
			int nOtherClsCnt = 0;
			int nScanIdx = 0;
			int nCls1Cnt = 0;
			int nSeqOneIbwonCnt = 0;
			int nSeqQtyLimit = 0;
			int nGroupQtyLimit = 0;
			double dFreqOnlyTotal = 0.0;
			double dRunQty = 0.0;
			double dPairQtyTotal = 0.0;
			double dItemQty = 0.0;
			double dGroupQty = 0.0;
			string cWalkSeqNo = "".PadRight(5);
			string cGroupDivCd = "";
			string sFetchVal = string.Empty;
			dGroupQty = 0.0;
			dFreqOnlyTotal = 0.0;
			nCls1Cnt = nTaskCnt;
			// Groups are found only by a change between consecutive records, so records of one
			// rule and code must be adjacent after this mode-3 sort to form a single group.
			tr_expert_process_sort(sPrmTaskArr, ref nCls1Cnt, 3);
			int nGroupStartIdx = nScanIdx = 0;
			S_TASK sScanTask = sPrmTaskArr[nScanIdx];
			S_TASK sGroupStartTask = sPrmTaskArr[nGroupStartIdx];
			// Both counts are taken once for the whole array and reused for every group.
			nOneIbwonCnt = tr_expert_one_ibwon("ALL");
			nInpatientCnt = tr_expert_sujin_io_count("1");
			nGroupQtyLimit = 1;
			while (true)
			{
				if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0 || (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, cGroupDivCd, 5) != 0 && TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, cPairDivCd, 5) != 0))
				{
					// A group whose two sums are both zero, such as one holding only zero-quantity
					// records, is skipped with no check.
					if (dGroupQty + dFreqOnlyTotal != 0.0)
					{
						// nGroupQtyLimit is the limit of 1 unit for the whole group, e.g. totals of 1.5 in
						// one group go over it by 0.5.
						if (dGroupQty > nGroupQtyLimit)
						{
							// A group mixing clause class '1' records with other classes is
							// reported as a whole from its first record, and nothing in it is
							// trimmed.
							if (nOtherClsCnt > 0 && nCls1Cnt > 0)
							{
								tr_expert_jrnae_apit_rtn(sPrmTaskArr, nGroupStartIdx, cWalkSeqNo, "ALL", "A", 0.0, "02070102", "B", "X");
							}
							else if (nCls1Cnt > 0 && nOtherClsCnt == 0)
							{
								if (nOneIbwonCnt > 0 || nInpatientCnt > 1)
								{
									S_TASK sWalkTask = sGroupStartTask;
									int nWalkIdx = nGroupStartIdx;
									nSeqOneIbwonCnt = 0;
									cWalkSeqNo = "";
									TrFuncs.StrNCpy(ref cWalkSeqNo, sWalkTask.sItem.cSpecSeqNo, 5);
									while (true)
									{
										if (TrFuncs.StrNCmp(sWalkTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sWalkTask.sItem.cDivCd, cGroupDivCd, 5) != 0)
										{
											if (TrFuncs.StrNCmp(sWalkTask.cRuleNo, strRuleNum, 10) != 0)
											{
												break;
											}
											TrFuncs.StrNCpy(ref cWalkSeqNo, sWalkTask.sItem.cSpecSeqNo, 5);
											nSeqOneIbwonCnt = tr_expert_one_ibwon(cWalkSeqNo);
										}
										nWalkIdx++;
										if (nWalkIdx >= sPrmTaskArr.Length)
										{
											break;
										}
										sWalkTask = sPrmTaskArr[nWalkIdx];
									}
								}
								else
								{
									S_TASK sWalkTask = sGroupStartTask;
									int nWalkIdx = nGroupStartIdx;
									dRunQty = (dItemQty = 0.0);
									// This walk follows only cGroupDivCd, so it stops at the first
									// record carrying the paired code, for example a C3825 record
									// after B3120 records, even though the scan counted that
									// record in the group.
									while (TrFuncs.StrNCmp(sWalkTask.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(sWalkTask.sItem.cDivCd, cGroupDivCd, 5) == 0)
									{
										if (tr_expert_special_fetch(sWalkTask, "JS005", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS006", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS007", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS008", 'L', ref sFetchVal) == 'Y' || (TrPublic.loginInfo.iUseGubun == 3 && sWalkTask.sItem.cDivTypeCd == "1"))
										{
											// Frequency-only items add just their execution
											// frequency, matching how the scan counted them into
											// dFreqOnlyTotal.
											dRunQty += sWalkTask.sItem.lMdcnExecFreq;
										}
										else
										{
											dRunQty += sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq;
										}
										dItemQty = sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq;
										// dRunQty is a running total, so only the item that first
										// pushes it over the limit, and items after it, are
										// reduced.
										if (dRunQty > nGroupQtyLimit)
										{
											// Example with a limit of 1 and item amounts 0.5, 0.75
											// and 0.5: the run goes 0.5, then 1.25 with excess
											// 0.25, so the second item keeps frequency 1 and a
											// daily quantity of 0.5. The run then reaches 1.75
											// with excess 0.75, which is more than 0.5, so the
											// third item's frequency becomes 0.
											double dExcessQty = dRunQty - nGroupQtyLimit;
											// The 1 or 0 returned here picks 'Y' or 'X' as the
											// last argument of the insert below.
											int nMultiSeq = tr_Expert_lm_double_check(sPrmTaskArr, nGroupStartIdx, sWalkTask.sItem.cDivCd);
											if (dExcessQty > sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq)
											{
												// S_TASK is a class, so this changes the record in
												// the array, which the outer loop and the later
												// records see.
												sWalkTask.sItem.lMdcnExecFreq = 0L;
												tr_expert_jrnae_jojung_insert(sWalkTask, "02070101", "B", (nMultiSeq == 0) ? "X" : "Y");
											}
											else
											{
												sWalkTask.sItem.lMdcnExecFreq = 1L;
												sWalkTask.sItem.fDdMqtyExecFreq = dItemQty - dExcessQty;
												tr_expert_jrnae_jojung_insert(sWalkTask, "02070101", "B", (nMultiSeq == 0) ? "X" : "Y");
											}
										}
										nWalkIdx++;
										if (nWalkIdx >= sPrmTaskArr.Length)
										{
											break;
										}
										sWalkTask = sPrmTaskArr[nWalkIdx];
									}
								}
							}
							else
							{
								// With no clause class '1' records, the same trimming walk runs
								// without the one_ibwon and inpatient tests.
								S_TASK sWalkTask = sGroupStartTask;
								int nWalkIdx = nGroupStartIdx;
								dRunQty = (dItemQty = 0.0);
								while (TrFuncs.StrNCmp(sWalkTask.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(sWalkTask.sItem.cDivCd, cGroupDivCd, 5) == 0)
								{
									if (tr_expert_special_fetch(sWalkTask, "JS005", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS006", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS007", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS008", 'L', ref sFetchVal) == 'Y' || (TrPublic.loginInfo.iUseGubun == 3 && sWalkTask.sItem.cDivTypeCd == "1"))
									{
										dRunQty += sWalkTask.sItem.lMdcnExecFreq;
									}
									else
									{
										dRunQty += sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq;
									}
									dItemQty = sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq;
									if (dRunQty > nGroupQtyLimit)
									{
										double dExcessQty = dRunQty - nGroupQtyLimit;
										int nMultiSeq = tr_Expert_lm_double_check(sPrmTaskArr, nGroupStartIdx, sWalkTask.sItem.cDivCd);
										if (dExcessQty > sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq)
										{
											sWalkTask.sItem.lMdcnExecFreq = 0L;
											tr_expert_jrnae_jojung_insert(sWalkTask, "02070101", "B", (nMultiSeq == 0) ? "X" : "Y");
										}
										else
										{
											sWalkTask.sItem.lMdcnExecFreq = 1L;
											sWalkTask.sItem.fDdMqtyExecFreq = dItemQty - dExcessQty;
											tr_expert_jrnae_jojung_insert(sWalkTask, "02070101", "B", (nMultiSeq == 0) ? "X" : "Y");
										}
									}
									nWalkIdx++;
									if (nWalkIdx >= sPrmTaskArr.Length)
									{
										break;
									}
									sWalkTask = sPrmTaskArr[nWalkIdx];
								}
							}
						}
						else
						{
							// Reached when dGroupQty is at most 1 while dFreqOnlyTotal makes the
							// group's sum nonzero.
							S_TASK sWalkTask = sGroupStartTask;
							int nWalkIdx = nGroupStartIdx;
							dItemQty = (dRunQty = 0.0);
							cWalkSeqNo = "";
							// This branch resets the running total for each new cSpecSeqNo, so the
							// limit of nSeqQtyLimit = 1 applies per sequence number rather than per group.
							while (TrFuncs.StrNCmp(sWalkTask.sItem.cDivCd, cGroupDivCd, 5) == 0)
							{
								// A change of rule number ends the walk, and a new sequence number
								// restarts the running total; a change of division code ends it
								// through the loop condition.
								if (TrFuncs.StrNCmp(sWalkTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sWalkTask.sItem.cSpecSeqNo, cWalkSeqNo, 5) != 0)
								{
									if (TrFuncs.StrNCmp(sWalkTask.cRuleNo, strRuleNum, 10) != 0)
									{
										break;
									}
									TrFuncs.StrNCpy(ref cWalkSeqNo, sWalkTask.sItem.cSpecSeqNo, 5);
									nSeqQtyLimit = 1;
									nSeqOneIbwonCnt = tr_expert_one_ibwon(cWalkSeqNo);
									dRunQty = 0.0;
								}
								if (tr_expert_special_fetch(sWalkTask, "JS005", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS006", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS007", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sWalkTask, "JS008", 'L', ref sFetchVal) == 'Y' || (TrPublic.loginInfo.iUseGubun == 3 && sWalkTask.sItem.cDivTypeCd == "1"))
								{
									dRunQty += sWalkTask.sItem.lMdcnExecFreq;
								}
								else
								{
									dRunQty += sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq;
								}
								dItemQty = sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq;
								// Trimming happens only when the sequence number's clause class is
								// '2' or tr_expert_one_ibwon gives 0 for it. Otherwise the total
								// still grows, but no record is changed. Example: two items of 0.6
								// under one number reach 1.2, so the second keeps frequency 1 and
								// a daily quantity of 0.4.
								if (tr_Expert_ge_clause_cls(cWalkSeqNo) == '2' || nSeqOneIbwonCnt == 0)
								{
									if (dRunQty > nSeqQtyLimit)
									{
										double dExcessQty = dRunQty - nSeqQtyLimit;
										if (dExcessQty > sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq)
										{
											sWalkTask.sItem.lMdcnExecFreq = 0L;
											tr_expert_jrnae_jojung_insert(sWalkTask, "02070101", "B", "X");
										}
										else
										{
											sWalkTask.sItem.lMdcnExecFreq = 1L;
											sWalkTask.sItem.fDdMqtyExecFreq = dItemQty - dExcessQty;
											tr_expert_jrnae_jojung_insert(sWalkTask, "02070101", "B", "X");
										}
									}
								}
								nWalkIdx++;
								if (nWalkIdx >= sPrmTaskArr.Length)
								{
									break;
								}
								sWalkTask = sPrmTaskArr[nWalkIdx];
							}
						}
					}
					// Only after the finished group is handled does a foreign rule number, or the
					// end marker, stop the scan.
					if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					TrFuncs.StrNCpy(ref cGroupDivCd, sScanTask.sItem.cDivCd, 5);
					// B3120 and C3825 pair with each other, and any other code pairs with itself,
					// so the test at the loop's top then splits groups on that one code.
					if (TrFuncs.StrNCmp(cGroupDivCd, "B3120", 5) == 0)
					{
						TrFuncs.StrNCpy(ref cPairDivCd, "C3825", 5);
					}
					else if (TrFuncs.StrNCmp(cGroupDivCd, "C3825", 5) == 0)
					{
						TrFuncs.StrNCpy(ref cPairDivCd, "B3120", 5);
					}
					else
					{
						TrFuncs.StrNCpy(ref cPairDivCd, sScanTask.sItem.cDivCd, 5);
					}
					sGroupStartTask = sScanTask;
					nGroupStartIdx = nScanIdx;
					// All sums and class counts restart here, so nothing carries over from one
					// group to the next.
					dGroupQty = (dFreqOnlyTotal = (dPairQtyTotal = 0.0));
					nCls1Cnt = (nOtherClsCnt = 0);
				}
				// Records whose daily quantity times frequency is zero or less are left out of
				// every sum and class count.
				if (sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq > 0.0)
				{
					if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "B3120", 5) == 0 || TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3825", 5) == 0)
					{
						if (tr_expert_special_fetch(sScanTask, "JS005", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS006", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS007", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS008", 'L', ref sFetchVal) == 'Y' || (TrPublic.loginInfo.iUseGubun == 3 && sScanTask.sItem.cDivTypeCd == "1"))
						{
							// Items with a JS005 to JS008 flag, or a type-1 item under use mode 3,
							// count by execution frequency only, in dFreqOnlyTotal, and not by daily
							// quantity times frequency.
							dFreqOnlyTotal += (int)sScanTask.sItem.lMdcnExecFreq;
						}
						else
						{
							dGroupQty += sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq;
							dPairQtyTotal += sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq;
						}
					}
					else
					{
						dGroupQty += sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq;
					}
					// Clause class '1' items are counted in nCls1Cnt and all others in nOtherClsCnt; the mix
					// of the two decides which of the three branches above is used.
					if (tr_Expert_ge_clause_cls(sScanTask.sItem.cSpecSeqNo) == '1')
					{
						nCls1Cnt++;
					}
					else
					{
						nOtherClsCnt++;
					}
				}
				nScanIdx++;
				// Past the last element, a new S_TASK serves as the end marker that closes the
				// final group.
				if (nScanIdx >= sPrmTaskArr.Length)
				{
					sScanTask = new S_TASK();
				}
				else
				{
					sScanTask = sPrmTaskArr[nScanIdx];
				}
			}
			return 0;
		}

		/// <summary>
		/// Walks forward from iPrmTaskArr while the rule number matches that of the starting
		/// record. It collects each distinct sequence number of records whose division code matches
		/// cCode, joined with '|'. It returns 1 once the list reaches 10 by TrFuncs.LenX, and 0
		/// otherwise.
		/// </summary>
		private int tr_Expert_lm_double_check(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string cCode)
		{
			string cFirstRuleNo = "";
			string cSeqNoList = "";
			S_TASK sScanTask = sPrmTaskArr[iPrmTaskArr];
			TrFuncs.StrNCpy(ref cFirstRuleNo, sScanTask.cRuleNo, 10);
			do
			{
				// The division code is compared over 9 characters, and duplicates are found by a
				// substring search in the joined list.
				if (TrFuncs.StrNCmp(cCode, sScanTask.sItem.cDivCd, 9) == 0 && cSeqNoList.IndexOf(sScanTask.sItem.cSpecSeqNo) == -1)
				{
					TrFuncs.StrCat(ref cSeqNoList, sScanTask.sItem.cSpecSeqNo);
					TrFuncs.StrCat(ref cSeqNoList, "|");
				}
				iPrmTaskArr++;
				if (iPrmTaskArr >= sPrmTaskArr.Length)
				{
					sScanTask = new S_TASK();
				}
				else
				{
					sScanTask = sPrmTaskArr[iPrmTaskArr];
				}
			}
			while (TrFuncs.StrNCmp(sScanTask.cRuleNo, cFirstRuleNo, 10) == 0);
			if (TrFuncs.LenX(cSeqNoList) >= 10)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Checks execution counts for groups of records by rule, division code and sequence
		/// number. Each group is compared either with an overall limit from tr_expert_week_chk or
		/// with per-slot limits, depending on whether its sequence number falls in the first part
		/// of the sorted slot list.
		/// </summary>
		private int tr_expert_check_0207020001(S_TASK[] sPrmTaskArr)
		{
			int i;
			int nSlotEnd = 0;
			int nSlotStart = 0;
			int nSeqCnt = 0;
			int nTailSeqCnt = 0;
			int nWeekTotalLimit = 0;
			int[] nSeqExecCnt = new int[31];
			int[] nSeqLimit = new int[31];
			string[] cSeqNoArr = new string[31];
			char cOverFlag = 'N';
			S_TASK sScanTask;
			int nScanIdx = 0;
			string cItemSeqNo = string.Empty;
			string cGroupDivCd = string.Empty;
			string cGroupSeqNo = "".PadRight(5);
			string cInRangeList = "";
			int nGroupExecCnt = 0;
			nSeqExecCnt = new int[31];
			nSeqLimit = new int[31];
			cSeqNoArr = new string[31];
			for (int j = 0; j < 31; j++)
			{
				nSeqExecCnt[j] = 0;
				nSeqLimit[j] = 0;
				cSeqNoArr[j] = "";
			}
			cInRangeList = "";
			nGroupExecCnt = 0;
			nTailSeqCnt = nTaskCnt;
			// The value the mode-2 sort leaves in nTailSeqCnt sets how many of the last slots lie
			// outside the in-range list.
			tr_expert_process_sort(sPrmTaskArr, ref nTailSeqCnt, 2);
			int nGroupStartIdx = nScanIdx = 0;
			sScanTask = sPrmTaskArr[nScanIdx];
			// Each distinct sequence number is stored once, up to the 31 slots of cSeqNoArr.
			for (int k = 0; k < sPrmTaskArr.Length && nSeqCnt < 31; k++)
			{
				cItemSeqNo = sPrmTaskArr[k].sItem.cSpecSeqNo;
				if (Array.IndexOf(cSeqNoArr, cItemSeqNo, 0, nSeqCnt) == -1)
				{
					cSeqNoArr[nSeqCnt++] = cItemSeqNo;
				}
			}
			// nSeqLimit goes in with the slot count in element 0 and 2 in element 1. The slot loop
			// below reads nSeqLimit[i] as each slot's limit, so the limits are whatever
			// tr_expert_week_chk leaves in the array.
			nSeqLimit[0] = nSeqCnt;
			nSeqLimit[1] = 2;
			nWeekTotalLimit = tr_expert_week_chk(cSeqNoArr, nSeqLimit);
			// The first nSeqCnt - nTailSeqCnt sequence numbers make the in-range list; a group whose
			// sequence number is in it is checked against the overall total nWeekTotalLimit, and any other
			// group against each slot's limit.
			for (i = 0; i < nSeqCnt - nTailSeqCnt; i++)
			{
				TrFuncs.StrCat(ref cInRangeList, cSeqNoArr[i]);
				TrFuncs.StrCat(ref cInRangeList, "|");
			}
			while (true)
			{
				// Every record whose sequence number is outside cInRangeList starts a new group,
				// even when its rule and code match the current group.
				if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, cGroupDivCd, 5) != 0 || cInRangeList.IndexOf(sScanTask.sItem.cSpecSeqNo) == -1)
				{
					// A record that opens a group with rule number 0207020002, and gets no 'Y'
					// from tr_expert_sang_exists_check, receives its own 02070202 insert.
					if (sScanTask.sItem != null && sScanTask.cRuleNo.Trim() == "0207020002" && tr_expert_sang_exists_check(sScanTask, "0207020001", "I", "X") != 'Y')
					{
						tr_expert_jrnae_jojung_insert(sScanTask, "02070202", "B", "X");
					}
					if (nGroupExecCnt != 0)
					{
						// Example: with nSeqCnt 5 and nTailSeqCnt 2, an in-range group checks
						// slots 0 to 2 and any other group checks slots 3 and 4.
						if (cInRangeList.IndexOf(cGroupSeqNo) != -1)
						{
							// A total over the overall limit nWeekTotalLimit flags the whole group; otherwise
							// each slot in range is compared with its own limit.
							if (nGroupExecCnt > nWeekTotalLimit)
							{
								cOverFlag = 'Y';
							}
							nSlotStart = 0;
							nSlotEnd = nSeqCnt - nTailSeqCnt;
						}
						else
						{
							nSlotStart = nSeqCnt - nTailSeqCnt;
							nSlotEnd = nSeqCnt;
						}
						if (cOverFlag == 'N')
						{
							for (i = nSlotStart; i < nSlotEnd; i++)
							{
								if (nSeqExecCnt[i] > nSeqLimit[i])
								{
									// For an out-of-range group, each slot over its limit calls
									// tr_expert_jrnae_apit_rtn separately, so two such slots give
									// two calls. An in-range group only sets the flag.
									if (cInRangeList.IndexOf(cGroupSeqNo) == -1)
									{
										tr_expert_jrnae_apit_rtn(sPrmTaskArr, nGroupStartIdx, cGroupSeqNo, "ALL", "A", 0.0, "02070201", "B", "X");
									}
									else
									{
										cOverFlag = 'Y';
									}
								}
							}
						}
						if (cOverFlag == 'Y')
						{
							// A flagged group gets a single insert, made on its first record.
							tr_expert_jrnae_jojung_insert(sPrmTaskArr[nGroupStartIdx], "02070201", "B", "X");
						}
					}
					if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					// Starting a new group clears the per-slot counts in nSeqExecCnt but keeps the
					// limits in nSeqLimit.
					nGroupStartIdx = nScanIdx;
					TrFuncs.StrNCpy(ref cGroupDivCd, sScanTask.sItem.cDivCd, 5);
					TrFuncs.StrNCpy(ref cGroupSeqNo, sScanTask.sItem.cSpecSeqNo, 5);
					nGroupExecCnt = 0;
					nSeqExecCnt = new int[31];
					for (int nSlot = 0; nSlot < 31; nSlot++)
					{
						nSeqExecCnt[nSlot] = 0;
					}
					cOverFlag = 'N';
				}
				if (sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq > 0.0)
				{
					// The frequency is added both to the group total and to every slot whose
					// number matches the record's first 5 characters.
					nGroupExecCnt += (int)sScanTask.sItem.lMdcnExecFreq;
					for (i = 0; i < nSeqCnt; i++)
					{
						if (TrFuncs.StrNCmp(cSeqNoArr[i], sScanTask.sItem.cSpecSeqNo, 5) == 0)
						{
							nSeqExecCnt[i] += (int)sScanTask.sItem.lMdcnExecFreq;
						}
					}
				}
				nScanIdx++;
				if (nScanIdx >= sPrmTaskArr.Length)
				{
					sScanTask = new S_TASK();
				}
				else
				{
					sScanTask = sPrmTaskArr[nScanIdx];
				}
			}
			return 0;
		}

		/// <summary>
		/// Works like the 0207020001 check, with 3 in place of 2 in nSeqLimit[1]. It takes its slot
		/// list from the sort's return value and closes a group only when the rule number changes.
		/// </summary>
		private int tr_expert_check_0207030001(S_TASK[] sPrmTaskArr)
		{
			int i;
			int nSlotEnd = 0;
			int nSlotStart = 0;
			int nSeqCnt = 0;
			int nTailSeqCnt = 0;
			char cOverFlag = 'N';
			int nWeekTotalLimit = 0;
			int[] nSeqExecCnt = new int[31];
			int[] nSeqLimit = new int[31];
			string[] cSeqNoArr = new string[31];
			string cInRangeList = string.Empty;
			int nGroupExecCnt = 0;
			S_TASK sScanTask;
			int nGroupStartIdx;
			int nScanIdx;
			string cLastSeqNo = "".PadRight(5);
			nSeqExecCnt = new int[31];
			nSeqLimit = new int[31];
			cSeqNoArr = new string[31];
			for (int j = 0; j < 31; j++)
			{
				nSeqExecCnt[j] = 0;
				nSeqLimit[j] = 0;
				cSeqNoArr[j] = "";
			}
			cInRangeList = "";
			nGroupExecCnt = 0;
			nTailSeqCnt = nTaskCnt;
			// The string the sort returns is read below as a '|'-separated list of sequence
			// numbers.
			string cSortSeqList = tr_expert_process_sort(sPrmTaskArr, ref nTailSeqCnt, 2);
			nGroupStartIdx = nScanIdx = 0;
			sScanTask = sPrmTaskArr[nScanIdx];
			foreach (string cSeqPiece in cSortSeqList.Split("|".ToCharArray()))
			{
				// Parsing stops at the first empty piece, so the list's closing '|' adds no empty
				// slot, or when the 31 slots of cSeqNoArr are full.
				if (cSeqPiece.Equals(string.Empty) || nSeqCnt >= 31)
				{
					break;
				}
				cSeqNoArr[nSeqCnt++] = cSeqPiece;
			}
			nSeqLimit[0] = nSeqCnt;
			nSeqLimit[1] = 3;
			nWeekTotalLimit = tr_expert_week_chk(cSeqNoArr, nSeqLimit);
			for (i = 0; i < nSeqCnt - nTailSeqCnt; i++)
			{
				TrFuncs.StrCat(ref cInRangeList, cSeqNoArr[i]);
				TrFuncs.StrCat(ref cInRangeList, "|");
			}
			while (true)
			{
				// Only a change of rule number closes a group, so all the rule's records form one
				// group, and cLastSeqNo decides whether it is treated as in range.
				if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0)
				{
					if (nGroupExecCnt != 0 && TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0)
					{
						if (cInRangeList.IndexOf(cLastSeqNo) != -1)
						{
							// In range, only the total is tested against nWeekTotalLimit; the slot
							// loop runs only in the out-of-range branch.
							if (nGroupExecCnt > nWeekTotalLimit)
							{
								cOverFlag = 'Y';
							}
							nSlotStart = 0;
							nSlotEnd = nSeqCnt - nTailSeqCnt;
						}
						else
						{
							nSlotStart = nSeqCnt - nTailSeqCnt;
							nSlotEnd = nSeqCnt;
							// When the first slot's count alone is over nWeekTotalLimit and the list holds at
							// least one 5-character number, the group is flagged.
							if (nSeqExecCnt[0] > nWeekTotalLimit && TrFuncs.LenX(cInRangeList) >= 5)
							{
								cOverFlag = 'Y';
							}
							for (i = nSlotStart; i < nSlotEnd; i++)
							{
								if (nSeqExecCnt[i] > nSeqLimit[i])
								{
									// cLastSeqNo is out of range on this branch, so every slot
									// over its limit calls tr_expert_jrnae_apit_rtn here, and a
									// flag raised above adds one more call below.
									if (cInRangeList.IndexOf(cLastSeqNo) == -1)
									{
										tr_expert_jrnae_apit_rtn(sPrmTaskArr, nGroupStartIdx, cLastSeqNo, "ALL", "A", 0.0, "02070301", "B", "X");
									}
									else
									{
										cOverFlag = 'Y';
									}
								}
							}
						}
						if (cOverFlag == 'Y')
						{
							// A flagged group is reported through tr_expert_jrnae_apit_rtn from
							// its first record with cLastSeqNo, not through an insert.
							tr_expert_jrnae_apit_rtn(sPrmTaskArr, nGroupStartIdx, cLastSeqNo, "ALL", "A", 0.0, "02070301", "B", "X");
						}
					}
					if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					nGroupStartIdx = nScanIdx;
					nGroupExecCnt = 0;
					nSeqExecCnt = new int[31];
					for (int nSlot = 0; nSlot < 31; nSlot++)
					{
						nSeqExecCnt[nSlot] = 0;
					}
					cOverFlag = 'N';
				}
				if (sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq > 0.0)
				{
					nGroupExecCnt += (int)sScanTask.sItem.lMdcnExecFreq;
					// Only counted records update cLastSeqNo, so zero-quantity records at the end
					// leave it unchanged.
					TrFuncs.StrNCpy(ref cLastSeqNo, sScanTask.sItem.cSpecSeqNo, 5);
					for (i = 0; i < nSeqCnt; i++)
					{
						if (TrFuncs.StrNCmp(cSeqNoArr[i], sScanTask.sItem.cSpecSeqNo, 5) == 0)
						{
							nSeqExecCnt[i] += (int)sScanTask.sItem.lMdcnExecFreq;
						}
					}
				}
				nScanIdx++;
				if (nScanIdx >= sPrmTaskArr.Length)
				{
					sScanTask = new S_TASK();
				}
				else
				{
					sScanTask = sPrmTaskArr[nScanIdx];
				}
			}
			return 0;
		}

		/// <summary>
		/// For each group of records sharing rule, sequence number and division code, limits the
		/// daily amount and caps execution counts at the stay days from tr_Expert_ge_inoutday.
		/// E6532 records get their own message, clamp and group-total handling.
		/// </summary>
		private int tr_expert_check_0207040001(S_TASK[] sPrmTaskArr)
		{
			ArrayList alIltuKey = new ArrayList();
			ArrayList alIltuVal = new ArrayList();
			int nStayDays = 0;
			int nRunExecCnt = 0;
			int nExcessCnt = 0;
			string cGroupSeqNo = "".PadRight(5);
			string cGroupDivCd = string.Empty;
			if (cIsSort == 'Y')
			{
				// Unlike the earlier checks, this passes nTaskCnt itself by ref, so the sort can
				// change the shared count.
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			int nGroupExecCnt = 0;
			int nScanIdx;
			int nWalkIdx = nScanIdx = 0;
			S_TASK sScanTask = sPrmTaskArr[nScanIdx];
			S_TASK sWalkTask = sPrmTaskArr[nWalkIdx];
			while (true)
			{
				if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cGroupSeqNo, 5) != 0 || TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, cGroupDivCd, 5) != 0)
				{
					if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					// A change of either code or sequence number starts a new group here, since
					// the rule-number change was already handled by the break above.
					if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, cGroupDivCd, 5) != 0 || TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cGroupSeqNo, 5) != 0)
					{
						TrFuncs.StrNCpy(ref cGroupDivCd, sScanTask.sItem.cDivCd, 5);
						TrFuncs.StrNCpy(ref cGroupSeqNo, sScanTask.sItem.cSpecSeqNo, 5);
						// nGroupExecCnt is the group's total count, worked out in advance so the E6532
						// branch can compare the whole group at once, while nRunExecCnt grows item by
						// item.
						nStayDays = tr_Expert_ge_inoutday(cGroupSeqNo);
						nGroupExecCnt = 0;
						nRunExecCnt = 0;
						sWalkTask = sScanTask;
						nWalkIdx = nScanIdx;
						while (TrFuncs.StrNCmp(sWalkTask.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(sWalkTask.sItem.cSpecSeqNo, cGroupSeqNo, 5) == 0 && TrFuncs.StrNCmp(sWalkTask.sItem.cDivCd, cGroupDivCd, 5) == 0)
						{
							if (sWalkTask.sItem.fDdMqtyExecFreq * sWalkTask.sItem.lMdcnExecFreq > 0.0)
							{
								nGroupExecCnt += (int)sWalkTask.sItem.lMdcnExecFreq;
							}
							nWalkIdx++;
							if (nWalkIdx >= sPrmTaskArr.Length)
							{
								break;
							}
							sWalkTask = sPrmTaskArr[nWalkIdx];
						}
					}
				}
				// tr_expert_iltu_sum runs for every record, including zero-quantity ones, and its
				// key and value lists persist across all groups of this call.
				double dDayQty = tr_expert_iltu_sum(sScanTask, ref alIltuKey, ref alIltuVal, '1');
				if (sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq > 0.0)
				{
					if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "E6532", 5) != 0)
					{
						if (dDayQty > 1.0)
						{
							sScanTask.sItem.fDdMqtyExecFreq = 1.0;
							tr_expert_jrnae_jojung_insert(sScanTask, "02070402", "B", "X");
						}
						// The count adds the frequency before any trimming, so later records see
						// the untrimmed total. Example with 5 stay days and frequencies 3, 4, 3:
						// the runs are 3, 7 and 10, so the second record is cut to 2 and the
						// third, with excess 5, to 0.
						nRunExecCnt += (int)sScanTask.sItem.lMdcnExecFreq;
						if (nRunExecCnt > nStayDays && tr_expert_special_fetch(sScanTask, 'I', "MT001", "H", true) != 'Y')
						{
							nExcessCnt = nRunExecCnt - nStayDays;
							if (nExcessCnt > sScanTask.sItem.lMdcnExecFreq)
							{
								sScanTask.sItem.lMdcnExecFreq = 0L;
							}
							else
							{
								sScanTask.sItem.lMdcnExecFreq -= nExcessCnt;
							}
							tr_expert_jrnae_jojung_insert(sScanTask, "02070401", "B", "X");
						}
					}
					else
					{
						// For E6532, a day amount over 1 is only reported by message unless JT001
						// gives 'Y'. In that case a daily quantity over 2 is clamped to 2.
						if (dDayQty > 1.0)
						{
							if (tr_expert_special_fetch(sScanTask, 'I', "JT001", "B", true) != 'Y')
							{
								tr_expert_jrnae_msg(sScanTask, "02070401", "X", '1');
							}
							else if (sScanTask.sItem.fDdMqtyExecFreq > 2.0)
							{
								sScanTask.sItem.fDdMqtyExecFreq = 2.0;
								tr_expert_jrnae_jojung_insert(sScanTask, "02070403", "B", "X");
							}
						}
						// This uses the precounted group total, so in a group over the stay days
						// each positive record gets its own 02070404 insert, and no frequency is
						// changed.
						if (nGroupExecCnt > nStayDays)
						{
							tr_expert_jrnae_jojung_insert(sScanTask, "02070404", "B", "X");
						}
					}
				}
				nScanIdx++;
				if (nScanIdx >= sPrmTaskArr.Length)
				{
					sScanTask = new S_TASK();
				}
				else
				{
					sScanTask = sPrmTaskArr[nScanIdx];
				}
			}
			return 0;
		}

		/// <summary>
		/// For each sequence-number group, checks C3710 and C3711 daily quantities and counts
		/// against fixed limits, against the stay days and against a quantity budget from the stay
		/// days. The bFlagged state links the checks, so a warning from one check suppresses the
		/// later 02070505 message and the 02070502 inserts made when the group closes.
		/// </summary>
		private int tr_expert_check_0207050001(S_TASK[] sPrmTaskArr)
		{
			char cMt001Flag = 'N';
			int nClauseCls = 0;
			int nStayDays = 0;
			char cSangFound = 'N';
			bool bFlagged = false;
			long lOtherExecCnt = 0L;
			long lC3711Qty2Cnt = 0L;
			long lC3710ExecCnt = 0L;
			long lC3710Qty4Cnt = 0L;
			long lC3710Qty3Cnt = 0L;
			int nQtyBudget = 0;
			double dC3710Qty = 0.0;
			S_TASK sScanTask;
			string sFetchVal = string.Empty;
			string cGroupSeqNo = "".PadRight(5);
			SortISanSort comparer = new SortISanSort();
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			// The comparer sort orders the first nTaskCnt records, which keeps each sequence
			// number's records adjacent for the grouping below.
			Array.Sort(sPrmTaskArr, 0, nTaskCnt, comparer);
			int nScanIdx = 0;
			sScanTask = sPrmTaskArr[nScanIdx];
			while (true)
			{
				if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cGroupSeqNo, 5) != 0)
				{
					// On closing a group with C3710 use, every C3710 record in the whole array
					// with this sequence number gets 02070502 when the C3710 amount exceeds the
					// budget, the stay is over 21 days and no earlier warning set bFlagged. The
					// number is matched here with == on the whole string.
					if (lC3710ExecCnt > 0)
					{
						foreach (S_TASK sEachTask in sPrmTaskArr)
						{
							if (TrFuncs.StrNCmp(sEachTask.sItem.cDivCd, "C3710", 5) == 0 && nQtyBudget < dC3710Qty && !bFlagged && sEachTask.sItem.cSpecSeqNo == cGroupSeqNo && nStayDays > 21)
							{
								tr_expert_jrnae_jojung_insert(sEachTask, "02070502", "B", "X");
							}
						}
					}
					if (TrFuncs.StrNCmp(sScanTask.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					// A 'Y' from the MT002 fetch on a group's first record ends the whole check at
					// once, and no later group is examined.
					if (tr_expert_special_fetch(sScanTask, "MT002", "V001|V002|V003|V004|V005", false) == 'Y')
					{
						return 0;
					}
					if (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cGroupSeqNo, 5) != 0)
					{
						TrFuncs.StrNCpy(ref cGroupSeqNo, sScanTask.sItem.cSpecSeqNo, 5);
						nClauseCls = tr_Expert_ge_clause_cls(cGroupSeqNo);
						bFlagged = false;
						lC3710ExecCnt = 0L;
						lOtherExecCnt = (lC3710Qty4Cnt = (lC3711Qty2Cnt = (lC3710Qty3Cnt = 0L)));
						dC3710Qty = 0.0;
						nStayDays = tr_Expert_ge_inoutday(cGroupSeqNo);
						cMt001Flag = tr_expert_special_fetch(sScanTask, "MT001", "H", false);
						cSangFound = tr_expert_sang_exists_check(sScanTask, "0207050001", "I", "X", '0');
						// Example: a 30-day stay gives 84 + 2 * 9 = 102, and a 10-day stay gives
						// 40. At 21 days both formulas give 84.
						if (nStayDays > 21)
						{
							nQtyBudget = 84;
							nQtyBudget += 2 * (nStayDays - 21);
						}
						else
						{
							nQtyBudget = 4 * nStayDays;
						}
					}
				}
				if (sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq > 0.0)
				{
					if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3710", 5) == 0)
					{
						lC3710ExecCnt += sScanTask.sItem.lMdcnExecFreq;
						dC3710Qty += sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq;
					}
					else
					{
						// This counts every code other than C3710, not just C3711, and the
						// stay-day test below compares it on C3711 records.
						lOtherExecCnt += sScanTask.sItem.lMdcnExecFreq;
					}
					// 49 is the character code of '1', so this is the same test as the comparisons
					// with '1' in the first check.
					if (nClauseCls == 49)
					{
						if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3710", 5) == 0)
						{
							if (sScanTask.sItem.fDdMqtyExecFreq > 4.0)
							{
								bFlagged = true;
								tr_expert_jrnae_jojung_insert(sScanTask, "02070503", "B", "X");
							}
							// Only quantities of exactly 3 or 4 are counted in lC3710Qty3Cnt and lC3710Qty4Cnt, so
							// these counts exclude fractional daily quantities.
							if (sScanTask.sItem.fDdMqtyExecFreq == 3.0)
							{
								lC3710Qty3Cnt += sScanTask.sItem.lMdcnExecFreq;
								// Once the count passes 21, each further quantity-3 record gets
								// the message. For example, three records with frequency 10 reach
								// 30 on the third record.
								if (lC3710Qty3Cnt > 21)
								{
									bFlagged = true;
									tr_expert_jrnae_msg(sScanTask, "02070504", "X", '1');
								}
							}
							if (sScanTask.sItem.fDdMqtyExecFreq == 4.0)
							{
								lC3710Qty4Cnt += sScanTask.sItem.lMdcnExecFreq;
							}
						}
						else if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3711", 5) == 0)
						{
							if (sScanTask.sItem.fDdMqtyExecFreq > 2.0)
							{
								if (tr_expert_special_fetch(sScanTask, "JS005", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS006", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS007", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS008", 'L', ref sFetchVal) == 'Y' || (TrPublic.loginInfo.iUseGubun == 3 && sScanTask.sItem.cDivTypeCd == "1"))
								{
									if (TrFuncs.RoundTrunc(sScanTask.sItem.fDdMqtyExecFreq) > 2)
									{
										bFlagged = true;
										tr_expert_jrnae_msg(sScanTask, "02070503", "X", '1');
									}
								}
								else
								{
									bFlagged = true;
									tr_expert_jrnae_msg(sScanTask, "02070503", "X", '1');
								}
							}
							if (sScanTask.sItem.fDdMqtyExecFreq == 2.0)
							{
								lC3711Qty2Cnt += sScanTask.sItem.lMdcnExecFreq;
							}
						}
						// This runs after the count is updated, so the quantity-4 record that
						// pushes it past 21, and each one after it, gets 02070501.
						if (lC3710Qty4Cnt > 21 && TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3710", 5) == 0 && sScanTask.sItem.fDdMqtyExecFreq == 4.0)
						{
							bFlagged = true;
							tr_expert_jrnae_jojung_insert(sScanTask, "02070501", "B", "X");
						}
					}
					else if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3710", 5) == 0)
					{
						// Outside clause class '1', a C3710 quantity over 2 only gets a message
						// and leaves bFlagged unset.
						if (sScanTask.sItem.fDdMqtyExecFreq > 2.0)
						{
							tr_expert_jrnae_msg(sScanTask, "02070502", "X", '1');
						}
					}
					else if (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3711", 5) == 0)
					{
						if (tr_expert_special_fetch(sScanTask, "JS005", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS006", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS007", 'L', ref sFetchVal) == 'Y' || tr_expert_special_fetch(sScanTask, "JS008", 'L', ref sFetchVal) == 'Y' || (TrPublic.loginInfo.iUseGubun == 3 && sScanTask.sItem.cDivTypeCd == "1"))
						{
							if (TrFuncs.RoundTrunc(sScanTask.sItem.fDdMqtyExecFreq) > 1)
							{
								bFlagged = true;
								tr_expert_jrnae_msg(sScanTask, "02070501", "X", '1');
							}
						}
						else if (TrFuncs.RoundTrunc(sScanTask.sItem.fDdMqtyExecFreq) > 1)
						{
							bFlagged = true;
							tr_expert_jrnae_msg(sScanTask, "02070501", "X", '1');
						}
					}
					// Both counts grow record by record, so once the relevant one passes nStayDays
					// each further record gets 02070504, unless the MT001 fetch made at the
					// group's start gave 'Y'.
					if (((TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3710", 5) == 0 && lC3710ExecCnt > nStayDays) || (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3711", 5) == 0 && lOtherExecCnt > nStayDays)) && cMt001Flag != 'Y')
					{
						bFlagged = true;
						tr_expert_jrnae_jojung_insert(sScanTask, "02070504", "B", "X");
					}
					else if (!bFlagged && cSangFound != 'Y' && TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "C3710", 5) == 0)
					{
						// Setting bFlagged limits this message to the first unflagged C3710 record
						// in each group.
						bFlagged = true;
						tr_expert_jrnae_msg(sScanTask, "02070505", "X", '1');
					}
				}
				nScanIdx++;
				if (nScanIdx >= sPrmTaskArr.Length)
				{
					sScanTask = new S_TASK();
				}
				else
				{
					sScanTask = sPrmTaskArr[nScanIdx];
				}
			}
			return 0;
		}
	}
}
