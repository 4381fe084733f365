/*
 * Two rule checks walk an array of S_TASK claim items one group at a time. A group is a run of
 * consecutive items that share the first ten characters of cRuleNo with strRuleNum and the first
 * five characters of cSpecSeqNo. Both checks read class-level state (strRuleNum, nTaskCnt,
 * cBohoAge, cIsSort) and record their results only through helper calls such as
 * tr_expert_jrnae_jojung_insert and tr_expert_change_code. The first check sorts the items, counts
 * each group by kind, then revisits it and acts item by item according to the
 * tr_expert_jinchal_age_check result. The second classifies each group when it starts and
 * evaluates the accumulated counts when it ends; both always return 0.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    ///------------------------------------------------------------------------------
    /// <summary>
    ///     특정 룰 체크 예외 구문 처리(클래스 라이브러리) 클래스 정의
    /// </summary>
    ///------------------------------------------------------------------------------
    public partial class clsBizCheckSpecial
    {
        //##############################################################################
        // 적용규칙 : 진찰료 체크
        // 소분류별로 진찰료, 검체검사, 영상진단 횟수를 집계하여
        // 인정 횟수를 넘는 항목을 조정 또는 삭제 처리한다.
        //##############################################################################
        private int tr_expert_check_0101010002(S_TASK[] sPrmTaskArr)
        {
            // i walks the items of the current group, k keeps the group's first index so the group
            // can be read twice, and j drives the excess scans that start from the current item.
            int i, k, j;
            // nFreq is the allowed count for the group, nInOutDays the stay-derived count from
            // tr_Expert_ge_inoutday, and nTotFreq the running total of lMdcnExecFreq.
            int nRtn = 0, nFreq = 0, nInOutDays = 0, nTotFreq;
            // Frequency totals split by cDivCd: the n-prefixed counters take items with cDivCd[2]
            // == '1' and the nRtn-prefixed ones take cDivCd[2] == '2'. Jung, Ba and Do take
            // cDivCd[5] values '1', '7' and '6'.
            int nBa, nJung, nDo, nRtnBa, nRtnJung, nRtnDo;
            // nChkCnt is the excess still to be removed in an excess scan; nCnt is the frequency
            // of the item being removed.
            int nChkCnt, nCnt;
            // Each flag stays 'Y' only while every counted item of its kind in the group has
            // fDdMqtyExecFreq equal to 1. With 'N', an over-limit kind gets a single adjustment on
            // the current item instead of item-by-item code changes.
            Char cChkBa = 'Y', cChkJung = 'Y', cChkDo = 'Y';
            String sDiv2 = "".PadRight(5);
            String sNewDivCd;
            S_TASK sWkTask;
            S_TASK sChkTask;
            // The comparer fixes the order that the group loops depend on: items of one cSpecSeqNo
            // prefix must sit next to each other, because a group ends at the first item that
            // differs.
            SortPtaskSan1Sort2 cmpSanFun = new SortPtaskSan1Sort2();

            // 65세이상인 보호자는 검체검사와 영상진단 제한 없음
            if ( cBohoAge == 'Y' )
                return 0;

            // Starts empty so that the first item always opens a new group and loads nInOutDays, nFreq
            // and nRtn.
            sDiv2 = "";
            // 검체 1 + 2를 검체 소분류코드순으로 정렬.
            Array.Sort(sPrmTaskArr, 0, nTaskCnt, cmpSanFun);

            // The flags are reset again at every group start, so these assignments only cover the
            // first group.
            cChkBa = 'Y';
            cChkJung = 'Y';
            cChkDo = 'Y';

            nTotFreq = 0;
            sNewDivCd = "";

            // The first item is read without a length check, so the array must hold at least one
            // item.
            i = 0;
            sWkTask = sPrmTaskArr[i];
            // Each pass of this outer loop handles one group. It runs a counting pass, then an
            // action pass over the same items, and leaves i on the first item of the next group.
            do
            {
                // k marks where the group starts so the action pass can rewind to it after the
                // counting pass has moved i to the end.
                k = i;

                // All totals are cleared for each group, so limits are never compared against
                // counts carried over from an earlier group.
                nTotFreq = 0;
                nJung = 0;
                nBa = 0;
                nDo = 0;
                nRtnJung = 0;
                nRtnBa = 0;
                nRtnDo = 0;

                // A new cSpecSeqNo prefix opens a group. Only then are nInOutDays, nRtn and nFreq
                // reloaded, and these three stay fixed for both passes over the group.
                if (TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, sDiv2, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sDiv2, sWkTask.sItem.cSpecSeqNo, 5);
                    // nInOutDays is the group-wide ceiling on nTotFreq, and it also serves as the
                    // default nFreq.
                    nInOutDays = tr_Expert_ge_inoutday(sWkTask.sItem.cSpecSeqNo);

                    // nRtn picks the branch taken for each item in the action pass. For 2, 4 and 6
                    // it also picks the argument used to fetch the allowed count nFreq.
                    nRtn = tr_expert_jinchal_age_check(sWkTask);
                    if (nRtn == 2)
                    {
                        // For example, nRtn 2 asks tr_expert_injung_uninjung_age_cnt with 1 and
                        // "I". If that returns 3, at most 3 counted visits of the matching kind
                        // pass before the excess handling starts.
                        nFreq = tr_expert_injung_uninjung_age_cnt(sWkTask, 1, "I");
                    }
                    else if (nRtn == 4)
                    {
                        nFreq = tr_expert_injung_uninjung_age_cnt(sWkTask, 3, "I");
                    }
                    else if (nRtn == 6)
                    {
                        nFreq = tr_expert_injung_uninjung_age_cnt(sWkTask, 6, "I");
                    }
                    else
                    {
                        nFreq = nInOutDays;
                    }

                    // If the count lookup fails, the limit falls back to the stay-derived count,
                    // so nFreq always holds a usable number.
                    if (nFreq == EXIT_ERR)
                        nFreq = nInOutDays;

                    // Clearing the flags here keeps one group's fDdMqtyExecFreq values from
                    // affecting the next group's choice between an adjustment and code changes.
                    cChkBa = 'Y';
                    cChkJung = 'Y';
                    cChkDo = 'Y';
                }//end if (TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, sDiv2, 5) != 0)

                // Counting pass: it sums frequencies by kind and sets the flags. It runs only
                // while the rule number still matches, so items of another rule end the group as
                // well.
                do
                {//rule+sandiv+division

                    // Only codes that are eight characters once spaces are removed are sorted into
                    // a kind. Items with other lengths still add to nTotFreq below.
                    if (TrFuncs.LenX(sWkTask.sItem.cDivCd.Replace(" ", "")) == 8)//처방코드
                    {
                        // Character 2 ('1' or '2') picks which of the paired counters is used, and
                        // character 5 ('1', '7', '6') picks the kind.
                        if (sWkTask.sItem.cDivCd[2] == '1' && sWkTask.sItem.cDivCd[5] == '1')
                        {
                            nJung += (int)sWkTask.sItem.lMdcnExecFreq;//진찰횟수

                            // One item with a daily quantity other than 1 is enough to turn the
                            // flag to 'N' for the whole group.
                            if (cChkJung != 'N' && sWkTask.sItem.fDdMqtyExecFreq != 1)
                                cChkJung = 'N';

                        }
                        else if (sWkTask.sItem.cDivCd[2] == '2' && sWkTask.sItem.cDivCd[5] == '1')
                        {
                            nRtnJung += (int)sWkTask.sItem.lMdcnExecFreq;//진찰횟수

                            if (cChkJung != 'N' && sWkTask.sItem.fDdMqtyExecFreq != 1)
                                cChkJung = 'N';
                        }
                        else if (sWkTask.sItem.cDivCd[2] == '1' && sWkTask.sItem.cDivCd[5] == '7')
                        {
                            nBa += (int)sWkTask.sItem.lMdcnExecFreq;
                            if (cChkBa != 'N' && sWkTask.sItem.fDdMqtyExecFreq != 1)
                                cChkBa = 'N';
                        }
                        else if (sWkTask.sItem.cDivCd[2] == '2' && sWkTask.sItem.cDivCd[5] == '7')
                        {
                            nRtnBa += (int)sWkTask.sItem.lMdcnExecFreq;
                            if (cChkBa != 'N' && sWkTask.sItem.fDdMqtyExecFreq != 1)
                                cChkBa = 'N';
                        }
                        else if (sWkTask.sItem.cDivCd[2] == '1' && sWkTask.sItem.cDivCd[5] == '6')
                        {
                            nDo += (int)sWkTask.sItem.lMdcnExecFreq;
                            if (cChkDo != 'N' && sWkTask.sItem.fDdMqtyExecFreq != 1)
                                cChkDo = 'N';
                        }
                        else if (sWkTask.sItem.cDivCd[2] == '2' && sWkTask.sItem.cDivCd[5] == '6')
                        {
                            nRtnDo += (int)sWkTask.sItem.lMdcnExecFreq;
                            if (cChkDo != 'N' && sWkTask.sItem.fDdMqtyExecFreq != 1)
                                cChkDo = 'N';
                        }
                    }

                    // nTotFreq is reset per group but not per kind, so it holds the group's total
                    // and is compared with that group's nInOutDays.
                    nTotFreq += (int)sWkTask.sItem.lMdcnExecFreq;

                    // Reaching the end leaves i equal to Length, which later ends the outer loop
                    // through its i < Length test.
                    i++;
                    if (i >= sPrmTaskArr.Length)
                        break;
                    sWkTask = sPrmTaskArr[i];

                } while(TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) == 0 
                    && TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, sDiv2, 5) == 0);//rule+sandiv+division

                // Rewinds to the group's first item so the action pass sees the same items in the
                // same order.
                i = k;
                sWkTask = sPrmTaskArr[i];

                // Action pass: it runs the same group again and decides, item by item, whether to
                // recode it, add an adjustment, send a message or leave it alone.
                do
                {//rule+sandiv

                    // Items with a zero or negative product of lMdcnExecFreq and fDdMqtyExecFreq
                    // are stepped over without any action. In C#, continue in a do-while jumps to
                    // the loop test, which then checks the newly loaded item.
                    if (sWkTask.sItem.lMdcnExecFreq*sWkTask.sItem.fDdMqtyExecFreq <= 0)
                    {
                        i++;
                        if (i >= sPrmTaskArr.Length)
                            break;
                        sWkTask = sPrmTaskArr[i];
                        continue;
                    }

                    // Unlike the counting pass, this test does not check the code length first, so
                    // every item that reaches it must have a cDivCd of at least six characters.
                    if (sWkTask.sItem.cDivCd[5] == '1')//점수코드의 6째 자리가 진찰료
                    {
                        // With nRtn 1, items of the '1' kind are left unchanged and the pass moves
                        // on.
                        if (nRtn == 1)
                        {
                            i++;
                            if (i >= sPrmTaskArr.Length)
                                break;
                            sWkTask = sPrmTaskArr[i];
                            continue;
                        }
                        else if (nRtn == 2)
                        {
                            // The group-wide ceiling is checked before the per-kind limit. When
                            // nTotFreq exceeds nInOutDays, every qualifying item of this kind gets
                            // the 01010104 adjustment and the excess scans are not run.
                            if (nTotFreq > nInOutDays)
                            {
                                tr_expert_jrnae_jojung_insert(sWkTask, "01010104", "B", "X");
                            }
                            else if (nJung + nRtnJung > nFreq)
                            {
                                // If any '1'-kind item has a daily quantity other than 1, the
                                // excess is not split across items; the current item gets one
                                // 01010102 adjustment.
                                if (cChkJung != 'Y')
                                {
                                    tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                }
                                else
                                {
                                    int nCntJung;
                                    // Both excess scans start from the current item i, not from
                                    // the group start k. Each '1'-kind item reached by this pass
                                    // repeats the scans with nChkCnt worked out again from the
                                    // group totals.
                                    j = i;
                                    sChkTask = sPrmTaskArr[j];

                                    nCntJung = nJung + nRtnJung;

                                    // Example: nJung 1, nRtnJung 3 and nFreq 2 give nChkCnt 2. A
                                    // cDivCd[2] == '2' item with frequency 3 is more than that, so
                                    // the current item gets 01010102 and nChkCnt falls to -1,
                                    // which ends the scan.
                                    nChkCnt = nCntJung - nFreq;

                                    // 먼저 가야표 진찰료를 순차적으로 처리한다.
                                    do {
                                        // The cDivCd[2] == '2' items are consumed first. Only the
                                        // excess they do not cover reaches the cDivCd[2] == '1'
                                        // items in the second scan.
                                        if (sChkTask.sItem.cDivCd[2] == '2' 
                                            && sChkTask.sItem.cDivCd[5] == '1' )
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            // When the remaining excess is smaller than the item's
                                            // frequency, the item is not recoded. An adjustment is
                                            // recorded against the current item sWkTask instead.
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq) {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "7");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }else {
                                                // When the item's whole frequency fits inside the
                                                // excess, sChkTask itself is recoded: position 6
                                                // becomes "7", with code 01010103.
                                                tr_expert_change_code(sChkTask, 6, "7", "01010103", "B", "X" );
                                            }

                                            // nCnt is subtracted in full even after a partial
                                            // case, so nChkCnt can go below zero. Any value of
                                            // zero or less stops both scans.
                                            nChkCnt -= nCnt;
                                        }

                                        // The first scan stops as soon as the excess is used up,
                                        // or at the end of the array or the group.
                                        if (nChkCnt <= 0)
                                            break;

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while (TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5) == 0);

                                    // 남은 횟수는 나이키표의 항목을 처리한다
                                    j = i;
                                    // The second scan starts again at the current item, not where
                                    // the first scan stopped, so items before the stop point are
                                    // looked at again.
                                    sChkTask = sPrmTaskArr[j];
                                    do
                                    {
                                        // The test comes first because the first scan may already
                                        // have used up the whole excess, and then the second scan
                                        // does nothing.
                                        if (nChkCnt <= 0)
                                            break;

                                        // Second scan: only cDivCd[2] == '1' items of the '1'
                                        // kind, with the same partial-or-whole rule as the first
                                        // scan.
                                        if (sChkTask.sItem.cDivCd[2] == '1'
                                            && sChkTask.sItem.cDivCd[5] == '1')
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "7");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }else {
                                                tr_expert_change_code(sChkTask, 6, "7",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while (TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5) == 0);
                                }
                            }
                        }
                        else if (nRtn == 3)
                        {
                            // For nRtn 3, every '1'-kind item is recoded to "7" at position 6,
                            // without any counting.
                            tr_expert_change_code(sWkTask, 6, "7", "01010103", "B", "X" );
                        }
                        else if (nRtn == 4)
                        {
                            // For nRtn 4, every '1'-kind item gets a 01010102 adjustment, with no
                            // comparison against nFreq.
                            tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                        }
                        else if (nRtn == 5)
                        {
                            // For nRtn 5 the recoding is the same as for nRtn 3.
                            tr_expert_change_code(sWkTask, 6, "7", "01010103", "B", "X" );
                        }
                        else if (nRtn == 6)
                        {
                            // nRtn 6 adjusts every '1'-kind item in the same way as nRtn 4.
                            tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                        }
                        else
                        {
                            // Any nRtn outside 1 to 6 recodes the item to "0" at position 6.
                            tr_expert_change_code(sWkTask, 6, "0", "01010103", "B", "X" );
                        }
                    }//end if (sWkTask.sItem.cDivCd[5] == '1')
                    else if (sWkTask.sItem.cDivCd[5] == '7')//점수코드의 6째 자리가 검체
                    {
                        // For the '7' kind under nRtn 1, the item is recoded back to "1" with its
                        // own code 01010110.
                        if (nRtn == 1)
                        {
                            tr_expert_change_code(sWkTask, 6, "1", "01010110", "B", "X" );
                        }
                        else if (nRtn == 2)
                        {
                            // As in the '1' branch, the ceiling on nTotFreq comes first. Here the
                            // adjustment code is 01010102 rather than 01010104.
                            if (nTotFreq > nInOutDays)
                            {
                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                            }
                            else if (nBa + nRtnBa > nFreq)
                            {
                                // The decision uses cChkBa, which was filled only from '7'-kind
                                // items in the counting pass.
                                if (cChkBa != 'Y')
                                {
                                    tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                }
                                else
                                {
                                    int nCntBa;
                                    j = i;
                                    sChkTask = sPrmTaskArr[j];

                                    nCntBa = nBa + nRtnBa;

                                    // Example: nBa 2, nRtnBa 2 and nFreq 3 give nChkCnt 1. The
                                    // first cDivCd[2] == '1' item with frequency 1 is recoded to
                                    // "1", nChkCnt reaches 0, and the second scan does nothing.
                                    nChkCnt = nCntBa - nFreq;

                                    // 먼저 나이키표 검체를 순차적으로 처리한다.
                                    do
                                    {
                                        // For the '7' kind under nRtn 2, the order is reversed
                                        // from the '1' kind: cDivCd[2] == '1' items are consumed
                                        // first, then cDivCd[2] == '2' items.
                                        if (sChkTask.sItem.cDivCd[2] == '1'
                                            && sChkTask.sItem.cDivCd[5] == '7')
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            // The partial case again adds an adjustment to
                                            // sWkTask. The whole case recodes sChkTask's position
                                            // 6 to "1".
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "1");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "1",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        // The loop stops when the excess is used up, so later
                                        // items keep their codes.
                                        if (nChkCnt <= 0)
                                            break;

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while(TrFuncs.StrNCmp(sDiv2, 
                                        sChkTask.sItem.cSpecSeqNo, 5) == 0);

                                    // 남은 횟수는 가야표의 항목을 처리한다
                                    j = i;
                                    // The second scan restarts from the current item and covers
                                    // the cDivCd[2] == '2' items that the first scan passed over.
                                    sChkTask = sPrmTaskArr[j];
                                    do
                                    {
                                        if (nChkCnt <= 0)
                                            break;

                                        if (sChkTask.sItem.cDivCd[2] == '2'
                                            && sChkTask.sItem.cDivCd[5] == '7')
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            // In this partial case sNewDivCd is not cleared before
                                            // StrNCpy, unlike the other scans.
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "1");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "1",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while (TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5) == 0);
                                }
                            }
                        }
                        else if (nRtn == 3)
                        {
                            // Under nRtn 3, '7'-kind items are left unchanged, as the '1' kind is
                            // under nRtn 1.
                            i++;
                            if (i >= sPrmTaskArr.Length)
                                break;
                            sWkTask = sPrmTaskArr[i];
                            continue;
                        }
                        else if (nRtn == 4)
                        {
                            // nRtn 4 applies the same ceiling-then-limit order as nRtn 2, and both
                            // of its adjustments use 01010102.
                            if (nTotFreq > nInOutDays)
                            {
                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                            }
                            else if (nBa + nRtnBa > nFreq)
                            {
                                if (cChkBa != 'Y')
                                {
                                    tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                }
                                else
                                {
                                    int nCntBa;
                                    j = i;
                                    sChkTask = sPrmTaskArr[j];

                                    nCntBa = nBa + nRtnBa;
                                    // Example: nBa 1, nRtnBa 2 and nFreq 1 give nChkCnt 2. Two
                                    // cDivCd[2] == '2' items of frequency 1 are each recoded to
                                    // "6", which uses up the excess before any cDivCd[2] == '1'
                                    // item is reached.
                                    nChkCnt = nCntBa - nFreq;

                                    // 먼저 가야표 검체를 순차적으로 처리한다.
                                    do
                                    {
                                        // Under nRtn 4, the cDivCd[2] == '2' items go first and
                                        // the replacement at position 6 is "6". This is the
                                        // reverse of the nRtn 2 order.
                                        if (sChkTask.sItem.cDivCd[2] == '2'
                                            && sChkTask.sItem.cDivCd[5] == '7')
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "6");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "6",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        if (nChkCnt <= 0)
                                            break;

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while(TrFuncs.StrNCmp(sDiv2, 
                                        sChkTask.sItem.cSpecSeqNo, 5) == 0);

                                    // 남은 횟수는 나이키표의 항목을 처리한다
                                    j = i;
                                    sChkTask = sPrmTaskArr[j];
                                    do
                                    {
                                        if (nChkCnt <= 0)
                                            break;

                                        // This last scan covers the cDivCd[2] == '1' '7'-kind
                                        // items and only runs if excess is left.
                                        if (sChkTask.sItem.cDivCd[2] == '1'
                                            && sChkTask.sItem.cDivCd[5] == '7')
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "6");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "6",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while (TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5) == 0);
                                }
                            }
                        }
                        else if (nRtn == 5)
                        {
                            // For nRtn 5, '7'-kind items are recoded to "6" without counting.
                            tr_expert_change_code(sWkTask, 6, "6", "01010103", "B", "X" );
                        }
                        else if (nRtn == 6)
                        {
                            // For nRtn 6, every '7'-kind item gets a 01010102 adjustment.
                            tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                        }
                        else
                        {
                            // For an unmatched nRtn, '7'-kind items are recoded to "6", the same
                            // as nRtn 5.
                            tr_expert_change_code(sWkTask, 6, "6", "01010103", "B", "X" );
                        }
                    }//end if (sWkTask.sItem.cDivCd[5] == '7')
                    else
                    {
                        // This branch takes every code whose sixth character is neither '1' nor
                        // '7'. That includes the '6' kind counted as nDo/nRtnDo and any other
                        // character, and all of them share the nRtn routing below.
                        if (nRtn == 1)
                        {
                            // nRtn 1 recodes these items to "1".
                            tr_expert_change_code(sWkTask, 6, "1", "01010103", "B", "X" );
                        }
                        else if (nRtn == 2)
                        {
                            // nRtn 2 adjusts every such item without comparing it to a limit.
                            tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                        }
                        else if (nRtn == 3)
                        {
                            // nRtn 3 recodes these items to "7".
                            tr_expert_change_code(sWkTask, 6, "7", "01010103", "B", "X" );
                        }
                        else if (nRtn == 4)
                        {
                            // Under nRtn 4 the ceiling and the limit are applied to this branch,
                            // and the limit uses the '6'-kind totals.
                            if (nTotFreq > nInOutDays)
                            {
                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                            }
                            else if (nDo + nRtnDo > nFreq)
                            {
                                // cChkDo reflects only '6'-kind items. An item of this branch with
                                // any other sixth character still reaches this test and is handled
                                // with the '6'-kind totals.
                                if (cChkDo != 'Y') {
                                    tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                }else {
                                    int nCntDo;

                                    j = i;
                                    sChkTask = sPrmTaskArr[j];

                                    nCntDo = nDo + nRtnDo;
                                    // Example: nDo 3, nRtnDo 0 and nFreq 1 give nChkCnt 2.
                                    // cDivCd[2] == '1' items are consumed first and recoded to "7"
                                    // while their frequency fits in the excess.
                                    nChkCnt = nCntDo - nFreq;
                                    do {
                                        // Only cDivCd[2] == '1' '6'-kind items qualify in this
                                        // first scan. Other codes in the branch are stepped over.
                                        if (sChkTask.sItem.cDivCd[2] == '1' && 
                                            sChkTask.sItem.cDivCd[5] == '6') {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "7");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "7",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        if (nChkCnt <= 0)
                                            break;

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while(TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5)
                                        == 0);

                                    // The second scan takes cDivCd[2] == '2' '6'-kind items for
                                    // any excess that is left.
                                    j = i;
                                    sChkTask = sPrmTaskArr[j];
                                    do {
                                        if (nChkCnt <= 0)
                                            break;

                                        if (sChkTask.sItem.cDivCd[2] == '2' &&
                                            sChkTask.sItem.cDivCd[5] == '6') {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "7");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "7",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while(TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5)
                                        == 0);
                                }
                            }
                        }
                        else if (nRtn == 5)
                        {
                            // Under nRtn 5, items of this branch are left unchanged.
                            i++;
                            if (i >= sPrmTaskArr.Length)
                                break;
                            sWkTask = sPrmTaskArr[i];
                            continue;
                        }
                        else if (nRtn == 6)
                        {
                            // Under nRtn 6, going over the ceiling produces a message through
                            // tr_expert_jrnae_msg with 01010117, not an adjustment. The per-kind
                            // limit handling follows only when the ceiling holds.
                            if (nTotFreq > nInOutDays)
                            {
                                tr_expert_jrnae_msg(sWkTask, "01010117", "X", '1');
                            }
                            else if (nDo + nRtnDo > nFreq)
                            {
                                if (cChkDo != 'Y') {
                                    tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                }else {
                                    int nCntDo;

                                    j = i;
                                    sChkTask = sPrmTaskArr[j];

                                    nCntDo = nDo + nRtnDo;
                                    // The excess scans for nRtn 6 take cDivCd[2] == '2' items
                                    // first and recode position 6 to "0".
                                    nChkCnt = nCntDo - nFreq;
                                    do {
                                        if (sChkTask.sItem.cDivCd[2] == '2'
                                            && sChkTask.sItem.cDivCd[5] == '6')
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "0");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "0",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        if (nChkCnt <= 0)
                                            break;

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while(TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5)
                                        == 0);

                                    j = i;
                                    sChkTask = sPrmTaskArr[j];
                                    do {
                                        if (nChkCnt <= 0)
                                            break;

                                        // The remaining excess goes to cDivCd[2] == '1' '6'-kind
                                        // items, also recoded to "0".
                                        if (sChkTask.sItem.cDivCd[2] == '1'
                                            && sChkTask.sItem.cDivCd[5] == '6')
                                        {
                                            nCnt = (int)sChkTask.sItem.lMdcnExecFreq;
                                            if (nChkCnt < sChkTask.sItem.lMdcnExecFreq)
                                            {
                                                sNewDivCd = "";
                                                TrFuncs.StrNCpy(ref sNewDivCd, sChkTask.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref sNewDivCd, "0");
                                                TrFuncs.StrNCat(ref sNewDivCd, TrFuncs.MidX(sChkTask.sItem.cDivCd, 7), 2);
                                                tr_expert_jrnae_jojung_insert(sWkTask, "01010102", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_change_code(sChkTask, 6, "0",
                                                    "01010103", "B", "X");
                                            }

                                            nChkCnt -= nCnt;
                                        }

                                        j++;
                                        if (j >= sPrmTaskArr.Length)
                                            break;
                                        sChkTask = sPrmTaskArr[j];
                                    } while(TrFuncs.StrNCmp(sDiv2, sChkTask.sItem.cSpecSeqNo, 5)
                                        == 0);
                                }
                            }
                        }
                        else
                        {
                            // An unmatched nRtn recodes these items to "0" with code 01010118.
                            tr_expert_change_code(sWkTask, 6, "0", "01010118", "B", "X" );
                        }
                    }
                    // Shared step to the next item. The loop goes on only while the rule number
                    // and the cSpecSeqNo prefix still match, so i stops on the next group's first
                    // item.
                    i++;
                    if (i >= sPrmTaskArr.Length)
                        break;

                    sWkTask = sPrmTaskArr[i];
                } while (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) == 0 &&
                        TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, sDiv2, 5) == 0);			// 구분자

            } while (i < sPrmTaskArr.Length &&						// 확장형태규칙 처리를 위한 추가
                     TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) == 0);

            // Every path through this check returns 0. Its effects are the adjustments, recodings
            // and messages recorded along the way.
            return 0;
        }

        //#############################################################################
        // 적용규칙 : 투약및 조제료 체크
        //#############################################################################
        private int tr_expert_check_0102010001(S_TASK[] sPrmTaskArr)
        {
            // nChkYak holds the group's class from 1 to 6, set when the group starts. nHoliCnt,
            // nNumOfDays and nBalFreq are the limits it is checked against. n_s_task is the index
            // of the group's first item.
            int nChkYak, nHoliCnt, nBalFreq, nNumOfDays, n_s_task, i;
            char cClauseCls, chkHoli, cHospType;
            // cHospJang holds the int returned by tr_expert_get_hosp_dept and is compared as a
            // number.
            int cHospJang;

            // nJung and nYak are doubles because classes 2, 5 and 6 add fDdMqtyExecFreq ×
            // lMdcnExecFreq products rather than whole frequencies.
            double nJung, nYak;
            string strFrom, strEnd;
            S_TASK sWkTask, sPrSaveTask;
            String sDiv2 = "".PadRight(5);

            // For iUseGubun 3 or 5 the check returns before it reads any item.
            if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 5)
                return 0;   //인프라와 알파에서는 빠져나가게한다

            // sDiv2 starts empty so the first item fails the group test, and nChkYak 0 makes sure
            // nothing is evaluated before a group has been read.
            nChkYak = 0; nJung = 0; nYak = 0; sDiv2 = ""; strFrom = ""; strEnd = "";
            nHoliCnt = 0; nNumOfDays = 0; nBalFreq = 0;
            chkHoli = ' ';

            // The sort is optional and may change nTaskCnt through ref. Grouping only works if
            // items with the same prefix are next to each other.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            n_s_task = 0;
            i = 0;
            // The first item is read without a length check, so the array must hold at least one
            // item.
            sWkTask = sPrmTaskArr[i];   // 1개 item
            sPrSaveTask = sPrmTaskArr[n_s_task];

            // One loop does both jobs: it adds up the current group's items and, at each group
            // boundary, judges the group that just ended before starting the next.
            while (true)
            {
                // A change of rule or prefix marks a boundary. The block first evaluates the group
                // just finished, using the old sDiv2, n_s_task and totals, then sets up the new
                // group.
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0 || 
                    TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, sDiv2, 5) != 0)
                {
                    // Only classes 4, 5 and 6 are evaluated. Classes 1 and 3 act on each item as
                    // it arrives, and class 2 only adds to the totals.
                    if (nChkYak == 4)
                    {
                        // Class 4 compares the group's combined frequency with the holiday count
                        // from tr_expert_holi_cnt. For example, nJung 2 and nYak 2 against
                        // nHoliCnt 3 takes this branch.
                        if (nJung + nYak > nHoliCnt)
                        {
                            // Going over that count is passed to tr_expert_jrnae_apit_rtn for the
                            // whole group, starting at its first index n_s_task, with "ALL" and
                            // code 01020102.
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, n_s_task, sDiv2, "ALL", "A", 0,
                                "01020102", "B", "X");
                        }
                        else if (nJung > nNumOfDays)
                        {
                            // The walk starts from the group's saved first item and stops at the
                            // first item whose rule or prefix differs, or at the array end. Only
                            // cDivCd[2] == '1' items get 01020103.
                            while (TrFuncs.StrNCmp(sPrSaveTask.cRuleNo, strRuleNum, 10) == 0
                                && TrFuncs.StrNCmp(sPrSaveTask.sItem.cSpecSeqNo, sDiv2, 5) == 0)
                            {
                                if (sPrSaveTask.sItem.cDivCd[2] == '1')
                                    tr_expert_jrnae_jojung_insert(sPrSaveTask, "01020103", "B", "X");
                                // n_s_task moves forward during the walk. This is harmless because
                                // it is reset to i when the next group starts.
                                n_s_task++;
                                if (n_s_task >= sPrmTaskArr.Length)
                                    break;
                                sPrSaveTask = sPrmTaskArr[n_s_task];
                            }
                        }
                    }
                    else if (nChkYak > 4)
                    {
                        if (nJung > 0)
                        {
                            // Counted items over nNumOfDays are adjusted individually with
                            // 01020103. The combined test below is reached only when that count
                            // holds.
                            if (nJung > nNumOfDays)
                            {
                                while (TrFuncs.StrNCmp(sPrSaveTask.cRuleNo, 
                                    strRuleNum, 10) == 0
                                    && TrFuncs.StrNCmp(sPrSaveTask.sItem.cSpecSeqNo,
                                    sDiv2, 5) == 0)
                                {
                                    if (sPrSaveTask.sItem.cDivCd[2] == '1')
                                    {
                                        tr_expert_jrnae_jojung_insert(sPrSaveTask
                                            , "01020103", "B", "X");
                                    }
                                    n_s_task++;
                                    if (n_s_task >= sPrmTaskArr.Length)
                                        break;
                                    sPrSaveTask = sPrmTaskArr[n_s_task];
                                }
                            }
                            else if (nJung + nYak > nNumOfDays + nBalFreq)
                            {
                                // Example: nNumOfDays 3 and nBalFreq 2 give a limit of 5. nJung 2
                                // plus nYak 4 makes 6, so every item in the group, of either kind,
                                // gets 01020102.
                                while (TrFuncs.StrNCmp(sPrSaveTask.cRuleNo, strRuleNum, 10) == 0
                                    && TrFuncs.StrNCmp(sPrSaveTask.sItem.cSpecSeqNo,
                                    sDiv2, 5) == 0)
                                {
                                    tr_expert_jrnae_jojung_insert(sPrSaveTask, "01020102", "B", "X");
                                    n_s_task++;
                                    if (n_s_task >= sPrmTaskArr.Length)
                                        break;
                                    sPrSaveTask = sPrmTaskArr[n_s_task];
                                }
                            }
                        }
                        else if (nYak > nNumOfDays + nBalFreq)
                        {
                            // With no counted items, the other items are checked against the same
                            // limit, and going over it is reported for the whole group through
                            // tr_expert_jrnae_apit_rtn.
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, n_s_task, sDiv2, "ALL",
                                "A", 0, "01020102", "B", "X");
                        }
                    }

                    // The loop ends after the last group is evaluated. This happens when i is past
                    // the end, the next item has an empty rule number, or the next item belongs to
                    // another rule.
                    if (i >= sPrmTaskArr.Length || sWkTask.cRuleNo.Length == 0 || 
                        TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // The new prefix is stored only after the evaluation above, because that
                    // evaluation's walks compare items against the old sDiv2.
                    TrFuncs.StrNCpy(ref sDiv2, sWkTask.sItem.cSpecSeqNo, 5);	// 소분류
                    n_s_task = i;
                    sPrSaveTask = sWkTask;
                    // The totals restart for every group, while nBalFreq, nNumOfDays and nHoliCnt
                    // are only set again by the class branches that use them.
                    nJung = 0; nYak = 0;

                    // The group class depends on the clause type, the holiday count and its
                    // chkHoli flag, all fetched from the group's first item.
                    cClauseCls = tr_Expert_ge_clause_cls(sWkTask.sItem.cSpecSeqNo);	// 약품 종류
                    nHoliCnt = tr_expert_holi_cnt(sWkTask, ref chkHoli);		// 약조제 중 공휴일이 몇번 있는지
                    // The start and end dates are filled through ref parameters.
                    tr_Expert_ge_get_from_end_date(sWkTask.sItem, ref strFrom, ref strEnd);	// 투약 시작/종료일자

                    // Clause class '1' splits on chkHoli alone: 1 when it is not 'Y' and 2 when it
                    // is. The holiday count is ignored here.
                    if (cClauseCls == '1')
                    {
                        if (chkHoli != 'Y')
                            nChkYak = 1;
                        else
                            nChkYak = 2;
                    }
                    else if (nHoliCnt == 0)
                    {
                        // With no holidays and another clause class, the group is class 3 and each
                        // item is recoded as it arrives.
                        nChkYak = 3;
                    }
                    else
                    {
                        cHospType = tr_expert_get_hosp_type(sWkTask);
                        cHospJang = tr_expert_get_hosp_dept(sWkTask);

                        // Hospital types '1' and '4' always give class 5. Types '2' and '3' give
                        // class 6 only when the department value is at least 2; otherwise they
                        // fall to class 4.
                        if (cHospType == '1' || cHospType == '4')
                        {
                            nChkYak = 5;
                            nNumOfDays = tr_expert_jin_holi_cnt(sWkTask, "2".ToCharArray(), 
                                ref nBalFreq);
                            // nBalFreq receives a total through ref and then has nNumOfDays taken
                            // off. For example, 3 days and an out-value of 5 leave nBalFreq 2, and
                            // the limit nNumOfDays + nBalFreq is back to 5.
                            nBalFreq -= nNumOfDays;
                        }
                        else if ((cHospType == '2' || cHospType == '3') && cHospJang >= 2)
                        {
                            nChkYak = 6;
                            nNumOfDays = tr_expert_jin_holi_cnt(sWkTask, "2".ToCharArray(),
                                ref nBalFreq);
                            nBalFreq -= nNumOfDays;
                        }
                        else
                        {
                            // Class 4 asks tr_expert_jin_holi_cnt with "1" instead of "2", and
                            // nNumOfDays is not taken off nBalFreq.
                            nChkYak = 4;
                            nNumOfDays = tr_expert_jin_holi_cnt(sWkTask, "1".ToCharArray(),
                                ref nBalFreq);
                        }
                        // The result is clamped so a day count larger than the returned total can
                        // never make the class 5/6 limit smaller than nNumOfDays.
                        if (nBalFreq < 0) nBalFreq = 0;
                    }
                }//end if

                // Items whose product of daily quantity and frequency is not positive are ignored
                // for both recoding and totals.
                if (sWkTask.sItem.fDdMqtyExecFreq *
                    sWkTask.sItem.lMdcnExecFreq > 0)
                {
                    // Classes 1 and 3 recode each item at position 7 to "00" with 01020101 as it
                    // is met, so nothing is left for the boundary evaluation.
                    if (nChkYak == 1)
                    {
                        tr_expert_change_code(sWkTask, 7, "00", "01020101", "B", "X" );
                    }
                    else if (nChkYak == 3)
                    {
                        tr_expert_change_code(sWkTask, 7, "00", "01020101", "B", "X" );
                    }
                    else if (nChkYak == 4)
                    {
                        // Class 4 adds bare frequencies, with no daily quantity factor, and splits
                        // them by cDivCd[2] into nJung and nYak.
                        if (sWkTask.sItem.cDivCd[2] == '1')
                        {
                            nJung = nJung + sWkTask.sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            nYak = nYak + sWkTask.sItem.lMdcnExecFreq;
                        }
                    }//end nChkYak
                    else
                    {
                        // Classes 2, 5 and 6 weight each frequency by fDdMqtyExecFreq. For
                        // example, a daily quantity of 2 and a frequency of 3 add 6.
                        if (sWkTask.sItem.cDivCd[2] == '1')
                        {
                            nJung = nJung + (sWkTask.sItem.fDdMqtyExecFreq *
                                sWkTask.sItem.lMdcnExecFreq);
                        }
                        else
                        {
                            nYak = nYak + (sWkTask.sItem.fDdMqtyExecFreq *
                                sWkTask.sItem.lMdcnExecFreq);
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    sWkTask = new S_TASK();
                else
                    sWkTask = sPrmTaskArr[i];
            }//end while
            // Every path through this check returns 0. Its effects are the adjustments and
            // recodings recorded along the way.
            return 0;
        }
    }
}
