/*
 * Runs a set of per-rule checks over an array of S_TASK rows. Each method can sort the array
 * first, then walks it from index 0 for as long as rows carry the current rule number. Consecutive
 * rows with the same five-character cSpecSeqNo (and, in some methods, the same rule number) form a
 * group: at each group start the method runs its lookups once (tr_expert_sang_exists_check,
 * tr_expert_sunhaeng_exists, tr_Expert_gc_get_age, tr_expert_susul_exists) and keeps the results
 * in locals. Each row is then tested against dose, frequency, component-code or age limits, and
 * can produce output through tr_expert_jrnae_msg or tr_expert_jrnae_jojung_insert using codes
 * built from the rule-number prefix plus a suffix. All methods share the instance fields cIsSort,
 * nTaskCnt and strRuleNum, and each returns 0.
 */
using System;
using System.Windows.Forms;

using TankDTS;
using BizMasterObject;

namespace Torvero.BizCheckSpecial
{
	/// <summary> clsBizCheckSpecial에 대한 요약 설명입니다.
	/// </summary>
	/// 
	public partial class clsBizCheckSpecial
	{
		/// <summary> 노인 임부 금기법 Rule_num = 3618120001
		/// </summary>
		private	int tr_expert_check_3618120001(S_TASK[] sPrmTaskArr)
		{
            // Holds the group's lookup result. It keeps its value for every later row until the
            // next group start replaces it.
            char cIsTref = 'N';
            string strTrefCd = string.Empty;
			S_TASK    sTempTask;
			int  i;
            // Both keys start as padded blanks, so unless the first row's spec code is also blank,
            // the first row opens a group.
            string strSpecCd = "".PadRight(5), strBfRuleNo = "".PadRight(10);      //진료일 코드

			i = 0;

			// Reads row 0 before sorting. An empty array throws IndexOutOfRangeException here, so
			// callers must pass at least one row.
			sTempTask = sPrmTaskArr[i];
			if(cIsSort == 'Y')
			{
				// Sorting can reorder the array in place, which is why i and sTempTask are read
				// again right after.
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;
			// Re-reads row 0 so the walk starts on the first row in the sorted order.
			sTempTask = sPrmTaskArr[i];
			// Because this is a do-while, the first row is processed before any rule-number test,
			// even if its cRuleNo differs from strRuleNum.
			do
			{
				if((TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0) || (TrFuncs.StrNCmp(sTempTask.cRuleNo, strBfRuleNo, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
                    // Looks up the prefix-plus-"0001" code once per group. Later rows of the same
                    // group reuse cIsTref.
                    cIsTref = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");

				}

				// Every row gets exactly one message. No match gives suffix "03". A match on the
				// literal component code with more than 28 executions gives CONST_STR_PREC_01; for
				// example, 29 is flagged and 28 falls to "02". Any other matched row gives "02".
				if (cIsTref != 'Y')
				{
                    // sPrmTaskArr[i] is the same row as sTempTask at this point.
                    tr_expert_jrnae_msg(sPrmTaskArr[i], TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "03", "X", '1');
				}
                else if ((TrFuncs.StrNCmp(sTempTask.sItem.cMainCompnCd, "412901BIJ", 9) == 0) && (sTempTask.sItem.lMdcnExecFreq > 28))
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i], TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                else
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i], TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "X", '1');
                }

				i++;

				// The bound check comes before the next read, so the index never goes past the end
				// of the array.
				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				// The loop continues only while the first 10 characters of the new row's cRuleNo
				// equal strRuleNum. A row of another rule ends the walk even if rows of this rule
				// follow it.
				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}


		/// <summary> 항생제사용월령 Rule_num = 3629000001
		/// </summary>
		private	int tr_expert_check_3629000001(S_TASK[] sPrmTaskArr)
		{
            // The five flags hold the lookup results for suffixes "0001" to "0005" and are
            // refreshed at each group start.
            char isTrefCd = 'N';
            char isTrefCd1 = 'N';
            char isTrefCd2 = 'N';
            char isTrefCd3 = 'N';
            char isTrefCd4 = 'N';
            // The age is read once per group and used for the under-18 branch.
            int iGcAge = 0;
            int i;
            long lExecFreqSum = 0;
			S_TASK    sTempTask;
			string strSpecCd = "".PadRight(5), strBfRuleNo = "".PadRight(10);      //진료일 코드

			i = 0;

			sTempTask = sPrmTaskArr[i];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = 0;
			sTempTask = sPrmTaskArr[i];
			do
			{
				if((TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0) || (TrFuncs.StrNCmp(sTempTask.cRuleNo, strBfRuleNo, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
					// Storing the rule number as well means a change of rule number alone also
					// starts a new group.
					TrFuncs.StrNCpy(ref strBfRuleNo, sTempTask.cRuleNo, 10);

					lExecFreqSum = 0;

					//나이 계산
					iGcAge = tr_Expert_gc_get_age(sTempTask);
                    // Five lookups run per group and cover the codes prefix+"0001" through
                    // prefix+"0005".
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    isTrefCd1 = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    isTrefCd2 = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    isTrefCd3 = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0004", "I", "X");
                    isTrefCd4 = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0005", "I", "X");
				}

                    // lExecFreqSum is reset at the start of each group, so it adds up the items
                    // of one group. For example, items with 4, 3 and 5
                    // executions give sums of 4, 7 and 12, so only the third passes the "> 10"
                    // check.
                    lExecFreqSum = lExecFreqSum + sTempTask.sItem.lMdcnExecFreq;

                // If none of the five lookups matched, the row gets CONST_STR_PREC_01 and the
                // limit tests are skipped.
                if (isTrefCd != 'Y' && isTrefCd1 != 'Y' && isTrefCd2 != 'Y' && isTrefCd3 != 'Y' && isTrefCd4 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // Under 18 only the message is produced. Age 18 and over moves on to the
                    // running-sum limits.
                    if (iGcAge < 18)
                    {
                        tr_expert_jrnae_msg(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                    else if ((isTrefCd1 != 'Y') && (isTrefCd4 != 'Y'))
                    {
                        // The limits are tested from highest to lowest. Above 10 gives "03". Above
                        // 7 without a "0001" match gives "04". Above 5 without "0001" or "0005"
                        // matches gives "05". For example, a sum of 8 gives "04" when the "0001"
                        // flag is unset and nothing when it is set.
                        if (lExecFreqSum > 10)
                        {
                            tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "03", "B", "X");
                        }
                        else if ((lExecFreqSum > 7) && (isTrefCd != 'Y'))
                        {
                            tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "04", "B", "X");
                        }
                        else if ((lExecFreqSum > 5) && (isTrefCd != 'Y') && (isTrefCd4 != 'Y'))
                        {
                            tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "05", "B", "X");
                        }
                    }
                }

                // This test is separate from the branch above, so any matched row also gets "02".
                // A matched adult row can therefore receive two outputs.
                if (isTrefCd == 'Y' || isTrefCd1 == 'Y' || isTrefCd2 == 'Y' || isTrefCd3 == 'Y' || isTrefCd4 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;

		}


		/// <summary> 강글리오시드 2000 IU 이상 사용 Rule_num = 3622000001
		/// </summary>
		private	int tr_expert_check_3622000001(S_TASK[] sPrmTaskArr)
		{
            // Holds the group's "0001" lookup result across the rows of a group.
            char isTrefCd = 'N';
            int iGcAge = 0;
            int i;
			S_TASK    sTempTask;
			string strSpecCd = "".PadRight(5), strBfRuleNo = "".PadRight(10);      //진료일 코드

			i = 0;

			sTempTask = sPrmTaskArr[i];
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = 0;
			sTempTask = sPrmTaskArr[i];

			do
			{
				if((TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0) || (TrFuncs.StrNCmp(sTempTask.cRuleNo, strBfRuleNo, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strBfRuleNo, sTempTask.cRuleNo, 10);

                    // Runs once per group. Every row of the group reuses this flag.
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
				}


                // A row with no match gets CONST_STR_PREC_01. Only matched rows go on to the
                // component and dose test.
                if (isTrefCd != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // The component code, an age under 12 and the daily dose above 3 together
                    // decide this branch.
                    iGcAge = tr_Expert_gc_get_age(sTempTask);
                    // Unlike the other methods, the age here is read per row. For example, the
                    // literal component at age 10 with fDdMqtyExecFreq 4 adds "02", while a value
                    // of exactly 3 adds nothing.
                    if ((TrFuncs.StrNCmp(sTempTask.sItem.cMainCompnCd, "178101ATB", 9) == 0) && (iGcAge < 12) && (sTempTask.sItem.fDdMqtyExecFreq > 3))
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 7세미만-수은초과 Rule_num = 3629010001
		/// </summary>
		private	int tr_expert_check_3629010001(S_TASK[] sPrmTaskArr)
		{
            char isTrefCd = 'N';
            char isTrefCd1 = 'N';
            char isTrefCd2 = 'N';
            int i;
			S_TASK    sTempTask;
			// Running total of lMdcnExecFreq within the current group, reset at each group start.
			long lExecFreqSum = 0;
            string strSpecCd = "".PadRight(5), strBfRuleNo = "".PadRight(10);      //진료일 코드

			i = 0;

			sTempTask = sPrmTaskArr[i];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = 0;
			sTempTask = sPrmTaskArr[i];

			do
			{
				if((TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0) || (TrFuncs.StrNCmp(sTempTask.cRuleNo, strBfRuleNo, 10) != 0))
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strBfRuleNo, sTempTask.cRuleNo, 10);

					//변수 초기화
					lExecFreqSum = 0;

                    // Three lookups, for prefix+"0001", "0002" and "0003", run once per group.
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    isTrefCd1 = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    isTrefCd2 = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0003", "I", "X");
				}

				// The sum already includes the current row when the limits below are tested.
				lExecFreqSum = lExecFreqSum + sTempTask.sItem.lMdcnExecFreq;

				// A daily quantity above 2 always gives CONST_STR_PREC_01, whatever the flags say.
				// Only rows at or below 2 reach the flag branches.
				if(sTempTask.sItem.fDdMqtyExecFreq > 2)
				{
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
                else if (isTrefCd1 == 'Y')
                {
                    if (lExecFreqSum > 14)
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                }
                else if (isTrefCd == 'Y')
                {
                    if (lExecFreqSum > 7)
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }
                else if (isTrefCd2 == 'Y')
                {
                    if (lExecFreqSum > 5)
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
				else
                {
                    // With no flag set, every row within the daily limit gets "05".
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "05", "B", "X");
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 생후1개월이하의 신생아는 Bilirubine 증가 주의 Rule_num = 3721000001
		/// </summary>
		private	int tr_expert_check_3721000001(S_TASK[] sPrmTaskArr)
		{
			S_TASK    sTempTask,sTempTask2;
			int     i, j;

            char isTrefCd = 'N';
            string strSpecCd = "".PadRight(5);      //진료일 코드
			string strMsgCode, strJoCode;
            double dMdcnQutySum = 0.0;

			j = i = 0;

			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];

			// Both codes are built once from row 0, read before sorting, and reused for every row
			// of the walk whatever each row's own cRuleNo is.
			strMsgCode = TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			strJoCode = TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
			j = i = 0;
			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];

			do
			{
				// Only the spec code starts a group here, so a change of rule number alone does
				// not refresh the lookups.
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);

                    isTrefCd = tr_expert_sang_exists_check(sTempTask, strJoCode, "I", "X");

                    // A group result of exactly 0.0 is what allows the caution message further
                    // down.
                    dMdcnQutySum = tr_expert_sunhaeng_exists(sTempTask, strJoCode, "X", "Y");

				}

                // Total quantity is fDdMqtyExecFreq times lMdcnExecFreq. For this component pair
                // the limit is 1: 0.5 × 2 = 1 passes, and 0.5 × 3 = 1.5 is flagged.
                if ((TrFuncs.StrNCmp(sTempTask.sItem.cMainCompnCd, "312900APD", 9) == 0 || TrFuncs.StrNCmp(sTempTask.sItem.cMainCompnCd, "470600APD", 9) == 0)//안퇴비,세균해독제
                    && (sTempTask.sItem.fDdMqtyExecFreq * sTempTask.sItem.lMdcnExecFreq) > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, strMsgCode, "B", "X");
                }
                else if ((TrFuncs.StrNCmp(sTempTask.sItem.cMainCompnCd, "312800APD", 9) == 0 || TrFuncs.StrNCmp(sTempTask.sItem.cMainCompnCd, "470700APD", 9) == 0)//센토리,클리나제이유아
                    && (sTempTask.sItem.fDdMqtyExecFreq * sTempTask.sItem.lMdcnExecFreq) > 2)
                {
                    // The second component pair has a limit of 2. For example, 1 × 3 = 3 is
                    // flagged.
                    tr_expert_jrnae_jojung_insert(sTempTask, strMsgCode, "B", "X");
                }
                else
                {
                    //처방에 주의문구 삽입
                    if (dMdcnQutySum == 0.0)
                    {
                        // The caution message is written only when the sum is zero and there is no
                        // lookup match. Rows of the listed components that stay within their limit
                        // also reach this point.
                        if (isTrefCd != 'Y')
                        {
                            tr_expert_jrnae_msg(sTempTask, strMsgCode, "N", '1');
                        }
                    }
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 신생아비타민복합제 Rule_num = 3721020001
		/// </summary>
		private	int tr_expert_check_3721020001(S_TASK[] sPrmTaskArr)
		{
			S_TASK    sTempTask,sTempTask2;
			int     i,j;

            char isTrefCd = 'N';
            // The two quantity sums come from the lookups for "0001" and "0002" and are cached per
            // group.
            double dMdcnQutySum2 = 0.0;
            double dMdcnQutySum3 = 0.0;
            string strSpecCd = "".PadRight(5);      //진료일 코드

			j = i = 0;

			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
			j = i = 0;
			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);

                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dMdcnQutySum2 = tr_expert_sunhaeng_exists(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dMdcnQutySum3 = tr_expert_sunhaeng_exists(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0002", "X", "Y");
				}

                //처방에 주의문구 삽입
                if (isTrefCd != 'Y' && (dMdcnQutySum2 == 0 && dMdcnQutySum3 == 0))
                {
                    // Written only when there is no lookup match and both sums are zero. If either
                    // sum is nonzero or a match exists, the next branch is tried.
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (TrFuncs.RMidX(sTempTask.cRuleNo.Trim(), 1, 2) == "02")
                {
                    // Reached only when the RMidX slice of the trimmed rule number equals "02".
                    // The row gets "02" when the second sum is positive and the daily quantity is
                    // above 500; for example, 600 is flagged and 500 is not.
                    if (dMdcnQutySum3 > 0 && sTempTask.sItem.fDdMqtyExecFreq > 500.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 신생아에휘트린사용주의 Rule_num = 3721040001
		/// </summary>
		private	int tr_expert_check_3721040001(S_TASK[] sPrmTaskArr)
		{
            char isTrefCd = 'N';
            int i, iGcAge = 0;
			S_TASK    sTempTask;
            string strSpecCd = "".PadRight(5);      //진료일 코드
			double dMdcnQutySum = 0.0;

			i = 0;

			sTempTask = sPrmTaskArr[i];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = 0;
			sTempTask = sPrmTaskArr[i];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);

                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dMdcnQutySum = tr_expert_sunhaeng_exists(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    // Age, lookup flag and quantity sum are all taken once per group.
                    iGcAge = tr_Expert_gc_get_age(sTempTask);
                }

                //처방에 주의문구 삽입 
                if (isTrefCd != 'Y' && dMdcnQutySum == 0)
                {
                    // Written only when there is no match and the sum is zero. Otherwise the age
                    // and total-quantity tests below apply.
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // Under 18 gives "02". At 18 or older, a total above 1 gives "03"; for
                    // example, 0.5 × 3 = 1.5 is flagged.
                    if (iGcAge < 18)
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else if (sTempTask.sItem.fDdMqtyExecFreq * sTempTask.sItem.lMdcnExecFreq > 1)
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 신생아및미숙아에코도린주의 Rule_num = 3721050001
		/// </summary>
		private	int tr_expert_check_3721050001(S_TASK[] sPrmTaskArr)
		{
            char isTrefCd = 'N';
            int i;
			S_TASK    sTempTask;
            string strSpecCd = "".PadRight(5);      //진료일 코드
			double dMdcnQutySum = 0.0;

			i = 0;

			sTempTask = sPrmTaskArr[i];
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = 0;
			sTempTask = sPrmTaskArr[i];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);

                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dMdcnQutySum = tr_expert_sunhaeng_exists(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                if (isTrefCd != 'Y' && dMdcnQutySum == 0)
                {
                    // With no match and a zero sum the row gets CONST_STR_PREC_01. Otherwise only
                    // a total fDdMqtyExecFreq × lMdcnExecFreq above 1 adds "02".
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTempTask.sItem.fDdMqtyExecFreq * sTempTask.sItem.lMdcnExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;

		}

		/// <summary> 신생신생아에 비즈날(멸균정제) Rule_num = 3729000001
		/// </summary>
		private	int tr_expert_check_3729000001(S_TASK[] sPrmTaskArr)
		{
            char isTrefCd = 'N';
            int i;
            int iGcAge = 0;
			S_TASK    sTempTask;
            string strSpecCd = "".PadRight(5);      //진료일 코드
			double dMdcnQutySum2 = 0.0;
			string strMainCompnCd;
			// dRate is not reset per row. A component matching none of the literals below reuses
			// the previous row's rate, or 0.0 if no rate has been set yet.
			double dRate = 0.0;

			i = 0;

			sTempTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

			i = 0;
			sTempTask = sPrmTaskArr[i];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
                    iGcAge = tr_Expert_gc_get_age(sTempTask);
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dMdcnQutySum2 = tr_expert_sunhaeng_exists(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "X", "Y");
				}
				// The literals are compared with ==, which checks the whole string, unlike the
				// fixed-length StrNCmp used elsewhere.
				strMainCompnCd = sTempTask.sItem.cMainCompnCd;

				if(strMainCompnCd == "166401ALQ")		//비즈날
				{
					dRate = 100.0;
				}
				else if(strMainCompnCd == "166402ALQ")		//비즈날엘에스
				{
					dRate = 50.0;
				}
				else if(strMainCompnCd == "166403ALQ")		//비즈날캡슐50
				{
					dRate = 75.0;
				}
				else if(strMainCompnCd == "166404ALQ")		//비즈날에스빙
				{
					dRate = 0.5;
				}
				else if(strMainCompnCd == "166406ALQ")		//유아용비즈날산
				{
					dRate = 0.338;
				}


				// Tests run in order. Under 30 without a match gives an insert. Otherwise a zero
				// sum gives a level-'2' message. Otherwise daily quantity times dRate above 100
				// gives a level-'1' message; for example, rate 50 with 3 per day gives 150 and is
				// flagged, while 2 per day gives exactly 100 and is not.
				if(iGcAge < 30 && isTrefCd != 'Y')
				{
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
                else if (dMdcnQutySum2 == 0)
                {
                    tr_expert_jrnae_msg(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }
                else if (sTempTask.sItem.fDdMqtyExecFreq * dRate > 100)
                {
                    tr_expert_jrnae_msg(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 비즈날사용연령 Rule_num = 3729010001
		/// </summary>
		private	int tr_expert_check_3729010001(S_TASK[] sPrmTaskArr)
		{
            char isTrefCd = 'N';
            int i;
            int iGcAge = 0;
			S_TASK    sTempTask;
            string strSpecCd = "".PadRight(5);      //진료일 코드
			double dMdcnQutySum = 0.0;

			i = 0;

			sTempTask = sPrmTaskArr[i];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;
			sTempTask = sPrmTaskArr[i];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
                    iGcAge = tr_Expert_gc_get_age(sTempTask);
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dMdcnQutySum = tr_expert_sunhaeng_exists(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "X", "Y");
				}

                // Under 65 without a match gives "02". Otherwise a zero sum gives a level-'2'
                // message. Rows aged 65 or over, or matched rows, with a positive sum get no
                // output.
                if (iGcAge < 65 && isTrefCd != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dMdcnQutySum == 0)
                {
                    tr_expert_jrnae_msg(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 크라란(코오롱인더스트리) - 주의 Rule_num = 3729020001
		/// </summary>
		private	int tr_expert_check_3729020001(S_TASK[] sPrmTaskArr)
		{
            char isTrefCd = 'N';
            int i;
            int iGcAge = 0;
			S_TASK    sTempTask;
            string strSpecCd = "".PadRight(5);      //진료일 코드

			i = 0;

			sTempTask = sPrmTaskArr[i];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = 0;
			sTempTask = sPrmTaskArr[i];

			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
                    iGcAge = tr_Expert_gc_get_age(sTempTask);
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
				}

                // A row with no match always gets a message. A matched row gets an insert only
                // when the group's age is under 65.
                if (isTrefCd != 'Y')
                {
                    tr_expert_jrnae_msg(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (iGcAge < 65)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 로타에스정.정_30정 Rule_num = 3811030001
		/// </summary>
		private	int tr_expert_check_3811030001(S_TASK[] sPrmTaskArr)
		{
			S_TASK    sTempTask,sTempTask2;
			int     i,j;
            char isTrefCd = 'N';
            char isTrefCd2 = 'N';
            string strSpecCd = "".PadRight(5);      //진료일 코드
            int cnt2 = 0;

			j = i = 0;

			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			j = i = 0;
			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
                    // Two lookups, for "0001" and "0002", run per group. If neither matched, the
                    // row gets CONST_STR_PREC_01.
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    isTrefCd2 = tr_expert_sang_exists_check(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "0002", "I", "X");
				}

                if ((isTrefCd != 'Y') && (isTrefCd2 != 'Y'))
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (TrFuncs.RMidX(sTempTask.cRuleNo, 1, 2) != "02")
                {
                    // This branch applies only when the RMidX slice of the rule number is not
                    // "02". A "0002" match with more than 30 executions gives "02"; otherwise a
                    // per-component daily limit is checked.
                    if (isTrefCd2 == 'Y' && sTempTask.sItem.lMdcnExecFreq > 30)
                    {
                        tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        // Sets the daily limits to 1, 4 or 2. Any other component gets 0, so any
                        // positive daily quantity exceeds it. For example, the second literal at 5
                        // per day (5 > 4) gives "03".
                        switch (sTempTask.sItem.cMainCompnCd)
                        {
                            case "441107ATR": 										//유산균정 "T"
                                cnt2 = 1;
                                break;
                            case "441110ATR": 										//로타에스정.정
                                cnt2 = 4;
                                break;
                            case "441106ATR": 										//유산균정-원진 "원진개량신약 1등급"
                                cnt2 = 2;
                                break;
                            default:
                                cnt2 = 0;
                                break;
                        }

                        if (sTempTask.sItem.fDdMqtyExecFreq > cnt2)
                        {
                            tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "03", "B", "X");
                        }
                    }
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> H2-블로커 2일이상 처방시 차트체크요망 Rule_num = 3821000001
		/// </summary>
		private	int tr_expert_check_3821000001(S_TASK[] sPrmTaskArr)
		{
			S_TASK    sTempTask,sTempTask2;
			int     i,j;
			string strSpecCd = "".PadRight(5);      //진료일 코드

			j = i = 0;

			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			j = i = 0;
			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
				}

				// No group state is used. Each row whose daily quantity is above 8 gets its own
				// message.
				if(sTempTask.sItem.fDdMqtyExecFreq > 8)
				{
                    tr_expert_jrnae_msg(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> H2-bloker과산화제.정(4mg) 4일이상,100mg정(amisolu) Rule_num = 3821010001
		/// </summary>
		private	int tr_expert_check_3821010001(S_TASK[] sPrmTaskArr)
		{
			S_TASK    sTempTask,sTempTask2;
			int     i,j;
			// Running total of lMdcnExecFreq, reset whenever the spec code changes.
			long lExecFreq = 0;
			string strSigantoDate = string.Empty;
            string strSpecCd = "".PadRight(5);      //진료일 코드	

			j = i = 0;

			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			j = i = 0;
			sTempTask = sPrmTaskArr[i];
			sTempTask2 = sPrmTaskArr[j];

			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					lExecFreq = 0;
					
                    TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);
					// Read once per group. Its first 8 characters are compared with a fixed
					// cut-off string to choose which set of limits applies.
					strSigantoDate = tr_Expert_ge_get_from_end_date(sTempTask.sItem);
				}

				// The current row is added before the tests, so the total includes it.
				lExecFreq += sTempTask.sItem.lMdcnExecFreq;

				//안전성정보변경
				if(sTempTask.sItem.dHwetu > 5 && TrFuncs.StrNCmp(strSigantoDate, "20131202", 8) < 0)
				{
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
                else if (sTempTask.sItem.fDdMqtyExecFreq > 15 && TrFuncs.StrNCmp(strSigantoDate, "20131202", 8) < 0)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (sTempTask.sItem.fDdMqtyExecFreq > 12 && TrFuncs.StrNCmp(strSigantoDate, "20131202", 8) >= 0)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (lExecFreq > 3)
                {
                    tr_expert_jrnae_msg(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

		/// <summary> 아쿠펩신 정.캡슐등과 복용금지 Rule_num = 3821020001
		/// </summary>
		private	int tr_expert_check_3821020001(S_TASK[] sPrmTaskArr)
		{
            char isTrefCd = 'N';
            char isTrefCd2 = 'N';
            int i;
            long lSusulCnt = 0;
			S_TASK    sTempTask;
            string strSpecCd = "".PadRight(5);      //진료일 코드	
			double dMdcnQutySum = 0.0;

			i = 0;

			sTempTask = sPrmTaskArr[i];
			if(cIsSort == 'Y')
			{
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			i = 0;
			sTempTask = sPrmTaskArr[i];
			do
			{
				if(TrFuncs.StrNCmp(sTempTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strSpecCd, sTempTask.sItem.cSpecSeqNo, 5);

                    // These lookups use the full literal codes instead of the rule-number prefix.
                    isTrefCd = tr_expert_sang_exists_check(sTempTask, "3821020001", "I", "X");
                    isTrefCd2 = tr_expert_sang_exists_check(sTempTask, "3821020002", "I", "X");
                    dMdcnQutySum = tr_expert_sunhaeng_exists(sTempTask, "3821020001", "X", "Y");
					// The surgery count is taken once per group using the current spec code.
					lSusulCnt = tr_expert_susul_exists(strSpecCd, "");
				}

                // With no match on either lookup and no surgery count, the row gets
                // CONST_STR_PREC_01. Otherwise, with no "0001" match and a daily quantity above 8,
                // it gets "02". Otherwise a positive sum gives "03".
                if (isTrefCd != 'Y' && isTrefCd2 != 'Y' && lSusulCnt == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (isTrefCd != 'Y' && sTempTask.sItem.fDdMqtyExecFreq > 8)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dMdcnQutySum > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTempTask, TrFuncs.MidX(sTempTask.cRuleNo, 1, 6) + "03", "B", "X");
                }

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTempTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTempTask.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}

	}
}
