/*
 * Runs a set of rule checks over an array of S_TASK lines, one method per rule, each walking the
 * lines that carry strRuleNum after an optional sort controlled by cIsSort. Each method remembers
 * the previous line's spec sequence and rule number, so group-level lookups such as
 * tr_expert_sang_exists_check, tr_expert_sunhaeng_exists and tr_Expert_ge_get_from_end_date run
 * once per group. It also remembers the previous grant number, so prescription-level lookups run
 * once per prescription, through tr_expert_sunhaeng_exists or tr_expert_precb_fetch depending on
 * cPrscAdmType. For every line it then tries an ordered chain of tests on those results, on the
 * line's quantity-frequency and on its ingredient code. For at most one matching test it calls
 * tr_expert_jrnae_jojung_insert with a code built from the rule number plus a suffix. Shared class
 * members such as cIsSort, nTaskCnt, strRuleNum and s_JRNAE are read, and each method returns 0.
 */
using System;
using System.Windows.Forms;


// Torvero.BizCheckSpecial
// 특정 점검(준비중)업무를 수행할 수 있도록 BizCheckSpecial 클래스를 제공합니다.
namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// 특정점검을 담당하는 BIZ Component Class입니다.
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Walks the current rule's lines in a while(true) loop that can end only through the break
        /// inside the group test, when a line's rule number differs from strRuleNum. For each line
        /// it calls tr_expert_jrnae_jojung_insert with CONST_STR_PREC_01 when the group's sang flag
        /// is not 'Y'; otherwise it calls it with suffix "04" when the ingredient dosage test
        /// exceeds 100.
        /// </summary>
        private int tr_expert_check_3396010001(S_TASK[] sPrmTaskArr)
		{
            char cSangFlag = 'N';
			S_TASK task;
			int nStartPos;
            int nWakinDosage = 0;
            long nMaxFreqP = 0;
            bool bCheckEnoughTday = false;
            double dCheckProg = 0;
			// The _Z strings hold the previous line's keys, and they start as blanks of the
			// compared length, so the first line counts as a new group unless its own keys are
			// blank too.
			string cSpecSeqNo_Z = "".PadRight(5);
			string cRuleNo_Z = "".PadRight(10);
			string cMprscGrantNo_Z = "".PadRight(13);
            string cPrscFromDate = string.Empty;
            string cPrscEndDate = string.Empty;


			nStartPos = 0;
			// The array is indexed before any check, so an empty array throws
			// IndexOutOfRangeException here and a null array throws NullReferenceException.
			task = sPrmTaskArr[nStartPos];
			if (cIsSort == 'Y')
			{
				// The sort receives the array itself and nTaskCnt by ref, which is why task is
				// read from index 0 again afterwards, taking the first line as the array stands
				// after sorting.
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			

			nStartPos = 0;
			task = sPrmTaskArr[nStartPos];
            while (true)
			{
                // A change in either the rule number or the spec sequence starts a new group; only
                // then is the rule number tested against strRuleNum, so lines inside a group are
                // not tested again.
                if (TrFuncs.StrNCmp(task.cRuleNo, cRuleNo_Z, 10) != 0 || TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cSpecSeqNo_Z, 5) != 0)
				{
                    if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref cSpecSeqNo_Z, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo_Z, task.cRuleNo, 10);

                    // These group lookups run once, and their results (cSangFlag, dCheckProg)
                    // carry over to every later line of the same group.
                    tr_Expert_ge_trt_day(cSpecSeqNo_Z);
                    tr_Expert_ge_get_from_end_date(task.sItem, ref cPrscFromDate, ref cPrscEndDate);

                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // The four history lookups use rule numbers built from MidX of task.cRuleNo
                    // plus the suffixes 0001 to 0004; only the third result is kept, and a
                    // positive value sets bCheckEnoughTday.
                    tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T");
                    tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "T");
                    dCheckProg = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "T");
                    tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0004", "X", "T");

                    bCheckEnoughTday = false;
                    if (dCheckProg > 0)
                    {
                        bCheckEnoughTday = true;
                    }
                }

                // A new grant number, compared and saved with length 8, marks a new prescription.
                // Admission type "1" repeats the history lookups, while other types call
                // tr_expert_precb_fetch with the array, the current index and MidX of the grant
                // number.
                if (TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, cMprscGrantNo_Z, 8) != 0)
				{
                    TrFuncs.StrNCpy(ref cMprscGrantNo_Z, task.sItem.cMprscGrantNo, 8);
					if (task.sItem.cPrscAdmType == "1")
					{
                        tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T");
                        tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "T");
                        dCheckProg = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "T");
                        tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0004", "X", "T");
					}
					else
					{
                        tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "T", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        // Once bCheckEnoughTday is set for the group, the third fetch is skipped
                        // and dCheckProg keeps its earlier positive value.
                        if (!bCheckEnoughTday)
                        {
                            dCheckProg = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "T", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        }
                        tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0004", "X", "T", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
					}
				}

				nMaxFreqP += task.sItem.lMdcnExecFreq;

				// A group whose sang flag is not 'Y' gets the CONST_STR_PREC_01 call on every line
				// and never reaches the dosage test.
				if (cSangFlag != 'Y')
				{
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else
				{
                    // nWakinDosage is reset for each line. An ingredient code outside these cases
                    // keeps 0.
                    nWakinDosage = 0;
                    switch (task.sItem.cMainCompnCd.Trim())
					{
                            // The ingredient code is trimmed before matching, and the second case
                            // takes its dosage from CONST_LEN_HWAKIN.
                            case "501101ATB":
                                {
                                    nWakinDosage = 25;
                                    break;
                                }
                            case "501102ATB":
                                {
                                    nWakinDosage = CONST_LEN_HWAKIN;
                                    break;
                                }
                            case "501103ATB":
                                {
                                    nWakinDosage = 100;
                                    break;
                                }
					}

                    // Quantity-frequency times dosage must exceed 100. With dosage 25, a value of
                    // 4 gives 100 and no call, while 5 gives 125 and a "04" call; with dosage 100,
                    // any value above 1 calls.
                    if (task.sItem.fDdMqtyExecFreq * nWakinDosage > 100)
					{

                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
					}
				}

                // Past the end a default S_TASK replaces the line, and the loop can stop only at
                // the rule test inside the group block. So that default must differ from the saved
                // keys to enter the block, and from strRuleNum to reach the break.
                nStartPos += 1;
                if (nStartPos >= sPrmTaskArr.Length)
                {
                    task = new S_TASK();
                }
                else
                {
                    task = sPrmTaskArr[nStartPos];
                }
			}

			// The method returns 0 on every path; its results leave through the helper calls such
			// as tr_expert_jrnae_jojung_insert.
			return 0;
		}


		/// <summary>
		/// Processes the first line without checking strRuleNum, then each following line while its
		/// rule number matches strRuleNum and the array has lines left. Per line the first matching
		/// test wins: quantity-frequency above 2 gives "03", a positive history sum with a start
		/// date before the cutoff gives "02", and a sang flag other than 'Y' gives
		/// CONST_STR_PREC_01.
		/// </summary>
		private int tr_expert_check_3396020001(S_TASK[] sPrmTaskArr)
		{
            char cSangFlag = 'N';
			S_TASK task;
			int nStartPos;
            bool bCheckEnoughTday = false;
            double dCheckProg1 = 0;
            double dCheckProg2 = 0;
			string cSpecSeqNo_Z = "".PadRight(5);
			string cRuleNo_Z = "".PadRight(10);
			string cMprscGrantNo_Z = string.Empty;
            string cPrscFromDate = string.Empty;
            string cPrscEndDate = string.Empty;


			nStartPos = 0;
			task = sPrmTaskArr[nStartPos];
			if (cIsSort == 'Y')
			{
				// Sorting and re-reading task follow the same order as in the first check, and an
				// empty array throws on the read at index 0.
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			nStartPos = 0;
			task = sPrmTaskArr[nStartPos];

            do
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, cRuleNo_Z, 10) != 0 || TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cSpecSeqNo_Z, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo_Z, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo_Z, task.cRuleNo, 10);

                    tr_Expert_ge_get_from_end_date(task.sItem, ref cPrscFromDate, ref cPrscEndDate);

                    // cSangFlag holds for every line of the group, but it is only consulted when
                    // neither of the two earlier tests matches.
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // These two group lookups pass fixed rule numbers instead of numbers built
                    // from task.cRuleNo; only dCheckProg2 decides bCheckEnoughTday.
                    dCheckProg1 = tr_expert_sunhaeng_exists(task, "3396020001", "X", "Y");
                    dCheckProg2 = tr_expert_sunhaeng_exists(task, "3396020002", "X", "Y");

                    bCheckEnoughTday = false;
                    if (dCheckProg2 > 0)
                    {
                        bCheckEnoughTday = true;
                    }
                }

                // Here the grant number is compared and saved with length 13. A new one replaces
                // dCheckProg1 from the group lookup, and dCheckProg2 is fetched again only while
                // bCheckEnoughTday is false.
                if (TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, cMprscGrantNo_Z, 13) != 0)
				{
                    TrFuncs.StrNCpy(ref cMprscGrantNo_Z, task.sItem.cMprscGrantNo, 13);
					if (task.sItem.cPrscAdmType == "1")
					{
                        dCheckProg1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T");
					}
					else
					{
                        dCheckProg1 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));

                        if (!bCheckEnoughTday)
                        {
                            dCheckProg2 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        }
					}
				}

                // Order matters: a line with quantity-frequency 3 gets "03" even if the history
                // and sang tests would also match, while exactly 2 falls through to the next
                // tests.
                if (task.sItem.fDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (dCheckProg1 + dCheckProg2 > 0 && TrFuncs.StrNCmp(cPrscFromDate, "20110701", 8) < 0)
                {
                    // cPrscFromDate comes from the group lookup and is compared with length 8
                    // against a fixed cutoff string; the sum test fires when the two history
                    // values add up to more than 0.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                }
				else if (cSangFlag != 'Y')
				{
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}

                // The length check breaks before the array could be indexed past its end, so the
                // loop condition only ever sees real lines.
                nStartPos += 1;
                if (nStartPos >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nStartPos];
            }
            while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}


		/// <summary>
		/// Works like the previous check but branches on the trimmed cSpecClauseCd. For clauses
		/// other than "U", the first match wins: a start date inside a fixed window gives "04",
		/// positive history before the upper cutoff gives "03", quantity-frequency times dCheckFreq
		/// above 4 gives "02", and a non-'Y' sang flag gives CONST_STR_PREC_01. Clause "U" lines
		/// can only get "05", and only for two ingredient codes.
		/// </summary>
		private int tr_expert_check_3396030001(S_TASK[] sPrmTaskArr)
		{
            char cSangFlag = 'N';
			S_TASK task;
			int nStartPos;
            bool bCheckEnoughTday = false;
            double dCheckProg1 = 0;
            double dCheckProg2 = 0;
            double dCheckFreq = 0;
			string cSpecSeqNo_Z = "".PadRight(5);
			string cRuleNo_Z = "".PadRight(10);
			string cMprscGrantNo_Z = string.Empty;
            string cPrscFromDate = string.Empty;
            string cPrscEndDate = string.Empty;


			nStartPos = 0;
			task = sPrmTaskArr[nStartPos];
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			nStartPos = 0;
			task = sPrmTaskArr[nStartPos];
			do
			{
                if (TrFuncs.StrNCmp(task.cRuleNo, cRuleNo_Z, 10) != 0 || TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cSpecSeqNo_Z, 5) != 0)
				{
                    TrFuncs.StrNCpy(ref cSpecSeqNo_Z, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo_Z, task.cRuleNo, 10);

                    tr_Expert_ge_get_from_end_date(task.sItem, ref cPrscFromDate, ref cPrscEndDate);
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // Both group history values are kept, and dCheckProg2 also sets
                    // bCheckEnoughTday.
                    dCheckProg1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dCheckProg2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y");

                    bCheckEnoughTday = false;
                    if (dCheckProg2 > 0)
                    {
                        bCheckEnoughTday = true;
                    }
				}

                if (TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, cMprscGrantNo_Z, 13) != 0)
				{
                    TrFuncs.StrNCpy(ref cMprscGrantNo_Z, task.sItem.cMprscGrantNo, 13);
                    // Admission type "1" reloads both history values with the "T" flag for each
                    // new prescription. Other types keep dCheckProg2 from the group whenever
                    // bCheckEnoughTday is set.
                    if (task.sItem.cPrscAdmType == "1")
					{
                        dCheckProg1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T");
                        dCheckProg2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "T");
                        
					}
					else
					{
                        dCheckProg1 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));

                        if (!bCheckEnoughTday)
                        {
                            dCheckProg2 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        }
					}
				}

				// This switch compares the code without trimming. dCheckFreq is reset for each
				// line and stays 0 for codes outside these cases.
				dCheckFreq = 0;
				switch (task.sItem.cMainCompnCd)
				{
					case "461200ATB":
						{
							dCheckFreq = 1;
							break;
						}

					case "469100ATB":
					case "452900ATB":
						{
							dCheckFreq = 2;
							break;
						}

					case "452700ATB":
						{
							dCheckFreq = 4;
							break;
						}
				}

                // cSpecClauseCd is trimmed before the comparison, while the ingredient codes in
                // this method are compared as stored.
                if (task.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // The window is compared as 8-character strings, including its lower bound and
                    // excluding its upper one, and a line inside it gets "04" before any other
                    // test is tried.
                    if (TrFuncs.StrNCmp(cPrscFromDate, "20090925", 8) >= 0 && TrFuncs.StrNCmp(cPrscFromDate, "20110701", 8) < 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                    else if ((dCheckProg1 > 0 || dCheckProg2 > 0) && TrFuncs.StrNCmp(cPrscFromDate, "20110701", 8) < 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                    else if (task.sItem.fDdMqtyExecFreq * dCheckFreq > 4)
                    {
                        // Example: an ingredient with factor 2 and quantity-frequency 3 gives 6,
                        // above 4, so "02". Factor 4 with value 1 gives exactly 4 and falls
                        // through, and unlisted codes give 0 and never match.
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else if (cSangFlag != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }
                else
                {
                    // Clause "U" lines use the untrimmed code. "452900ATB" above 4 gets "05" here,
                    // and "452700ATB" or "452900ATB" above 2 gets "05" in the next branch; no
                    // other clause "U" line gets a call.
                    if (task.sItem.cMainCompnCd == "452900ATB" && task.sItem.fDdMqtyExecFreq > 4)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "05", "B", "X");
                    }
                    else if (task.sItem.cMainCompnCd == "452700ATB" || task.sItem.cMainCompnCd == "452900ATB")
                    {
                        if (task.sItem.fDdMqtyExecFreq > 2)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "05", "B", "X");
                        }
                    }
                }

                nStartPos += 1;
                if (nStartPos >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nStartPos];
            }
            while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}


		/// <summary>
		/// Resets the grant key and bCheckEnoughTday at each group start, so every group begins
		/// with fresh prescription lookups. The per-line order is: a non-'Y' sang flag gives
		/// CONST_STR_PREC_01, positive second or third history before the cutoff gives "03", a zero
		/// first-rule value before the cutoff gives "02", and quantity-frequency above 50 gives
		/// "04".
		/// </summary>
		private int tr_expert_check_3396040001(S_TASK[] sPrmTaskArr)
		{
            char cSangFlag = 'N';
			S_TASK task;
			int nStartPos;
            double dCheckProg1 = 0;
            double dCheckProg2 = 0;
            double dCheckProg3 = 0;
            bool bCheckEnoughTday = false;
			string cRuleNo_Z = "".PadRight(10);
			string cSpecSeqNo_Z = "".PadRight(5);
			string cMprscGrantNo_Z = "".PadRight(13);
            string cPrscFromDate = string.Empty;
            string cPrscEndDate = string.Empty;


			nStartPos = 0;
			task = sPrmTaskArr[nStartPos];
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			nStartPos = 0;
			task = sPrmTaskArr[nStartPos];
			do
			{
                // bCheckEnoughTday is reset only when a new spec or rule group starts. cRuleNo_Z
                // is updated with cSpecSeqNo_Z, so this block runs once per group.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cSpecSeqNo_Z, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, cRuleNo_Z, 10) != 0)
				{
                    bCheckEnoughTday = false;
                    TrFuncs.StrNCpy(ref cSpecSeqNo_Z, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo_Z, task.cRuleNo, 10);
                    // Blanking cMprscGrantNo_Z makes the grant test below fire on the group's
                    // first line, even when its grant number equals the previous group's, unless
                    // that grant number is itself blank.
                    cMprscGrantNo_Z = "".PadRight(13);
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // Only the third history is looked up per group; the first and second are read
                    // per prescription below.
                    dCheckProg3 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "Y");
                    tr_Expert_ge_get_from_end_date(task.sItem, ref cPrscFromDate, ref cPrscEndDate);

                    if (dCheckProg3 > 0)
                    {
                        bCheckEnoughTday = true;
                    }
				}

                // The grant number is compared and saved with length 8 here, so lines that match
                // on that length share one set of prescription lookups.
                if (TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, cMprscGrantNo_Z, 8) != 0)
				{
                    TrFuncs.StrNCpy(ref cMprscGrantNo_Z, task.sItem.cMprscGrantNo, 8);

					if (task.sItem.cPrscAdmType == "1")
					{
                        dCheckProg1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y");
                        dCheckProg2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y");

					}
					else
					{
                        dCheckProg1 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        dCheckProg2 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        if (!bCheckEnoughTday)
                        {
                            dCheckProg3 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        }
					}
				}

				if (cSangFlag != 'Y')
				{
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
                else if (dCheckProg2 + dCheckProg3 > 0 && TrFuncs.StrNCmp(cPrscFromDate, "20110701", 8) < 0)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (dCheckProg1 == 0 && TrFuncs.StrNCmp(cPrscFromDate, "20110701", 8) < 0)
                {
                    // dCheckProg1 == 0 tests for an exact zero from the current prescription's
                    // first-rule lookup, and it is reached only when the sang flag is 'Y' and the
                    // "03" test did not match.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                }
				else if (task.sItem.fDdMqtyExecFreq * 2 > 100)
				{
                    // Example: quantity-frequency 51 gives 102, above 100, so "04"; 50 gives
                    // exactly 100 and no call.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
				}

                nStartPos += 1;
                if (nStartPos >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nStartPos];
            }
            while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

        /// <summary>
        /// The group lookup reads only the second history, and the first is read per prescription.
        /// Per line, positive history before the cutoff gives "03", quantity-frequency above 2
        /// gives "02", and otherwise a non-'Y' sang flag gives CONST_STR_PREC_01.
        /// </summary>
        private int tr_expert_check_3396050001(S_TASK[] sPrmTaskArr)
        {
            char cSangFlag = 'N';
            S_TASK task;
            int nStartPos;
            bool bCheckEnoughTday = false;
            double dCheckProg1 = 0;
            double dCheckProg2 = 0;
            string cSpecSeqNo_Z = "".PadRight(5);
            string cRuleNo_Z = "".PadRight(10);
            string cMprscGrantNo_Z = string.Empty;
            string cPrscFromDate = string.Empty;
            string cPrscEndDate = string.Empty;

            nStartPos = 0;
            task = sPrmTaskArr[nStartPos];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nStartPos = 0;
            task = sPrmTaskArr[nStartPos];

            do
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, cRuleNo_Z, 10) != 0 || TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cSpecSeqNo_Z, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo_Z, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo_Z, task.cRuleNo, 10);

                    tr_Expert_ge_get_from_end_date(task.sItem, ref cPrscFromDate, ref cPrscEndDate); 
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    dCheckProg2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "T");

                    // bCheckEnoughTday is cleared for each new group. Once set, it skips the
                    // second-rule fetch for every later grant number in the group.
                    bCheckEnoughTday = false;
                    if (dCheckProg2 > 0)
                    {
                        bCheckEnoughTday = true;
                    }
                }

                if (TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, cMprscGrantNo_Z, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref cMprscGrantNo_Z, task.sItem.cMprscGrantNo, 13);
                    if (task.sItem.cPrscAdmType == "1")
                    {
                        // For admission type "1", the first-rule history is looked up again for
                        // each new prescription.
                        dCheckProg1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T");
                    }
                    else
                    {
                        // Non-"1" types read the first rule through tr_expert_precb_fetch with the
                        // "Y" flag and MidX(grant number, 1, 8), while type "1" above uses
                        // tr_expert_sunhaeng_exists with the "T" flag.
                        dCheckProg1 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));

                        if (!bCheckEnoughTday)
                        {
                            dCheckProg2 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        }
                    }
                }

                // Because the history test comes first, a line before the cutoff with any positive
                // history gets "03" even when its quantity-frequency is above 2.
                if ((dCheckProg1 > 0 || dCheckProg2 > 0) && TrFuncs.StrNCmp(cPrscFromDate, "20110701", 8) < 0)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (task.sItem.fDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cSangFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nStartPos += 1;
                if (nStartPos >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nStartPos];
            }
            while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Uses two group flags from tr_expert_sang_exists_check, one for kind "I" and one for kind
        /// "B", and does no history or start-date lookups. A line gets CONST_STR_PREC_01 when only
        /// the "B" flag is 'Y'; otherwise it gets "02" when quantity-frequency times the
        /// ingredient's count exceeds 120.
        /// </summary>
        private int tr_expert_check_3396060001(S_TASK[] sPrmTaskArr)
        {
            char cJrnaeSangFlag = 'N';
            char cPreBSangFlag = 'N';
            S_TASK task;
            int nStartPos;
            int nJungCnt = 0;
            string cRuleNo_Z = "".PadRight(10);
            string cSpecSeqNo_Z = "".PadRight(5);

            nStartPos = 0;
            task = sPrmTaskArr[nStartPos];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nStartPos = 0;
            task = sPrmTaskArr[nStartPos];
            do
            {
                // cRuleNo_Z is updated with cSpecSeqNo_Z, so the group lookups run once per group.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cSpecSeqNo_Z, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, cRuleNo_Z, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo_Z, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo_Z, task.cRuleNo, 10);
                    // Both flags are computed once per group with the same rule number, MidX plus
                    // "0001", and differ only in the kind argument.
                    cJrnaeSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cPreBSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                // nJungCnt is reset for each line and stays 0 for other codes, so an unmatched
                // line can never pass the limit of 120.
                nJungCnt = 0;
                switch (task.sItem.cMainCompnCd)
                {
                    case "165603ATR":
                        {
                            nJungCnt = 30;
                            break;
                        }

                    case "165604ATR":
                        {
                            nJungCnt = 60;
                            break;
                        }
                }

                // In every other flag combination, including both flags 'Y', the count test below
                // still runs.
                if (cJrnaeSangFlag != 'Y' && cPreBSangFlag == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (task.sItem.fDdMqtyExecFreq * nJungCnt > 120)
                {
                    // Example: "165603ATR" gives 30, so quantity-frequency 4 gives 120 and no
                    // call, while 5 gives 150 and "02"; "165604ATR" calls for any value above 2.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nStartPos += 1;
                if (nStartPos >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nStartPos];
            }
            while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Combines a group-level third history, a prescription-level second history and a
        /// per-prescription dosage value computed from s_JRNAE. Per line the first matching test
        /// wins: a non-'Y' sang flag gives CONST_STR_PREC_01, quantity-frequency above 2 gives
        /// "02", positive second or third history before the cutoff gives "03", and a dosage value
        /// above 2500 gives "04".
        /// </summary>
        private int tr_expert_check_3396070001(S_TASK[] sPrmTaskArr)
        {
            char cSangFlag = 'N';
            S_TASK task;
            int nStartPos;
            double dCheckProg1 = 0;
            double dCheckProg2 = 0;
            double dCheckProg3 = 0;
            bool bCheckEnoughTday = false;
            string cRuleNo_Z = "".PadRight(10);
            string cSpecSeqNo_Z = "".PadRight(5);
            string cMprscGrantNo_Z = "".PadRight(13);
            string cPrscFromDate = string.Empty;
            string cPrscEndDate = string.Empty;

            nStartPos = 0;
            task = sPrmTaskArr[nStartPos];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nStartPos = 0;
            task = sPrmTaskArr[nStartPos];
            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cSpecSeqNo_Z, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, cRuleNo_Z, 10) != 0)
                {
                    bCheckEnoughTday = false;
                    TrFuncs.StrNCpy(ref cSpecSeqNo_Z, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo_Z, task.cRuleNo, 10);
                    // Blanking the grant key makes each group's first line recompute dCheckProg1
                    // and the second history.
                    cMprscGrantNo_Z = "".PadRight(13);
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    dCheckProg3 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "Y");
                    tr_Expert_ge_get_from_end_date(task.sItem, ref cPrscFromDate, ref cPrscEndDate);

                    if (dCheckProg3 > 0)
                    {
                        bCheckEnoughTday = true;
                    }
                }

                if (TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, cMprscGrantNo_Z, 8) != 0)
                {
                    TrFuncs.StrNCpy(ref cMprscGrantNo_Z, task.sItem.cMprscGrantNo, 8);
                    // dCheckProg1 restarts at 0 for each new prescription. It then becomes the
                    // largest factor times quantity-frequency among all s_JRNAE entries whose
                    // grant number matches with length 8, and the whole list is scanned every
                    // time.
                    dCheckProg1 = 0;
                    
                    for (int i = 0; i < s_JRNAE.Count; i++)
                    {
                        if (TrFuncs.StrNCmp(s_JRNAE[i].cMprscGrantNo, cMprscGrantNo_Z, 8) == 0)
                        {
                            switch (s_JRNAE[i].cMainCompnCd.Trim())
                            {
                                case "191502AGR":
                                case "191502ATB":
                                    {
                                        // The multiplier is always the current task line's
                                        // quantity-frequency, not the entry's. Example: matching
                                        // entries "191501ATB" and "191503ATB" with
                                        // quantity-frequency 2 give 500 and then 1700, and 1700 is
                                        // kept; unlisted codes leave the value unchanged.
                                        if (dCheckProg1 < 500 * task.sItem.fDdMqtyExecFreq)
                                        {
                                            dCheckProg1 = 500 * task.sItem.fDdMqtyExecFreq;
                                        }

                                        break;
                                    }

                                case "191501ATB":
                                    {
                                        if (dCheckProg1 < 250 * task.sItem.fDdMqtyExecFreq)
                                        {
                                            dCheckProg1 = 250 * task.sItem.fDdMqtyExecFreq;
                                        }
                                        
                                        break;
                                    }

                                case "191503ATB":
                                    {
                                        if (dCheckProg1 < 850 * task.sItem.fDdMqtyExecFreq)
                                        {
                                            dCheckProg1 = 850 * task.sItem.fDdMqtyExecFreq;
                                        }
                                        
                                        break;
                                    }

                                case "191504ATB":
                                    {
                                        if (dCheckProg1 < 1000 * task.sItem.fDdMqtyExecFreq)
                                        {
                                            dCheckProg1 = 1000 * task.sItem.fDdMqtyExecFreq;
                                        }
                                        
                                        break;
                                    }
                            }
                        }
                    }

                    // Type "1" reads the second history directly, while other types fetch it per
                    // prescription and fetch the third again only while bCheckEnoughTday is false.
                    if (task.sItem.cPrscAdmType == "1")
                    {
                        dCheckProg2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y");
                    }
                    else
                    {
                        dCheckProg2 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));

                        if (!bCheckEnoughTday)
                        {
                            dCheckProg3 = tr_expert_precb_fetch(sPrmTaskArr, nStartPos, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "Y", TrFuncs.MidX(task.sItem.cMprscGrantNo, 1, 8));
                        }
                    }
                }

                // A line with a 'Y' sang flag and quantity-frequency 3 gets "02" and never reaches
                // the history or dosage tests.
                if (cSangFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (task.sItem.fDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dCheckProg2 + dCheckProg3 > 0 && TrFuncs.StrNCmp(cPrscFromDate, "20110701", 8) < 0)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (dCheckProg1 > 2500)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
                }

                nStartPos += 1;
                if (nStartPos >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nStartPos];
            }
            while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

    }
}
