/*
 * Checks the task entries for the current rule, strRuleNum, against prescription-level conditions
 * and records findings for the items or groups that fail. Most methods first sort sPrmTaskArr when
 * cIsSort is 'Y', then walk it from index 0 while the task rule number matches strRuleNum,
 * treating a change of the five-character cSpecSeqNo as the start of a new prescription group.
 * When a group opens they fetch per-group facts through tr_expert_sunhaeng_exists,
 * tr_expert_sang_exists_check, tr_Expert_ge_inoutday or the s_SANG table. They then test each item
 * or the closed group and report through tr_expert_jrnae_msg, tr_expert_jrnae_msg_all,
 * tr_expert_jrnae_apit_rtn or tr_expert_jrnae_jojung_insert. Shared class members include
 * strRuleNum, cIsSort, nTaskCnt, strRule_Exam_OK, s_SANG and nSangCnt, and every method returns 0
 * on each path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Flags items of prescriptions whose s_SANG entries include department code "10" and one
        /// of the listed sickness-symbol prefixes, inserting "02426601" unless
        /// tr_expert_sunhaeng_exists reports a prior count. Returning 0 early when strRule_Exam_OK
        /// is "N" skips the rule entirely. sPrmTaskArr must hold at least one element, since index
        /// 0 is read before any length check.
        /// </summary>
        private int tr_expert_check_0242660001(S_TASK[] sPrmTaskArr)
        {
            char cHira_Code = 'N';  //심평원코드 내역이 있는 경우
            char cFindJaeryo = 'N';

            int nRetCode;
            int i, j, k;
            S_TASK sTaskTemp;
            char cDsbjtJumsaYn = 'N';
            char cDsbjtDentalYn = 'N';
            string sValue = String.Empty;
            string sTempCode = "".PadRight(5);

            int nSangReceCnt = 0;
            bool bClauseSkip = false;

            if (strRule_Exam_OK == "N")
            {
                return 0;
            }

            i = j = 0;
            sTaskTemp   = sPrmTaskArr[i];
            nRetCode    = sPrmTaskArr[j].nRetCode;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Reading index 0 again after the sort makes the walk start at whatever element the
            // sort placed first; the read above came before any reordering.
            i = j = 0;
            sTaskTemp   = sPrmTaskArr[i];
            nRetCode    = sPrmTaskArr[j].nRetCode;

            while (true)
            {
                // Since sTempCode starts as five spaces, the first item opens a group unless its
                // sequence number is blank; the per-prescription flags below are computed only on
                // this branch and reused for the group's later items.
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempCode, 5) != 0) //처방전순번
                {
                    TrFuncs.StrNCpy(ref sTempCode, sTaskTemp.sItem.cSpecSeqNo, 5);

                    // A prescription of clause class '1' is skipped, not the whole scan, so later
                    // groups are still checked.
                    bClauseSkip = false;
                    if (tr_Expert_ge_clause_cls(sTaskTemp.sItem.cSpecSeqNo) == '1') //층별-본청 처방인경우 체크제외
                    {
                        bClauseSkip = true;
                    }

                    //상병이 맞는지 체크
                    nSangReceCnt = 0;
                    // These flags are reset for every new prescription, so one group's diagnoses
                    // never carry into the next.
                    cDsbjtJumsaYn = 'N';
                    cHira_Code = 'N';
                    cDsbjtDentalYn = 'N';
                    // Scans the whole diagnosis table but keeps only entries of this prescription;
                    // nSangReceCnt counts them, cDsbjtJumsaYn records a department code "10", and
                    // cHira_Code records any of the five prefixes.
                    for (k = 0; k < nSangCnt; k++)
                    {
                        if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, s_SANG[k].cSpecSeqNo, 5) == 0)
                        {
                            nSangReceCnt++;

                            if (s_SANG[k].cDsbjtCd.Trim() == "10")
                            {
                                cDsbjtJumsaYn = 'Y';
                            }

                            if ((TrFuncs.StrNCmp(s_SANG[k].cSickSym, "O30", 3) == 0) ||
                                (TrFuncs.StrNCmp(s_SANG[k].cSickSym, "O48", 3) == 0) ||
                                (TrFuncs.StrNCmp(s_SANG[k].cSickSym, "Z32", 3) == 0) ||
                                (TrFuncs.StrNCmp(s_SANG[k].cSickSym, "Z33", 3) == 0) ||
                                (TrFuncs.StrNCmp(s_SANG[k].cSickSym, "Z34", 3) == 0))
                            {
                                cHira_Code = 'Y';

                                // nSangCnt counts all entries of s_SANG, not only this
                                // prescription's, so with exactly one entry in the table a
                                // matching prefix sets cDsbjtDentalYn directly.
                                if (nSangCnt == 1)
                                {
                                    cDsbjtDentalYn = 'Y';
                                }
                            }
                        }
                    }

                    // Example: a prescription with one diagnosis entry starting "Z33" gets
                    // cDsbjtDentalYn 'Y' even when other prescriptions add entries to s_SANG.
                    if (nSangReceCnt == 1 && cHira_Code == 'Y')
                    {
                        cDsbjtDentalYn = 'Y';
                    }

                    //상병이 맞는지 체크
                    if (!bClauseSkip && cDsbjtJumsaYn == 'N')
                    {
                        // This return ends the whole walk, so no prescription after the first
                        // non-skipped one without a department "10" entry is checked.
                        return 0;
                    }

                    // cFindJaeryo keeps this result for the whole group and feeds only the C3711
                    // branch of the test below.
                    cFindJaeryo = tr_expert_sang_exists_check(sTaskTemp, "0242660001", "I", "X");
                    tr_expert_special_fetch(sTaskTemp, "JS005", 'L', ref sValue);  //특수여부
                }

                // An item qualifies when the group has the single-diagnosis case and its division
                // code does not start with C3711, or when the group has a listed prefix, no
                // tr_expert_sang_exists_check hit, and the code does start with C3711. Example:
                // cHira_Code 'Y', cFindJaeryo 'N' and a C3711 code meet the second branch even
                // with cDsbjtDentalYn 'N'.
                if (!bClauseSkip && (((cDsbjtDentalYn == 'Y') && (TrFuncs.StrNCmp(sTaskTemp.sItem.cDivCd, "C3711", 5) != 0)) || //C3711이 아닌경우
                    ((cFindJaeryo == 'N') && (cHira_Code == 'Y') && (TrFuncs.StrNCmp(sTaskTemp.sItem.cDivCd, "C3711", 5) == 0))))//약재품이 아니면서, Z32,Z33,Z34인경우
                {
                    // The insert happens only when tr_expert_sunhaeng_exists returns exactly 0.0
                    // for this item; any nonzero prior count suppresses it.
                    if (tr_expert_sunhaeng_exists(sTaskTemp, "0242660001", "X", "G") == 0.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, "02426601", "B", "X");
                    }
                }

                // The loop stops at the array end or at the first task of another rule, so the
                // tasks of strRuleNum must be contiguous from index 0.
                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTaskTemp = sPrmTaskArr[j];

                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Flags a whole prescription group with "02426701" when its prior count from
        /// tr_expert_sunhaeng_exists plus the execution counts of its items exceeds the group's day
        /// count from tr_Expert_ge_inoutday. A group is closed when either the sequence number or
        /// the rule number changes, so the last group is tested once the walk passes the end.
        /// </summary>
        private int tr_expert_check_0242670001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int nTask_Cnt, i, j;
            string sTempSeqno = "".PadRight(5);

            int nRetCode;
            int nFind_Cnt;

            string sJaeRuleNo = String.Empty;

            nRetCode = 0;

            //우선 정렬
            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            //처방전순번체크 및 병구분 체크
            nTask_Cnt = j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            nFind_Cnt = 0;

            while (true)
            {
                // On the very first item nFind_Cnt and nRetCode are both 0, so the close test
                // reports nothing before any group has opened.
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempSeqno, 5) != 0)
                {
                    // nRetCode holds the day count of the group just closed, fetched when that
                    // group opened.
                    if (nFind_Cnt > nRetCode)
                    {
                        // The message covers the group starting at index nTask_Cnt under sequence
                        // sTempSeqno, at level '1'.
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nTask_Cnt, sTempSeqno, "ALL", "02426701", "X", '1');
                    }

                    if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    else
                    {
                        // A C4683416 item for which tr_expert_sang_exists_check returns 'Y' is
                        // passed over without opening a group or being counted; the next item then
                        // meets the group-change test again.
                        if (TrFuncs.StrNCmp(sTaskTemp.sItem.cDivCd, "C4683416", 8) == 0)
                        {
                            if (tr_expert_sang_exists_check(sTaskTemp, "0242670001", "I", "X") == 'Y')
                            {
                                j += 1;
                                if (j >= sPrmTaskArr.Length)
                                {
                                    sTaskTemp = new S_TASK();
                                }
                                else
                                {
                                    sTaskTemp = sPrmTaskArr[j];
                                }

                                continue;
                            }
                        }

                        nFind_Cnt = 0;
                        // nTask_Cnt keeps the index of the group's first item, which
                        // tr_expert_jrnae_msg_all receives when the group closes.
                        nTask_Cnt = j;
                        nRetCode = 0;
                        TrFuncs.StrNCpy(ref sTempSeqno, sTaskTemp.sItem.cSpecSeqNo, 5);

                        if (nRetCode == 0)
                        {
                            nRetCode = tr_Expert_ge_inoutday(sTempSeqno); //입외구분
                        }

                        // The related rule number joins the task's rule-number part with "0001"
                        // for C4683596, otherwise with "00" plus the two digits MidX reads from
                        // position 6 of cDivCd minus 40, padded to two digits. Example: digits
                        // "43" give the suffix "0003".
                        if (TrFuncs.StrNCmp(sTaskTemp.sItem.cDivCd, "C4683596", 8) == 0)
                        {
                            sJaeRuleNo = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001";
                        }
                        else
                        {
                            sJaeRuleNo = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "00" + (TrFuncs.StrToInt(TrFuncs.MidX(sTaskTemp.sItem.cDivCd, 6, 2)) - 40).ToString("00");
                        }

                        // nFind_Cnt starts from the prior count truncated to int; when that is 0
                        // the accumulation below never starts, so the group cannot be flagged.
                        nFind_Cnt = (int)tr_expert_sunhaeng_exists(sTaskTemp, sJaeRuleNo.Trim(), "X", "A");

                    }
                }

                // Only items with a positive daily quantity times execution count add their
                // lMdcnExecFreq. Example: prior 2 plus items with counts 3 and 1 gives 6, which
                // exceeds a day count of 5 and flags the group.
                if (((sTaskTemp.sItem.fDdMqtyExecFreq * sTaskTemp.sItem.lMdcnExecFreq)) > 0.0 && nFind_Cnt != 0)
                {
                    nFind_Cnt += (int)sTaskTemp.sItem.lMdcnExecFreq;
                }

                j += 1;

                if (j >= sPrmTaskArr.Length)
                {
                    // Past the array end an empty S_TASK is used so the group-change test runs
                    // once more; the loop ends there when that task's rule number differs from
                    // strRuleNum.
                    sTaskTemp = new S_TASK();
                }
                else
                {
                    sTaskTemp = sPrmTaskArr[j];
                }
            }

            return 0;
        }

        /// <summary>
        /// Flags each item whose prescription has a "B" diagnosis hit but no "I" hit from
        /// tr_expert_sang_exists_check, both looked up under the task's rule-number part plus
        /// "0001". Message codes come from the task's own cRuleNo, while the loop continues only
        /// while cRuleNo equals strRuleNum.
        /// </summary>
        private int tr_expert_check_0242680001(S_TASK[] sPrmTaskArr)
        {
            char cMsang_ExamYn = 'N';
            char cMsang_ToyakYn = 'N';
            S_TASK sTaskTemp;
            int j;
            string sTempSeqno = "".PadRight(5);

            j = 0;
            sTaskTemp = sPrmTaskArr[j];

            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = 0;
            sTaskTemp = sPrmTaskArr[j];

            do
            {
                //처방전순번체크 및 병구분 체크
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempSeqno, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sTempSeqno, sTaskTemp.sItem.cSpecSeqNo, 5);
                    //상병이 맞는지 체크
                    cMsang_ExamYn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cMsang_ToyakYn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "B", "X");

                    // For rule 0244510001 a prescription with clause class '1' ends the whole
                    // walk, leaving its items and all later groups unflagged.
                    if ((TrFuncs.StrNCmp(sTaskTemp.cRuleNo, "0244510001", 10) == 0) && //강글리온은 제외
                        (tr_Expert_ge_clause_cls(sTaskTemp.sItem.cSpecSeqNo) == '1'))
                    {
                        break;
                    }
                }

                // Both flags are set only when a group opens, so every item in the group gets the
                // same outcome.
                if (cMsang_ExamYn != 'Y' && cMsang_ToyakYn == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTaskTemp = sPrmTaskArr[j];
            } while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Flags each item of strRuleNum unless the fetch for "JT001" returns 'Y' and one of the
        /// '/'-separated parts of the fetched value contains E04, E05, E06 or E07.
        /// </summary>
        private int tr_expert_check_0242720001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int j;
            string sTempSeqno = "".PadRight(5);
            // nCnt is reset for each item, so only an item whose own value matches is not
            // flagged.
            int nCnt = 0;
            char cJaenaeYn = 'N';

            string sSangCode = String.Empty;

            string[] strArrSang = null;

            if (strRule_Exam_OK == "N")
            {
                return 0;
            }

            j = 0;
            sTaskTemp = sPrmTaskArr[j];

            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = 0;
            sTaskTemp = sPrmTaskArr[j];

            do
            {
                //처방전순번체크 및 병구분 체크
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempSeqno, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sTempSeqno, sTaskTemp.sItem.cSpecSeqNo, 5);
                }

                nCnt = 0;
                cJaenaeYn = tr_expert_special_fetch(sTaskTemp, "JT001", 'L', ref sSangCode);  //상병코드
                // The split runs even when the fetch does not return 'Y'; its parts are then
                // ignored because the scan below runs only on 'Y'.
                strArrSang = sSangCode.Split("/".ToCharArray());

                //재내원 상병인경우
                if (cJaenaeYn == 'Y')
                {
                    cJaenaeYn = 'N';
                    for (int i = 0; i < strArrSang.Length; i++)
                    {
                        // IndexOf finds the code anywhere in a part, so a value such as "E049/K21"
                        // stops at its first part with nCnt 1 and the item is not flagged.
                        if (strArrSang[i].IndexOf("E04") > -1 ||
                            strArrSang[i].IndexOf("E05") > -1 ||
                            strArrSang[i].IndexOf("E06") > -1 ||
                            strArrSang[i].IndexOf("E07") > -1)
                        {
                            nCnt = 1;
                            break;
                        }
                    }
                }

                // nCnt stays 0 whenever the fetch is not 'Y', so such items are flagged.
                if (nCnt == 0)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTaskTemp = sPrmTaskArr[j];
            } while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Reports a whole prescription group when its summed quantities exceed a limit derived
        /// from a prior "0002" count, and flags each item when both prior counts for "0001" and
        /// "0002" are zero.
        /// </summary>
        private int tr_expert_check_0242740001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int j, nRetCode;
            double dMaTotal = 0.0, dMeTotal = 0.0, dAllTotal = 0.0;
            string sTempCode = "".PadRight(5);
            string sValue = String.Empty;

            if (strRule_Exam_OK == "N")
            {
                return 0;
            }

            nRetCode = j = 0;
            sTaskTemp = sPrmTaskArr[j];

            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = 0;
            sTaskTemp = sPrmTaskArr[j];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempCode, 5) != 0)
                {
                    if (dMeTotal > 0.0)
                    {
                        // The limit is RoundUp(dMeTotal / 2.0) * 4. Example: dMeTotal 4 gives 2 *
                        // 4 = 8, so a total of 9 reports the group; with dMeTotal 0 no report is
                        // made.
                        if (dAllTotal > (TrFuncs.RoundUp(dMeTotal / 2.0) * 4))
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, nRetCode, sTempCode, "ALL", "A", 0.0, TrFuncs.MidX(strRuleNum, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                    }

                    // Past the end sTaskTemp is an empty S_TASK, so this check ends the loop right
                    // after the last group has been tested.
                    if (j >= sPrmTaskArr.Length || TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref sTempCode, sTaskTemp.sItem.cSpecSeqNo, 5);
                    dAllTotal = 0.0;

                    // Both prior totals are fetched once per group, with last arguments "Y" and
                    // "T", and kept for all its items.
                    dMaTotal = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dMeTotal = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "X", "T");
                }

                // dAllTotal is reset when each group opens, so quantities add up per
                // prescription.
                dAllTotal += (sTaskTemp.sItem.fDdMqtyExecFreq * sTaskTemp.sItem.lMdcnExecFreq);

                //본수술이 없는 경우
                if (dMaTotal == 0.0 && dMeTotal == 0.0)
                {
                    // The insert runs per item, so every item of a group with neither prior count
                    // gets "02".
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "B", "X");
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    sTaskTemp = new S_TASK();
                }
                else
                {
                    sTaskTemp = sPrmTaskArr[j];
                }
            }

            return 0;
        }

        /// <summary>
        /// Flags each item whose daily quantity, after possible truncation, exceeds 2, with no sort
        /// and no strRule_Exam_OK check. The flag code sTjCode is built once from the first task's
        /// rule number.
        /// </summary>
        private int tr_expert_check_0242770001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int j;
            double dTemp = 0.0;
            string sTjCode, sValue = String.Empty;

            j = 0;
            sTaskTemp = sPrmTaskArr[j];
            sTjCode = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            do
            {
                //수복재료가 F6111010 / F6111320인경우 갯수 * 갯수
                if (tr_expert_special_fetch(sTaskTemp, "JS005", 'L', ref sValue) == 'Y' ||   //특수여부
                    tr_expert_special_fetch(sTaskTemp, "JS006", 'L', ref sValue) == 'Y' ||
                    tr_expert_special_fetch(sTaskTemp, "JS007", 'L', ref sValue) == 'Y' ||
                    tr_expert_special_fetch(sTaskTemp, "JS008", 'L', ref sValue) == 'Y' ||
                    TrPublic.loginInfo.iUseGubun == 3)
                {
                    // Truncation applies only to division type "1" items for which a JS005 to
                    // JS008 fetch returns 'Y' or which are checked in use mode 3. Example: a
                    // quantity of 2.5 is flagged as it stands, but not if RoundTrunc reduces it to
                    // 2.
                    if (sTaskTemp.sItem.cDivTypeCd.Trim() == "1")
                    {
                        dTemp = TrFuncs.RoundTrunc(sTaskTemp.sItem.fDdMqtyExecFreq);
                    }
                    else
                    {
                        dTemp = sTaskTemp.sItem.fDdMqtyExecFreq;
                    }
                }
                else
                {
                    dTemp = sTaskTemp.sItem.fDdMqtyExecFreq;
                }

                if (dTemp > 2.0)
                {
                    tr_expert_jrnae_msg(sTaskTemp, sTjCode, "N", '1');
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTaskTemp = sPrmTaskArr[j];
            } while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
                
        /// <summary>
        /// Checks each prescription of strRuleNum at its close on two grounds: execution counts of
        /// F6335 items added to a prior count, against the day count, and the number of distinct
        /// slots read from the fifth character of the division codes, against limits of 4 and 5.
        /// </summary>
        private int tr_expert_check_0242790001(S_TASK[] sPrmTaskArr)
        {
            char cMsang_FlagYn = 'N';  //행위코드
            char cMsang_FlagYn1 = 'N';
            int nRetVal = 0;
            int i, j, k;
            S_TASK sTaskTemp;
            string sTempSeqno = "".PadRight(5);
            int nDRM;
            char[] cDRM = new char[9];
            int nCondMax = 0;
            string sTjCode = "";

            sTjCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);

            //우선 정렬
            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            //처방전순번체크 및 병구분 체크
            k = j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            // nDRM starts at -1 so that the close triggered by the first item, before any group
            // exists, skips the slot-based messages.
            nDRM = -1;

            for (int m = 0; m < cDRM.Length; m++)
            {
                cDRM[m] = 'N';
            }

            while (true)
            {
                //처방전순번이 맞는지 판단
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempSeqno, 5) != 0)
                {
                    // Example: a prior count of 3 plus two F6335 items with count 2 gives 7, which
                    // exceeds a day count of 5 and reports "02" for the group starting at index k.
                    if (nCondMax > nRetVal && nCondMax > 0)
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, k, sTempSeqno, "ALL", TrFuncs.MidX(strRuleNum, 1, 6) + "02", "X", '1');
                    }

                    //처방이 5개 이상인 경우(2016-01-25)
                    if (nDRM != -1)
                    {
                        // nDRM is recounted from cDRM here, replacing the per-item increments, so
                        // it holds the number of distinct slots. Example: items in slots 1, 2, 3,
                        // 5, 6 and 7 give 6, which with cMsang_FlagYn1 'Y' reports "04"; five
                        // slots without a "0002" hit report "03"; otherwise a group with neither
                        // diagnosis hit gets CONST_STR_PREC_01.
                        nDRM = 0;
                        // cDRM is cleared when each prescription opens, so only this group's
                        // rooms count.
                        for (int l = 0; l < cDRM.Length; l++)
                        {
                            if (cDRM[l] == 'Y')
                            {
                                nDRM++;
                            }
                        }

                        if (nDRM > 5 && cMsang_FlagYn1 == 'Y')
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, k, sTempSeqno, "ALL", TrFuncs.MidX(strRuleNum, 1, 6) + "04", "X", '1');
                        }
                        else if (nDRM > 4 && cMsang_FlagYn1 != 'Y')
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, k, sTempSeqno, "ALL", TrFuncs.MidX(strRuleNum, 1, 6) + "03", "X", '1');
                        }
                        else if (cMsang_FlagYn != 'Y' && cMsang_FlagYn1 != 'Y')
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, k, sTempSeqno, "ALL", TrFuncs.MidX(strRuleNum, 1, 6) + CONST_STR_PREC_01, "X", '1');
                        }
                    }

                    //룰번호가 같지 않은 경우
                    if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    // Opening a group resets the slot flags and counts and records k as the
                    // group's first index.
                    nCondMax = 0;
                    k = j;
                    nDRM = 0;
                    for (int m = 0; m < cDRM.Length; m++)
                    {
                        cDRM[m] = 'N';
                    }
                    TrFuncs.StrNCpy(ref sTempSeqno, sTaskTemp.sItem.cSpecSeqNo, 5);

                    // nCondMax starts from the prior count for strRuleNum; if that is 0, F6335
                    // items add nothing and the day-count test cannot fire.
                    nCondMax = (int)tr_expert_sunhaeng_exists(sTaskTemp, strRuleNum.Trim(), "X", "T");

                    //어느 한곳이라도 상병처방이 있는 경우는 제외
                    cMsang_FlagYn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cMsang_FlagYn1 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                    nRetVal = tr_Expert_ge_inoutday(sTempSeqno);
                }

                //1~5번 방에 처방이 있는지 체크
                cDRM[TrFuncs.StrToInt(TrFuncs.MidX(sTaskTemp.sItem.cDivCd, 5, 1)) - 1] = 'Y';

                if (nCondMax > 0 && TrFuncs.StrNCmp(sTaskTemp.sItem.cDivCd, "F6335", 5) == 0)    //토코핵실 이탈정
                {
                    nCondMax += (int)sTaskTemp.sItem.lMdcnExecFreq;
                }

                nDRM += 1;

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    sTaskTemp = new S_TASK();
                }
                else
                {
                    sTaskTemp = sPrmTaskArr[j];
                }
            }

            return 0;
        }

        /// <summary>
        /// Reports each prescription group once, choosing a code in priority order: a positive
        /// prior count for "0001" gives CONST_STR_PREC_01, otherwise execution counts above the
        /// month count from the day count give "02", otherwise a missing "0001" diagnosis hit gives
        /// "03".
        /// </summary>
        private int tr_expert_check_0242800001(S_TASK[] sPrmTaskArr)
        {
            int nRetCode = 0;
            char cMsang_FlagYn = 'N';
            S_TASK sTaskTemp;
            int i, j, k;
            string sTempCode = "".PadRight(5);
            int nCondCnt;
            int nHowManyMonth = 0;
            int nRest = 0;
            double dMaTotal = 0.0;

            string sTjCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);

            nCondCnt = 0;

            //우선 정렬
            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // 처방전순번체크 및 병구분 체크
            k = j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            nRetCode = sPrmTaskArr[j].nRetCode;

            while (true)
            {
                //처방전순번이 맞는지 판단
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempCode, 5) != 0)
                {
                    // The j > 0 guard skips the close that the first item triggers before any
                    // group has opened.
                    if (j > 0)
                    {
                        if (dMaTotal > 0.0)
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, k, sTempCode, "ALL", "A", 0.0, TrFuncs.MidX(strRuleNum, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                        else if (nCondCnt > nHowManyMonth)
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, k, sTempCode, "ALL", "A", 0.0, TrFuncs.MidX(strRuleNum, 1, 6) + "02", "B", "X"); 
                        }
                        else if (cMsang_FlagYn != 'Y')
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, k, sTempCode, "ALL", "A", 0.0, TrFuncs.MidX(strRuleNum, 1, 6) + "03", "B", "X");
                        }
                    }

                    if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    k = j;
                    nCondCnt = 0;
                    TrFuncs.StrNCpy(ref sTempCode, sTaskTemp.sItem.cSpecSeqNo, 5);

                    // The prior count is truncated to int before storage, so a result below 1
                    // counts as no prior.
                    dMaTotal = (int)tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "X", "A");
                    cMsang_FlagYn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    nRetCode = tr_Expert_ge_inoutday(sTempCode);

                    // nHowManyMonth is the day count divided by 30, rounded up. Example: 45 days
                    // give 1 with remainder 15, so 2; with no prior count, three items with count
                    // 1 give 3 > 2 and report "02".
                    nHowManyMonth = nRetCode / 30;
                    nRest = nRetCode % 30;
                    if (nRest > 0)
                    {
                        nHowManyMonth += 1;
                    }
                }

                // Items whose daily quantity times execution count is not positive are left out of
                // nCondCnt.
                if (((sTaskTemp.sItem.fDdMqtyExecFreq * sTaskTemp.sItem.lMdcnExecFreq)) > 0.0)
                {
                    nCondCnt += (int)sTaskTemp.sItem.lMdcnExecFreq;
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    sTaskTemp = new S_TASK();
                }
                else
                {
                    sTaskTemp = sPrmTaskArr[j];
                }
            }

            return 0;
        }
               
        /// <summary>
        /// Flags each item with CONST_STR_PREC_01 when its prescription has no prior "0001" count,
        /// and otherwise with "02" once the running quantity total of the group passes 2.
        /// </summary>
        private int tr_expert_check_0242820001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int j, k;
            string sTempCode = "".PadRight(5);
            double dMaTotal = 0.0, dAllTotal = 0.0;

            string sValue = String.Empty;

            if (strRule_Exam_OK == "N")
            {
                return 0;
            }

            k = j = 0;
            sTaskTemp = sPrmTaskArr[j];

            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            k = j = 0;
            sTaskTemp = sPrmTaskArr[j];

            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempCode, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sTempCode, sTaskTemp.sItem.cSpecSeqNo, 5);
                    dAllTotal = 0.0;
                    dMaTotal = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "X", "T");
                }

                //수복재료가 F6111010 / F6111320인경우 갯수 * 갯수
                if (tr_expert_special_fetch(sTaskTemp, "JS005", 'L', ref sValue) == 'Y' ||   //특수여부
                    tr_expert_special_fetch(sTaskTemp, "JS006", 'L', ref sValue) == 'Y' ||
                    tr_expert_special_fetch(sTaskTemp, "JS007", 'L', ref sValue) == 'Y' ||
                    tr_expert_special_fetch(sTaskTemp, "JS008", 'L', ref sValue) == 'Y' ||
                    (TrPublic.loginInfo.iUseGubun == 3 && sTaskTemp.sItem.cDivTypeCd == "1"))
                {
                    // Special items of any division type, and type-"1" items in use mode 3, are
                    // truncated, as in the sibling rules, e.g. 1.5 x 2 adds 2 rather than 3.
                    dAllTotal += TrFuncs.RoundTrunc(sTaskTemp.sItem.fDdMqtyExecFreq) * sTaskTemp.sItem.lMdcnExecFreq;
                }
                else
                {
                    // dAllTotal is reset per prescription, so the limit of 2 counts quantities of
                    // this group only.
                    dAllTotal += sTaskTemp.sItem.fDdMqtyExecFreq * sTaskTemp.sItem.lMdcnExecFreq;
                }

                // Because dAllTotal is a running sum, only the item that crosses the limit and
                // those after it get "02". Example: three items adding 1 each flag the third only.
                if (dMaTotal == 0.0)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (dAllTotal > 2.0)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "N", '1');
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTaskTemp = sPrmTaskArr[j];
            } while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Inserts "02" for each item whose prior counts plus the running execution count exceed
        /// twice the day count, and otherwise CONST_STR_PREC_01 when the prescription has no "0001"
        /// diagnosis hit.
        /// </summary>
        private int tr_expert_check_0242840001(S_TASK[] sPrmTaskArr)
        {
            char cMsang_FlagYn = 'N';
            int nRetCode = 0;
            S_TASK sTaskTemp;
            int i, j, k;
            string sTempCode = "".PadRight(5);
            double dMaTotal = 0.0;
            double dMeTotal;
            double dAllTotal;
            double dCondCnt;

            string sTjCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);

            dAllTotal = dCondCnt = dMeTotal = 0.0;

            //우선 정렬
            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            //처방전순번체크 및 병구분 체크
            k = j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            nRetCode = sPrmTaskArr[j].nRetCode;

            while (true)
            {
                //처방전순번이 맞는지 판단
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempCode, 5) != 0)
                {
                    //룰번호가 같지 않은 경우
                    if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    k = j;
                    dCondCnt = 0.0;
                    TrFuncs.StrNCpy(ref sTempCode, sTaskTemp.sItem.cSpecSeqNo, 5);
                    dMaTotal = tr_expert_sunhaeng_exists(sTaskTemp, strRuleNum.Trim(), "X", "T");
                    dMeTotal = tr_expert_sunhaeng_exists(sTaskTemp, strRuleNum.Trim(), "X", "T");
                    cMsang_FlagYn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(strRuleNum, 1, 6) + "0001", "I", "X");

                    //외래는 3일 체크
                    nRetCode = tr_Expert_ge_inoutday(sTempCode);
                }

                // dCondCnt is a running sum of lMdcnExecFreq, so each item is tested against the
                // count reached so far in its group.
                dCondCnt += sTaskTemp.sItem.lMdcnExecFreq;

                // The test equals dMaTotal + dMeTotal + dCondCnt > 2 * nRetCode. Example: totals 2
                // and 2, a day count of 3 and a running count of 3 give 7 > 6, so "02" is
                // inserted; with either total at 0 only the diagnosis test remains.
                if ((dMaTotal + dMeTotal - nRetCode + dCondCnt) > nRetCode && dMaTotal > 0.0 && dMeTotal > 0.0)
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cMsang_FlagYn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    sTaskTemp = new S_TASK();
                }
                else
                {
                    sTaskTemp = sPrmTaskArr[j];
                }
            }

            return 0;
        }

        /// <summary>
        /// Groups each prescription's items by trimmed division code and, at the close, flags items
        /// once the running quantity for their code passes 1. It also reports the whole group with
        /// "02425801" when tr_expert_sang_exists_check finds a "B" hit for "0242580001". No sort is
        /// done here.
        /// </summary>
        private int tr_expert_check_0242850001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;

            char cFlag = 'N';
            double dCnt = 0.0;
            string sSangCode = String.Empty;
            string sTempCode = "".PadRight(5);
            // sDivCd records which codes already have a list, and lDivSeqno maps each code to the
            // list of its items in the current prescription.
            StringDictionary sDivCd = new StringDictionary();
            ListDictionary lDivSeqno = new ListDictionary();
            List<S_TASK> sTaskArr = new List<S_TASK>();

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            string sTjCode = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            while (true)
            {
                //처방전순번이 맞는지 판단
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempCode, 5) != 0)
                {
                    // lDivSeqno is cleared when each group opens, so only this prescription's codes
                    // are checked at its close.
                    foreach (string key in lDivSeqno.Keys)
                    {
                        sTaskArr = (List<S_TASK>)lDivSeqno[key];

                        dCnt = 0.0;
                        // dCnt restarts for each code and adds execution count times quantity,
                        // truncated for type "1" items with a JS005 to JS008 hit or in use mode 3.
                        // Example: two items of one code, each 1 x 1, give 1 then 2, so only the
                        // second is flagged.
                        foreach (S_TASK item in sTaskArr)
                        {
                            //수복재료가 F6111010 / F6111320인경우 갯수 * 갯수
                            if (tr_expert_special_fetch(item, "JS005", 'L', ref sSangCode) == 'Y' ||   //특수여부
                                tr_expert_special_fetch(item, "JS006", 'L', ref sSangCode) == 'Y' ||
                                tr_expert_special_fetch(item, "JS007", 'L', ref sSangCode) == 'Y' ||
                                tr_expert_special_fetch(item, "JS008", 'L', ref sSangCode) == 'Y' ||
                                TrPublic.loginInfo.iUseGubun == 3)
                            {
                                if (item.sItem.cDivTypeCd.Trim() == "1")
                                {
                                    dCnt += item.sItem.lMdcnExecFreq * TrFuncs.RoundTrunc(item.sItem.fDdMqtyExecFreq);
                                }
                                else
                                {
                                    dCnt += item.sItem.lMdcnExecFreq * item.sItem.fDdMqtyExecFreq;
                                }
                            }
                            else
                            {
                                dCnt += item.sItem.lMdcnExecFreq * item.sItem.fDdMqtyExecFreq;
                            }

                            if (dCnt > 1.0)
                            {
                                tr_expert_jrnae_msg(item, "02428501", "N", '1');
                            }
                        }
                    }

                    //상병체크하여 스캐일링이 아닌경우
                    if (cFlag == 'Y')
                    {
                        // cFlag still belongs to the closing group here, because it is reset only
                        // after this report.
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, 0, sTempCode, "ALL", "A", 0.0, "02425801", "B", "X");
                    }

                    //룰번호가 같지 않은 경우
                    if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref sTempCode, sTaskTemp.sItem.cSpecSeqNo, 5);
                    sDivCd.Clear();
                    lDivSeqno.Clear();

                    //스캐일링이 있는지 체크
                    cFlag = 'N';
                    // The diagnosis lookup is skipped, leaving cFlag 'N', when RMidX of the rule
                    // number gives "02".
                    if (TrFuncs.RMidX(sTaskTemp.cRuleNo, 1, 2) != "02")
                    {
                        cFlag = tr_expert_sang_exists_check(sTaskTemp, "0242580001", "B", "X");
                    }
                }

                sTaskArr = new List<S_TASK>();
                // A known code appends the item to its existing list; a new code gets a fresh list
                // and is recorded in sDivCd.
                if (sDivCd.ContainsKey(sTaskTemp.sItem.cDivCd.Trim()))
                {
                    sTaskArr = (List<S_TASK>)lDivSeqno[sTaskTemp.sItem.cDivCd.Trim()];

                    sTaskArr.Add(sTaskTemp);
                    lDivSeqno.Remove(sTaskTemp.sItem.cDivCd.Trim());
                    lDivSeqno.Add(sTaskTemp.sItem.cDivCd.Trim(), sTaskArr);
                }
                else
                {
                    sTaskArr.Add(sTaskTemp);
                    lDivSeqno.Add(sTaskTemp.sItem.cDivCd.Trim(), sTaskArr);
                    sDivCd.Add(sTaskTemp.sItem.cDivCd.Trim(), String.Empty);
                }

                i += 1;
                if (i >= sPrmTaskArr.Length)
                {
                    sTaskTemp = new S_TASK();
                }
                else
                {
                    sTaskTemp = sPrmTaskArr[i];
                }
            }

            return 0;
        }

        /// <summary>
        /// Flags every item of a prescription with CONST_STR_PREC_01 when the prior count for
        /// strRuleNum, truncated to int, is positive. Example: 0.5 becomes 0 and flags nothing,
        /// while 1.0 flags every item of the group.
        /// </summary>
        private int tr_expert_check_0242880001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int j, k;
            string sTempSeqno = "".PadRight(5);
            string sTjCode = "";

            double dSunTotal = 0.0;

            sTjCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);

            //우선 정렬
            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // 처방전순번체크 및 병구분 체크
            k = j = 0;
            sTaskTemp = sPrmTaskArr[j];

            while (true)
            {
                //처방전순번이 맞는지 판단
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sTempSeqno, 5) != 0)
                {
                    //룰번호가 같지 않은 경우
                    if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    k = j;
                    TrFuncs.StrNCpy(ref sTempSeqno, sTaskTemp.sItem.cSpecSeqNo, 5);

                    // The count is fetched once per group, from the group's first item.
                    dSunTotal = (int)tr_expert_sunhaeng_exists(sTaskTemp, strRuleNum.Trim(), "X", "A");
                }

                if (dSunTotal > 0.0)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(strRuleNum, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    sTaskTemp = new S_TASK();
                }
                else
                {
                    sTaskTemp = sPrmTaskArr[j];
                }
            }

            return 0;
        }

        /// <summary>
        /// Flags each item with CONST_STR_PREC_01 at level '2' unless both a code-specific prior
        /// count and the "0006" prior count are nonzero. It runs only when strRule_Exam_OK is not
        /// "N".
        /// </summary>
        private int tr_expert_check_0242890001(S_TASK[] sPrmTaskArr)
        {
            double dIntTotal = 0.0;
            double dAllTotal = 0.0;

            S_TASK sTaskTemp;
            int j;

            string sOCT = "";
            string sDivCode = "".PadRight(5);
            string sDetailCode = "".PadRight(8);

            if (strRule_Exam_OK == "N")
            {
                return 0;
            }

            j = 0;
            sTaskTemp = sPrmTaskArr[j];

            if (cIsSort == 'Y') //소트여부
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = 0;
            sTaskTemp = sPrmTaskArr[j];
            do
            {
                // A lookup group here is a run of items sharing both sequence number and
                // eight-character division code, so a change in either re-fetches both counts.
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, sDivCode, 5) != 0 || TrFuncs.StrNCmp(sTaskTemp.sItem.cDivCd, sDetailCode, 8) != 0)
                {
                    TrFuncs.StrNCpy(ref sDivCode, sTaskTemp.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sDetailCode, sTaskTemp.sItem.cDivCd, 8);
                    // Each pair of division codes maps to the task's rule-number part plus a
                    // suffix from "0001" to "0005"; example: "E7660310" takes "0002".
                    switch (sTaskTemp.sItem.cDivCd.Trim())
                    {
                        case "E7611010":
                        case "E7611310":
                            sOCT = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001";
                            break;
                        case "E7660010":    //방사선 사진촬영
                        case "E7660310":
                            sOCT = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002";
                            break;
                        case "E7670010":    //방사선 사진판독
                        case "E7670310":
                            sOCT = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0003";
                            break;
                        case "E7680010":    //디지털 방사선 사진 및 판독
                        case "E7680310":
                            sOCT = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0004";
                            break;
                        case "E7730010":    //치과용 콘빔CT 촬영 및 판독
                        case "E7730310":
                            sOCT = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0005";
                            break;
                        // An unlisted code gets an empty string, as at first.
                        default:
                            sOCT = "";
                            break;
                    }
                    // dIntTotal uses the mapped rule code and dAllTotal the fixed "0006", both
                    // fetched with last argument "Y".
                    dIntTotal = tr_expert_sunhaeng_exists(sTaskTemp, sOCT, "X", "Y");

                    //체어
                    dAllTotal = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0006", "X", "Y");
                }

                // Either count being exactly 0.0 flags the item.
                if (dIntTotal == 0.0 || dAllTotal == 0.0)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }

                j += 1;
                if (j >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTaskTemp = sPrmTaskArr[j];
            } while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
    }
}
