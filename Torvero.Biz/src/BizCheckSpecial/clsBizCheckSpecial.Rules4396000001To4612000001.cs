/*
 * Each method applies one checking rule to a run of tasks that starts at index 0 of sPrmTaskArr.
 * When cIsSort is 'Y', the array is first passed to tr_expert_process_sort. The run ends at the
 * array's end or at the first later task whose 10-character cRuleNo differs from strRuleNum;
 * because the loops are do-while, the task at index 0 is always processed. Tasks are grouped by a
 * change in spec sequence number, and in most methods also by rule number. At each group change,
 * condition flags, prior totals and running sums are loaded or reset once, and every task is then
 * judged against them. Results go to tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg under
 * codes built from a 6-character rule slice plus a suffix, and every method returns 0.
 */
using System.Data.Common;
using System.Windows.Forms;





namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 살)OMP 오남용방지의약품 과다 처방약 
        /// </summary>
        private int tr_expert_check_4396000001(S_TASK[] sPrmTaskArr)
        {
            // cSangExists and cIpwonNewbornGubun are per-group values. They stay in force for
            // every task until the spec number or the rule number changes, and then they are
            // fetched again.
            char cSangExists = 'N';
            char cIpwonNewbornGubun = 'N';
            int nTaskIdx = 0;
            S_TASK tmpTask = sPrmTaskArr[nTaskIdx];

            double dSum0240_2012 = 0;
            double dSum0750_2012_1 = 0;
            double dSum0211 = 0;
            double dSum0213 = 0;

            // The old-key buffers start as blanks of the widths they are compared at (5, 10 and
            // 13). This lets the first task whose keys differ from blanks open a group and load
            // its values.
            string sOldSpecNo = "".PadRight(5);
            string sOldRuleNo = "".PadRight(10);
            string sOldMprscGrantNo = "".PadRight(13);
            string sFrom_Ymd = string.Empty;

            // The sort receives nTaskCnt by reference. Afterwards the index is reset and tmpTask
            // is read again, so the loop starts from whatever task the sort leaves at index 0.
            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                // A group is a run of consecutive tasks that share the first 5 characters of
                // cSpecSeqNo and the first 10 of cRuleNo. The grouping therefore relies on such
                // tasks being adjacent in the array.
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(tmpTask.cRuleNo, sOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sOldRuleNo, tmpTask.cRuleNo, 10);

                    // Each lookup key is the slice TrFuncs.MidX(cRuleNo, 1, 6) plus a four-digit
                    // suffix, and the suffix selects which condition or total is queried. The
                    // result of the sang check is only ever compared with 'Y'.
                    cSangExists = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIpwonNewbornGubun = tr_Expert_ge_clause_cls(tmpTask.sItem.cSpecSeqNo);
                    // sFrom_Ymd is kept for the whole group. Its first 8 characters are compared
                    // as text against the 8-digit cutoff literals in the date branches below.
                    sFrom_Ymd = tr_Expert_ge_get_from_end_date(tmpTask.sItem);

                    // Prior-use totals are loaded only when the clause class is '2'. Otherwise
                    // they start at 0 for this group.
                    dSum0240_2012 = 0;
                    dSum0750_2012_1 = 0;
                    dSum0211 = 0;
                    dSum0213 = 0;
                    sOldMprscGrantNo = "".PadRight(13);
                    if (cIpwonNewbornGubun == '2')
                    {
                        // For class '2', each of the four totals first comes from
                        // tr_expert_sunhaeng_exists. The 0002 key uses the flag "U", and the other
                        // three keys use "T".
                        dSum0240_2012 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "X", "T");
                        dSum0750_2012_1 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "X", "U");
                        dSum0211 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0003", "X", "T");
                        dSum0213 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0004", "X", "T");

                        // Only a total of exactly 0 falls back to tr_expert_precb_fetch, which
                        // receives the whole array and the current index. A non-zero result from
                        // the first call is kept as it is.
                        if (dSum0240_2012 == 0)
                        {
                            dSum0240_2012 = tr_expert_precb_fetch(sPrmTaskArr, nTaskIdx, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "X", "T");
                        }

                        if (dSum0750_2012_1 == 0)
                        {
                            dSum0750_2012_1 = tr_expert_precb_fetch(sPrmTaskArr, nTaskIdx, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "X", "U");
                        }

                        if (dSum0211 == 0)
                        {
                            dSum0211 = tr_expert_precb_fetch(sPrmTaskArr, nTaskIdx, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0003", "X", "T");
                        }

                        if (dSum0213 == 0)
                        {
                            dSum0213 = tr_expert_precb_fetch(sPrmTaskArr, nTaskIdx, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0004", "X", "T");
                        }
                    }
                }

                // With class '1', dSum0211 is reloaded at each group change and whenever the
                // 13-character prescription grant number changes. The first 8 characters of
                // that number are passed to the fetch.
                if ('1' == cIpwonNewbornGubun &&
                    TrFuncs.StrNCmp(tmpTask.sItem.cMprscGrantNo.PadRight(13, ' '), sOldMprscGrantNo, 13) != 0)
                {//입원 신생아
                    // Copying the grant number lets later tasks with the same number reuse
                    // dSum0211 without another lookup. Resetting sOldMprscGrantNo at each group
                    // change forces a reload on the first class '1' task of the next group.
                    TrFuncs.StrNCpy(ref sOldMprscGrantNo, tmpTask.sItem.cMprscGrantNo, 13);

                    dSum0211 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0003", "X", "T");
                    // When the prior total is 0, the tr_expert_precb_fetch result is used instead.
                    if (dSum0211 == 0)
                    {
                        // Unlike the class '2' fallbacks, this call passes the extra slice
                        // TrFuncs.MidX(cMprscGrantNo, 1, 8) so that the fetch is narrowed by grant
                        // number.
                        dSum0211 = tr_expert_precb_fetch(sPrmTaskArr, nTaskIdx, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0003", "X", "T"
                            , TrFuncs.MidX(tmpTask.sItem.cMprscGrantNo, 1, 8));
                    }
                }

                // When the condition flag is not 'Y', the line gets the 01 code and skips the date
                // checks. A continue inside a do-while jumps to the while test, so the rule-number
                // check still ends the run.
                if ('Y' != cSangExists)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                    nTaskIdx++;
                    if (nTaskIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    else
                    {
                        tmpTask = sPrmTaskArr[nTaskIdx];
                        continue;
                    }
                }

                // 2015.02.01 전 0211 + 0213
                if (0 < dSum0211 &&
                    TrFuncs.StrNCmp(sFrom_Ymd, "20150201", 8) < 0)
                {
                    // Code 02 needs both a start date before the earlier cutoff and a positive
                    // dSum0211. A start date before that cutoff with dSum0211 at 0 gets no code at
                    // all, because the else-if below requires a date at or after the cutoff.
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                // 2015.02.01 후 0240_2012 + 0750_2012_1
                else if (0 <= TrFuncs.StrNCmp(sFrom_Ymd, "20150201", 8))
                {
                    // At or after the earlier cutoff, the totals are tried in a fixed order (0240,
                    // then 0750, then 0213), and only the first match yields a code. For example,
                    // dSum0240_2012 = 0, dSum0750_2012_1 = 5 and dSum0213 = 2 with a date past the
                    // later cutoff fail the 04 test on the date and give code 05.
                    if (0 < dSum0240_2012)
                    {
                        tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                    else if (0 < dSum0750_2012_1 &&
                        TrFuncs.StrNCmp(sFrom_Ymd, "20150801", 8) < 0)
                    {
                        // Code 04 additionally requires the start date to be before the later
                        // cutoff literal.
                        tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                    else if (0 < dSum0213)
                    {
                        tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "05", "B", "X");
                    }
                }

                // The index advances once per task, and reaching the array length ends the loop
                // before the array is read past its end.
                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                else
                {
                    tmpTask = sPrmTaskArr[nTaskIdx];
                    continue;
                }
            }
            while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
        }

        /// <summary>
        /// 살)OMP 치매환자용처방대상의약품 일수기준 월별 투약량
        /// </summary>
		private int tr_expert_check_4396010001(S_TASK[] sPrmTaskArr)
		{
            // The method groups by spec number and rule number. It adds each of three prior totals
            // to the running day total and compares the result with lInOutday.
            char cSangExists = 'N';
            S_TASK tmpTask;
            int nTaskIdx = 0;
            long lTot_Max_Days = 0;
            int lInOutday = 0;

            double dSum0215 = 0;
            double dSum0770 = 0;
            double dSum0213 = 0;

            string sOldSpecNo = "".PadRight(5);
            string sOldRuleNo = "".PadRight(10);
            string sOldMprscGrantNo = "".PadRight(13);

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
			{
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(tmpTask.cRuleNo, sOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sOldRuleNo, tmpTask.cRuleNo, 10);

                    // lInOutday and the three totals, all fetched with the "T" flag, are loaded
                    // once per group and reused for every task in it.
                    cSangExists = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    lInOutday = tr_Expert_ge_inoutday(tmpTask.sItem.cSpecSeqNo);

                    dSum0215 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "X", "T");
                    dSum0770 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "X", "T");
                    dSum0213 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0003", "X", "T");
                    lTot_Max_Days = 0;
                }

                // The day total restarts at each group change and grows over the group's tasks.
                // For example, lines of 7 and 10 days give 17 on the second line.
                lTot_Max_Days += tmpTask.sItem.lMdcnExecFreq;

                // The branches are exclusive and tried in order: a missing condition gives 01,
                // then the 0001 total gives 02, and the 0002 and 0003 totals are tried only when
                // cSpecClauseCd is not "U". For example, dSum0215 = 20, a running total of 17 and
                // lInOutday = 30 give 37 > 30, so code 02.
                if ('Y' != cSangExists)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (0 < dSum0215 && dSum0215 + lTot_Max_Days > lInOutday)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if ("U" != tmpTask.sItem.cSpecClauseCd)
                {
                    // When cSpecClauseCd equals "U", code 02 is the only code a line with the
                    // condition present can receive.
                    if (0 < dSum0770 && dSum0770 + lTot_Max_Days > lInOutday)
                    {
                        tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                    else if (0 < dSum0213 && dSum0213 + lTot_Max_Days > lInOutday)
                    {
                        tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                }

                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

			return 0;
		}

        /// <summary>
        /// 살)OMP 관절내 투여 고단가주사제
        /// </summary>
		private int tr_expert_check_4399020001(S_TASK[] sPrmTaskArr)
		{
            // Groups change only on spec number, so a new rule number under the same spec number
            // keeps the previous group's three values.
            char cSangExists = 'N';
            char cAge = 'N';
            double dJrnaeExists = 0;

            S_TASK tmpTask;
            int nTaskIdx = 0;

            string sOldSpecNo = "".PadRight(5);  // 처방일련번호

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
 
            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];


            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);

                    cSangExists = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dJrnaeExists = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    // cAge comes from tr_expert_special_fetch on the "MT002" entry with a
                    // pipe-separated list of five V codes, and only its comparison with 'Y' is
                    // used below.
                    cAge = tr_expert_special_fetch(tmpTask, "MT002", "V001|V002|V003|V004|V005", false);
                }

                // When the condition flag is not 'Y', two outcomes are possible. A line with
                // dJrnaeExists at 0 and cAge not 'Y' gets the 01 code inserted, while one with
                // cAge 'Y' or a positive dJrnaeExists gets a 01 message instead. When the
                // condition flag is 'Y', nothing is recorded.
                if ('Y' != cSangExists && 0 == dJrnaeExists && 'Y' != cAge)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if ('Y' != cSangExists)
                {
                    // A negative dJrnaeExists with cAge not 'Y' passes the outer test but fails
                    // this one, so such a line gets nothing.
                    if ('Y' == cAge || 0 < dJrnaeExists)
                    {
                        tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                nTaskIdx++;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
		}

        /// <summary>
        /// 살)OMP 치매치료제(Vagifem10) 상한관리
        /// </summary>
		private int tr_expert_check_4399030001(S_TASK[] sPrmTaskArr)
		{
            // Two conditions are checked per group. When both are 'Y', cSangExists_01 takes
            // precedence over cSangExists_02.
            char cSangExists_01 = 'N';
            char cSangExists_02 = 'N';

            S_TASK tmpTask;
            int nTaskIdx = 0;
            double dTot_Qty = 0;

            string sFrom_Ymd = string.Empty;
            string sTo_Ymd = string.Empty;

            string sOldSpecNo = "".PadRight(5);
            string sOldRuleNo = "".PadRight(10);


            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(tmpTask.cRuleNo, sOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sOldRuleNo, tmpTask.cRuleNo, 10);

                    // This overload fills the start and end dates through ref parameters and is
                    // called once per group.
                    tr_Expert_ge_get_from_end_date(tmpTask.sItem, ref sFrom_Ymd, ref sTo_Ymd);

                    cSangExists_01 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSangExists_02 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    dTot_Qty = 0;
                }

                // The quantity is the daily amount times days, summed over the tasks of the group.
                // For example, 0.5 × 2 gives 1, which does not exceed the limit.
                // Adding 0.5 × 2 again gives 2, which does.
                dTot_Qty += tmpTask.sItem.fDdMqtyExecFreq * tmpTask.sItem.lMdcnExecFreq;

                if ('Y' != cSangExists_01 && 'Y' != cSangExists_02)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (0 <= TrFuncs.StrNCmp(sFrom_Ymd, "20120101", 8))
                {
                    if ('Y' == cSangExists_01)
                    {
                        // These message codes are fixed literals and are not built from the task's
                        // rule number.
                        tr_expert_jrnae_msg(tmpTask, "43990302", "N", '1');
                    }
                    else if ('Y' == cSangExists_02)
                    {
                        // Because dTot_Qty grows across the group, earlier lines can get the
                        // 43990301 message while later lines get code 02 once the total passes 1.
                        if (1 < dTot_Qty)
                        {
                            tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                        else
                        {
                            tr_expert_jrnae_msg(tmpTask, "43990301", "N", '1');
                        }
                    }
                }

                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

			return 0;
		}

        /// <summary>
        /// 살)OMP 소아 인플루엔자치료제 
        /// </summary>
		private int tr_expert_check_4399050001(S_TASK[] sPrmTaskArr)
		{
            // Groups change only on spec number. Four conditions are checked, and only
            // cSangExists_02 leads to the age test.
            char cSangExists_01 = 'N';
            char cSangExists_02 = 'N';
            char cSangExists_03 = 'N';
            char cSangExists_04 = 'N';
            char cIpwon_Gubun = 'N';

            S_TASK tmpTask;
            int nTaskIdx = 0;
            string sOldSpecNo = "".PadRight(5);
            int nInwonDays = 0;
            string sIpwonDay = string.Empty;
            string sJuminNo = string.Empty;

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);

                    cSangExists_01 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSangExists_02 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cSangExists_03 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    cSangExists_04 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0004", "I", "X");

                    sIpwonDay = string.Empty;
                    sJuminNo = string.Empty;
                    // The patient record is found by a linear scan over the first nSujinCnt
                    // entries of s_Mynae, taking the first entry whose spec number matches in 5
                    // characters. If none matches, both strings stay empty when they are passed
                    // on.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (0 == TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5))
                        {
                            TrFuncs.StrNCpy(ref sIpwonDay, s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref sJuminNo, s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }

                    // cIpwon_Gubun is the result of tr_Expert_gc_get_sex on the found number.
                    // nInwonDays comes from tr_Expert_gc_get_age, called with the diagnosis date
                    // and that number.
                    cIpwon_Gubun = tr_Expert_gc_get_sex(sJuminNo);
                    nInwonDays = tr_Expert_gc_get_age(sIpwonDay, sJuminNo);
                }

                if ('Y' != cSangExists_01 && 'Y' != cSangExists_02 && 'Y' != cSangExists_03 && 'Y' != cSangExists_04)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if ('Y' == cSangExists_02)
                {
                    // The limit depends on cIpwon_Gubun: it is above 15 when that value is 'W' and
                    // above 17 otherwise. For example, nInwonDays = 16 gives code 02 with 'W' and
                    // the 01 message with any other value.
                    if (('W' == cIpwon_Gubun && 15 < nInwonDays)
                        || ('W' != cIpwon_Gubun && 17 < nInwonDays))
                    {
                        tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                else
                {
                    // Any other combination of present conditions, such as cSangExists_01 alone,
                    // gets the 01 message without an age test.
                    tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }


                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

			return 0;
		}

        /// <summary>
        /// 살)OMP 오남용의약품이 처방된 환자 대상 약제처방 관리
        /// </summary>
		private int tr_expert_check_4399070001(S_TASK[] sPrmTaskArr)
		{
            S_TASK tmpTask;
            int nTaskIdx = 0;

            // Here cIpwon_Gubun holds the clause class from tr_Expert_ge_clause_cls. It decides
            // whether dTot_QtyDay accumulates over the group or is replaced by each line's value.
            char cIpwon_Gubun = 'N';
			string sOldSpecNo = "".PadRight(5);

            double dSum0542 = 0;
            double dTot_QtyDay = 0;

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    dTot_QtyDay = 0;

                    cIpwon_Gubun = tr_Expert_ge_clause_cls(tmpTask.sItem.cSpecSeqNo);
                    // dSum0542 is fetched with the "E" flag once per spec number and kept for
                    // every line of that group.
                    dSum0542 = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "X", "E");
                }

                if ('2' == cIpwon_Gubun)
                {
                    dTot_QtyDay += tmpTask.sItem.iDdExecFreq;
                }
                else
                {
                    dTot_QtyDay = tmpTask.sItem.iDdExecFreq;
                }

                // For example, take dSum0542 = 3 and class '2' lines of 1 and 2. The first line
                // has 3 > 1 and gets 01, the second reaches 3 (equal) and gets nothing, and a
                // further line of 1 makes 4 > 3 and gets 02. A dSum0542 of 0 never gets 02.
                if (dSum0542 > dTot_QtyDay)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (dSum0542 < dTot_QtyDay && 0 != dSum0542)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                nTaskIdx++;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
		}
      
        /// <summary>
        /// 살)OMP 항히스타민제(세파계 약물 1회 시 알레르기 체크)
        /// </summary>
		private int tr_expert_check_4399120001(S_TASK[] sPrmTaskArr)
		{
            // Groups change only on spec number. The running day sum restarts with each group.
            char cSangExists = 'N';
            S_TASK tmpTask;
            int nTaskIdx = 0;
            
            string sOldSpecNo = "".PadRight(5);
            long lMdcnExecFreqSum = 0;

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    cSangExists = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    lMdcnExecFreqSum = 0;
                }

                // The day count is summed per group. From the point where it exceeds 1, every
                // later line of the group gets code 02, whatever its diagnosis.
                lMdcnExecFreqSum += tmpTask.sItem.lMdcnExecFreq;
                
                // The tests are ordered: the day sum, then a per-day quantity above 2 (code 03),
                // then the condition flag, whose absence gives 01 and whose presence gives the 01
                // message with the "X" flag. For example, a first line of 1 day at 3 per day gets
                // 03, and a second 1-day line brings the sum to 2 and gets 02.
                if (1 < lMdcnExecFreqSum)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (2 < tmpTask.sItem.fDdMqtyExecFreq)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if ('Y' != cSangExists)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else
                {
                    tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                
                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

			return 0;
		}

        /// <summary>
        /// 살)OMP 발달장애아동 의약품사용관리
        /// </summary>
		private int tr_expert_check_4421070001(S_TASK[] sPrmTaskArr)
		{
            // Only the 01 code is ever recorded, and only when neither the condition flag nor the
            // V001 entry is 'Y'. Every other line is left without a record.
            char cSangExists = 'N';
            char cV001Exists = 'N';

            S_TASK tmpTask;
            int nTaskIdx = 0;

			string sOldSpecNo = "".PadRight(5);

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    cSangExists = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // cV001Exists checks the "MT002" entry against CONST_STR_V001 and is fetched
                    // once per spec number.
                    cV001Exists = tr_expert_special_fetch(tmpTask, "MT002", CONST_STR_V001, false);
                }

                if ('Y' != cSangExists && 'Y' != cV001Exists)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nTaskIdx++;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
		}

        /// <summary>
        /// 주성분코드 체크 
        /// </summary>
		private int tr_expert_check_4611000001(S_TASK[] sPrmTaskArr)
		{
            // Every line gets exactly one message, either 02 or 01. No group values are loaded, so
            // the spec and rule tracking below only stores keys.
            S_TASK tmpTask;
            int nTaskIdx = 0;

			string sOldSpecNo = "".PadRight(5);
			string sOldRuleNo = "".PadRight(10);

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(tmpTask.cRuleNo, sOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sOldRuleNo, tmpTask.cRuleNo, 10);
                }

                // && binds tighter than ||, so each component code is paired with its own per-day
                // limit: above 8, above 4 and above 2 respectively, matched on 9 characters. For
                // example, a "247205BIJ" line with 5 per day gets 02, and the same line with 4
                // gets 01.
                if (0 == TrFuncs.StrNCmp(tmpTask.sItem.cMainCompnCd, "247201BIJ", 9) && 8 < tmpTask.sItem.fDdMqtyExecFreq
                    || (0 == TrFuncs.StrNCmp(tmpTask.sItem.cMainCompnCd, "247205BIJ", 9) && 4 < tmpTask.sItem.fDdMqtyExecFreq)
                    || (0 == TrFuncs.StrNCmp(tmpTask.sItem.cMainCompnCd, "247203BIJ", 9) && 2 < tmpTask.sItem.fDdMqtyExecFreq))
                {
                    tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else
                {
                    tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nTaskIdx++;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
		}

        /// <summary>
        /// 4616000001 치매치료제 처방관리(65세 이상 치매환자 이상행동 동반시)
        /// </summary>
		private int tr_expert_check_4616000001(S_TASK[] sPrmTaskArr)
		{
            // Three conditions are checked per group. Before the cutoff literal, cSangExists_03
            // takes precedence over cSangExists_02, and cSangExists_01 alone records nothing.
            char cSangExists_01 = 'N';
            char cSangExists_02 = 'N';
            char cSangExists_03 = 'N';
            S_TASK tmpTask;
            int nTaskIdx = 0;

            string sOldSpecNo = "".PadRight(5);
            string sOldRuleNo = "".PadRight(10);
            double dMdcnExecFreqSum = 0;
            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            string sFrom_Ymd = string.Empty;

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(tmpTask.cRuleNo, sOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sOldRuleNo, tmpTask.cRuleNo, 10);

                    sFrom_Ymd = tr_Expert_ge_get_from_end_date(tmpTask.sItem);

                    cSangExists_01 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSangExists_02 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cSangExists_03 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    dMdcnExecFreqSum = 0;
                }

                // The day total restarts at each group change and accumulates over the group.
                dMdcnExecFreqSum += tmpTask.sItem.lMdcnExecFreq;

                if ('Y' != cSangExists_01 && 'Y' != cSangExists_02 && 'Y' != cSangExists_03)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (0 > TrFuncs.StrNCmp(sFrom_Ymd, "20140101", 8))
                {
                    if ('Y' == cSangExists_03)
                    {
                        if (14 < dMdcnExecFreqSum)
                        {
                            tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                        }
                    }
                    else if ('Y' == cSangExists_02)
                    {
                        // For example, with only cSangExists_02 present, lines of 10 and 12 days
                        // give sums of 10 and then 22, so only the second line gets the 02
                        // message.
                        if (21 < dMdcnExecFreqSum)
                        {
                            tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "N", '1');
                        }
                    }
                }
                else
                {
                    // At or after the cutoff, every line with a condition present gets the 03
                    // message, whatever its day total.
                    tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "03", "N", '1');
                }

                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
		}

        /// <summary>
        /// 4616010001 노인의약품사용관리( 60세 이상)
        /// </summary>
		private int tr_expert_check_4616010001(S_TASK[] sPrmTaskArr)
		{
            // Two conditions are checked per group, and the running day sum resets whenever the
            // spec number or the rule number changes.
            char cSangExists_01 = 'N';
            char cSangExists_02 = 'N';

            S_TASK tmpTask;
            int nTaskIdx = 0;
            string sOldSpecNo = "".PadRight(5);
            string sOldRuleNo = "".PadRight(10);

            double dMdcnExecFreqSum = 0;

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(tmpTask.cRuleNo, sOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sOldRuleNo, tmpTask.cRuleNo, 10);

                    cSangExists_01 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSangExists_02 = tr_expert_sang_exists_check(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    dMdcnExecFreqSum = 0;
                }

                // The sum covers every task of the group, so the 14-day limit can be passed by
                // several short lines. For example, 7 + 8 gives 15.
                dMdcnExecFreqSum += tmpTask.sItem.lMdcnExecFreq;

                if ('Y' != cSangExists_01 && 'Y' != cSangExists_02)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if ('Y' == cSangExists_02)
                {
                    // When cSangExists_02 is 'Y', each line gets exactly one message: 02 once the
                    // sum is past 14, otherwise 01. With only cSangExists_01 present, nothing is
                    // recorded.
                    if (14 < dMdcnExecFreqSum)
                    {
                        tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "N", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
		}

        /// <summary>
        /// The four checks in the loop are independent ifs, so a single line can receive up to four
        /// codes in one pass.
        /// </summary>
        private int tr_expert_check_4429000001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists = 'N';
            S_TASK tmpTask;
            int nTaskIdx = 0;
            int nSunsu = 0;
            double dSunsu = 0;
            string sOldSpecNo = "".PadRight(5);

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            // The result codes and lookup keys are built once from the task at index 0, before any
            // sort, and reused for every line of the run. The condition key and the prior-use key
            // have the same text.
            string sPRECB_01 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string sPRECB_02 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02";
            string sPRECB_03 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "03";
            string sPRECB_04 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "04";

            string sSANG_0001 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001";
            string sSNHA_0001 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001";

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);

                    cSangExists = tr_expert_sang_exists_check(tmpTask, sSANG_0001, "I", "X");
                    dSunsu = tr_expert_sunhaeng_exists(tmpTask, sSNHA_0001, "X", "Y");
                    // nSunsu is the integer from tr_Expert_ge_inoutday for the spec number, and
                    // dSunsu is the prior-use total fetched with the "Y" flag. Both are reloaded
                    // only when the spec number changes.
                    nSunsu = tr_Expert_ge_inoutday(tmpTask.sItem.cSpecSeqNo);
                }

                if ('Y' != cSangExists)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, sPRECB_01, "B", "X");
                }

                // This is an exact comparison with 0.0, so any non-zero total, including a
                // negative one, skips code 02.
                if (0.0 == dSunsu)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, sPRECB_02, "B", "X");
                }

                if (1.0 < tmpTask.sItem.fDdMqtyExecFreq)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, sPRECB_03, "B", "X");
                }

                // For example, nSunsu = 10 with a 14-day line gives 10 < 14 and code 04, while a
                // 10-day line gives nothing.
                if (nSunsu < tmpTask.sItem.lMdcnExecFreq)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, sPRECB_04, "B", "X");
                }

                nTaskIdx++;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
        }

        /// <summary>
        /// Vagifem10(베이지뮤엘)
        /// </summary>
        private int tr_expert_check_4612000001(S_TASK[] sPrmTaskArr)
        {
            // cSangExists_01 and cSangExists_02 start as 'Y', but both are set at the first group
            // change, before they are read.
            char cIpwonSkip = 'N';
            char cSangExists_01 = 'Y';
            char cSangExists_02 = 'Y';
            double dSunsu = 0;
            S_TASK tmpTask;
            int nTaskIdx = 0;
            string sOldRuleNo = "".PadRight(10);
            string sOldSpecNo = "".PadRight(5);

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            // sSANGR_0002 is built once from the index-0 task before any sort. sSANGR_0001 is
            // rebuilt at each group change.
            string sSANGR_0001 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001";
            string sSANGR_0002 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002";

            if ('Y' == cIsSort)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            tmpTask = sPrmTaskArr[nTaskIdx];

            do
            {
                if (TrFuncs.StrNCmp(tmpTask.sItem.cSpecSeqNo, sOldSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(tmpTask.cRuleNo, sOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecNo, tmpTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sOldRuleNo, tmpTask.cRuleNo, 10);

                    // With class '1', the lines of this group get no check at all. Later groups
                    // are still checked.
                    cIpwonSkip = 'N';
                    if ('1' == tr_Expert_ge_clause_cls(tmpTask.sItem.cSpecSeqNo))
                    {//입원이면 검토 제외
                        cIpwonSkip = 'Y';
                    }
                    sSANGR_0001 = TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0001";
                    tr_expert_sang_exists_check(tmpTask, sSANGR_0001, "O", "X");
                    cSangExists_01 = tr_expert_sang_exists_check(tmpTask, sSANGR_0001, "I", "X");
                    cSangExists_02 = tr_expert_sang_exists_check(tmpTask, sSANGR_0002, "I", "X");
                    // dSunsu is fetched with the 0002 key and the "Y" flag, once per group.
                    dSunsu = tr_expert_sunhaeng_exists(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                }

                // The branch order is: the skip, then neither condition (01 insert), then
                // cSangExists_02 without cSangExists_01 (02 insert), then cSangExists_01 with a
                // positive dSunsu (02 message). cSangExists_01 with dSunsu at 0 or below records
                // nothing.
                if ('Y' == cIpwonSkip)
                {
                    // Inpatient lines are not reviewed.
                }
                else if ('Y' != cSangExists_01 && 'Y' != cSangExists_02)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if ('Y' != cSangExists_01)
                {
                    tr_expert_jrnae_jojung_insert(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (0 < dSunsu)
                {
                    tr_expert_jrnae_msg(tmpTask, TrFuncs.MidX(tmpTask.cRuleNo, 1, 6) + "02", "X", '1');
                }

                nTaskIdx++;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                tmpTask = sPrmTaskArr[nTaskIdx];

            } while (0 == TrFuncs.StrNCmp(tmpTask.cRuleNo, strRuleNum, 10));

            return 0;
        }
    }
}
