/*
 * Answers yes/no and counting questions for a task item by scanning in-memory lists: entries from
 * get_special_ilyun, the s_SANG rows (nSangCnt), the s_Mynae rows (nSujinCnt), the exptbase rows
 * (nDescCnt), the task array and cntSunhaeng. Most lookups tie a row to the item by the first five
 * characters of sItem.cSpecSeqNo, and they answer with a 'Y'/'N' char or a small count. Some
 * counting methods start at a given task index and walk forward through the consecutive tasks that
 * share that task's cRuleNo. All these lists and counters are read and never written here, so they
 * must be loaded before any call, and each count must not exceed the length of its list.
 */
namespace Torvero.BizCheckSpecial
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Microsoft.Win32;


    using System.Windows.Forms;

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Collects every special entry for the item's sequence number whose code equals cCode and
        /// whose line matches the mode chosen by cGubun. Each hit is appended to sValue followed by
        /// "/". The method returns 'Y' if at least one entry matched and 'N' otherwise. sValue is
        /// passed by ref and only appended to, so text the caller put there beforehand is kept.
        /// </summary>
        private char tr_expert_special_fetch(S_TASK sPrmTask, string cCode, char cGubun, ref string sValue)
        {
            long nLine = 0;
            char cYn = 'N';
            List<CLS_SPECIAL> ilyun;
            int iCntIlyun;

            switch (cGubun)
            {
                case 'M':
                    nLine = 0L;
                    break;
                case 'L':
                    nLine = sPrmTask.sItem.lLnNo;
                    break;
                default:
                    nLine = 0L;
                    break;
            }

            ilyun = get_special_ilyun(sPrmTask.sItem.cSpecSeqNo);
            for (iCntIlyun = 0; iCntIlyun < ilyun.Count; iCntIlyun++)
            {
                if (ilyun[iCntIlyun].cCode == cCode && ilyun[iCntIlyun].nLine == nLine)
                {
                    // Worked example: sValue starts as "" and two matching entries hold "A" and
                    // "B". After the loop sValue is "A/B/", with a trailing slash after the last
                    // value.
                    sValue += ilyun[iCntIlyun].vcSpecial + "/";
                    cYn = 'Y';
                }
            }

            return cYn;
        }

        /// <summary>
        /// Tests whether any special entry for cSpecSeqNo has code cCode and a value found in the
        /// '|'-separated list sValue. The caller gives the sequence number and line directly
        /// instead of through a task. An empty sValue means any entry with the code is enough. When
        /// bLineChk is false the line is ignored; when it is true the entry's nLine must equal
        /// nLine. The method returns 'Y' at the first qualifying entry and 'N' if none qualifies.
        /// </summary>
        private char tr_expert_special_fetch(string cSpecSeqNo, long nLine, string cCode, string sValue, bool bLineChk)
        {
            char cYn = 'N';
            // sValue is split before the loop, so it must not be null even when the empty-string
            // shortcut would apply. Splitting "" gives one empty token, but that token is never
            // used because the empty case is handled first.
            string[] sValues = sValue.Split("|".ToCharArray());
            List<CLS_SPECIAL> ilyun = get_special_ilyun(cSpecSeqNo);

            for (int i = 0; i < ilyun.Count; i++)
            {
                if (ilyun[i].cCode == cCode)
                {
                    if (!bLineChk || ilyun[i].nLine == nLine)
                    {
                        // An empty filter accepts the first entry that passes the code and line
                        // checks and stops the scan.
                        if (sValue == string.Empty)
                        {
                            cYn = 'Y';
                            break;
                        }
                        else
                        {
                            for (int j = 0; j < sValues.Length; j++)
                            {
                                // Both sides are trimmed, so the list "X| Y" matches an entry
                                // value of "Y " through its second token.
                                if (ilyun[i].vcSpecial.Trim() == sValues[j].Trim())
                                {
                                    cYn = 'Y';
                                    break;
                                }
                            }
                        }

                        // This stops the outer scan once a token has matched, because the inner
                        // break only leaves the token loop.
                        if (cYn == 'Y')
                        {
                            break;
                        }
                    }
                }
            }

            return cYn;
        }

        /// <summary>
        /// Same matching as the overload that takes the sequence number and line as arguments,
        /// except both come from sPrmTask.sItem (cSpecSeqNo and lLnNo). sValue is a '|'-separated
        /// list of accepted values, an empty sValue accepts any entry with the code, and bLineChk
        /// decides whether the line must match.
        /// </summary>
        private char tr_expert_special_fetch(S_TASK sPrmTask, string cCode, string sValue, bool bLineChk)
        {
            char cYn = 'N';
            string[] sValues = sValue.Split("|".ToCharArray());
            List<CLS_SPECIAL> ilyun = get_special_ilyun(sPrmTask.sItem.cSpecSeqNo);

            for (int i = 0; i < ilyun.Count; i++)
            {
                if (ilyun[i].cCode == cCode)
                {
                    if (!bLineChk || ilyun[i].nLine == sPrmTask.sItem.lLnNo)
                    {
                        if (sValue == string.Empty)
                        {
                            cYn = 'Y';
                            break;
                        }
                        else
                        {
                            for (int j = 0; j < sValues.Length; j++)
                            {
                                if (ilyun[i].vcSpecial.Trim() == sValues[j].Trim())
                                {
                                    cYn = 'Y';
                                    break;
                                }
                            }
                        }

                        if (cYn == 'Y')
                        {
                            break;
                        }
                    }
                }
            }

            return cYn;
        }

        /// <summary>
        /// Like the task-based list matcher, but it also hands back the value of the entry that
        /// matched through sReturnValue. sReturnValue is left unchanged when the result is 'N', so
        /// the caller must not read it as cleared in that case.
        /// </summary>
        private char tr_expert_special_fetch(S_TASK sPrmTask, string cCode, string sValue, bool bLineChk, ref string sReturnValue)
        {
            char cYn = 'N';
            string[] sValues = sValue.Split("|".ToCharArray());
            List<CLS_SPECIAL> ilyun = get_special_ilyun(sPrmTask.sItem.cSpecSeqNo);

            for (int i = 0; i < ilyun.Count; i++)
            {
                if (ilyun[i].cCode == cCode)
                {
                    if (!bLineChk || ilyun[i].nLine == sPrmTask.sItem.lLnNo)
                    {
                        // In the empty-filter case the first entry with the code supplies
                        // sReturnValue. The check of cYn further down then ends the scan.
                        if (sValue == string.Empty)
                        {
                            cYn = 'Y';
                            sReturnValue = ilyun[i].vcSpecial;
                        }
                        else
                        {
                            for (int j = 0; j < sValues.Length; j++)
                            {
                                // Only the token is trimmed here, not the entry value. An entry
                                // stored as "Y " therefore does not match the token "Y", unlike
                                // the other list matchers.
                                if (ilyun[i].vcSpecial == sValues[j].Trim())
                                {
                                    sReturnValue = ilyun[i].vcSpecial;
                                    cYn = 'Y';
                                    break;
                                }
                            }
                        }

                        if (cYn == 'Y')
                        {
                            break;
                        }
                    }
                }
            }

            return cYn;
        }

        /// <summary>
        /// Matches a single value rather than a list, with the comparison chosen by cgbn. 'I'
        /// accepts an entry whose value contains sValue, and 'P' requires the whole value to be
        /// equal. An empty sValue accepts any entry that passes the code and line checks. With a
        /// non-empty sValue and any other cgbn, nothing matches and the result is 'N'.
        /// </summary>
        private char tr_expert_special_fetch(S_TASK sPrmTask, char cgbn, string cCode, string sValue, bool bLineChk)
        {
            char cYn = 'N';
            List<CLS_SPECIAL> ilyun = get_special_ilyun(sPrmTask.sItem.cSpecSeqNo);

            for (int i = 0; i < ilyun.Count; i++)
            {
                if (ilyun[i].cCode == cCode)
                {
                    if (!bLineChk || ilyun[i].nLine == sPrmTask.sItem.lLnNo)
                    {
                        if (sValue == string.Empty)
                        {
                            cYn = 'Y';
                        }
                        else
                        {
                            switch (cgbn)
                            {
                                case 'I':
                                    // Containment example: with sValue "AB", an entry value "XABY"
                                    // passes under 'I' but fails under 'P'.
                                    if (ilyun[i].vcSpecial.IndexOf(sValue) > -1)
                                    {
                                        cYn = 'Y';
                                    }
                                    break;
                                case 'P':
                                    if (ilyun[i].vcSpecial == sValue)
                                    {
                                        cYn = 'Y';
                                    }
                                    break;
                            }
                        }
                        // The first qualifying entry ends the scan, so later entries are never
                        // examined.
                        if (cYn == 'Y')
                        {
                            break;
                        }
                    }
                }
            }

            return cYn;
        }

        /// <summary>
        /// Checks the code alone, with no line test and no list splitting. An empty sValue accepts
        /// any entry with code cCode. Otherwise the entry value must equal the trimmed sValue
        /// exactly; the entry value is not trimmed.
        /// </summary>
        private char tr_expert_special_fetch(S_TASK sPrmTask, string cCode, string sValue)
        {
            char cYn = 'N';
            List<CLS_SPECIAL> ilyun = get_special_ilyun(sPrmTask.sItem.cSpecSeqNo);

            for (int i = 0; i < ilyun.Count; i++)
            {
                if (ilyun[i].cCode == cCode)
                {
                    if (sValue == string.Empty)
                    {
                        cYn = 'Y';
                        break;
                    }

                    if (ilyun[i].vcSpecial == sValue.Trim())
                    {
                        cYn = 'Y';
                        break;
                    }
                }
            }

            return cYn;
        }

        /// <summary>
        /// Scans the class-level task array and, for every task whose sItem.cDivCd equals one of
        /// the strings in strCode, records strMsg and strSayuCode through
        /// tr_expert_jrnae_jojung_insert with the flag "X". The loop reads the field task, not the
        /// sPrmTask argument, so every loaded task is considered.
        /// </summary>
        private void CheckConnection(S_TASK sPrmTask, string strMsg, string strSayuCode, ArrayList strCode)
        {

            for (int i = 0; i < task.Length; i++)
            {
                // foreach casts each ArrayList element to string. If the same code appears twice
                // in strCode, a matching task is passed to the insert twice.
                foreach (string item in strCode)
                {
                    if (task[i].sItem.cDivCd == item)
                    {
                        tr_expert_jrnae_jojung_insert(task[i], strMsg, strSayuCode, "X");
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first two characters of cPrecId as a number and uses it as an index into
        /// cntSunhaeng. On every path the method returns false.
        /// </summary>
        private bool tr_expert_sunhaeng_exists_Yak(S_TASK sPrmTask, string cPrecId)
        {
            int i;
            string tmp_char = "";

            int iCnt1, iCnt2;
            iCnt2 = iCnt1 = 0;

            tmp_char = "";
            // The two-character prefix must convert to a value that is a valid index into
            // cntSunhaeng, apart from the special value 99.
            TrFuncs.StrNCpy(ref tmp_char, cPrecId, 2);
            iCnt2 = TrFuncs.StrToInt(tmp_char);

            if (iCnt2 != 99)
            {
                // Sums the counters for the slots before the selected one. For example, a prefix
                // of "03" adds cntSunhaeng[1] and cntSunhaeng[2] into iCnt1 and then reads
                // cntSunhaeng[3]. Slot 0 is not included in this sum.
                for (i = 1; i < iCnt2; i++)
                {
                    iCnt1 = iCnt1 + cntSunhaeng[i];
                }
                int iCnt3 = cntSunhaeng[iCnt2];
            }
            else
            {
                // A prefix of 99 reads slot 0 alone.
                iCnt1 = cntSunhaeng[0];
            }

            return false;
        }

        /// <summary>
        /// Counts distinct three-character cSickSym prefixes among the s_SANG rows tied to the
        /// tasks. With gubn starting 'A', '1' or '2', the method walks the run of consecutive tasks
        /// from iPrmTaskStartIndex that share its cRuleNo, and keeps a row only if its cClauseCls
        /// starts with gubn's first character ('A' keeps every class). With any other gubn, only
        /// the start task is looked at and the class is not checked. gubn must be non-empty.
        /// </summary>
        private int tr_expert_sang_cnt(S_TASK[] sPrmTaskArr, int iPrmTaskStartIndex, string gubn)
        {
            int cnt = 0;
            int i;
            string dept, cTempValue, cTempValue2, sTempGubn;
            S_TASK task;
            int index = iPrmTaskStartIndex;

            task = sPrmTaskArr[index];

            dept = "";
            cTempValue = "";
            cTempValue2 = "";

            if (gubn[0] == 'A' || gubn[0] == '1' || gubn[0] == '2')
            {
                sTempGubn = task.cRuleNo;
                // The first pass always runs because the start task sets sTempGubn. The walk ends
                // at the first task with a different cRuleNo or at the end of the array, so only a
                // contiguous run is counted.
                while (string.Compare(task.cRuleNo, sTempGubn) == 0)
                {
                    // Only the first five characters of the sequence number are compared against
                    // each s_SANG row.
                    TrFuncs.StrNCpy(ref dept, task.sItem.cSpecSeqNo, 5);
                    for (i = 0; i < nSangCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(s_SANG[i].cSpecSeqNo, dept, 5) == 0)
                        {
                            if (s_SANG[i].cClauseCls[0] == gubn[0] || gubn[0] == 'A')
                            {
                                TrFuncs.StrNCpy(ref cTempValue, s_SANG[i].cSickSym, 3);
                                // cTempValue2 builds up a '|'-joined list such as "J20|J21|"
                                // across the whole run, and duplicates are detected by substring
                                // search in it. Example: prefixes J20, J21 and J20 taken from two
                                // tasks give a count of 2.
                                if (cTempValue2.IndexOf(cTempValue) == -1)
                                {
                                    TrFuncs.StrCat(ref cTempValue2, cTempValue);
                                    TrFuncs.StrCat(ref cTempValue2, "|");
                                    cnt++;
                                }
                            }
                        }
                    }

                    // index advances before the bounds check, so the task at the array's last
                    // position is still processed before the loop ends.
                    index++;
                    if (index >= sPrmTaskArr.Length)
                    {
                        break;
                    }

                    task = sPrmTaskArr[index];
                }
            }
            else
            {
                // Single-task mode with no class filter, still deduplicated through the same
                // '|'-joined list.
                for (i = 0; i < nSangCnt; i++)
                {
                    if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, s_SANG[i].cSpecSeqNo, 5) == 0)
                    {
                        TrFuncs.StrNCpy(ref cTempValue, s_SANG[i].cSickSym, 3);
                        if (cTempValue2.IndexOf(cTempValue) == -1)
                        {
                            TrFuncs.StrCat(ref cTempValue2, cTempValue);
                            TrFuncs.StrCat(ref cTempValue2, "|");
                            cnt++;
                        }
                    }
                }
            }

            return cnt;
        }

        /// <summary>
        /// Counts or tests subject codes (cDsbjtCd) across the s_SANG rows tied to the tasks, using
        /// the same two modes as tr_expert_sang_cnt. It walks the run of tasks sharing cRuleNo when
        /// gubn starts 'A', '1' or '2', and otherwise looks only at the start task. cgbn "A"
        /// accepts every row, and any other cgbn must agree with the row's cSangGbn in its first
        /// character. When dept starts with "CNT", the result is the number of distinct subject
        /// codes. Otherwise the result is 1 if any accepted row's subject code occurs in dept, and
        /// 0 if none does.
        /// </summary>
        private int tr_expert_existkwamok_kwamokcnt(S_TASK[] sPrmTaskArr, int iPrmTaskStartIndex, string dept, string gubn, string cgbn)
        {
            int i;
            int cnt = 0;
            string tmp_dept, cSeqNo;
            string cDeptCopy = "";
            tmp_dept = "";
            S_TASK task;
            int index = iPrmTaskStartIndex;
            task = sPrmTaskArr[index];
            cSeqNo = "";

            if (gubn[0] == 'A' || gubn[0] == '1' || gubn[0] == '2')
            {
                cDeptCopy = task.cRuleNo;
                // The run of tasks is bounded exactly as in tr_expert_sang_cnt: the first task
                // with a different cRuleNo or the array end stops it.
                while (string.Compare(task.cRuleNo, cDeptCopy) == 0)
                {
                    TrFuncs.StrNCpy(ref cSeqNo, task.sItem.cSpecSeqNo, 5);

                    for (i = 0; i < nSangCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(s_SANG[i].cSpecSeqNo, cSeqNo, 5) == 0)
                        {
                            if (gubn[0] == 'A' || s_SANG[i].cClauseCls[0] == gubn[0])
                            {
                                if (cgbn == "A" || TrFuncs.StrNCmp(cgbn, s_SANG[i].cSangGbn, 1) == 0)
                                {
                                    // dept does not change during the call, so every row goes to
                                    // the same branch: it is either all distinct-counting or all
                                    // membership testing.
                                    if (TrFuncs.StrNCmp(dept, "CNT", 3) == 0)
                                    {
                                        // tmp_dept is shared across the whole run, so a subject
                                        // code seen under an earlier task is not counted again.
                                        if (tmp_dept.IndexOf(s_SANG[i].cDsbjtCd) == -1)
                                        {
                                            TrFuncs.StrCat(ref tmp_dept, s_SANG[i].cDsbjtCd);
                                            TrFuncs.StrCat(ref tmp_dept, "|");
                                            cnt++;
                                        }
                                    }
                                    else if (dept.IndexOf(s_SANG[i].cDsbjtCd) != -1)
                                    {
                                        // Membership example: with dept "01|05|" and a row whose
                                        // subject code is "05", the result becomes 1. The break
                                        // only leaves the row loop for this task; later tasks in
                                        // the run may set cnt to 1 again but never raise it above
                                        // 1. An empty subject code is found at index 0 of any dept
                                        // string and so also counts as present.
                                        cnt = 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // index advances before the bounds check, so the task at the array's last
                    // position is still processed before the loop ends.
                    index++;
                    if (index >= sPrmTaskArr.Length)
                    {
                        break;
                    }

                    task = sPrmTaskArr[index];
                }
            }
            else
            {
                // Single-task mode applies the same cgbn and dept rules but skips the cClauseCls
                // filter.
                for (i = 0; i < nSangCnt; i++)
                {
                    if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, s_SANG[i].cSpecSeqNo, 5) == 0)
                    {
                        if (cgbn == "A" || TrFuncs.StrNCmp(cgbn, s_SANG[i].cSangGbn, 1) == 0)
                        {
                            if (TrFuncs.StrNCmp(dept, "CNT", 3) == 0)
                            {
                                if (tmp_dept.IndexOf(s_SANG[i].cDsbjtCd) == -1)
                                {
                                    TrFuncs.StrCat(ref tmp_dept, s_SANG[i].cDsbjtCd);
                                    TrFuncs.StrCat(ref tmp_dept, "|");
                                    cnt++;
                                }
                            }
                            else if (dept.IndexOf(s_SANG[i].cDsbjtCd) != -1)
                            {
                                cnt = 1;
                                break;
                            }
                        }
                    }
                }
            }

            return cnt;
        }

        /// <summary>
        /// Groups the s_SANG rows for the item by the first two characters of cDsbjtCd and keeps
        /// the earliest cDiagFrDt for each group. For each group it then counts marked visit days
        /// from that start up to the end date returned by tr_Expert_ge_get_from_end_date, and
        /// returns the sum over all groups. Example: groups "01" starting on day 3 and "05"
        /// starting on day 10 give the count from day 3 plus the count from day 10, each up to the
        /// same end date.
        /// </summary>
        private int tr_expert_max_naewon_cnt(S_TASK sPrmTask)
        {
            int i, j;
            int cntdate = 0;
            int cntday = 0;
            // Parallel slots: dept[j] holds a group key and sdate1[j] its earliest start. At most
            // CONST_LEN_HWAKIN distinct groups fit.
            string[] sdate1 = new string[CONST_LEN_HWAKIN];
            string[] dept = new string[CONST_LEN_HWAKIN];
            char check = 'N';
            string tdate, fdate;

            for (j = 0; j < CONST_LEN_HWAKIN; j++)
            {
                sdate1[j] = "";
                dept[j] = "";
            }

            fdate = "";
            tdate = "";

            for (i = 0; i < nSangCnt; i++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[i].cSpecSeqNo, 5) == 0)
                {
                    check = 'N';

                    // When no slot matches, this loop leaves j equal to cntdate, so the next
                    // statement appends a new slot at the end. When a slot matches, j points at
                    // that slot.
                    for (j = 0; j < cntdate; j++)
                    {
                        if (TrFuncs.StrNCmp(dept[j], s_SANG[i].cDsbjtCd, 2) == 0)
                        {
                            check = 'Y';
                            break;
                        }
                    }
                    if (check == 'N')
                    {
                        TrFuncs.StrNCpy(ref dept[j], s_SANG[i].cDsbjtCd, 2);
                        TrFuncs.StrNCpy(ref sdate1[j], s_SANG[i].cDiagFrDt, 8);
                        cntdate++;
                    }
                    else
                    {
                        // A smaller eight-character start replaces the stored one, so each slot
                        // keeps its group's earliest date.
                        if (TrFuncs.StrNCmp(sdate1[j], s_SANG[i].cDiagFrDt, 8) > 0)
                        {
                            TrFuncs.StrNCpy(ref sdate1[j], s_SANG[i].cDiagFrDt, 8);
                        }
                    }
                }
            }

            cntday = 0;
            // Only tdate is used afterwards; fdate is filled by the call but not read again.
            tr_Expert_ge_get_from_end_date(sPrmTask.sItem, ref fdate, ref tdate);

            for (j = 0; j < cntdate; j++)
            {
                cntday = cntday + tr_Expert_ge_retrt_term_date(sPrmTask.sItem.cSpecSeqNo, sdate1[j], tdate);
            }

            return cntday;
        }

        /// <summary>
        /// Counts the '1' marks in cSecVistDt for the first s_Mynae row whose sequence number
        /// matches cSeqNo. The requested range is clipped to that row's own cDiagFrDt to cDiagToDt
        /// span. It returns 0 when f_date is after t_date or when no row matches.
        /// </summary>
        private int tr_Expert_ge_retrt_term_date(string cSeqNo, string f_date, string t_date)
        {
            int i = 0, j = 0, cnt = 0;
            string sdate1 = "", sdate2 = "";

            // Ranges are compared through the first eight characters only.
            if (TrFuncs.StrNCmp(f_date, t_date, 8) > 0)
            {
                return 0;
            }

            for (i = 0; i < nSujinCnt; i++)
            {
                if (TrFuncs.StrNCmp(cSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                {
                    // sdate1 becomes the later of f_date and the row's start date.
                    if (TrFuncs.StrNCmp(f_date, s_Mynae[i].cDiagFrDt, 8) < 0)
                    {
                        TrFuncs.StrNCpy(ref sdate1, s_Mynae[i].cDiagFrDt, 8);
                    }
                    else
                    {
                        TrFuncs.StrNCpy(ref sdate1, f_date, 8);
                    }

                    // sdate2 becomes the earlier of t_date and the row's end date.
                    if (TrFuncs.StrNCmp(t_date, s_Mynae[i].cDiagToDt, 8) > 0)
                    {
                        TrFuncs.StrNCpy(ref sdate2, s_Mynae[i].cDiagToDt, 8);
                    }
                    else
                    {
                        TrFuncs.StrNCpy(ref sdate2, t_date, 8);
                    }
                    // Only the last two digits of each date are used as day positions, so the scan
                    // stays inside one cSecVistDt string. Example: a start ending in 03 and an end
                    // ending in 10 check indexes 2 through 9 inclusive, eight positions. A start
                    // day later than the end day scans nothing and gives 0.
                    for (j = TrFuncs.StrToInt(sdate1) % 100 - 1; j < TrFuncs.StrToInt(sdate2) % 100; j++)
                    {
                        if (s_Mynae[i].cSecVistDt[j] == '1')
                        {
                            cnt++;
                        }
                    }

                    // Only the first matching row is examined, even if later rows share the
                    // sequence number.
                    return cnt;
                }
            }

            return 0;
        }

        /// <summary>
        /// Checks whether the trimmed adm_id is registered for the item, in one of several code
        /// maps chosen by gb. "O" and "P" require every s_SANG row for the item to contain adm_id
        /// (in cDiagBin and cDiagIn respectively). Any other gb is satisfied by a single exptbase
        /// row. gubn 'A', '1' or '2' selects exptbase rows by the item's sequence number, while any
        /// other gubn, including the default "X", selects them by cClauseCls alone. The result is
        /// 'Y' or 'N'.
        /// </summary>
        private char tr_expert_sang_exists_check(S_TASK sPrmTask, string adm_id, string gb, string gubn = "X")
        {
            int k;
            char cYn = 'N';

            // Keys are looked up with surrounding spaces removed, so " J20 " and "J20" find the
            // same entry.
            adm_id = adm_id.Trim();
            if (gubn[0] == 'A' || gubn[0] == '1' || gubn[0] == '2')
            {
                switch (gb)
                {
                    // All-rows test: the first matching row that lacks adm_id returns 'N'
                    // immediately. 'Y' needs at least one matching row, so an item with no s_SANG
                    // rows gives 'N'.
                    case "O":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagBin.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;
                    case "P":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagIn.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;

                    default:
                        // Any-row test: the first exptbase row that qualifies returns 'Y'. Rows
                        // that do not qualify leave cYn at 'N', and the scan goes on to the next
                        // row.
                        for (k = 0; k < nDescCnt; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, exptbase[k].cSpecSeqNo, 5) == 0)
                            {
                                // gb picks the map: "B" uses cDiagBin, "S" cDiagIn_100, "K"
                                // cDiagBin_100, and anything else cDiagIn. The accept rule is the
                                // same for all four.
                                switch (gb)
                                {
                                    case "B":
                                        // A value other than "3" is accepted outright. The value
                                        // "3" is accepted only when the item's cSpecClauseCd is
                                        // "09", "10" or "S" and its cDivTypeCd is "1".
                                        if (exptbase[k].cDiagBin.ContainsKey(adm_id) && exptbase[k].cDiagBin[adm_id] != "3")
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagBin.ContainsKey(adm_id) && exptbase[k].cDiagBin[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                        {
                                            return 'Y';
                                        }
                                        break;
                                    case "S":
                                        if (exptbase[k].cDiagIn_100.ContainsKey(adm_id) && exptbase[k].cDiagIn_100[adm_id] != "3")
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagIn_100.ContainsKey(adm_id) && exptbase[k].cDiagIn_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                        {
                                            return 'Y';
                                        }
                                        break;
                                    case "K":
                                        if (exptbase[k].cDiagBin_100.ContainsKey(adm_id) && exptbase[k].cDiagBin_100[adm_id] != "3")
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagBin_100.ContainsKey(adm_id) && exptbase[k].cDiagBin_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                        {
                                            return 'Y';
                                        }
                                        break;
                                    default:
                                        if (exptbase[k].cDiagIn.ContainsKey(adm_id) && exptbase[k].cDiagIn[adm_id] != "3")   // 3은 주치의 소견서 서비스에서 업데이트된 상태코드임..
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagIn.ContainsKey(adm_id) && exptbase[k].cDiagIn[adm_id] == "3")
                                        {
                                            // The nested tests here express the same rule as the
                                            // single combined condition in the other map cases.
                                            if (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S")
                                            {
                                                if (sPrmTask.sItem.cDivTypeCd == "1")  // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                                {
                                                    return 'Y';
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
            else
            {
                // The "O" and "P" cases in this branch repeat the ones above, so gubn only changes
                // how exptbase rows are picked.
                switch (gb)
                {
                    case "O":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagBin.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;
                    case "P":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagIn.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;

                    default:
                        for (k = 0; k < nDescCnt; k++)
                        {
                            // In this branch rows are picked by their class code, not by the
                            // item's sequence number, so any row of that class can satisfy the
                            // check.
                            if (exptbase[k].cClauseCls[0] == gubn[0] || gubn[0] == 'A')
                            {
                                switch (gb)
                                {
                                    case "B":
                                        if (exptbase[k].cDiagBin.ContainsKey(adm_id) && exptbase[k].cDiagBin[adm_id] != "3")
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagBin.ContainsKey(adm_id) && exptbase[k].cDiagBin[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                        {
                                            return 'Y';
                                        }
                                        break;
                                    case "S":
                                        if (exptbase[k].cDiagIn_100.ContainsKey(adm_id) && exptbase[k].cDiagIn_100[adm_id] != "3")
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagIn_100.ContainsKey(adm_id) && exptbase[k].cDiagIn_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                        {
                                            return 'Y';
                                        }
                                        break;
                                    case "K":
                                        if (exptbase[k].cDiagBin_100.ContainsKey(adm_id) && exptbase[k].cDiagBin_100[adm_id] != "3")
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagBin_100.ContainsKey(adm_id) && exptbase[k].cDiagBin_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                        {
                                            return 'Y';
                                        }
                                        break;
                                    default:
                                        if (exptbase[k].cDiagIn.ContainsKey(adm_id) && exptbase[k].cDiagIn[adm_id] != "3")   // 3은 주치의 소견서 서비스에서 업데이트된 상태코드임..
                                        {
                                            return 'Y';
                                        }
                                        else if (exptbase[k].cDiagIn.ContainsKey(adm_id) && exptbase[k].cDiagIn[adm_id] == "3")
                                        {
                                            if (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10" || sPrmTask.sItem.cSpecClauseCd == "S")
                                            {
                                                if (sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                                {
                                                    return 'Y';
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
            // cYn is changed only by the "O" and "P" cases. The other cases end here with 'N'
            // unless they already returned 'Y'.
            return cYn;
        }

        /// <summary>
        /// Same row selection and map choice as the overload without cSangGbn, but an exptbase hit
        /// is judged against cSangGbn. '0' accepts any stored value, and any other character
        /// accepts a value equal to it. '4' also accepts any value except "3". A stored "3" under a
        /// cSangGbn other than '4' is accepted only when cSpecClauseCd is "09" or "10" (not "S"
        /// here) and cDivTypeCd is "1". The "O" and "P" all-rows cases ignore cSangGbn.
        /// </summary>
        private char tr_expert_sang_exists_check(S_TASK sPrmTask, string adm_id, string gb, string gubn, char cSangGbn)
        {
            int k;
            char cYn = 'N';

            adm_id = adm_id.Trim();
            if (gubn[0] == 'A' || gubn[0] == '1' || gubn[0] == '2')
            {
                switch (gb)
                {
                    case "O":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagBin.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;

                    case "P":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagIn.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;

                    default:
                        for (k = 0; k < nDescCnt; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, exptbase[k].cSpecSeqNo, 5) == 0)
                            {
                                switch (gb)
                                {
                                    case "B":
                                        if (exptbase[k].cDiagBin.ContainsKey(adm_id))
                                        {
                                            // Example: with cSangGbn '2', a stored "2" returns 'Y'
                                            // and a stored "1" falls through. With cSangGbn '0',
                                            // even a stored "3" returns 'Y' at once.
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagBin[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagBin[adm_id] != "3")
                                            {
                                                // With cSangGbn '4' a stored "3" fails here and also
                                                // fails the next test, so it is always rejected.
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagBin[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                            {
                                                return 'Y';
                                            }
                                        }
                                        break;
                                    case "S":
                                        if (exptbase[k].cDiagIn_100.ContainsKey(adm_id))
                                        {
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagIn_100[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagIn_100[adm_id] != "3")
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagIn_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                            {
                                                return 'Y';
                                            }
                                        }
                                        break;
                                    case "K":
                                        if (exptbase[k].cDiagBin_100.ContainsKey(adm_id))
                                        {
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagBin_100[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagBin_100[adm_id] != "3")
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagBin_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                            {
                                                return 'Y';
                                            }
                                        }
                                        break;
                                    default:
                                        if (exptbase[k].cDiagIn.ContainsKey(adm_id))
                                        {
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagIn[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagIn[adm_id] != "3") // 3은 주치의 소견서 서비스에서 업데이트된 상태코드임..
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagIn[adm_id] == "3")
                                            {
                                                // Same rule as the combined condition in the other
                                                // map cases, written as nested tests.
                                                if (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10")
                                                {
                                                    if (sPrmTask.sItem.cDivTypeCd == "1")	// 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                                    {
                                                        return 'Y';
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
            else
            {
                // Identical to the branch above except that exptbase rows are picked by cClauseCls
                // matching gubn's first character.
                switch (gb)
                {
                    case "O":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagBin.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;

                    case "P":
                        for (k = 0; k < s_SANG.Count; k++)
                        {
                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                            {
                                if (!s_SANG[k].cDiagIn.ContainsKey(adm_id))
                                {
                                    return 'N';
                                }
                                cYn = 'Y';
                            }
                        }
                        break;

                    default:
                        for (k = 0; k < nDescCnt; k++)
                        {
                            // Rows are picked by class, so the item's own sequence number plays no
                            // part in this branch.
                            if (exptbase[k].cClauseCls[0] == gubn[0] || gubn[0] == 'A')
                            {
                                switch (gb)
                                {
                                    case "B":
                                        if (exptbase[k].cDiagBin.ContainsKey(adm_id))
                                        {
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagBin[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagBin[adm_id] != "3")
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagBin[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                            {
                                                return 'Y';
                                            }
                                        }
                                        break;
                                    case "S":
                                        if (exptbase[k].cDiagIn_100.ContainsKey(adm_id))
                                        {
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagIn_100[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagIn_100[adm_id] != "3")
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagIn_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                            {
                                                return 'Y';
                                            }
                                        }
                                        break;
                                    case "K":
                                        if (exptbase[k].cDiagBin_100.ContainsKey(adm_id))
                                        {
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagBin_100[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagBin_100[adm_id] != "3")
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagBin_100[adm_id] == "3" && (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10") && sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                            {
                                                return 'Y';
                                            }
                                        }
                                        break;
                                    default:
                                        if (exptbase[k].cDiagIn.ContainsKey(adm_id))
                                        {
                                            if (cSangGbn == '0' || cSangGbn.ToString() == exptbase[k].cDiagIn[adm_id])
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn == '4' && exptbase[k].cDiagIn[adm_id] != "3") // 3은 주치의 소견서 서비스에서 업데이트된 상태코드임..
                                            {
                                                return 'Y';
                                            }
                                            else if (cSangGbn != '4' && exptbase[k].cDiagIn[adm_id] == "3")
                                            {
                                                if (sPrmTask.sItem.cSpecClauseCd == "09" || sPrmTask.sItem.cSpecClauseCd == "10")
                                                {
                                                    if (sPrmTask.sItem.cDivTypeCd == "1") // 법정감염병 입원 처방에 해당 감염병코드가 조회되고 있으면 허가
                                                    {
                                                        return 'Y';
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }

            // As in the other overload, only "O" and "P" set cYn; a scan with no qualifying
            // exptbase row returns 'N'.
            return cYn;
        }

        /// <summary>
        /// Finds the first s_SANG row for the item whose subject code is in dept (gubun 1) or not
        /// in dept (gubun 2), and copies its first eight cDiagFrDt characters into sdate. It
        /// returns 1 when such a row is found and 0 otherwise. Rows are taken in s_SANG order, so
        /// the earliest-listed row wins, not the earliest date.
        /// </summary>
        private int tr_expert_jinryokwa_deptdate(S_TASK sPrmTask, string dept, ref string sdate, int gubun)
        {
            int i;
            int cnt = 0;

            // sdate is cleared first, so a result of 0, or any gubun other than 1 or 2, leaves it
            // empty.
            sdate = "";

            for (i = 0; i < nSangCnt; i++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_SANG[i].cSpecSeqNo, 5) == 0)
                {
					if (gubun == 1)
					{
						// dept is searched as a substring, so a list like "01|05|" matches the
						// subject code "05".
						if (dept.IndexOf(s_SANG[i].cDsbjtCd) == -1)
						{
							continue;
						}

						TrFuncs.StrNCpy(ref sdate, s_SANG[i].cDiagFrDt, 8);
						cnt++;
						break;
					}
					else if (gubun == 2)
					{
						// gubun 2 looks for the first row whose subject code falls outside dept.
						if (dept.IndexOf(s_SANG[i].cDsbjtCd) == -1)
						{
							TrFuncs.StrNCpy(ref sdate, s_SANG[i].cDiagFrDt, 8);
							cnt++;
							break;
						}
					}

                }
            }

            return cnt;
        }

        /// <summary>
        /// Returns 1 when every selected s_SANG row has its subject code inside dept, and 0 at the
        /// first row that does not. A cSeqNo whose TrFuncs.LenX length is 1 is treated as a class
        /// code that selects rows by cClauseCls, with 'A' selecting all rows. A longer cSeqNo
        /// selects rows by the first five characters of cSpecSeqNo.
        /// </summary>
        private int tr_expert_jinryokwa_exists(string cSeqNo, string dept)
        {
            int i;

            if (TrFuncs.LenX(cSeqNo) == 1)
            {
                for (i = 0; i < nSangCnt; i++)
                {
                    // With the one-character form 'A', every loaded row must pass the dept test.
                    if (s_SANG[i].cClauseCls[0] == cSeqNo[0] || cSeqNo[0] == 'A')
                    {
                        if (dept.IndexOf(s_SANG[i].cDsbjtCd) == -1)
                        {
                            return 0;
                        }
                    }
                }
            }
            else
            {
                // 동일 시술 약제별 진료과목 여부 확인
                for (i = 0; i < nSangCnt; i++)
                {
                    if (TrFuncs.StrNCmp(s_SANG[i].cSpecSeqNo, cSeqNo, 5) == 0)
                    {
                        if (dept.IndexOf(s_SANG[i].cDsbjtCd) == -1)
                        {
                            return 0;
                        }
                    }
                }
            }

            // When no row is selected at all, the result is still 1.
            return 1;
        }

        /// <summary>
        /// Returns the value from tr_Expert_gc_get_age for t_date and cPatJuminNo, taken from the
        /// first s_Mynae row whose sequence number matches the item. It returns -1 when no row
        /// matches, so callers can tell a missing row apart from any computed result.
        /// </summary>
        private int tr_expert_date_comp_age(S_TASK sPrmTask, string t_date)
        {
            int i;
            int iAge = -1;

            for (i = 0; i < nSujinCnt; i++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                {
                    iAge = tr_Expert_gc_get_age(t_date, s_Mynae[i].cPatJuminNo);	/* 검사항목 나이 체크 */
                    break;
                }
            }

            return iAge;
        }

        /// <summary>
        /// Counts exptbase rows whose cOneIbwon starts with 'Y' and whose sequence number matches
        /// cSeqNo. A cSeqNo starting with "ALL", compared through StrNCaseCmp over three
        /// characters, matches every row. The result is capped as a three-way answer: 0 for none, 1
        /// for exactly one, and 2 for two or more.
        /// </summary>
        private int tr_expert_one_ibwon(string cSeqNo)
        {
            int i;
            int iCnt = 0;

            for (i = 0; i < nDescCnt; i++)
            {
                if (exptbase[i].cOneIbwon[0] == 'Y')
                {
                    // Each flagged row is counted once, whichever part of the condition it passes.
                    if (TrFuncs.StrNCaseCmp(cSeqNo, "ALL", 3) == 0 || TrFuncs.StrNCmp(exptbase[i].cSpecSeqNo, cSeqNo, 5) == 0)
                    {
                        iCnt++;
                    }
                }
            }

            // Example: three qualifying rows give iCnt 3, which is returned as 2.
            if (iCnt > 1)
            {
                return 2;
            }
            else if (iCnt > 0)
            {
                return 1;
            }

            return 0;
        }
    }
}
