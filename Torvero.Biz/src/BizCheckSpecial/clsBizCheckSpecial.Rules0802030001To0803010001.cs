/*
 * Implements a set of rule checks as private members of the partial clsBizCheckSpecial class, each
 * walking the task array over the run of tasks whose cRuleNo matches the strRuleNum field. Each
 * check first re-sorts the array through tr_expert_process_sort: some always do, others only when
 * cIsSort is 'Y'. The call takes the nTaskCnt field by ref, so it can change that field. Tasks are
 * then grouped by a five-character sequence number or division code, and their execution
 * frequencies and daily quantities are totalled against limits from tr_expert_week_chk,
 * tr_Expert_ge_inoutday or fixed constants. Results are recorded through
 * tr_expert_jrnae_jojung_insert, tr_expert_jrnae_apit_rtn or tr_expert_jrnae_msg, and every check
 * returns 0.
 */
namespace Torvero.BizCheckSpecial
{
	using System;
	using System.Collections.Specialized;
	using System.Windows.Forms;

	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// Per sequence-number group, adds up lMdcnExecFreq and flags a task either when its daily
		/// quantity exceeds 1 or when the running group total passes a weekly limit from
		/// tr_expert_week_chk.
		/// </summary>
		private int tr_expert_check_0802030001(S_TASK[] sPrmTaskArr)
		{
			S_TASK task;
			int specCnt = 0;
			int weekLimit = 0;
			int[] dayArr;
			int[] weekParam;
			string[] specSeqArr;
			char clauseCls = 'N';
			string specSeqNo = "".PadRight(5);
			// The whole check is skipped when strRule_Exam_OK is "N".
			if (this.strRule_Exam_OK == "N")
			{
				return 0;
			}
			dayArr = new int[31];
			weekParam = new int[31];
			specSeqArr = new string[Math.Max(31, sPrmTaskArr.Length)];
			for (int i = 0; i < 31; i++)
			{
				dayArr[i] = 0;
				weekParam[i] = 0;
				specSeqArr[i] = "";
			}
			int taskIdx = 0;
			task = sPrmTaskArr[taskIdx];
			if (this.cIsSort == 'Y')
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}
			taskIdx = 0;
			task = sPrmTaskArr[taskIdx];
			long execSum = 0L;
			do
			{
				// specSeqNo starts as five spaces, so the first task opens a group unless its own
				// sequence number is also blank.
				if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
				{
					// The running total restarts at each new sequence number, so a limit applies
					// per group and not per rule.
					execSum = 0L;
					TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
					// specSeqArr has a slot per task, so every distinct sequence number fits.
					TrFuncs.StrNCpy(ref specSeqArr[specCnt++], specSeqNo, 5);
					clauseCls = this.tr_Expert_ge_clause_cls(specSeqNo);
					// weekParam[0] carries the count of sequence numbers collected so far and
					// weekParam[1] carries 5 for clause class '1', otherwise 1.
					if (clauseCls == '1')
					{
						weekParam[0] = specCnt;
						weekParam[1] = 5;
					}
					else
					{
						weekParam[0] = specCnt;
						weekParam[1] = 1;
					}
					weekLimit = this.tr_expert_week_chk(specSeqArr, weekParam);
				}
				execSum += task.sItem.lMdcnExecFreq;
				// A daily quantity above 1 takes precedence over the weekly total. Example: with
				// weekLimit 3 and frequencies 2 then 2, the second task brings execSum to 4 and is
				// flagged.
				if (task.sItem.fDdMqtyExecFreq > 1.0)
				{
					this.tr_expert_jrnae_jojung_insert(task, "08020301", "B", "Y");
				}
				else if (execSum > (long)weekLimit)
				{
					if (clauseCls == '1')
					{
						this.tr_expert_jrnae_jojung_insert(task, "08020302", "B", "Y");
					}
					else
					{
						this.tr_expert_jrnae_jojung_insert(task, "08020303", "B", "X");
					}
				}
				taskIdx++;
				if (taskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				task = sPrmTaskArr[taskIdx];
			}
			while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary>
		/// Checks the whole rule's summed quantity times frequency against a limit of 1 and trims
		/// or zeroes the tasks that push past it, unless imom, ibwon or sequence-count flags send
		/// every task to a fixed code instead.
		/// </summary>
		private int tr_expert_check_0802040001(S_TASK[] sPrmTaskArr)
		{
			int idx = 0;
			double execSum = 0.0;
			char imomYn = 'N';
			char ibwonYn = 'N';
			char seqCntYn = 'N';
			char overYn = 'N';
			// All three result codes share the same MidX slice of the first task's rule number
			// plus a two-digit suffix.
			string sprcCd01 = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "01";
			string sprcCd02 = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "02";
			string sprcCd03 = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "03";
			this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 3);
			int taskIdx = 0;
			S_TASK task = sPrmTaskArr[taskIdx];
			// These flags are computed once for the whole rule from the first task, with "ALL" as
			// the scope.
			imomYn = this.tr_expert_imom_exist(sPrmTaskArr, taskIdx, "ALL");
			seqCntYn = this.tr_expert_task_seq_count(sPrmTaskArr, taskIdx, "ALL", "A");
			ibwonYn = ((this.tr_expert_one_ibwon(task.sItem.cSpecSeqNo) > 0) ? 'Y' : 'N');
			idx = 0;
			// This pre-pass only measures the rule's total, and the task cursor stays at the first
			// task.
			do
			{
				execSum += sPrmTaskArr[taskIdx + idx].sItem.fDdMqtyExecFreq * sPrmTaskArr[taskIdx + idx].sItem.lMdcnExecFreq;
				idx++;
			}
			while (taskIdx + idx < sPrmTaskArr.Length && TrFuncs.StrNCmp(sPrmTaskArr[taskIdx + idx].cRuleNo, this.strRuleNum, 10) == 0);
			if (execSum > 1.0)
			{
				// The total is rebuilt task by task below, so it can be compared to the limit as
				// each task is added.
				execSum = 0.0;
				do
				{
					// The imom flag wins over ibwon and the sequence-count pair. Only tasks
					// reaching the last branch are trimmed against the running total.
					if (imomYn == 'Y')
					{
						this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", "X");
					}
					else if (ibwonYn == 'Y' || (seqCntYn == 'Y' && imomYn == '1'))
					{
						this.tr_expert_jrnae_jojung_insert(task, sprcCd03, "B", (seqCntYn == 'Y') ? "Y" : "N");
					}
					else
					{
						execSum += task.sItem.lMdcnExecFreq * task.sItem.fDdMqtyExecFreq;
						// Once the limit has been reached, every later task is zeroed and recorded
						// with code 01.
						if (overYn == 'Y')
						{
							task.sItem.fDdMqtyExecFreq = 0.0;
							task.sItem.lMdcnExecFreq = 0L;
							this.tr_expert_jrnae_jojung_insert(task, sprcCd01, "B", (seqCntYn == 'Y') ? "Y" : "N");
						}
						else if (execSum == 1.0)
						{
							overYn = 'Y';
						}
						else if (execSum > 1.0)
						{
							overYn = 'Y';
							// Keeps only the part of this task that fits under 1, truncated by the
							// long cast. Example: a first task with qty 1.0 and frequency 3 gives
							// execSum 3, so frequency becomes (long)(3 - 2) = 1.
							task.sItem.lMdcnExecFreq = (long)(task.sItem.lMdcnExecFreq * task.sItem.fDdMqtyExecFreq - (execSum - 1.0));
							task.sItem.fDdMqtyExecFreq = 1.0;
							this.tr_expert_jrnae_jojung_insert(task, sprcCd01, "B", (seqCntYn == 'Y') ? "Y" : "N");
						}
					}
					taskIdx++;
					if (taskIdx >= sPrmTaskArr.Length)
					{
						break;
					}
					task = sPrmTaskArr[taskIdx];
				}
				while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0);
			}
			return 0;
		}

		/// <summary>
		/// Like the previous check, but the allowance depends on tr_Expert_ge_inoutday("ALL"): a
		/// limit of 1 when that value is at most 1, otherwise each daily quantity is capped at 1
		/// and the limit becomes 2.
		/// </summary>
		private int tr_expert_check_0802050001(S_TASK[] sPrmTaskArr)
		{
			int inoutDay = 0;
			double execSum = 0.0;
			double totalSum = 0.0;
			char overYn = 'N';
			char imomYn = 'N';
			char ibwonYn = 'N';
			char seqCntYn = 'N';
			int idx;
			int taskIdx = 0;
			S_TASK task = sPrmTaskArr[taskIdx];
			string sprcCd01 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "01";
			string sprcCd02 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
			this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 3);
			taskIdx = 0;
			task = sPrmTaskArr[taskIdx];
			inoutDay = this.tr_Expert_ge_inoutday("ALL");
			imomYn = this.tr_expert_imom_exist(sPrmTaskArr, taskIdx, "ALL");
			seqCntYn = this.tr_expert_task_seq_count(sPrmTaskArr, taskIdx, "ALL", "A");
			if (this.tr_expert_one_ibwon(task.sItem.cSpecSeqNo) > 0)
			{
				ibwonYn = 'Y';
			}
			idx = 0;
			do
			{
				// For inoutDay above 1, each daily quantity counts as at most 1. Example: tasks
				// (1.5, freq 2) and (0.5, freq 1) total 1*2 + 0.5 = 2.5.
				totalSum += ((inoutDay > 1) ? Math.Min(sPrmTaskArr[taskIdx + idx].sItem.fDdMqtyExecFreq, 1.0) : sPrmTaskArr[taskIdx + idx].sItem.fDdMqtyExecFreq) * sPrmTaskArr[taskIdx + idx].sItem.lMdcnExecFreq;
				idx++;
			}
			while (taskIdx + idx < sPrmTaskArr.Length && TrFuncs.StrNCmp(sPrmTaskArr[taskIdx + idx].cRuleNo, this.strRuleNum, 10) == 0);
			// The short-stay path only acts when the total exceeds 1, and it trims against that
			// limit with code 02.
			if (inoutDay <= 1)
			{
				if (totalSum > 1.0)
				{
					do
					{
						execSum += task.sItem.lMdcnExecFreq * task.sItem.fDdMqtyExecFreq;
						if (overYn == 'Y')
						{
							task.sItem.fDdMqtyExecFreq = 0.0;
							task.sItem.lMdcnExecFreq = 0L;
							this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
						}
						else if (execSum == 1.0)
						{
							overYn = 'Y';
						}
						else if (execSum > 1.0)
						{
							overYn = 'Y';
							task.sItem.lMdcnExecFreq = (long)(task.sItem.lMdcnExecFreq * task.sItem.fDdMqtyExecFreq - (execSum - 1.0));
							task.sItem.fDdMqtyExecFreq = 1.0;
							this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
						}
						taskIdx++;
						if (taskIdx >= sPrmTaskArr.Length)
						{
							break;
						}
						task = sPrmTaskArr[taskIdx];
					}
					while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0);
				}
			}
			else
			{
				do
				{
					// The cap is applied to the local task before the sum below, so the capped
					// value of 1.0 is what gets added.
					if (task.sItem.fDdMqtyExecFreq > 1.0)
					{
						task.sItem.fDdMqtyExecFreq = 1.0;
						this.tr_expert_jrnae_jojung_insert(task, sprcCd01, "B", "N");
					}
					// Tracing the example above: the first task is capped and logged with 01, then
					// adds 2, which reaches the limit and sets overYn. The second task brings
					// execSum to 2.5 and is zeroed with 02.
					if (totalSum > 2.0)
					{
						if (imomYn == 'Y')
						{
							this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", "Y");
						}
						else if (ibwonYn == 'Y' || (seqCntYn == 'Y' && imomYn == '1'))
						{
							this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
						}
						else
						{
							execSum += task.sItem.lMdcnExecFreq * task.sItem.fDdMqtyExecFreq;
							if (overYn == 'Y')
							{
								task.sItem.fDdMqtyExecFreq = 0.0;
								task.sItem.lMdcnExecFreq = 0L;
								this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
							}
							else if (execSum == 2.0)
							{
								overYn = 'Y';
							}
							else if (execSum > 2.0)
							{
								overYn = 'Y';
								task.sItem.lMdcnExecFreq = (long)(task.sItem.lMdcnExecFreq * task.sItem.fDdMqtyExecFreq - (execSum - 2.0));
								task.sItem.fDdMqtyExecFreq = 1.0;
								this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
							}
						}
					}
					taskIdx++;
					if (taskIdx >= sPrmTaskArr.Length)
					{
						break;
					}
					task = sPrmTaskArr[taskIdx];
				}
				while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0);
			}
			return 0;
		}

		/// <summary>
		/// Runs two passes. The first caps daily quantities per division and trims frequency beyond
		/// 2. The second re-sorts by sequence number and checks per-slot and weekly quantity limits
		/// for each division not already handled.
		/// </summary>
		private int tr_expert_check_0802060001(S_TASK[] sPrmTaskArr)
		{
			int idx = 0;
			int count = 0;
			int weekLimit = 0;
			int specCnt = 0;
			int usedCnt = 0;
			string sprcCd01 = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "01";
			string sprcCd02 = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "02";
			string sprcCd03 = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "03";
			string specSeq;
			string skipDivList;
			string sortResult;
			string divCd;
			// Both arrays are sized to the task count when it exceeds the fixed minimum. qtyArr
			// holds one quantity total per collected sequence number.
			string[] specSeqArr = new string[Math.Max(31, sPrmTaskArr.Length)];
			int[] limitArr = new int[Math.Max(5, sPrmTaskArr.Length)];
			double[] qtyArr = new double[limitArr.Length];
			double execSum = 0.0;
			char overYn = 'N';
			char imomYn = 'N';
			char ibwonYn = 'N';
			char seqCntYn = 'N';
			for (int i = 0; i < 31; i++)
			{
				specSeqArr[i] = "";
				if (i < 5)
				{
					limitArr[i] = 0;
					qtyArr[i] = 0.0;
				}
			}
			sortResult = (skipDivList = (specSeq = (divCd = "")));
			// The task count is saved before sorting, because the sort can rewrite nTaskCnt
			// through its ref parameter.
			count = this.nTaskCnt;
			this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 3);
			int taskIdx = 0;
			S_TASK task = sPrmTaskArr[taskIdx];
			S_TASK checkTask = task;
			int checkIdx = taskIdx;
			int groupIdx;
			if (this.tr_expert_one_ibwon(task.sItem.cSpecSeqNo) > 0)
			{
				ibwonYn = 'Y';
			}
			// First pass: each iteration handles one run of tasks sharing a division code.
			do
			{
				execSum = 0.0;
				overYn = 'N';
				idx = 0;
				TrFuncs.StrNCpy(ref divCd, task.sItem.cDivCd, 5);
				imomYn = this.tr_expert_imom_exist(sPrmTaskArr, taskIdx, divCd);
				seqCntYn = this.tr_expert_task_seq_count(sPrmTaskArr, taskIdx, divCd, "A");
				// Daily quantities above 1 are clamped in the array itself, and only frequencies
				// are summed here, not quantity times frequency.
				do
				{
					if (sPrmTaskArr[taskIdx + idx].sItem.fDdMqtyExecFreq > 1.0)
					{
						sPrmTaskArr[taskIdx + idx].sItem.fDdMqtyExecFreq = 1.0;
						this.tr_expert_jrnae_jojung_insert(sPrmTaskArr[taskIdx + idx], sprcCd01, "B", "N");
					}
					execSum += sPrmTaskArr[taskIdx + idx].sItem.lMdcnExecFreq;
					idx++;
				}
				while (taskIdx + idx < sPrmTaskArr.Length && TrFuncs.StrNCmp(sPrmTaskArr[taskIdx + idx].cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(divCd, sPrmTaskArr[taskIdx + idx].sItem.cDivCd, 5) == 0);
				if (execSum > 2.0)
				{
					execSum = 0.0;
					do
					{
						execSum += task.sItem.lMdcnExecFreq;
						if (imomYn == 'Y')
						{
							this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", "Y");
						}
						else if (ibwonYn == 'Y' || (this.nTaskCnt > 1 && imomYn == '1'))
						{
							if (skipDivList.IndexOf(divCd) == -1)
							{
								TrFuncs.StrCat(ref skipDivList, divCd);
								TrFuncs.StrCat(ref skipDivList, "|");
							}
							this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
						}
						else if (execSum >= 2.0)
						{
							if (overYn == 'Y')
							{
								task.sItem.fDdMqtyExecFreq = 0.0;
								task.sItem.lMdcnExecFreq = 0L;
								this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
							}
							else if (execSum == 2.0)
							{
								overYn = 'Y';
							}
							else if (execSum > 2.0)
							{
								overYn = 'Y';
								task.sItem.lMdcnExecFreq = (long)(task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq - (execSum - 2.0));
								task.sItem.fDdMqtyExecFreq = 1.0;
								this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", (seqCntYn == 'Y') ? "Y" : "N");
							}
						}
						taskIdx++;
						if (taskIdx >= sPrmTaskArr.Length)
						{
							break;
						}
						task = sPrmTaskArr[taskIdx];
					}
					while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0 && TrFuncs.StrNCmp(divCd, task.sItem.cDivCd, 5) == 0);
				}
				else
				{
					// Divisions at or under the limit are stepped over without any insert.
					while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(divCd, task.sItem.cDivCd, 5) == 0)
					{
						taskIdx++;
						if (taskIdx >= sPrmTaskArr.Length)
						{
							break;
						}
						task = sPrmTaskArr[taskIdx];
					}
				}
			}
			while (taskIdx < sPrmTaskArr.Length && TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);
			// Sort mode 2 returns the sequence numbers as a "|"-separated string, which drives the
			// second pass.
			sortResult = this.tr_expert_process_sort(sPrmTaskArr, ref count, 2);
			// The second pass restarts from the first task of the rule.
			checkTask = sPrmTaskArr[checkIdx];
			count = (idx = (usedCnt = (specCnt = (weekLimit = 0))));
			limitArr[0] = 0;
			limitArr[1] = 1;
			string[] sortArr = sortResult.Split("|".ToCharArray());
			// An empty sort result splits into a single empty entry, which means there is nothing
			// to check.
			if (sortArr[0].Length == 0 && sortArr.Length == 1)
			{
				return 0;
			}
			for (int i = 0; i < sortArr.Length; i++)
			{
				if (sortArr[i].Length != 0)
				{
					specSeq = sortArr[i];
					TrFuncs.StrNCpy(ref specSeqArr[specCnt++], specSeq, 5);
				}
			}
			// limitArr doubles as the parameter block for tr_expert_week_chk and as the per-slot
			// limits compared below.
			limitArr[0] = specCnt;
			weekLimit = this.tr_expert_week_chk(specSeqArr, limitArr);
			do
			{
				count = 0;
				groupIdx = checkIdx;
				TrFuncs.StrNCpy(ref divCd, checkTask.sItem.cDivCd, 5);
				for (int i = 0; i < qtyArr.Length; i++)
				{
					qtyArr[i] = 0.0;
				}
				// Divisions recorded in the first pass are skipped whole.
				if (skipDivList.IndexOf(divCd) != -1)
				{
					while (TrFuncs.StrNCmp(checkTask.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(divCd, checkTask.sItem.cDivCd, 5) == 0)
					{
						checkIdx++;
						if (checkIdx >= sPrmTaskArr.Length)
						{
							break;
						}
						checkTask = sPrmTaskArr[checkIdx];
					}
					if (checkIdx >= sPrmTaskArr.Length)
					{
						break;
					}
					// continue jumps to the loop's while test, which ends the pass once the cursor
					// leaves the rule.
					continue;
				}
				do
				{
					// Each task's quantity times frequency goes into the slot of its sequence
					// number. Tasks whose number was not collected add nothing.
					for (idx = 0; idx < specCnt; idx++)
					{
						if (TrFuncs.StrNCmp(specSeqArr[idx], checkTask.sItem.cSpecSeqNo, 5) == 0)
						{
							qtyArr[idx] += checkTask.sItem.fDdMqtyExecFreq * checkTask.sItem.lMdcnExecFreq;
							break;
						}
					}
					checkIdx++;
					if (checkIdx >= sPrmTaskArr.Length)
					{
						break;
					}
					checkTask = sPrmTaskArr[checkIdx];
				}
				while (TrFuncs.StrNCmp(checkTask.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(divCd, checkTask.sItem.cDivCd, 5) == 0);
				// The slots split into a leading part and the last nTaskCnt slots. Example:
				// specCnt 5 and nTaskCnt 2 check slots 0–2 here and slots 3–4 below.
				if (specCnt - this.nTaskCnt - 1 >= 0)
				{
					idx = 0;
					count = 0;
					usedCnt = 0;
					while (idx <= specCnt - this.nTaskCnt - 1)
					{
						// Once count is -1 it stays negative, so one slot over its limit fails the
						// whole leading part.
						if (qtyArr[idx] > (double)limitArr[idx])
						{
							count = -1;
						}
						else if (count >= 0)
						{
							count += (int)qtyArr[idx];
						}
						if (qtyArr[idx] > 0.0)
						{
							usedCnt++;
						}
						idx++;
					}
				}
				// A leading-part total above the weekly limit also fails the division.
				if (count >= 0 && specCnt - this.nTaskCnt - 1 >= 0 && count > weekLimit)
				{
					count = -1;
				}
				if (count < 0)
				{
					// Returns the division's tasks starting from groupIdx, flagged "Y" when more
					// than one slot had quantity.
					this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, groupIdx, "2", divCd, "A", 0.0, sprcCd03, "B", (usedCnt > 1) ? "Y" : "X");
				}
				if (this.nTaskCnt > 0)
				{
					// The trailing slots are checked only against their per-slot limits, not
					// against the weekly total.
					idx = specCnt - this.nTaskCnt;
					count = 0;
					usedCnt = 0;
					while (idx <= specCnt - 1)
					{
						if (qtyArr[idx] > (double)limitArr[idx])
						{
							count = -1;
						}
						if (qtyArr[idx] > 0.0)
						{
							usedCnt++;
						}
						idx++;
					}
					if (count < 0)
					{
						this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, groupIdx, "2", divCd, "A", 0.0, sprcCd03, "B", (usedCnt > 1) ? "Y" : "X");
					}
				}
				if (checkIdx >= sPrmTaskArr.Length)
				{
					break;
				}
			}
			while (TrFuncs.StrNCmp(checkTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary>
		/// Per sequence-number group, flags each task by daily quantity, weekly limits of parameter
		/// 2 or 6, a fixed cut-off on tr_Expert_ge_get_from_end_date and how many division codes
		/// the group holds, choosing among codes 01–05.
		/// </summary>
		private int tr_expert_check_0802070001(S_TASK[] sPrmTaskArr)
		{
			char clauseCls = 'N';
			int taskIdx = 0;
			bool roundYn = false;
			string specSeqNo = "".PadRight(5);
			S_TASK task = sPrmTaskArr[taskIdx];
			string sprcCd01 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "01";
			string sprcCd02 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
			string sprcCd03 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "03";
			string sprcCd04 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "04";
			string sprcCd05 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "05";
			StringDictionary divDict = null;
			if (this.cIsSort == 'Y')
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}
			taskIdx = 0;
			task = sPrmTaskArr[taskIdx];
			int[] dayArr = new int[31];
			int[] weekParam2 = new int[31];
			int[] weekParam6 = new int[31];
			string[] specSeqArr = new string[Math.Max(31, sPrmTaskArr.Length)];
			for (int i = 0; i < 31; i++)
			{
				dayArr[i] = 0;
				weekParam2[i] = 0;
				weekParam6[i] = 0;
				specSeqArr[i] = "";
			}
			string fetchValue = string.Empty;
			int specCnt = 0;
			double execSum = 0.0;
			string fromEndDate = string.Empty;
			int inoutDay = 0;
			int weekLimit2 = 0;
			int weekLimit6 = 0;
			double nn012Sum = 0.0;
			do
			{
				if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
					// Group state is rebuilt here: both weekly limits use the sequence numbers
					// collected so far, and the frequency total and division dictionary restart.
					TrFuncs.StrNCpy(ref specSeqArr[specCnt++], specSeqNo, 5);
					weekParam2[0] = specCnt;
					weekParam6[0] = specCnt;
					execSum = 0.0;
					clauseCls = this.tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo);
					weekParam2[1] = 2;
					weekParam6[1] = 6;
					fromEndDate = this.tr_Expert_ge_get_from_end_date(task.sItem);
					inoutDay = this.tr_Expert_ge_inoutday(task.sItem.cSpecSeqNo);
					weekLimit2 = this.tr_expert_week_chk(specSeqArr, weekParam2);
					weekLimit6 = this.tr_expert_week_chk(specSeqArr, weekParam6);
					divDict = new StringDictionary();
				}
				// Rounding via RoundTrunc applies only when one of the four fetch codes answers
				// 'Y' and the trimmed division type code is "1".
				if (this.tr_expert_special_fetch(task, "JS005", 'L', ref fetchValue) == 'Y' || this.tr_expert_special_fetch(task, "JS006", 'L', ref fetchValue) == 'Y' || this.tr_expert_special_fetch(task, "JS007", 'L', ref fetchValue) == 'Y' || this.tr_expert_special_fetch(task, "JS008", 'L', ref fetchValue) == 'Y')
				{
					if (task.sItem.cDivTypeCd.Trim() == "1")
					{
						roundYn = true;
					}
					else
					{
						roundYn = false;
					}
				}
				else
				{
					roundYn = false;
				}
				double dayQty = roundYn ? TrFuncs.RoundTrunc(task.sItem.fDdMqtyExecFreq) : task.sItem.fDdMqtyExecFreq;
				execSum += task.sItem.lMdcnExecFreq;
				// The NN012 total weights frequency by daily quantity, while execSum counts
				// frequency alone.
				if (TrFuncs.StrNCmp(task.sItem.cDivCd, "NN012", 5) == 0)
				{
					nn012Sum += (roundYn ? (((double)TrFuncs.RoundTrunc(task.sItem.fDdMqtyExecFreq) * (double)task.sItem.lMdcnExecFreq)) : (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq));
				}
				// Only the first occurrence of each division code is stored, so divDict.Count is
				// the number of distinct codes seen so far in the group. StringDictionary compares
				// keys case-insensitively.
				if (!divDict.ContainsKey(task.sItem.cDivCd))
				{
					divDict.Add(task.sItem.cDivCd, task.sItem.lMdcnExecFreq.ToString());
				}
				// Codes are chosen in order: a daily quantity above 1 first, then by clause class,
				// with the weekly checks applying only when fromEndDate sorts before the fixed
				// 8-character cut-off.
				if (dayQty > 1.0)
				{
					this.tr_expert_jrnae_jojung_insert(task, sprcCd01, "B", "X");
				}
				else if (clauseCls == '1')
				{
					if (TrFuncs.StrNCmp(task.sItem.cDivCd, "NN012", 5) == 0)
					{
						if ((double)weekLimit2 < nn012Sum && TrFuncs.StrNCmp(fromEndDate, "20151101", 8) < 0)
						{
							this.tr_expert_jrnae_jojung_insert(task, sprcCd03, "B", "X");
						}
						else if (divDict.Count > 1 && execSum > (double)inoutDay)
						{
							this.tr_expert_jrnae_jojung_insert(task, sprcCd05, "B", "X");
						}
					}
					else if ((double)weekLimit6 < execSum && TrFuncs.StrNCmp(fromEndDate, "20151101", 8) < 0)
					{
						this.tr_expert_jrnae_jojung_insert(task, sprcCd04, "B", "X");
					}
					else if (divDict.Count > 1 && execSum > (double)inoutDay)
					{
						this.tr_expert_jrnae_jojung_insert(task, sprcCd05, "B", "X");
					}
				}
				else if ((double)weekLimit2 < execSum && TrFuncs.StrNCmp(fromEndDate, "20151101", 8) < 0)
				{
					this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", "X");
				}
				else if (divDict.Count > 1)
				{
					this.tr_expert_jrnae_jojung_insert(task, sprcCd05, "B", "X");
				}
				taskIdx++;
				if (taskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				task = sPrmTaskArr[taskIdx];
			}
			while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary>
		/// Per sequence-number group, either sends a message to every task when
		/// tr_expert_get_hosp_type1 returns '3', or applies clause-class and inoutDay rules,
		/// returning the whole group once its frequency total passes 10.
		/// </summary>
		private int tr_expert_check_0802110001(S_TASK[] sPrmTaskArr)
		{
			int idx = 0;
			double execSum = 0.0;
			char clauseCls = ' ';
			int groupIdx;
			int taskIdx = 0;
			S_TASK task = sPrmTaskArr[taskIdx];
			string specSeqNo = "".PadRight(5);
			clauseCls = ' ';
			string sprcCd01 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "01";
			string sprcCd02 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
			string sprcCd03 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "03";
			string msgCd01 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "01";
			string msgCd02 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
			if (this.cIsSort == 'Y')
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}
			taskIdx = 0;
			task = sPrmTaskArr[taskIdx];
			do
			{
				TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
				if ('3' == this.tr_expert_get_hosp_type1(task))
				{
					do
					{
						this.tr_expert_jrnae_msg(task, msgCd01, "N", '1');
						taskIdx++;
						if (taskIdx >= sPrmTaskArr.Length)
						{
							break;
						}
						task = sPrmTaskArr[taskIdx];
					}
					while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0 && TrFuncs.StrNCmp(specSeqNo, task.sItem.cSpecSeqNo, 5) == 0);
				}
				else
				{
					// The group start is kept so that tr_expert_jrnae_apit_rtn can return the
					// group from its first task.
					execSum = 0.0;
					groupIdx = taskIdx;
					int nGereCheckDay = this.tr_Expert_ge_inoutday(specSeqNo);
					clauseCls = this.tr_Expert_ge_clause_cls(specSeqNo);
					idx = 0;
					do
					{
						// The whole group's frequency is summed before any task is handled, so the
						// limit of 10 is judged on the full group.
						execSum += sPrmTaskArr[taskIdx + idx].sItem.lMdcnExecFreq;
						idx++;
					}
					while (taskIdx + idx < sPrmTaskArr.Length && TrFuncs.StrNCmp(this.strRuleNum, sPrmTaskArr[taskIdx + idx].cRuleNo, 10) == 0 && TrFuncs.StrNCmp(specSeqNo, sPrmTaskArr[taskIdx + idx].sItem.cSpecSeqNo, 5) == 0);
					do
					{
						// Tasks outside clause class '1' are zeroed. Those with inoutDay under 60
						// only get a message.
						if (clauseCls != '1')
						{
							task.sItem.fDdMqtyExecFreq = 0.0;
							task.sItem.lMdcnExecFreq = 0L;
							this.tr_expert_jrnae_jojung_insert(task, sprcCd01, "B", "N");
						}
						else if (nGereCheckDay < 60)
						{
							this.tr_expert_jrnae_msg(task, msgCd02, "N", '1');
						}
						else
						{
							if (task.sItem.fDdMqtyExecFreq > 1.0)
							{
								task.sItem.fDdMqtyExecFreq = 1.0;
								this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", "N");
							}
							// The group is returned once, at whichever task first reaches this
							// point, and the remaining tasks of the group are skipped.
							if (execSum > 10.0)
							{
								this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, groupIdx, specSeqNo, "ALL", "ALL", 0.0, sprcCd03, "B", "X");
								while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0 && TrFuncs.StrNCmp(specSeqNo, task.sItem.cSpecSeqNo, 5) == 0)
								{
									taskIdx++;
									if (taskIdx >= sPrmTaskArr.Length)
									{
										break;
									}
									task = sPrmTaskArr[taskIdx];
								}
								if (taskIdx >= sPrmTaskArr.Length)
								{
									break;
								}
								// The cursor has already moved past the group, so the while test
								// fails and control returns to the outer loop.
								continue;
							}
						}
						taskIdx++;
						if (taskIdx >= sPrmTaskArr.Length)
						{
							break;
						}
						task = sPrmTaskArr[taskIdx];
					}
					while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0 && TrFuncs.StrNCmp(specSeqNo, task.sItem.cSpecSeqNo, 5) == 0);
				}
				// Stops when the hospital-type path has consumed the last task.
				if (taskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
			}
			while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary>
		/// For each sequence-number group, looks up two sang codes once on the group's first task
		/// and flags every task of the group accordingly.
		/// </summary>
		private int tr_expert_check_0803010001(S_TASK[] sPrmTaskArr)
		{
			char sangYn1 = 'N';
			char sangYn2 = 'N';
			int taskIdx = 0;
			S_TASK task = sPrmTaskArr[taskIdx];
			string sprcCd01 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "01";
			string sprcCd02 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
			string sangCd01 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001";
			string sangCd02 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002";
			string specSeqNo = "".PadRight(5);
			if (this.cIsSort == 'Y')
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}
			taskIdx = 0;
			task = sPrmTaskArr[taskIdx];
			do
			{
				// Both lookups use the group's first task, so later tasks in the group inherit its
				// result.
				sangYn1 = this.tr_expert_sang_exists_check(task, sangCd01, "B", "X");
				sangYn2 = this.tr_expert_sang_exists_check(task, sangCd02, "B", "X");
				TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
				do
				{
					// A match on the first code wins, giving code 02 with flag "X". Only otherwise
					// does the second code give code 01 with flag "N".
					if (sangYn1 == 'Y')
					{
						this.tr_expert_jrnae_jojung_insert(task, sprcCd02, "B", "X");
					}
					else if (sangYn2 == 'Y')
					{
						this.tr_expert_jrnae_jojung_insert(task, sprcCd01, "B", "N");
					}
					taskIdx++;
					if (taskIdx >= sPrmTaskArr.Length)
					{
						break;
					}
					task = sPrmTaskArr[taskIdx];
				}
				while (TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0 && TrFuncs.StrNCmp(specSeqNo, task.sItem.cSpecSeqNo, 5) == 0);
			}
			while (taskIdx < sPrmTaskArr.Length && TrFuncs.StrNCmp(this.strRuleNum, task.cRuleNo, 10) == 0);
			return 0;
		}
	}
}
