/*
 * Scans dispensing tasks for one rule number, case by case, and flags prescriptions that combine
 * drugs from five listed ingredient-code classes. The task array is sorted with key 6 and walked
 * once with fr, while ep marks where the current prescription (or case) began; it is sorted again
 * with key 1 before the method returns 0. Per-class totals of lMdcnExecFreq and sets of division
 * codes are rebuilt for every prescription grant number. Each time the grant number or the case
 * changes, the totals are judged: one allowed pair of classes over the case's day limit raises
 * 39993001, and four or more present sources raise 39993002, both through
 * tr_expert_jrnae_apit_rtn. Existence values from four related rule numbers are fetched once per
 * case; they count as extra sources and block every pair check.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// <para>Function desc : 2013.01 이후부터의 조제내역에서 약효군 병용 조합 체크</para>
        /// <para>Parameter - sPrmTaskArr : TASK_HEAD 처리를 위한 Task Array</para>
        /// <para>Return : 0</para>
        /// </summary> 
        int tr_expert_check_3999300001(S_TASK[] sPrmTaskArr)
        {
            // 'S' only marks that no case has been loaded yet, so the case-end evaluation below is
            // skipped on the first pass. From then on the status comes from
            // tr_expert_sang_exists_check, or is 'Y' for a case starting before 2013: 'N' enables
            // the case-end evaluation, and 'Y' skips
            // accumulating the tasks of that case.
            char cStatus = 'S';
            // Holds the array element at fr, or a new S_TASK once fr passes the end of the array.
            S_TASK sTask;
            // fr is the scan index. ep is the index of the first task of the prescription being
            // accumulated, or of the case right after a case change, and is the start index handed
            // to every tr_expert_jrnae_apit_rtn call.
            int fr, ep;
            // Day limit of the current case from tr_Expert_ge_inoutday. A pair of classes raises
            // 39993001 only when its combined frequency is strictly greater, e.g. 25 + 10 = 35
            // against 30 fires, while 30 + 0 could not, since both members must be non-zero.
            int nMaxDay = 0;

            // Set when any matched ingredient code has something other than "00" in the two
            // characters MidX yields at position 5. While set, no pair result 39993001 is raised,
            // but the four-source count still runs. It is cleared on every case and every
            // grant-number change.
            bool bA_Check = false;
            // Number of the nine sources (five class totals and four existence values) that are
            // non-zero. It is recomputed from zero at each judgement, so its range is 0 to 9.
            int nDrugCnt = 0;

            // Per-class sums of lMdcnExecFreq for the current prescription. Each total only grows
            // while one grant number lasts and is zeroed on each grant-number or case change.
            long l111_3_Cnt = 0, l131_5_Cnt = 0, l121_2_Cnt = 0;
            long l172_3_6_Cnt = 0, l221_4_Cnt = 0;

            // Results of tr_expert_sunhaeng_exists for four related rule numbers, fetched once per
            // case. Any non-zero value rules out every pair check and adds one to nDrugCnt.
            double d3999300001_Exists = 0, d3999300002_Exists = 0, d3999300003_Exists = 0, d3999300004_Exists = 0;

            // Distinct cDivCd values seen per class in the current prescription; only the keys
            // matter and every value is empty. StringDictionary compares keys without regard to
            // case, so division codes differing only in letter case count as one.
            StringDictionary dicDiv111_3 = new StringDictionary();
            StringDictionary dicDiv131_5Exists = new StringDictionary();
            StringDictionary dicDiv121_2 = new StringDictionary();
            StringDictionary dicDiv172_3_6 = new StringDictionary();
            StringDictionary dicDiv221_4 = new StringDictionary();

            // Filled by tr_Expert_ge_get_from_end_date once per case. Only sFromDate is read, to
            // skip cases that begin before 20130101.
            string sFromDate = string.Empty;
            string sToDate = string.Empty;

            // Starts as five blanks, so the first task whose case number differs from blanks opens
            // a case through the branch below.
            string sSpecSeqNo = "".PadRight(5);

            // Grant number of the current prescription, starting as eight blanks. Unlike the
            // counters it is not reset on a case change, so the first task of a new case is
            // compared against the last grant number seen in the case before.
            string sMprscGrantNo = "".PadRight(8);


            // The walk below treats every change of case number or grant number as a boundary.
            // Tasks of one case and of one prescription therefore need to lie next to each other
            // after this sort, or their totals are split and judged in pieces.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            ep = fr = 0;
            // Index 0 is read directly, so an empty array throws IndexOutOfRangeException here.
            sTask = sPrmTaskArr[fr];

            // The loop ends only at the break when the rule number changes. Cases before 2013 are
            // skipped. Past the end of the array a blank S_TASK is read so that the
            // last case still reaches the case-end evaluation.
            while (true)
            {
                // A case ends when either the rule number or the five-character case number
                // differs from the one held. The same branch then judges the case that ended, and
                // either opens the next case or leaves the loop.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    // Judges the totals left from the case's last prescription; earlier
                    // prescriptions were already judged and cleared on their grant-number change.
                    // A case skipped with 'Y' and the first pass with 'S' are not judged here.
                    if (cStatus == 'N')
                    {

                        // First of four pair checks. Each fires only when exactly its two classes
                        // are non-zero and all other classes and existence values are zero; e.g.
                        // l121_2_Cnt 10 and l111_3_Cnt 25 with nMaxDay 30 give 35 > 30 and raise
                        // 39993001. The allowed pairs are 121_2 with 111_3, 131_5 with 172_3_6,
                        // 131_5 with 221_4, and 172_3_6 with 221_4; any other pair never reaches
                        // 39993001. Only the first matching branch runs.
                        if (l121_2_Cnt > 0 && l111_3_Cnt > 0 && (l121_2_Cnt + l111_3_Cnt) > nMaxDay &&
                            (l131_5_Cnt + l172_3_6_Cnt + l221_4_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }
                        else if (l131_5_Cnt > 0 && l172_3_6_Cnt > 0 && (l131_5_Cnt + l172_3_6_Cnt) > nMaxDay &&
                            (l111_3_Cnt + l121_2_Cnt + l221_4_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }
                        else if (l131_5_Cnt > 0 && l221_4_Cnt > 0 && (l131_5_Cnt + l221_4_Cnt) > nMaxDay &&
                            (l111_3_Cnt + l172_3_6_Cnt + l121_2_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }
                        else if (l172_3_6_Cnt > 0 && l221_4_Cnt > 0 && (l172_3_6_Cnt + l221_4_Cnt) > nMaxDay &&
                            (l111_3_Cnt + l131_5_Cnt + l121_2_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }

                        else
                        {
                            // This count is reached also when an allowed pair is present but fails
                            // the day limit or bA_Check. For example l111_3_Cnt 5, l131_5_Cnt 3,
                            // l221_4_Cnt 2 and d3999300002_Exists 1 give nDrugCnt 4, which raises
                            // 39993002.
                            nDrugCnt = 0;
                            nDrugCnt += l111_3_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l131_5_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l121_2_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l172_3_6_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l221_4_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += d3999300001_Exists.Equals(0d) ? 0 : 1;
                            nDrugCnt += d3999300002_Exists.Equals(0d) ? 0 : 1;
                            nDrugCnt += d3999300003_Exists.Equals(0d) ? 0 : 1;
                            nDrugCnt += d3999300004_Exists.Equals(0d) ? 0 : 1;

                            // At case end, 39993002 is raised at four or more classes, the same
                            // as the per-prescription check.
                            if (nDrugCnt >= 4)
                            {
                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993002", "B", "X");
                            }
                        }
                    }

                    // Tested only after the case-end judgement, so the last case of this rule is
                    // still judged before the loop stops.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // Only sFromDate is used here. It is compared as text against 20130101 over
                    // eight characters, which orders correctly only for fixed-width year-month-day
                    // strings.
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref sFromDate, ref sToDate);

                    // Cases whose start date is before 20130101 are skipped as a whole.
                    if (TrFuncs.StrNCmp(sFromDate, "20130101", 8) < 0)
                    {
                        // Stores the skipped case's number so its remaining tasks are not taken
                        // for a new case. 'Y' then keeps them out of the accumulation, and the
                        // goto skips the accumulation for this first task as well.
                        TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                        cStatus = 'Y';
                        goto NextTask;
                    }

                    // Every per-case value is reset before the status and day limit are loaded, so
                    // no totals or flag carry over from the previous case.
                    bA_Check = false;

                    l111_3_Cnt = 0;
                    l131_5_Cnt = 0;
                    l121_2_Cnt = 0;
                    l172_3_6_Cnt = 0;
                    l221_4_Cnt = 0;

                    dicDiv111_3.Clear();
                    dicDiv131_5Exists.Clear();
                    dicDiv121_2.Clear();
                    dicDiv172_3_6.Clear();
                    dicDiv221_4.Clear();


                    // Stored before the status lookup. Case-change detection for every later task
                    // compares against this value.
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);


                    // The status check is keyed by the first six characters MidX takes from the
                    // rule number plus "0001". Its return value replaces cStatus: only 'Y' keeps
                    // this case's tasks out of the totals, and only 'N' enables the case-end
                    // judgement. Any other value still lets tasks accumulate and prescriptions be
                    // judged on grant-number changes.
                    cStatus = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                                                    "I", "X");

                    // These stay fixed for every prescription of the case, unlike the class
                    // totals.
                    d3999300001_Exists = tr_expert_sunhaeng_exists(sTask, "3999300001", "X", "Y");
                    d3999300002_Exists = tr_expert_sunhaeng_exists(sTask, "3999300002", "X", "Y");
                    d3999300003_Exists = tr_expert_sunhaeng_exists(sTask, "3999300003", "X", "Y");
                    d3999300004_Exists = tr_expert_sunhaeng_exists(sTask, "3999300004", "X", "Y");

                    // Called once per case before the day limit is read; no result of it is read
                    // here.
                    tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    // Read once per case and shared by every prescription judged within it.
                    nMaxDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    // The first task of the new case becomes the start index until a grant-number
                    // change moves it.
                    ep = fr;
                }

                // Every status except 'Y' reaches the accumulation, including 'S' before any case
                // has been opened.
                if (cStatus != 'Y')
                {

                    // A new grant number closes the prescription before it. Its totals are judged
                    // with the same rules as at case end, then cleared before the current task is
                    // counted into them. For a case's first task the totals were just cleared, so
                    // only the existence values can reach the four-source count there.
                    if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, sMprscGrantNo, 8) != 0)
                    {
                        // Copied first, so every later task with the same grant number passes over
                        // this block.
                        TrFuncs.StrNCpy(ref sMprscGrantNo, sTask.sItem.cMprscGrantNo, 8);

                        // Same four pair checks as at case end, applied to the prescription that
                        // just closed.
                        if (l121_2_Cnt > 0 && l111_3_Cnt > 0 && (l121_2_Cnt + l111_3_Cnt) > nMaxDay &&
                            (l131_5_Cnt + l172_3_6_Cnt + l221_4_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }
                        else if (l131_5_Cnt > 0 && l172_3_6_Cnt > 0 && (l131_5_Cnt + l172_3_6_Cnt) > nMaxDay &&
                            (l111_3_Cnt + l121_2_Cnt + l221_4_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }
                        else if (l131_5_Cnt > 0 && l221_4_Cnt > 0 && (l131_5_Cnt + l221_4_Cnt) > nMaxDay &&
                            (l111_3_Cnt + l172_3_6_Cnt + l121_2_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }
                        else if (l172_3_6_Cnt > 0 && l221_4_Cnt > 0 && (l172_3_6_Cnt + l221_4_Cnt) > nMaxDay &&
                            (l111_3_Cnt + l131_5_Cnt + l121_2_Cnt + d3999300001_Exists + d3999300002_Exists +
                            d3999300003_Exists + d3999300004_Exists) == 0 && !bA_Check)
                        {

                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993001", "B", "X");
                        }
                        else
                        {
                            // The per-prescription class count fires at four or more classes, the
                            // same as the case-end check.
                            nDrugCnt = 0;
                            nDrugCnt += l111_3_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l131_5_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l121_2_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l172_3_6_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += l221_4_Cnt.Equals(0L) ? 0 : 1;
                            nDrugCnt += d3999300001_Exists.Equals(0d) ? 0 : 1;
                            nDrugCnt += d3999300002_Exists.Equals(0d) ? 0 : 1;
                            nDrugCnt += d3999300003_Exists.Equals(0d) ? 0 : 1;
                            nDrugCnt += d3999300004_Exists.Equals(0d) ? 0 : 1;

                            if (nDrugCnt >= 4)
                            {
                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, ep, sSpecSeqNo, "ALL",
                                                    "A", 0,
                                                    "39993002", "B", "X");
                            }
                        }

                        // Cleared after judging, so the task that opened the new prescription
                        // starts fresh totals.
                        bA_Check = false;

                        l111_3_Cnt = 0;
                        l131_5_Cnt = 0;
                        l121_2_Cnt = 0;
                        l172_3_6_Cnt = 0;
                        l221_4_Cnt = 0;

                        dicDiv111_3.Clear();
                        dicDiv131_5Exists.Clear();
                        dicDiv121_2.Clear();
                        dicDiv172_3_6.Clear();
                        dicDiv221_4.Clear();

                        // The current task is the first of the new prescription and becomes the
                        // start index for later results.
                        ep = fr;
                    }
                    // Each task falls into at most one class: the lists are tried in order, and a
                    // code found in none of them adds nothing. Matching uses the first nine
                    // characters of cMainCompnCd.
                    if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "120001ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "149101ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "149102ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "149103ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "149104ATR", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "216801ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "216802ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "216803ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "235501ACS", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "235501ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "235502ACS", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "235502ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "235503ACS", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "235503ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "238701ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262900ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "483401ACH", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "453700ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "440300ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "497900ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "440800ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "499200ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "453600ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "499300ATB", 9) == 0)
                    {

                        // 해당약품 중 Rev번호가 00이 아닌 것이 있으면... 
                        if (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 5, 2) != "00")
                            bA_Check = true;

                        // Adds the task's frequency to the class total that the pair checks
                        // compare with nMaxDay.
                        l111_3_Cnt += sTask.sItem.lMdcnExecFreq;
                        // Records each division code once per class; a repeated code leaves the
                        // count unchanged.
                        if (!dicDiv111_3.ContainsKey(sTask.sItem.cDivCd))
                        {
                            dicDiv111_3.Add(sTask.sItem.cDivCd, string.Empty);
                        }

                        // A second distinct division code in one class within one prescription
                        // raises message 39993001 with "N" on the current task. Because the count
                        // never falls until the next reset, every later task of that class in the
                        // same prescription raises it again.
                        if (dicDiv111_3.Count > 1)
                        {
                            tr_expert_jrnae_msg(sTask, "39993001", "N", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "100801ACH", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "194001ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "100802ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "194003ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "110201ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "194003ATR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "110202ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "198301ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "111401ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "209801ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "111402ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "212701ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "111403ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "219901ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "116801ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "219904ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "116803ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "219905ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "117001ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "219906ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "117002ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "220001ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "117003ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "220002ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "117901ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "117902ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "460101ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "117903ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "460200ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "124801ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "483101ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "129101ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "483102ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "137001ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "489501ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "193802ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125007ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107901ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125008ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107902ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "129101ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125001ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262100ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125002ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262400ATR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125003ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125004ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "469800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125005ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "469900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125006ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "470000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "489502ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "125007ACR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "117904ATB", 9) == 0)
                    {

                        // Same non-"00" test as the first class. Any class can set bA_Check, which
                        // then holds for the rest of the prescription.
                        if (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 5, 2) != "00")
                            bA_Check = true;

                        // Frequency total for the second class, the shared member of two of the
                        // allowed pairs.
                        l131_5_Cnt += sTask.sItem.lMdcnExecFreq;
                        // Division codes for this class only; a code seen in another class does
                        // not count here.
                        if (!dicDiv131_5Exists.ContainsKey(sTask.sItem.cDivCd))
                        {
                            dicDiv131_5Exists.Add(sTask.sItem.cDivCd, string.Empty);
                        }

                        // Same message rule as the first class: two or more division codes within
                        // this class in one prescription.
                        if (dicDiv131_5Exists.Count > 1)
                        {
                            tr_expert_jrnae_msg(sTask, "39993001", "N", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "101501ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "231102ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "106901ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "242001ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "112901ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "242002ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "119901ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "242003ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "163801ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "242004ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "163802ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "243401ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "163804ASS", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "244701ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "170801ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "249401ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "174401ATR", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "367001ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "174402ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "367002ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "174403ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "451301ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "174404ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "451302ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "213801ACH", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "451303ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "231101ATB", 9) == 0)
                    {

                        // Same non-"00" test; a match here also blocks pair results for the whole
                        // prescription.
                        if (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 5, 2) != "00")
                            bA_Check = true;

                        // Frequency total for the third class, which forms an allowed pair only
                        // with the first class.
                        l121_2_Cnt += sTask.sItem.lMdcnExecFreq;
                        if (!dicDiv121_2.ContainsKey(sTask.sItem.cDivCd))
                        {
                            dicDiv121_2.Add(sTask.sItem.cDivCd, string.Empty);
                        }

                        // Same message rule as the other classes, applied to this class's own
                        // division codes.
                        if (dicDiv121_2.Count > 1)
                        {
                            tr_expert_jrnae_msg(sTask, "39993001", "N", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "104201ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "196802ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "104202ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "211301ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "114701ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "211302ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "114702ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "221901ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "114703ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "222401ACH", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "122901ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "222401ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "122902ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "222402ACH", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "122903ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "222402ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "133001ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "222404ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "133002ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "231001ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "133003ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "235002ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "140901ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "242401ACH", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "140902ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "242402ACH", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "151601ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262200ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "151602ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262300ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "151603ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "378700ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "163501ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "501601ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "163502ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "501602ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "173401ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "510401ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "173402ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "510402ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "173403ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "510403ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "184501ATB", 9) == 0)
                    {

                        // Same non-"00" test for the fourth class.
                        if (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 5, 2) != "00")
                            bA_Check = true;

                        // Frequency total for the fourth class, paired with the second and with
                        // the fifth class.
                        l172_3_6_Cnt += sTask.sItem.lMdcnExecFreq;
                        if (!dicDiv172_3_6.ContainsKey(sTask.sItem.cDivCd))
                        {
                            dicDiv172_3_6.Add(sTask.sItem.cDivCd, string.Empty);
                        }

                        // Same message rule, counted over this class's division codes alone.
                        if (dicDiv172_3_6.Count > 1)
                        {
                            tr_expert_jrnae_msg(sTask, "39993001", "N", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "378801ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "378802ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "429201ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "468501ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "468502ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "468503ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "385700ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "385800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "177301ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "503000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "502700ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "513900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "122601ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "500500ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "122602ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "500600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "122603ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "502600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "177303ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "511500ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "185701ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "511600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "185702ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "511700ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "247101ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "513600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "247102ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "515201ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "247103ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "515202ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "247104ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "515203ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "262500ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "519700ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "356400ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "519800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "378900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "519900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "423700ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "520000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "442600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "520100ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "443200ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "520901ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "443300ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "521200ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "460500ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "521300ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "486900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "521400ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "492800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "582200ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "492900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "582400ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "495800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "522000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "526800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "547500ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "547600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "547700ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "547800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "547900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "548000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "629400ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "629500ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "631300ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "632900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "632800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "633000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "522600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "522700ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "522800ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "522900ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "523000ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "523100ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "523200ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "523300ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "523400ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "637500ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "637600ATB", 9) == 0 ||
                            TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "637400ATB", 9) == 0)
                    {

                        // Same non-"00" test for the fifth and last class.
                        if (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 5, 2) != "00")
                            bA_Check = true;

                        // Frequency total for the fifth class, paired with the second and with the
                        // fourth class.
                        l221_4_Cnt += sTask.sItem.lMdcnExecFreq;
                        if (!dicDiv221_4.ContainsKey(sTask.sItem.cDivCd))
                        {
                            dicDiv221_4.Add(sTask.sItem.cDivCd, string.Empty);
                        }

                        // Same message rule as the other four classes.
                        if (dicDiv221_4.Count > 1)
                        {
                            tr_expert_jrnae_msg(sTask, "39993001", "N", '1');
                        }
                    }
                }

            // The pre-2013 goto lands here; fr advances and the next task is loaded.
            NextTask:
                fr++;
                // Past the end a new S_TASK is used instead of indexing, so the read never goes
                // out of bounds.
                if (fr >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[fr];
                }
            }

            // Sorts again with key 1 after the scan; nTaskCnt is passed by reference to both sort
            // calls.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            // The result is always 0. Findings leave this method only through
            // tr_expert_jrnae_apit_rtn and tr_expert_jrnae_msg.
            return 0;
        }

    }
}
