/*
 * Runs a set of rule checks, each over an S_TASK array, and records results through
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg. Every method follows the same path: it may
 * sort the array, starts at index 0, and walks forward until the array ends or a task's rule
 * number no longer matches the shared strRuleNum over 10 characters. Whenever the 5-character
 * claim sequence number or the 10-character rule number changes, it reruns per-group lookups such
 * as tr_expert_sang_exists_check. It then tests each task against per-code limits and builds a
 * result code from MidX(cRuleNo, 1, 6) plus a suffix. The methods share the cIsSort, nTaskCnt and
 * strRuleNum fields, and some reorder the array with sort mode 6 before restoring mode 1.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;




namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		// [BS-131601]난소암 항암화학요법 복합제감산제 청구여부
		private int tr_expert_check_3115030001(S_TASK[] sPrmTaskArr)
		{
			// cCheck1 holds the lookup result for the current claim and rule group; it keeps its
			// value across tasks until the next group change.
			char cCheck1 = 'N';
			int i;
			double fMargin = 0;
			double fMarginCheckValue = 0;

			// These blank-padded values are what the first task's claim sequence number and rule
			// number are compared against.
			string strBeforeSpecSeqNo = "".PadRight(5, ' ');
			string strKey = "".PadRight(10, ' ');
			// nAge is refreshed only at group changes, so every task in one claim uses the same
			// age.
			int nAge = 0;		// 기준건강보험나이

			i = 0;
			S_TASK s_Task = sPrmTaskArr[i];

			// Sorting with mode 1 happens only when cIsSort is 'Y'.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			// The index and s_Task are read again after the sort so that s_Task is the element now
			// at position 0.
			i = 0;
			s_Task = sPrmTaskArr[i];

			// The do-while tests strRuleNum only after a task has been handled, so the task at
			// index 0 is processed without that check.
			do
			{
				// A new group starts when either the claim sequence number (5 characters) or the
				// rule number (10 characters) differs from the stored one.
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strKey, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKey, s_Task.cRuleNo, 10);
					nAge = tr_Expert_gc_get_age(s_Task);

					// The lookup key is the MidX(cRuleNo, 1, 6) part followed by "0001"; the
					// result is compared only against 'Y'.
					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");

				}

				// A code not listed gets margin values of 0 and 0, so the limit test below cannot
				// fire for it.
				switch (s_Task.sItem.cMainCompnCd)
				{
				// Example: 193211ACR with a daily quantity of 1.5 gives 50 * 1.5 = 75, which is
				// over 60 and flags "03". A quantity of 1.2 gives exactly 60, which does not.
				case "193211ACR":
					fMargin = 50;
					fMarginCheckValue = 60;
					break;
				case "193210ACR":
					fMargin = 60;
					fMarginCheckValue = 60;
					break;
				default:
					fMargin = 0;
					fMarginCheckValue = 0;
					break;
				}

				// The chain records at most one result per task. A failed lookup takes precedence,
				// then an age under 6 ("02"), and only then the quantity limit ("03").
				if ((cCheck1 != 'Y'))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if (nAge < 6)
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
				}
				else if ((fMargin * s_Task.sItem.fDdMqtyExecFreq) > fMarginCheckValue)
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
				}

				// The bounds test comes before the array read, so the last element never causes an
				// out-of-range access.
				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			// The method returns 0 on every path.
			return (0);
		}



		#region [BS-131701] 경부 비만형 근시증(24x24mm 이상) 행위 적용대상 여부


		/// <summary>
		/// 경부 비만형 근시증(24x24mm 이상) 행위 적용대상 여부
		/// </summary>
		private int tr_expert_check_3117000001(S_TASK[] sPrmTaskArr)
		{
			// BS-131701
			char cCheck1 = 'N';

			// The loop index is shared by the group-change logic and the array walk.
			int i;
			S_TASK s_Task;

			string strKwamokNum = "".PadRight(10, ' ');
			string strBeforeSpecSeqNo = "".PadRight(5, ' ');

			// The value comes from tr_expert_sunhaeng_exists once per group and is later used only
			// as a zero/non-zero test.
			double nDdMqtyExecFreq = 0;	// 투여일수

			// Sorting with mode 1 happens only when cIsSort is 'Y'.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
				// A group change refreshes both the lookup and the tr_expert_sunhaeng_exists
				// value.
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strKwamokNum, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKwamokNum, s_Task.cRuleNo, 10);

					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");

					// The arguments "X" and "Y" select this lookup's mode; the result is tested
					// only at the message step below.
					nDdMqtyExecFreq = tr_expert_sunhaeng_exists(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "X", "Y");

				}

				// If the lookup fails, PREC_01 is recorded. Otherwise the per-code limits apply:
				// 137501ATB above 9 or 137502ATB above 36 records "02". For example, 137502ATB
				// with 36 passes and with 37 is flagged.
				if ((cCheck1 != 'Y'))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if ((TrFuncs.StrNCmp(s_Task.sItem.cMainCompnCd, "137501ATB", 9) == 0 && s_Task.sItem.fDdMqtyExecFreq > 9)			// 행위 투여일수 확인
					|| (TrFuncs.StrNCmp(s_Task.sItem.cMainCompnCd, "137502ATB", 9) == 0 && s_Task.sItem.fDdMqtyExecFreq > 36))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
				}

				// This step runs independently of the chain above, so each task gets one message.
				// A zero value gives message '2' with PREC_01; anything else gives '1' with "02".
				if (nDdMqtyExecFreq == 0)
				{
					tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
				}
				else
				{
					tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "N", '1');
				}

				// Advance; stop before reading past the end of the array.
				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}
		#endregion

		#region [BS-131701] 경부비만 근시 행위 적용대상 여부

		/// <summary>
		/// 경부비만 근시 행위 적용대상 여부
		/// </summary>
		private int tr_expert_check_3117010001(S_TASK[] sPrmTaskArr)
		{
			// Two lookups ("0001" and "0002") decide which limit applies to the claim.
			char cCheck1 = 'N';
			char cCheck2 = 'N';

			int i;
			S_TASK s_Task;

			string strBeforeSpecSeqNo = "".PadRight(5, ' ');
			string strKwamokNum = "".PadRight(10, ' ');
			double nDdMqtyExecFreq = 0;
			// Holds the end-date string from the single-argument tr_Expert_ge_get_from_end_date.
			// It is compared with a fixed 8-character cutoff to pick the limit.
			string strDiagEdDt = string.Empty;


			// Sorting with mode 1 happens only when cIsSort is 'Y'.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strKwamokNum, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKwamokNum, s_Task.cRuleNo, 10);

					// The date and both lookups are fetched once per group and reused for each of
					// its tasks.
					strDiagEdDt = tr_Expert_ge_get_from_end_date(s_Task.sItem);
					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
					cCheck2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
				}

				// Per-code multiplier for the daily quantity; an unlisted code gets 0.
				switch (s_Task.sItem.cMainCompnCd)
				{
				// Example: 185504ATB multiplies by 0.5, so a daily quantity of 30 gives 15. That
				// passes the pre-cutoff limit of 20 but fails the limit of 10 that applies at or
				// after the cutoff.
				case "185501ATB":
					nDdMqtyExecFreq = 1;
					break;
				case "185503ATB":
					nDdMqtyExecFreq = 2;
					break;
				case "185504ATB":
					nDdMqtyExecFreq = 0.5;
					break;
				default:
					nDdMqtyExecFreq = 0;
					break;
				}

				// PREC_01 is recorded only when neither lookup is 'Y'.
				if ((cCheck1 != 'Y') && (cCheck2 != 'Y'))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else
				{
					// When the first lookup passes, the limit depends on the end date: the product
					// must be over 20 before the cutoff and over 10 at or after it to record "02".
					if (cCheck1 == 'Y')
					{
						// GERE-03928 2014.12.02
						// AtropineSulfate 행위 0.5mg 추가에 따른 (185504ATJ) 0.5mg 설정.
						if (((TrFuncs.StrNCmp(strDiagEdDt, "20150131", 8) < 0) && (((s_Task.sItem.fDdMqtyExecFreq * nDdMqtyExecFreq) > 20)))
							|| ((TrFuncs.StrNCmp(strDiagEdDt, "20150131", 8) >= 0) && ((s_Task.sItem.fDdMqtyExecFreq * nDdMqtyExecFreq) > 10)))
						{
							tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
						}
					}
					// This branch applies only when the second lookup passes and the first does
					// not. "03" is recorded for a product over 10, but only before the cutoff; at
					// or after the cutoff nothing is recorded.
					if ((cCheck1 != 'Y') && (cCheck2 == 'Y'))
					{
						if ((s_Task.sItem.fDdMqtyExecFreq * nDdMqtyExecFreq) > 10
							&&
							(TrFuncs.StrNCmp(strDiagEdDt, "20150131", 8) < 0))
						{
							tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
						}
					}
				}

				// Advance; stop before reading past the end of the array.
				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}
		#endregion

		#region [BS-131707]  ICL ADD(Implantable Contact Lens) 행위적용대상 여부

		/// <summary>
		/// ICL ADD(Implantable Contact Lens) 행위적용대상 여부
		/// </summary>
		private int tr_expert_check_3117070001(S_TASK[] sPrmTaskArr)
		{
			// cCheck1 and cCheck2 come from the "0001" and "0002" lookups.
			char cCheck1 = 'N';
			char cCheck2 = 'N';

			int i;
			S_TASK s_Task;

			string strKwamokNum = "".PadRight(10, ' ');
			string strBeforeSpecSeqNo = "".PadRight(5, ' ');

			// Sorting with mode 1 happens only when cIsSort is 'Y'.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
				// The two lookups are evaluated whenever the compared values differ from the
				// stored blanks.
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strKwamokNum, 10) != 0))
				{
					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
					cCheck2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
				}

				// The trimmed clause code picks which lookup must pass. "U" needs cCheck2, and any
				// other value needs cCheck1. Failing the required lookup records PREC_01.
				if ((s_Task.sItem.cSpecClauseCd.Trim() != "U" && cCheck1 != 'Y') ||
					(s_Task.sItem.cSpecClauseCd.Trim() == "U" && cCheck2 != 'Y'))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if (cCheck2 == 'Y')
				{
					// This records "02" for any task that passes its required lookup and has
					// cCheck2 'Y'. That includes every "U" task that reaches this branch.
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
				}

				// Advance; stop before reading past the end of the array.
				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}
		#endregion

		#region [BS-131708] 경부 비만형 근시증(24x24mm 이상) 수술 행위 적용대상 여부

		/// <summary>
		/// 경부 비만형 근시증(24x24mm 이상) 수술 행위 적용대상 여부
		/// </summary>
		private int tr_expert_check_3117080001(S_TASK[] sPrmTaskArr)
		{
			// cCheck1 is the lookup result for the current group.
			char cCheck1 = 'N';
			int i;
			S_TASK s_Task;

			string strKwamokNum = "".PadRight(10, ' ');
			string strBeforeSpecSeqNo = "".PadRight(5, ' ');

			// nCheck1 is the count returned by tr_expert_existkwamok_kwamokcnt for "03", starting
			// at the current index.
			int nCheck1 = 0;	// 과목체크
			long nTotal = 0;	// 총행위빈도

			// Sorting with mode 1 happens only when cIsSort is 'Y'.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);


			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strKwamokNum, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKwamokNum, s_Task.cRuleNo, 10);

					// At each group change the lookup and the "03" count are refreshed, and the
					// total restarts from 0.
					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
					nTotal = 0;
					nCheck1 = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "03", "X", "A");
				}

				// The running total restarts for each claim, so it accumulates within one claim
				// of this rule.
				nTotal += s_Task.sItem.lMdcnExecFreq;		// 총행위빈도

				// Order matters. A failed lookup records PREC_01. A daily quantity above 2 records
				// "02" only when the stored rule number is exactly "3117080001". Otherwise a
				// message is raised when the "03" count is 0, the total exceeds 60 and the special
				// fetch is not 'Y'.
				if ((cCheck1 != 'Y'))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if (s_Task.sItem.fDdMqtyExecFreq > 2 && TrFuncs.StrNCmp(strKwamokNum, "3117080001", 10) == 0)
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
				}
				else if ((nCheck1 == 0) && (nTotal > 60) && (!tr_expert_special_fetch(s_Task, 'I', "JT001", "PSYC", true).Equals('Y')))
				{
					tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				}

				// Advance; stop before reading past the end of the array.
				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}
		#endregion

		#region [BS-131710] 근시성 녹내장 수술 산정 기준
		/// <summary>
		/// 근시성 녹내장 수술 산정 기준
		/// </summary>
		private int tr_expert_check_3117100001(S_TASK[] sPrmTaskArr)
		{
			// Three lookups ("0001" to "0003") select the limit for the claim.
			char cCheck1 = 'N';
			char cCheck2 = 'N';
			char cCheck3 = 'N';

			int i;
			S_TASK s_Task;

			// strBeforeSpecSeqNo stores the 10-character rule number here, and strSpecSeqNo stores
			// the 5-character claim sequence number.
			string strBeforeSpecSeqNo = "".PadRight(10, ' ');
			string strSpecSeqNo = "".PadRight(5, ' ');
			// A change in the 13-character prescription grant number triggers the second refresh
			// block below.
			string strMprscGrantNo = "".PadRight(13, ' ');

			// nAge stays 0 until the first grant-number block sets it.
			int nAge = 0;					// 연령	
			double nDdMqtyExecFreq = 0;		// 투여일수

			// Sorting with mode 1 happens only when cIsSort is 'Y'.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strBeforeSpecSeqNo, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.cRuleNo, 10);

					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
					cCheck2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
					cCheck3 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0003", "I", "X");

					// 2019.05.07 : 시스템 연령 가져오도록 변경

				}

				// This block runs per grant number, not per claim. It fetches with MidX(grant, 1,
				// 8), runs tr_expert_check_trt_day on the stored claim and grant numbers, and
				// reloads the age.
				if (TrFuncs.StrNCmp(s_Task.sItem.cMprscGrantNo, strMprscGrantNo, 13) != 0)
				{
					TrFuncs.StrNCpy(ref strMprscGrantNo, s_Task.sItem.cMprscGrantNo, 13);
					tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "X", "T", TrFuncs.MidX(s_Task.sItem.cMprscGrantNo, 1, 8));
					tr_expert_check_trt_day(strSpecSeqNo, strMprscGrantNo);
					nAge = tr_Expert_gc_get_age(s_Task);
				}

				// Each code converts the daily quantity to a common unit; e.g. 105504ATB with
				// quantity 5 gives 5 * 0.4 = 2. An unlisted code gives 0.
				switch (s_Task.sItem.cMainCompnCd)
				{
					case "105501ATB":
						nDdMqtyExecFreq = s_Task.sItem.fDdMqtyExecFreq * 1;
						break;
					case "105502ATB":
						nDdMqtyExecFreq = s_Task.sItem.fDdMqtyExecFreq * 0.25;
						break;
					case "105503ATB":
						nDdMqtyExecFreq = s_Task.sItem.fDdMqtyExecFreq * 2;
						break;
					case "105504ATB":
						nDdMqtyExecFreq = s_Task.sItem.fDdMqtyExecFreq * 0.4;
						break;
					case "105505ATB":
						nDdMqtyExecFreq = s_Task.sItem.fDdMqtyExecFreq * 0.5;
						break;
					case "105506ATB":
						nDdMqtyExecFreq = s_Task.sItem.fDdMqtyExecFreq * 0.8;
						break;
					default:
						nDdMqtyExecFreq = 0;
						break;
				}

				// The first matching branch wins, so the order of the branches sets each result.
				if ((cCheck1 == 'Y') && (nDdMqtyExecFreq > 6))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
				}
				else if (((cCheck1 != 'Y') || (cCheck3 == 'Y')) && (nDdMqtyExecFreq > 4))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "04", "B", "X");
				}
				else if ((cCheck2 == 'Y') && (nDdMqtyExecFreq > 2.4))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "05", "B", "X");
				}
				else if ((cCheck1 != 'Y') && (cCheck2 != 'Y') && (cCheck3 != 'Y') && (nDdMqtyExecFreq > 2.4))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "06", "B", "X");
				}
				else if ((cCheck1 != 'Y') && (cCheck2 != 'Y') && (cCheck3 != 'Y'))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if ((nAge > 65) && (nDdMqtyExecFreq > 1.2))
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
				}

				// Advance; stop before reading past the end of the array.
				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}


		#endregion

		#region [BS-131715] 비수간세포나 조혈모세포 이식시 면역글로블린 제제 행위의 염증성 질환에 대한 산정 인정여부

		/// <summary>
		/// 비수간세포나 조혈모세포 이식시 면역글로블린 제제 행위의 
		/// 염증성 질환에 대한 산정 인정여부
		/// </summary>
		private int tr_expert_check_3117150001(S_TASK[] sPrmTaskArr)
		{
			// cCheck1 and cCheck2 come from the "0001" and "0002" lookups.
			char cCheck1 = 'N';
			char cCheck2 = 'N';

			int i;
			S_TASK s_Task;

			string strBeforeKwamoknum = "".PadRight(10, ' ');
			string strBeforeSpecseqno = "".PadRight(5, ' ');
			// strCompareMprsc tracks the 13-character grant number, so nTotal sums frequencies per
			// grant number rather than per claim.
			string strCompareMprsc = "".PadRight(13, ' ');

			int nConstant = 0;
			long nSusulCnt = 0;
			long nTotal = 0;

			// Sorting with mode 1 happens only when cIsSort is 'Y'.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecseqno, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strBeforeKwamoknum, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strBeforeSpecseqno, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strBeforeKwamoknum, s_Task.cRuleNo, 10);

					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
					cCheck2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");

					// tr_expert_susul_exists is called with the stored claim sequence number; its
					// count is used only as a zero test below.
					nSusulCnt = tr_expert_susul_exists(strBeforeSpecseqno, "");
				}

				// A new grant number restarts the running total before this task's frequency is
				// added.
				if (TrFuncs.StrNCmp(s_Task.sItem.cMprscGrantNo, strCompareMprsc, 13) != 0)
				{
					nTotal = 0;
					TrFuncs.StrNCpy(ref strCompareMprsc, s_Task.sItem.cMprscGrantNo, 13);
				}

				nTotal += s_Task.sItem.lMdcnExecFreq;

				// The code is trimmed before matching. The constant is 10 or 5, and any other code
				// gets 0, so the 300 limit cannot fire for it.
				switch (s_Task.sItem.cMainCompnCd.Trim())
				{
					// GERE-05199 2015.02.04 모든 행위코드를 수정, 4000원 행위통합처리
					case "131201ATB":
						nConstant = 10;
						break;
					case "131202ATB":
						nConstant = 5;
						break;
					default:
						nConstant = 0;
						break;
				}

				// When neither lookup passes, "03" is recorded only if the count is 0. When only
				// cCheck2 passes, nothing is recorded.
				if ((cCheck1 != 'Y') && (cCheck2 != 'Y'))
				{
					if (nSusulCnt == 0)
						tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
				}
				else if ((cCheck1 == 'Y'))
				{
					// With cCheck1 passing, a grant total over 30 records "02" first. Otherwise
					// 131201ATB with a quantity of 31 gives 10 * 31 = 310, which is over 300 and
					// records PREC_01.
					if ((nTotal > 30))
					{
						tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
					}
					else if ((nConstant * s_Task.sItem.fDdMqtyExecFreq) > 300)
					{
						tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
					}
				}

				// Advance; stop before reading past the end of the array.
				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}
		#endregion

		#region [BS-131716] 방사선치료 행위의 방사선 치료 시 마취료의 방사선 치료 시 적용기준

		/// <summary>
		/// 방사선치료 행위의 방사선 치료 시 마취료의 방사선 치료 시 적용기준
		/// </summary>
		private int tr_expert_check_3117160001(S_TASK[] sPrmTaskArr)
		{
			char cCheck1 = 'N';
			char cCheck2 = 'N';

			int i;
			S_TASK s_Task;

			// nInoutDay is loaded per claim and is the limit for the summed division frequencies.
			int nInoutDay = 0;

			string strBeforeSpecSeqNo = "".PadRight(5, ' ');
			string strBeforeKwamokNum = "".PadRight(10, ' ');
			string strBeforeMprscGrantNo = "".PadRight(13, ' ');

			long nTotal = 0;

			// Maps a trimmed division code to its running frequency, stored as a string.
			// StringDictionary treats keys case-insensitively.
			StringDictionary ht = new StringDictionary();

			i = 0;
			s_Task = sPrmTaskArr[i];

			// The array is sorted with mode 6 unconditionally and cIsSort is set to 'Y'; the
			// mode-1 sort at the end restores the order.
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);
			cIsSort = 'Y';

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
                if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strBeforeKwamokNum, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strBeforeKwamokNum, s_Task.cRuleNo, 10);

                    nInoutDay = tr_Expert_ge_inoutday(s_Task.sItem.cSpecSeqNo);

                    // 입원이면 외래에서는 단정지을 수 없다
                    if (tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "03", "X", "A") > 0) return 0;

                    if (tr_Expert_ge_clause_cls(s_Task.sItem.cSpecSeqNo) == '1') return 0;

					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
					cCheck2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
				}

                // 방사선6498
                // 중입자가속기
				if ((TrFuncs.StrNCmp(s_Task.sItem.cMainCompnCd, "136401ATB", 9) == 0 && cCheck1 == 'Y') ||
					(TrFuncs.StrNCmp(s_Task.sItem.cMainCompnCd, "243501ATB", 9) == 0 && cCheck2 == 'Y') ||
					(TrFuncs.StrNCmp(s_Task.sItem.cMainCompnCd, "243502ATB", 9) == 0 && cCheck2 == 'Y'))
				{
					// Tasks with these code and lookup pairs are skipped. The continue goes to the
					// while test, so the rule-number check still ends the loop. Skipped tasks
					// never reach the grant-number reset or the dictionary.
					i++;
                    if (i >= sPrmTaskArr.Length) break;
					s_Task = sPrmTaskArr[i];
					continue;
				}

				// A new grant number clears both the dictionary and the total. The grant number is
				// padded to 13 so that shorter values compare over the full width.
				if (TrFuncs.StrNCmp(s_Task.sItem.cMprscGrantNo.PadRight(13), strBeforeMprscGrantNo, 13) != 0)
				{
					nTotal = 0;
					TrFuncs.StrNCpy(ref strBeforeMprscGrantNo, s_Task.sItem.cMprscGrantNo, 13);
					ht.Clear();
				}

				// A result can be recorded only when a division code is seen for the first time
				// within the grant number.
				if (!ht.ContainsKey(s_Task.sItem.cDivCd.Trim()))
				{
					ht.Add(s_Task.sItem.cDivCd.Trim(), s_Task.sItem.lMdcnExecFreq.ToString());

					if (s_Task.sItem.cPrscAdmType == "1")
					{
						// For admission type "1", the stored frequencies of all divisions are
						// summed once a second division appears. Example: A=3 and B=4 with
						// nInoutDay 5 gives 7 > 5, so PREC_01 is recorded at B.
						if (ht.Count > 1)
						{
							nTotal = 0;

                            foreach(string key in ht.Keys)
							{
								nTotal += TrFuncs.StrToLong(ht[key]);
							}

							if (nTotal > nInoutDay)
							{
								tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
							}
						}
					}
					else
					{
						// For any other admission type, a second distinct division records PREC_01
						// regardless of frequency.
						if (ht.Count > 1)
						{
							tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
						}
					}
				}
				else
				{
					// A repeated division only adds to its stored frequency. Remove followed by
					// Add replaces the value, and no limit is tested here.
					nTotal = TrFuncs.StrToLong(ht[s_Task.sItem.cDivCd.Trim()]) + s_Task.sItem.lMdcnExecFreq;
					ht.Remove(s_Task.sItem.cDivCd.Trim());
					ht.Add(s_Task.sItem.cDivCd.Trim(), nTotal.ToString());
				}

				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

			// Restores mode-1 order for the checks that follow.
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			return (0);
		}


		#endregion

		#region [BS-131717] 동일약제 동일코드 처방훔약단위 당 1일 10,000ml 이상 (심평원요청 2011.10.31)

		/// <summary>
		/// 동일약제 동일코드 처방량단위 당 1일 10,000ml 이상 (심평원요청 2011.10.31)
		/// </summary>
		private int tr_expert_check_3117170001(S_TASK[] sPrmTaskArr)
		{

			char cCheck1 = 'N';

			int i;

			S_TASK s_Task;
			// "03" is the division passed to tr_expert_existkwamok_kwamokcnt; any match ends the
			// method.
			string strKwamoknum = "03";
			long nTotal = 0;
			string strBeforeSpecSeqNo = "".PadRight(5, ' ');
			string strBeforeKwamoknum = "".PadRight(10, ' ');
			string strBeforeMprscGrantNo = "".PadRight(13, ' ');



			string strDiagFrDt = string.Empty;
			// Both dates are filled through the ref overload once per group. Only the start date
			// is tested below.
			string strDiagEdDt = string.Empty;

			i = 0;
			s_Task = sPrmTaskArr[i];

			// The array is sorted with mode 6 unconditionally; the early return below skips the
			// mode-1 sort at the end.
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);
			cIsSort = 'Y';

			i = 0;
			s_Task = sPrmTaskArr[i];
			StringDictionary ht = new StringDictionary();
			do 
			{
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strBeforeKwamoknum, 10) != 0))
				{

					// A group change clears the dictionary and the total before the grant-number
					// check can do so too.
					ht.Clear();

					nTotal = 0;
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strBeforeKwamoknum, s_Task.cRuleNo, 10);

					tr_Expert_ge_get_from_end_date(s_Task.sItem, ref strDiagFrDt, ref strDiagEdDt);

					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");

					// 03과목 내용이 있으면, 해당없음.
					if (tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, strKwamoknum, "X", "A") > 0) return 0;
				}

				// The total also restarts when the padded 13-character grant number changes, so it
				// sums per grant within a claim.
				if (TrFuncs.StrNCmp(s_Task.sItem.cMprscGrantNo.PadRight(13), strBeforeMprscGrantNo, 13) != 0)
				{
					TrFuncs.StrNCpy(ref strBeforeMprscGrantNo, s_Task.sItem.cMprscGrantNo, 13);
					
					ht.Clear();
					nTotal = 0;
				}

				nTotal += s_Task.sItem.lMdcnExecFreq;

				// 195301ATB without a passing lookup records "04"; every other task goes on to the
				// limits in the else branch.
				if (cCheck1 != 'Y' && TrFuncs.StrNCmp(s_Task.sItem.cMainCompnCd, "195301ATB", 9) == 0)
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "04", "B", "X");
				}
				else
				{
					if (!ht.ContainsKey(s_Task.sItem.cDivCd.Trim()) && s_Task.sItem.cMedcEftDivNo == "117")
					{
						ht.Add(s_Task.sItem.cDivCd.Trim(), s_Task.sItem.lMdcnExecFreq.ToString());
					}

					// "02" needs a grant total over 30, a start date at or after the cutoff, and
					// iUseGubun equal to 3. Example: frequencies of 20 then 15 give 35, so the
					// second task is flagged.
					if (nTotal > 30 && TrFuncs.StrNCmp(strDiagFrDt, "20110901", 8) >= 0 && TrPublic.loginInfo.iUseGubun == 3)
					{
						tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
					}
					else if (cCheck1 == 'Y' && TrFuncs.StrNCmp(s_Task.sItem.cMainCompnCd, "195301ATB", 9) == 0 && s_Task.sItem.lMdcnExecFreq > 14)
					{
						tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
					}
				}

				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];

			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);
			// Restores mode-1 order for the checks that follow.
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			return (0);
		}
		#endregion

		#region [BS-131718] 자궁출구 봉합술 이하행위에 대한 산정기준

		/// <summary>
		/// 자궁출구 봉합술 이하행위에 대한 산정기준
		/// </summary>
		private int tr_expert_check_3117180001(S_TASK[] sPrmTaskArr)
		{
			char cCheck1 = 'N';

			int i = 0;
			S_TASK s_Task;

			string strBeforeSpecSeqNo = "".PadRight(5, ' ');
			string strBeforeKwamokNum = "".PadRight(10, ' ');
			int nDdMqtyExecFreq = 0;		// 투여일수

			i = 0;
			s_Task = sPrmTaskArr[i];

			// The mode-1 sort runs only when cIsSort was already 'Y'. Afterwards cIsSort is set to
			// 'Y' either way, and the method ends with another mode-1 sort.
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			cIsSort = 'Y';

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{

				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strBeforeKwamokNum, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strBeforeKwamokNum, s_Task.cRuleNo, 10);

					// One lookup per group decides between PREC_01 and the quantity limit.
					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
				}

				// Per-code unit; an unlisted code gets 0, so the 300 limit cannot fire for it.
				switch (s_Task.sItem.cMainCompnCd)
				{
				case "162501ATB":
					nDdMqtyExecFreq = 50;
					break;
				case "162502ATB":
					nDdMqtyExecFreq = 100;
					break;
				default:
					nDdMqtyExecFreq = 0;
					break;
				}

				if (cCheck1 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else
				{
					// Example: 162502ATB with a quantity of 3 gives 300, which is not over the
					// limit. A quantity of 3.5 gives 350 and records "02".
					if ((s_Task.sItem.fDdMqtyExecFreq * nDdMqtyExecFreq) > 300)
					{
						tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
					}
				}

				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];
			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			return (0);
		}
		#endregion

		#region [BS-131719] 종아리 근혈관 초음파 및 사지혈관 MRI의 Gadovist(가도비스트) 청구여부

		/// <summary>
		/// 종아리 근혈관 초음파 및 사지혈관 MRI의 Gadovist(가도비스트) 청구여부
		/// </summary>
		private int tr_expert_check_3117190001(S_TASK[] sPrmTaskArr)
		{
			char cCheck1 = 'N';

			int i = 0;
			S_TASK s_Task;

			string strBeforeSpecSeqNo = "".PadRight(5, ' ');
			string strBeforeKwamokNum = "".PadRight(10, ' ');

			i = 0;
			s_Task = sPrmTaskArr[i];

			// Same sort handling as the previous rule: sort only if cIsSort is 'Y', then set it
			// and sort again at the end.
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			cIsSort = 'Y';

			i = 0;
			s_Task = sPrmTaskArr[i];

			do
			{
				if ((TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strBeforeSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_Task.cRuleNo, strBeforeKwamokNum, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strBeforeSpecSeqNo, s_Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strBeforeKwamokNum, s_Task.cRuleNo, 10);

					cCheck1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
				}

				// A failed lookup records PREC_01. A passing lookup with a daily quantity above 12
				// only raises message '1'; no result is inserted.
				if (cCheck1 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

				}
				else if (s_Task.sItem.fDdMqtyExecFreq > 12)
				{
					tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				}

				i++;
				if (i >= sPrmTaskArr.Length) break;
				s_Task = sPrmTaskArr[i];

			} while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);
			// Leaves the array in mode-1 order on return.
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			return (0);
		}


		#endregion
	}
}
