/*
 * Runs special-check rules for the rule number in strRuleNum over a task array. The array's rows
 * for that rule must be grouped by the five-character cSpecSeqNo key, and it is sorted first when
 * cIsSort is 'Y'. On the first row of each group, each of the four check methods gathers
 * group-wide figures from helper lookups (earlier rule results, limits, clause class, day counts).
 * It then scans forward through the group to total days and doses, and rewinds i and sTask to the
 * group's first row before judging. Findings go out through tr_expert_jrnae_msg,
 * tr_expert_jrnae_jojung_insert and the whole-group _rtn calls, each with an eight-digit result
 * code. Each outer do-while stops at the first row with another rule number, and every method
 * returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    #region "using"
    using System;
    using System.Windows.Forms;

    using TankSecurity;
    using System.Data.OleDb;
    using BizMasterObject;
    using TankDTS;
    using BizLoadBase;
    #endregion

    /// <summary >
    /// 특수점검 체크 클래스
    /// </summary >
    public partial class clsBizCheckSpecial
    {
		#region "체크함수"

		/// <summary>
		/// Rule 0502010001 caps daily doses and trims day counts that run past the day count from
		/// tr_Expert_ge_inoutday. It then weighs the group totals against the limit from
		/// tr_expert_medi_cnt. All work for a group is done when its first row is met. The outer
		/// loop then steps over the group's other rows, because their key equals ws_seq_no_key and
		/// the group block is skipped.
		/// </summary>
		int tr_expert_check_0502010001(S_TASK[] sPrmTaskArr)
		{
			string lisub_ops, lisub_opd, lisub_sam, lisub_etc, lisub_exc, ls_from_date, ls_end_date;

			lisub_ops = lisub_opd = lisub_sam = lisub_etc = lisub_exc = ls_from_date = ls_end_date = "";

			int li_exam_inoutday = 0;
			char lc_prec = ' ';
			char lc_makgibun = 'N';

			int li_eunkak_cnt = 0;
			// Group limit, read with mode "T"; a zero here sends the whole group to the batch
			// adjustment in the else branch instead of the scans.
			double ld_cnt_max = 1;
			double ld_day_max = 0;
			int li_apit_opd_cnt = 0;
			double ld_apit_opd_tqty = 0;
			int li_apit_opd_cnt_b = 0;
			int li_apit_opd_cnt_m = 0;
			double ld_apit_opd_tqty_b = 0;
			int li_apit_exam_cnt = 0;
			int li_apit_exam_cnt_b = 0;
			double ld_apit_exam_tqty = 0;
			int li_apit_etc_cnt = 0;
			int li_apit_etc_cnt_b = 0;
			double ld_apit_etc_tqty = 0;
			// Becomes 'Y' when any KK010 or KK054 row of the group has a daily dose over 1. It
			// then blocks the doubling of the day limit and picks 05020109 over 05020111.
			char lc_divcd5_yn = 'X';

			S_TASK sTask, sTask2;
			int i, nPos;

			// Five spaces, so a first row with any other key opens the first group.
			string ws_seq_no_key = "".PadRight(5);
			double ld_sample_day = 0;

			if (cIsSort == 'Y')
			{
				/* Data Sort */
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = nPos = 0;

			// Index 0 is read without a length check, so callers must pass at least one task.
			sTask = sPrmTaskArr[i];
			sTask2 = sPrmTaskArr[nPos];

			TrFuncs.StrNCpy(ref lisub_ops, "KK010", 5);
			TrFuncs.StrNCpy(ref lisub_opd, "KK020", 5);
			TrFuncs.StrNCpy(ref lisub_sam, "KK151", 5);
			TrFuncs.StrNCpy(ref lisub_etc, "KK054", 5);
			TrFuncs.StrNCpy(ref lisub_exc, "KK156", 5);
			do
			{
				if ((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
				|| (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) != 0))
				{
					// A rule-number change ends the check; only a key change gets past here and
					// opens a new group.
					if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

					TrFuncs.StrNCpy(ref ws_seq_no_key, sTask.sItem.cSpecSeqNo, 5);
					tr_Expert_ge_get_from_end_date(sTask.sItem, ref ls_from_date, ref ls_end_date);
					lc_makgibun = 'N';

					ld_cnt_max = tr_expert_medi_cnt(sPrmTaskArr, i, CONST_LEN_JUSA1, "T");
					ld_day_max = tr_expert_medi_cnt(sPrmTaskArr, i, CONST_LEN_JUSA1, "A");
					// Figure recorded by the preceding rule 0502010002 for this task. Zero is the
					// no-sample case tested at several checks below.
					ld_sample_day = tr_expert_sunhaeng_exists(sTask, "0502010002", "X", "T");
					lc_prec = tr_Expert_ge_clause_cls(ws_seq_no_key);
					lc_makgibun = tr_expert_bunru_flag(ws_seq_no_key);
					li_exam_inoutday = tr_Expert_ge_inoutday(ws_seq_no_key);

					// Per-group reset. The plain counters hold raw running day counts used to find
					// the excess, and the _b counters hold counts after trimming.
					li_apit_opd_cnt = li_apit_exam_cnt = li_apit_exam_cnt_b = li_apit_opd_cnt_b = li_apit_opd_cnt_m = li_apit_etc_cnt = li_apit_etc_cnt_b = 0;
					ld_apit_etc_tqty = ld_apit_opd_tqty_b = ld_apit_opd_tqty = ld_apit_exam_tqty = 0;
					lc_divcd5_yn = 'X';

					// Group start is remembered so both scans can rewind to it.
					sTask2 = sTask;
					nPos = i;

					if (ld_cnt_max != 0)
					{
						#region "KK010"
						while (((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0)
						&&(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) == 0)))
						{
							// Rows whose dose × days is zero or negative are passed over by every
							// branch below.
							if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0)
							{
								if (((TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_opd, 5) == 0)
									   || (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_sam, 5) == 0))
									 && (TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "10", 2) != 0) // 향정 
									 && (TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "C ", 2) != 0)) // 마약
								{
									if ((TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "S ", 2) != 0)
										|| ((TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "S ", 2) == 0) && (TrFuncs.StrNCmp(sTask.sItem.cSpecItemCd, CONST_STR_PREC_01, 2) != 0)))// 한방 제외
									{
										// The cut to 1 is made on sTask before the row is counted.
										// It is recorded as 05020101 when lc_prec is '1',
										// otherwise as 05020103.
										if (sTask.sItem.fDdMqtyExecFreq > 1)
										{
											sTask.sItem.fDdMqtyExecFreq = 1;
											tr_expert_jrnae_jojung_insert(sTask, (lc_prec == '1') ? "05020101" : "05020103", "B", "X");
										}
										if ((TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_opd, 5) == 0))
										{
											li_apit_opd_cnt += Convert.ToInt32(sTask.sItem.lMdcnExecFreq);
										}
										if ((TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_sam, 5) == 0))
										{
											li_apit_exam_cnt += Convert.ToInt32(sTask.sItem.lMdcnExecFreq);
										}

										// The raw count gets the untrimmed days, so the excess
										// over the day limit comes off this row. Example: limit 10
										// with rows of 6 and 7 days. The second row reaches 13,
										// excess 3, so it keeps 4. A third row of 5 reaches 18,
										// excess 8 > 5, so it keeps 0.
										if ((li_apit_opd_cnt > li_exam_inoutday) && (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_opd, 5) == 0))
										{ //received days <> prescribing days
											li_eunkak_cnt = li_apit_opd_cnt - li_exam_inoutday;
											if (li_eunkak_cnt > sTask.sItem.lMdcnExecFreq)
											{
												sTask.sItem.lMdcnExecFreq = 0;
											}
											else
											{
												sTask.sItem.lMdcnExecFreq = sTask.sItem.lMdcnExecFreq - li_eunkak_cnt;
											}
										}
										if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_opd, 5) == 0)
										{
											// The _b totals take the trimmed days and the trimmed
											// dose × days.
											li_apit_opd_cnt_b += Convert.ToInt32(sTask.sItem.lMdcnExecFreq);
											ld_apit_opd_tqty_b += sTask.sItem.lMdcnExecFreq * sTask.sItem.fDdMqtyExecFreq;
										}
										// Same trimming for KK151 rows, using their own running
										// count.
										if ((li_apit_exam_cnt > li_exam_inoutday) && (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_sam, 5) == 0))
										{
											li_eunkak_cnt = li_apit_exam_cnt - li_exam_inoutday;
											if (li_eunkak_cnt > sTask.sItem.lMdcnExecFreq)
											{
												sTask.sItem.lMdcnExecFreq = 0;
											}
											else
											{
												sTask.sItem.lMdcnExecFreq = sTask.sItem.lMdcnExecFreq - li_eunkak_cnt;
											}
										}
										if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_sam, 5) == 0)
										{
											li_apit_exam_cnt_b += Convert.ToInt32(sTask.sItem.lMdcnExecFreq);
											ld_apit_exam_tqty += sTask.sItem.lMdcnExecFreq * sTask.sItem.fDdMqtyExecFreq;
										}
									}
								}
								// KK010 rows are never changed here. They only add to
								// li_apit_opd_cnt_m and ld_apit_opd_tqty and may raise messages.
								if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0
									&& (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_ops, 5) == 0)
									&& (TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "10", 2) != 0) // 향정 
									&& (TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "C ", 2) != 0)) // 마약
								{
									if ((TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "S ", 2) != 0)
										|| ((TrFuncs.StrNCmp(sTask.sItem.cSpecClauseCd, "S ", 2) == 0) && (TrFuncs.StrNCmp(sTask.sItem.cSpecItemCd, CONST_STR_PREC_01, 2) != 0)))// 한방 제외
									{
										if (sTask.sItem.fDdMqtyExecFreq > 1)
										{
											lc_divcd5_yn = 'Y';
										}
										li_apit_opd_cnt_m += Convert.ToInt32(sTask.sItem.lMdcnExecFreq);
										ld_apit_opd_tqty += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
										// The from date is compared as text against "20000401".
										// With lc_prec '1', passing the day limit gives 05020112;
										// otherwise a daily dose over 2 gives 05020114.
										if ((li_apit_opd_cnt_m > li_exam_inoutday) && (lc_prec == '1') && (TrFuncs.StrNCmp(ls_from_date, "20000401", 8) >= 0))
										{
											tr_expert_jrnae_msg(sTask, "05020112", "X", '1');
										}
										else if ((sTask.sItem.fDdMqtyExecFreq > 2) && (lc_prec == '1'))
										{
											tr_expert_jrnae_msg(sTask, "05020114", "X", '1');
										}
									}
								}

								if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0 // 기타 
									&& (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_etc, 5) == 0) // 기타 
									)
								{
									// lc_prec decides which cap applies: 2 when it is '1'
									// (05020105), 1 otherwise (05020107). A row never meets both.
									if ((sTask.sItem.fDdMqtyExecFreq > 2) && (lc_prec == '1'))
									{
										sTask.sItem.fDdMqtyExecFreq = 2;
										tr_expert_jrnae_jojung_insert(sTask, "05020105", "B", "X");
									}
									if ((sTask.sItem.fDdMqtyExecFreq > 1) && (lc_prec != '1'))
									{
										sTask.sItem.fDdMqtyExecFreq = 1;
										tr_expert_jrnae_jojung_insert(sTask, "05020107", "B", "X");
									}
									if (ld_sample_day == 0) //채혈이 없는 경우 
									{
										tr_expert_jrnae_msg(sTask, "05020113", "X", '1');
									}
									if (sTask.sItem.fDdMqtyExecFreq > 1)
									{
										lc_divcd5_yn = 'Y'; //기타처방건의 1회량이 1보다 큰 건이 존재
									}
									li_apit_etc_cnt += Convert.ToInt32(sTask.sItem.lMdcnExecFreq);
									
									// Same excess trimming as for KK020, against the KK054 running
									// count.
									if (li_apit_etc_cnt > li_exam_inoutday && TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_etc, 5) == 0)
									{ //received days <> prescribing days
										li_eunkak_cnt = li_apit_etc_cnt - li_exam_inoutday;
										if (li_eunkak_cnt > sTask.sItem.lMdcnExecFreq)
										{
											sTask.sItem.lMdcnExecFreq = 0;
										}
										else
										{
											sTask.sItem.lMdcnExecFreq = sTask.sItem.lMdcnExecFreq - li_eunkak_cnt;
										}
									}
									
									if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, lisub_etc, 5) == 0)
									{
										li_apit_etc_cnt_b += Convert.ToInt32(sTask.sItem.lMdcnExecFreq);
										ld_apit_etc_tqty += (sTask.sItem.lMdcnExecFreq * sTask.sItem.fDdMqtyExecFreq);
									}
								}
							} //(sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0
							i++; //20030514 미참참조로 인해 에러발생시 DB Crash 방지
							if (i >= sPrmTaskArr.Length) break;
							else sTask = sPrmTaskArr[i];
						};
						#endregion

						// Back to the group's first row for the group-level checks and the second
						// scan.
						sTask = sTask2;
						i = nPos;
						// From here on, counts are taken after trimming, not the raw billed
						// counts. The etc count gets its trimmed _b total as well.
						li_apit_opd_cnt = li_apit_opd_cnt_b;
						li_apit_exam_cnt = li_apit_exam_cnt_b;
						li_apit_etc_cnt = li_apit_etc_cnt_b;

						if (lc_prec == '1')
						{
							// Only KK151 rows are handled here. Example: limit 10, trimmed KK020
							// days 8, sample day 3.0 gives 11 > 10. With any exam days, that gives
							// 05020107.
							if ((li_apit_exam_cnt != 0) && (li_apit_opd_cnt + (int)ld_sample_day) > li_exam_inoutday)
							{
								tr_expert_jrnae_msg_rtn5(sPrmTaskArr, i, ws_seq_no_key, lisub_sam, "05020107", "X", '1');
							}
						}
						else if ((li_apit_opd_cnt_m + li_apit_opd_cnt + li_apit_exam_cnt + li_apit_etc_cnt) > ld_cnt_max)
						{
							tr_expert_jrnae_msg_rtn5(sPrmTaskArr, i, ws_seq_no_key, "ALL", "05020106", "X", '1');
						}
						else
						{
							if (((li_apit_opd_cnt == 0) || ((li_apit_opd_cnt + (int)ld_sample_day) <= li_exam_inoutday))
							&& (li_apit_exam_cnt != 0)
							&& ((li_apit_opd_cnt + (int)ld_sample_day) > li_exam_inoutday))
							{
								tr_expert_jrnae_msg_rtn5(sPrmTaskArr, i, ws_seq_no_key, lisub_sam, "05020107", "X", '1');
							}

							if (!((lc_divcd5_yn == 'Y')
							|| (ld_sample_day == 0)
							|| TrFuncs.StrNCmp(ls_from_date, "20000401", 8) < 0))
							{
								// Example: 10 becomes 20. The doubled limit serves only the KK010
								// scan below and is set afresh for the next group.
								li_exam_inoutday = li_exam_inoutday * 2;
							}

							// Second scan of the group with sTask2; sTask stays on the group's
							// first item. The clause and item code checks here read sTask2, so they
							// use each row's own codes.
							while ((TrFuncs.StrNCmp(sTask2.cRuleNo, strRuleNum, 10) == 0)
								&& (TrFuncs.StrNCmp(sTask2.sItem.cSpecSeqNo, ws_seq_no_key, 5) == 0))
							{
								if ((sTask2.sItem.fDdMqtyExecFreq * sTask2.sItem.lMdcnExecFreq) > 0
								&& (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, lisub_ops, 5) == 0)
								&& (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, lisub_exc, 5) != 0)
								&& (TrFuncs.StrNCmp(sTask2.sItem.cSpecClauseCd, "10", 2) != 0) // 향정 
								&& (TrFuncs.StrNCmp(sTask2.sItem.cSpecClauseCd, "C ", 2) != 0)) // 마약
								{
									if ((TrFuncs.StrNCmp(sTask2.sItem.cSpecClauseCd, "S ", 2) != 0)
										|| ((TrFuncs.StrNCmp(sTask2.sItem.cSpecClauseCd, "S ", 2) == 0) && (TrFuncs.StrNCmp(sTask2.sItem.cSpecItemCd, CONST_STR_PREC_01, 2) != 0)))// 한방 제외
									{
										// Before "20000401", a dose over 1 gives 05020108 without
										// a sample day, or 05020110 with one if the dose is over
										// 2. Passing the limit gives 05020109 or 05020111 by
										// lc_divcd5_yn. From that date on, the two cases give
										// 05020108 and 05020109.
										if (TrFuncs.StrNCmp(ls_from_date, "20000401", 8) < 0)
										{
											if (sTask2.sItem.fDdMqtyExecFreq > 1)
											{
												if (ld_sample_day == 0)
												{
													tr_expert_jrnae_msg(sTask2, "05020108", "X", '1');
												}
												else if (ld_sample_day != 0 && sTask2.sItem.fDdMqtyExecFreq > 2)
												{
													tr_expert_jrnae_msg(sTask2, "05020110", "X", '1');
												}
											}
											if ((li_apit_opd_cnt_m > li_exam_inoutday))
											{
												tr_expert_jrnae_msg(sTask2, (lc_divcd5_yn == 'Y') ? "05020109" : "05020111", "X", '1');
											}
										}
										else
										{
											if (sTask2.sItem.fDdMqtyExecFreq > 1)
											{
												tr_expert_jrnae_msg(sTask2, "05020108", "X", '1');
											}
											if ((li_apit_opd_cnt_m > li_exam_inoutday))
											{
												tr_expert_jrnae_msg(sTask2, "05020109", "X", '1');
											}
										}
									}
								}
								nPos++;
								if (nPos >= sPrmTaskArr.Length) break;
								else sTask2 = sPrmTaskArr[nPos];
							};

							// i still points at the group's first row, so only sTask2 and nPos
							// need putting back.
							sTask2 = sTask;
							nPos = i;
						}
					}
					else
					{
						// With a zero limit, the whole group, starting at its first row, is passed
						// to tr_expert_jrnae_apit_rtn with 05020109.
						tr_expert_jrnae_apit_rtn(sPrmTaskArr, nPos, ws_seq_no_key, "ALL", "A", 0, "05020109", "B", "X");
					}
				}

				// Past the array end a default S_TASK is used for the loop test.
				i++;
				if (i >= sPrmTaskArr.Length)
					sTask = new S_TASK();
				else
					sTask = sPrmTaskArr[i];


			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Rule 0502020001 compares billed dose × days of KK052 and KK053 rows with allowances from
		/// tr_expert_suaek_count (100 for KK052, 500 for KK053). It writes at most one result per
		/// group, on the group's first row.
		/// </summary>
		int tr_expert_check_0502020001(S_TASK[] sPrmTaskArr)
		{
			double ld_apit_opd_tqty1 = 0;
			double ld_apit_opd_tqty2 = 0;
			double ld_apit_exam_tqty1 = 0;
			double ld_apit_exam_tqty2 = 0;
			S_TASK sTask, sTask2;
			int i, nPos;
			string ws_seq_no_key = "".PadRight(5);

			if (cIsSort == 'Y')
			{
				/* Data Sort */
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			nPos = i = 0;
			sTask = sPrmTaskArr[i];
			sTask2 = sPrmTaskArr[nPos];

			do
			{
				if ((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
				|| (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) != 0))
				{
					if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

					if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) != 0)
					{
						TrFuncs.StrNCpy(ref ws_seq_no_key, sTask.sItem.cSpecSeqNo, 5);
						// Totals are cleared per group so one group's figures never carry into the
						// next.
						ld_apit_opd_tqty1 = ld_apit_opd_tqty2 = ld_apit_exam_tqty1 = ld_apit_exam_tqty2 = 0;

						ld_apit_opd_tqty1 = tr_expert_suaek_count(ws_seq_no_key, 100);
						ld_apit_exam_tqty1 = tr_expert_suaek_count(ws_seq_no_key, 500);

						sTask2 = sTask;
						nPos = i;

						while (((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0)
						&&(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) == 0)))
						{
							if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0)
							{
								if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "KK052", 5) == 0)
								{
									// Each row adds its dose × days to the total for its own
									// division code.
									ld_apit_opd_tqty2 += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
								}
								else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "KK053", 5) == 0)
								{
									ld_apit_exam_tqty2 += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
								}
							}
							i++;
							if (i >= sPrmTaskArr.Length) break;
							else sTask = sPrmTaskArr[i];
						};

						sTask = sTask2;
						i = nPos;
					}
					// Runs once per group on its restored first row. That row's division code
					// picks which total is judged, so a group starting with another code gets no
					// result.
					if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0)
					{
						if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "KK052", 5) == 0)
						{
							// Zero allowance gives 05020201; over it gives 05020205, under it
							// 05020213, equal gives nothing. Example: allowance 3 and two rows of
							// 1 dose × 2 days total 4 > 3, giving 05020205.
							if (ld_apit_opd_tqty1 == 0)
							{
								tr_expert_jrnae_msg(sTask, "05020201", "X", '1');
							}
							else if (ld_apit_opd_tqty2 > ld_apit_opd_tqty1)
							{
								if (ld_apit_opd_tqty2>0)
								{
									tr_expert_jrnae_msg(sTask, "05020205", "X", '1');
								}
								else
								{
									tr_expert_jrnae_msg(sTask, "05020202", "X", '1');
								}
							}
							else if (ld_apit_opd_tqty2 < ld_apit_opd_tqty1)
							{
								tr_expert_jrnae_msg(sTask, "05020213", "X", '1');
							}
						}
						else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "KK053", 5) == 0)
						{
							// The KK053 case uses 05020201, 05020202 and 05020214 the same way.
							if (ld_apit_exam_tqty1 == 0)
							{
								tr_expert_jrnae_msg(sTask, "05020201", "X", '1');
							}
							else if (ld_apit_exam_tqty2 > ld_apit_exam_tqty1)
							{
								tr_expert_jrnae_msg(sTask, "05020202", "X", '1');
							}
							else if (ld_apit_exam_tqty2 < ld_apit_exam_tqty1)
							{
								tr_expert_jrnae_msg(sTask, "05020214", "X", '1');
							}
						}
					}
				}

				i++;
				if (i >= sPrmTaskArr.Length)
					sTask = new S_TASK();
				else
					sTask = sPrmTaskArr[i];

			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Rule 0503010001 buckets a group's rows by the last digit of the division code. It then
		/// checks the group's first row against figures from earlier results.
		/// </summary>
		int tr_expert_check_0503010001(S_TASK[] sPrmTaskArr)
		{
			// Slot n-1 holds codes ending in n: tqty sums daily doses, cpl sums days, amt sums
			// dose × days.
			double[] ld_apit_opd_tqty = new double[7];
			double[] ld_apit_opd_cpl = new double[7];
			double[] ld_apit_opd_amt = new double[7];

			double ld_apit_opd_tqty1 = 0;
			double ld_apit_opd_cpl2 = 0;
			double ld_apit_opd_amt1 = 0;
			double ld_apit_opd_amt2 = 0;
			double ld_apit_opd_amt3 = 0;
			double ld_apit_opd_amt4 = 0;

			int li_div_cnt = 0;

			S_TASK sTask, sTask2;
			int i, nPos;
            string ws_seq_no_key = "".PadRight(5);

			if (cIsSort == 'Y')
			{
				/* Data Sort */
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			nPos = i = 0;
			sTask = sPrmTaskArr[i];
			sTask2 = sPrmTaskArr[nPos];

			for (int i2 = 0; i2 < 7; i2++)
			{
				ld_apit_opd_tqty[i2] = ld_apit_opd_amt[i2] = ld_apit_opd_cpl[i2] = 0;
			}

			do
			{
				if ((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
				|| (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) != 0))
				{
					if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

					if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) != 0)
					{
						TrFuncs.StrNCpy(ref ws_seq_no_key, sTask.sItem.cSpecSeqNo, 5);
						ld_apit_opd_tqty1 = ld_apit_opd_cpl2 = ld_apit_opd_amt1 = ld_apit_opd_amt2 = ld_apit_opd_amt3 = ld_apit_opd_amt4 = 0;
						for (int i2 = 0; i2 < 7; i2++)
						{
							ld_apit_opd_tqty[i2] = ld_apit_opd_amt[i2] = ld_apit_opd_cpl[i2] = 0;
						}
						// Each figure adds tr_expert_sunhaeng_exists and tr_expert_precb_fetch for
						// one rule and mode. Modes: "D" for tqty1 and cpl2, "T" for amt1 and amt2,
						// "A" for amt3 and amt4. The 0503010001 figures serve KK042 and the
						// 0503010002 figures serve KK045.
						ld_apit_opd_tqty1 = tr_expert_sunhaeng_exists(sTask, "0503010001", "X", "D"); //원내청구횟수
						ld_apit_opd_tqty1 += tr_expert_precb_fetch(sPrmTaskArr, i, "0503010001", "X", "D");

						ld_apit_opd_cpl2 = tr_expert_sunhaeng_exists(sTask, "0503010002", "X", "D"); //의뢰검사원내청총
						ld_apit_opd_cpl2 += tr_expert_precb_fetch(sPrmTaskArr, i, "0503010002", "X", "D");

						ld_apit_opd_amt1 = tr_expert_sunhaeng_exists(sTask, "0503010001", "X", "T"); //원내 
						ld_apit_opd_amt1 += tr_expert_precb_fetch(sPrmTaskArr, i, "0503010001", "X", "T");

						ld_apit_opd_amt2 = tr_expert_sunhaeng_exists(sTask, "0503010002", "X", "T"); //의뢰검사원내 
						ld_apit_opd_amt2 += tr_expert_precb_fetch(sPrmTaskArr, i, "0503010002", "X", "T");

						ld_apit_opd_amt3 = tr_expert_sunhaeng_exists(sTask, "0503010001", "X", "A"); //원내 과거 
						ld_apit_opd_amt3 += tr_expert_precb_fetch(sPrmTaskArr, i, "0503010001", "X", "A");

						ld_apit_opd_amt4 = tr_expert_sunhaeng_exists(sTask, "0503010002", "X", "A"); //의뢰검사원내 과거 
						ld_apit_opd_amt4 += tr_expert_precb_fetch(sPrmTaskArr, i, "0503010002", "X", "A");

						sTask2 = sTask;
						nPos = i;

						while (((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0)
						&&(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) == 0)))
						{
							if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0)
							{
								// The fifth character of the division code, read as an ASCII
								// digit, picks the bucket: "KK042" gives 2, stored at index 1. A
								// last digit of 0, 8 or 9 has no slot in the 7-slot arrays and is
								// not counted.
								li_div_cnt = Convert.ToInt32(sTask.sItem.cDivCd[4]) - 48;

								if (li_div_cnt >= 1 && li_div_cnt <= 7)
								{
									ld_apit_opd_tqty[li_div_cnt - 1] += sTask.sItem.fDdMqtyExecFreq; //분류별 청구 횟수
									ld_apit_opd_cpl[li_div_cnt - 1] += sTask.sItem.lMdcnExecFreq;
									ld_apit_opd_amt[li_div_cnt - 1] += sTask.sItem.lMdcnExecFreq *
										sTask.sItem.fDdMqtyExecFreq;
								}
							}
							i++;
							if (i >= sPrmTaskArr.Length) break;
							else sTask = sPrmTaskArr[i];
						};

						sTask = sTask2;
						i = nPos;
					}
					// First row only. For KK042, zero amt1 gives 05030102. Otherwise the first
					// failing test decides: summed doses > tqty1 (05030103), summed days > amt1
					// (05030101), dose × days > amt3 (05030103). Example: rows 2×3 and 1×2 give 3,
					// 5 and 8.
					if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0)
					{
						if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "KK042", 5) == 0)
						{
							if (ld_apit_opd_amt1 == 0)
							{
								tr_expert_jrnae_jojung_insert(sTask, "05030102", "B", "X");
							}
							else if (ld_apit_opd_amt1 != 0)
							{
								if (ld_apit_opd_tqty[1] > ld_apit_opd_tqty1)
								{
									tr_expert_jrnae_jojung_insert(sTask, "05030103", "B", "X");

								}
								else if (ld_apit_opd_cpl[1] > ld_apit_opd_amt1)
								{
									tr_expert_jrnae_jojung_insert(sTask, "05030101", "B", "X");
								}
								else if (ld_apit_opd_amt[1] > ld_apit_opd_amt3)
								{
									tr_expert_jrnae_jojung_insert(sTask, "05030103", "B", "X");
								}
							}
						}
						else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "KK045", 5) == 0)
						{
							// KK045 reads slot 4 against cpl2, amt2 and amt4, and uses 05030104
							// for the zero case.
							if (ld_apit_opd_amt2 == 0)
							{
								tr_expert_jrnae_jojung_insert(sTask, "05030104", "B", "X");
							}
							else if (ld_apit_opd_amt2 != 0)
							{
								if (ld_apit_opd_tqty[4] > ld_apit_opd_cpl2)
								{
									tr_expert_jrnae_jojung_insert(sTask, "05030103", "B", "X");
								}
								else if (ld_apit_opd_cpl[4] > ld_apit_opd_amt2)
								{
									tr_expert_jrnae_jojung_insert(sTask, "05030101", "B", "X");
								}
								else if (ld_apit_opd_amt[4] > ld_apit_opd_amt4)
								{
									tr_expert_jrnae_jojung_insert(sTask, "05030103", "B", "X");
								}
							}
						}
						else
						{
							// Any other division code on the first row only gets the message
							// 05030101, with no adjustment.
							tr_expert_jrnae_msg(sTask, "05030101", "X", '1');
						}
					}
				}

				i++;
				if (i >= sPrmTaskArr.Length)
					sTask = new S_TASK();
				else
					sTask = sPrmTaskArr[i];

			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Rule 0504010001 judges each group on its first row. A second pass then pools some
		/// groups' day counts against a limit from tr_expert_week_chk.
		/// </summary>
		int tr_expert_check_0504010001(S_TASK[] sPrmTaskArr)
		{
			int wn_pos_row;
			double ld_apit_opd_tqty1 = 0, ld_apit_exam_tqty1 = 0;
			char lc_memo_yn = 'N';
			int li_exam_inoutday = 0;
			int i, nPos, li_array_no = 0;
			// One slot per group. With at least as many slots as tasks, li_array_no, which grows
			// by one per group, stays in range.
			double[] ld_keya_qty = new double[Math.Max(51, sPrmTaskArr.Length)];//최대 50주단위 
			int[] li_exam_inoutday_array = new int[ld_keya_qty.Length];
			string[] lc_hardback_data = new string[ld_keya_qty.Length];
			// li_group_row holds each group's first row index, lc_hardback_data its key and
			// ld_keya_qty its day count.
			int[] li_group_row = new int[ld_keya_qty.Length];
			string lc_keya_sitem_disp;
			string ld_memo_text = string.Empty;
			char lc_prec1 = 'X';
			char lc_prec2 = 'X';
			char lc_prec3 = 'X';
			bool lc_cho_check = false;
			int li_apit_opd_cnt = 0;
			int ls_anti_yn = 0;
			int ls_ocsd_yn = 0;

			S_TASK sTask, sTask2;
			string ws_seq_no_key = "".PadRight(5);

			i = nPos = 0;
			sTask = sPrmTaskArr[i];
			sTask2 = sPrmTaskArr[nPos];

			for (int i2 = 0; i2 < 51; i2++)
			{
				li_exam_inoutday_array[i2] = 0;
				ld_keya_qty[i2] = 0;
				lc_hardback_data[i2] = "";
			}

			lc_keya_sitem_disp = "";
			li_apit_opd_cnt = 0;
			// Taken before the sort and never changed, so it stays 0.
			wn_pos_row = i;

			if (cIsSort == 'Y')
			{
				/* Data Sort */
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = nPos = 0;
			sTask = sPrmTaskArr[i];
			sTask2 = sPrmTaskArr[nPos];

			do
			{
				if ((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
				|| (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) != 0))
				{
					if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

					if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, ws_seq_no_key, 5) != 0)
					{
						sTask2 = sTask;
						nPos = i;
						li_apit_opd_cnt = 0;
						TrFuncs.StrNCpy(ref ws_seq_no_key, sTask.sItem.cSpecSeqNo, 5);
						// Each new group takes the next slot of the arrays, which have a slot per
						// task.
						li_group_row[li_array_no] = i;
						TrFuncs.StrNCpy(ref lc_hardback_data[li_array_no++], sTask.sItem.cSpecSeqNo, 5);
						// Groups whose clause class is not '1' get part of their key added to this
						// text. The final pass finds them there and pools them instead of judging
						// them singly.
						if (tr_Expert_ge_clause_cls(ws_seq_no_key) != '1')
						{
							lc_keya_sitem_disp = lc_keya_sitem_disp + TrFuncs.MidX(ws_seq_no_key, 1, 7);
						}

						li_exam_inoutday = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
						lc_prec1 = tr_expert_sang_exists_check(sTask, "0504010001", "I", "X");
						lc_prec2 = tr_expert_sang_exists_check(sTask, "0504010002", "I", "X");
						lc_prec3 = tr_expert_sang_exists_check(sTask, "0504010003", "I", "X");

						ld_apit_opd_tqty1 = tr_expert_sunhaeng_exists(sTask, "0504010001", "X", "T");
						ld_apit_exam_tqty1 = tr_expert_sunhaeng_exists(sTask, "0504010002", "X", "T");
						// Without a positive "Y" figure from rule 0504010003, the first row of
						// each group gets 05040108 and nothing else.
						lc_cho_check = (tr_expert_sunhaeng_exists(sTask, "0504010003", "X", "Y") > 0) ? true : false;

						lc_memo_yn = tr_expert_special_fetch(sTask, "JT001", 'L', ref ld_memo_text);

						// The memo is split on '/'. Any part containing B or M sets a flag that
						// waives the dose-over-1 adjustment. The flags are reset for each group.
						ls_anti_yn = ls_ocsd_yn = 0;
						// The memo is split even when none was fetched; its parts are only read
						// when the fetch gave 'Y'.
						string[] ls_ocscode = ld_memo_text.Split("/".ToCharArray());
						if (lc_memo_yn == 'Y')
						{
							lc_memo_yn = 'N';

							for(int i3=0;i3<ls_ocscode.Length;i3++)
							{
								if (ls_ocscode[i3].IndexOf("B") > -1) ls_anti_yn = 1;
								if (ls_ocscode[i3].IndexOf("M") > -1) ls_ocsd_yn = 1;
							}
						}

						// Counts days over rows with positive dose × days; nothing is trimmed in
						// this rule.
						while (((TrFuncs.StrNCmp(sTask2.cRuleNo, strRuleNum, 10) == 0)
						&& (TrFuncs.StrNCmp(sTask2.sItem.cSpecSeqNo, ws_seq_no_key, 5) == 0)))
						{
							if ((sTask2.sItem.fDdMqtyExecFreq * sTask2.sItem.lMdcnExecFreq) > 0)
							{
								li_apit_opd_cnt += Convert.ToInt32(sTask2.sItem.lMdcnExecFreq);
							}
							nPos++;
							if (nPos >= sPrmTaskArr.Length) break;
							else sTask2 = sPrmTaskArr[nPos];
						};

						sTask2 = sTask;
						nPos = i;
					}

					if (!lc_cho_check)
					{
						tr_expert_jrnae_jojung_insert(sTask, "05040108", "B", "X");
					}
					else if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0)
					{
						if (lc_prec1 == 'Y')
						{
							if (ld_apit_opd_tqty1 != 0 || ld_apit_exam_tqty1 != 0)
							{
								// Example: limit 14, group days 10, earlier figures 3 and 2 give
								// 15 > 14, so 05040107.
								if (li_apit_opd_cnt + (ld_apit_opd_tqty1 + ld_apit_exam_tqty1) > li_exam_inoutday)
								{
									tr_expert_jrnae_jojung_insert(sTask, "05040107", "B", "X");
								}
							}
							// Over 2 gives 05040105. Over 1 gives 05040106 unless lc_prec3 is 'Y'
							// or a memo flag is set.
							if (sTask.sItem.fDdMqtyExecFreq > 2)
							{
								tr_expert_jrnae_jojung_insert(sTask, "05040105", "B", "X");
							}
							else if (sTask.sItem.fDdMqtyExecFreq > 1 && lc_prec3 != 'Y' && ls_anti_yn!=1 && ls_ocsd_yn!=1)
							{
								tr_expert_jrnae_jojung_insert(sTask, "05040106", "B", "X");
							}
							// Only groups with lc_prec1 'Y' store their day count; other groups
							// keep 0.
							ld_keya_qty[li_array_no - 1] = li_apit_opd_cnt;
						}
						else if (lc_prec2 == 'Y')
						{
							// lc_prec2 groups get 05040103 if there is an earlier exam figure,
							// else 05040102 if there is an earlier opd figure, else 05040101.
							if (ld_apit_exam_tqty1 != 0)
							{
								tr_expert_jrnae_jojung_insert(sTask, "05040103", "B", "X");
							}
							else if (ld_apit_opd_tqty1 != 0)
							{
								tr_expert_jrnae_jojung_insert(sTask, "05040102", "B", "X");
							}
							else
							{
								tr_expert_jrnae_jojung_insert(sTask, "05040101", "B", "X");
							}
						}
						else
						{
							tr_expert_jrnae_jojung_insert(sTask, "05040101", "B", "X");
						}
					}
				}

				i++;
				if (i >= sPrmTaskArr.Length)
					sTask = new S_TASK();
				else
					sTask = sPrmTaskArr[i];

			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			// Before tr_expert_week_chk runs, slot 0 holds the group count and slot 1 holds 1. Its
			// return value is the limit for the pooled total.
			li_exam_inoutday_array[0] = li_array_no;

			li_exam_inoutday_array[1] = 1;

			int ls_jump = 0;
			int li_exam_inoutday_week = tr_expert_week_chk(lc_hardback_data, li_exam_inoutday_array);
			li_apit_opd_cnt = 0;

			for (i = 0; i < li_array_no; i++)
			{
				// Groups found in lc_keya_sitem_disp add their days to the pool, and ls_jump
				// counts them. Each other group is checked alone against the same index of
				// li_exam_inoutday_array, as left after the call above.
				if (lc_keya_sitem_disp.IndexOf(lc_hardback_data[i]) != -1)
				{
					li_apit_opd_cnt += (int)ld_keya_qty[i];
					ls_jump++;
				}
				else if (ld_keya_qty[i] > li_exam_inoutday_array[i])
				{
					// These batch adjustments start from this group's first row, with its key.
					tr_expert_jrnae_apit_rtn(sPrmTaskArr, li_group_row[i], lc_hardback_data[i], "ALL", "A", 1, "05040104", "B", "X");
				}

			}

			// A pooled total over the limit triggers a batch adjustment from wn_pos_row. At that
			// point ws_seq_no_key still holds the last group's key.
			if (li_apit_opd_cnt > li_exam_inoutday_week)
			{
				tr_expert_jrnae_apit_rtn(sPrmTaskArr, wn_pos_row, ws_seq_no_key, "ALL", "A", 1, "05040104", "B", "X");
			}

			return 0;
		}
		#endregion
    }
}
