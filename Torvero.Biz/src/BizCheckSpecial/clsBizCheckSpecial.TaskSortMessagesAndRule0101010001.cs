/*
 * Sorts, scans and adjusts arrays of S_TASK records, ending in a grouped check that passes each
 * line on to an adjustment routine. A recursive in-place quicksort orders a range by a key and
 * direction chosen by a selector code. Three walkers start at a given index and visit only the
 * contiguous run of tasks whose first ten cRuleNo characters match the starting task; for tasks
 * that pass sequence-number and item-code filters, they either emit messages or spend an allowance
 * and adjust the overflow. One routine splits a task into an adjustment plus two logged
 * replacement records, appending to clJojLog and nSujin_JojCnt. tr_expert_check_0101010001 sorts
 * the tasks, groups them by spec sequence number within strRuleNum, counts each group, and then
 * sends each line to a direct adjustment or to one of two helpers that choose an "I" or "B" kind.
 */
using System;
using System.Windows.Forms;
using TankSecurity;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Sorts sPrmTask[iMin..iMax], both ends inclusive, in place using a partition scheme whose
        /// pivot is the first element of the range. iGubn picks the key and direction: 1 and any
        /// unlisted value sort ascending by lSubtaskSeqNo; 2 ascending by the first five characters
        /// of cSpecSeqNo; 3 descending by cDivCd; 4 descending by fDdMqtyExecFreq; 5 ascending by
        /// cDivCd; 6 descending by cMedcEftDivNo; 7 ascending by cMedcEftDivNo; 8 ascending by
        /// cMprscGrantNo. Each case recurses with its own code, so the key stays fixed for the
        /// whole sort.
        /// </summary>
        private void tr_expert_task_sort(S_TASK[] sPrmTask, int iMin, int iMax, int iGubn)
        {
            S_TASK   x, y;
            int      i, j;

            switch(iGubn)
            {
            case 1:
            default:

                // A range of zero or one element is left as it is. This test also ends the
                // recursion when j - 1 falls below iMin or j + 1 passes iMax.
                if(iMin < iMax)
                {
                    // The first element is the pivot. j starts one past the end because the
                    // right-hand scan decrements it before reading.
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            // i moves right past elements that belong left of the pivot, here
                            // those not greater than it. The i < iMax test stops i on the last
                            // slot even if every element qualifies, so it never reads beyond iMax.
                            i+= 1 ;
                            if (!(sPrmTask[i].lSubtaskSeqNo <= x.lSubtaskSeqNo) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            // j moves left past elements not smaller than the pivot. The j > iMin
                            // test stops j on the pivot slot at the latest, so it never reads
                            // below iMin.
                            if (!(sPrmTask[--j].lSubtaskSeqNo >= x.lSubtaskSeqNo) || !(j > iMin))
                                break ;
                        }while(true);
                        // When both scans stop before crossing, each holds an element on the wrong
                        // side, and swapping them grows both partitions. Once the scans cross, no
                        // swap is made and the outer loop ends.
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    // j now marks the last slot of the left partition, so swapping the pivot into
                    // it puts the pivot in its final place. Trace for keys 3,1,2: i stops at 2 on
                    // the bound, j stops at 2, no swap is made, the pivot swap gives 2,1,3, and
                    // then the range 0..1 becomes 1,2.
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    // Recursion depth follows the split sizes. Because the pivot is always the
                    // first element, an input already in order splits off only one element per
                    // level, so depth grows with the range length.
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 1);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 1);

                }

                break;

            case 2:

                if(iMin < iMax)
                {
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            i+= 1 ;
                            // Only the first five characters, compared through StrNCmp, decide the
                            // order in this case.
                            if (!(TrFuncs.StrNCmp(sPrmTask[i].sItem.cSpecSeqNo,x.sItem.cSpecSeqNo,5) <= 0) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            if (!(TrFuncs.StrNCmp(sPrmTask[--j].sItem.cSpecSeqNo,x.sItem.cSpecSeqNo,5) >= 0) || !(j > iMin))
                                break ;
                        }while(true);
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 2);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 2);

                }

                break;

            case 3:

                if(iMin < iMax)
                {
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            i+= 1 ;
                            // The comparisons here are the reverse of case 1. i skips elements
                            // that compare at or above the pivot, so larger cDivCd values gather
                            // on the left and the range ends in descending order. string.Compare
                            // with two arguments uses the current culture's ordering rules.
                            if (!((string.Compare(sPrmTask[i].sItem.cDivCd,x.sItem.cDivCd)) >= 0) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            if (!((string.Compare(sPrmTask[--j].sItem.cDivCd,x.sItem.cDivCd)) <= 0) || !(j > iMin))
                                break ;
                        }while(true);
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 3);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 3);

                }

                break;

            case 4:

                if(iMin < iMax)
                {
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            i+= 1 ;
                            // Same reversed scheme as case 3, applied to the numeric
                            // fDdMqtyExecFreq, so larger daily quantities come first.
                            if (!(sPrmTask[i].sItem.fDdMqtyExecFreq >= x.sItem.fDdMqtyExecFreq) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            if (!(sPrmTask[--j].sItem.fDdMqtyExecFreq <= x.sItem.fDdMqtyExecFreq) || !(j > iMin))
                                break ;
                        }while(true);
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 4);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 4);

                }

                break;

            case 5:

                if(iMin < iMax)
                {
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            i+= 1 ;
                            // Same shape as case 3 with the comparisons turned back, so cDivCd
                            // ends in ascending order.
                            if (!((string.Compare(sPrmTask[i].sItem.cDivCd,x.sItem.cDivCd)) <= 0) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            if (!((string.Compare(sPrmTask[--j].sItem.cDivCd,x.sItem.cDivCd)) >= 0) || !(j > iMin))
                                break ;
                        }while(true);
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 5);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 5);

                }

                break;

            case 6:

                if(iMin < iMax)
                {
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            i+= 1 ;
                            // Descending by cMedcEftDivNo, using the same reversed comparisons as
                            // case 3.
                            if (!((string.Compare(sPrmTask[i].sItem.cMedcEftDivNo,x.sItem.cMedcEftDivNo)) >= 0) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            if (!((string.Compare(sPrmTask[--j].sItem.cMedcEftDivNo,x.sItem.cMedcEftDivNo)) <= 0) || !(j > iMin))
                                break ;
                        }while(true);
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 6);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 6);
                }

                break;

            case 7 :

                if(iMin < iMax)
                {
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            i+= 1 ;
                            // Ascending counterpart of case 6 on cMedcEftDivNo.
                            if (!((string.Compare(sPrmTask[i].sItem.cMedcEftDivNo,x.sItem.cMedcEftDivNo)) <= 0) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            if (!((string.Compare(sPrmTask[--j].sItem.cMedcEftDivNo,x.sItem.cMedcEftDivNo)) >= 0) || !(j > iMin))
                                break ;
                        }while(true);
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 7);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 7);

                }

                break;

            case 8 :

                if(iMin < iMax)
                {
                    x    = sPrmTask[iMin];
                    i    = iMin;
                    j    = iMax + 1;
                    do
                    {
                        do
                        {
                            i+= 1 ;
                            // Ascending by cMprscGrantNo. No case here sorts this key in
                            // descending order.
                            if (!((string.Compare(sPrmTask[i].sItem.cMprscGrantNo,x.sItem.cMprscGrantNo)) <= 0) || !(i < iMax))
                                break ;
                        }while(true);
                        do
                        {

                            if (!((string.Compare(sPrmTask[--j].sItem.cMprscGrantNo,x.sItem.cMprscGrantNo)) >= 0) || !(j > iMin))
                                break ;
                        }while(true);
                        if(i < j)
                        {
                           y         = sPrmTask[i];
                           sPrmTask[i] = sPrmTask[j];
                           sPrmTask[j] = y;
                        }
                    }while(i < j);
                    y           = sPrmTask[iMin];
                    sPrmTask[iMin] = sPrmTask[j];
                    sPrmTask[j]    = y;
                    this.tr_expert_task_sort(sPrmTask, iMin, j - 1, 8);
                    this.tr_expert_task_sort(sPrmTask, j + 1, iMax, 8);

                }
                break;

            }//switch End
        } //function end

        /// <summary>
        /// Passes to tr_expert_jrnae_msg, with the same cMesg, cSame and cMsgGbn, each task in the
        /// starting task's rule run that has a positive quantity-times-count product and passes the
        /// sequence and item filters. It returns at the array end. When a different rule number
        /// appears, the loop ends. cSeqNo is read by index for every task that is not skipped, so
        /// it must not be empty.
        /// </summary>
        private void tr_expert_jrnae_msg_all(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string cSeqNo,
            string cItemCd,string cMesg, string cSame, char cMsgGbn)
        {

            int      iLen, iLen2;
            string   sOldSeqNo, sKeepRuleNo;
            S_TASK   oTask;
            int      i      = iPrmTaskArr;

            sOldSeqNo  = "";
            sKeepRuleNo = "";

            oTask   = sPrmTaskArr[iPrmTaskArr];
            // The rule number is captured once. sKeepRuleNo never changes, so every later task is
            // compared with the starting task's rule.
            TrFuncs.StrNCpy( ref sKeepRuleNo, oTask.cRuleNo, 10);
            // iLen makes cItemCd work as a prefix. For example, a three-character cItemCd matches
            // every cDivCd whose first three characters equal it.
            iLen    = TrFuncs.LenX(cItemCd);
            iLen2   = TrFuncs.LenX(cSeqNo);

            while(TrFuncs.StrNCmp(oTask.cRuleNo, sKeepRuleNo, 10) == 0)
            {

                // A product of zero or less skips the task before any filter runs. The continue
                // goes straight back to the rule test with the next task.
                if(oTask.sItem.fDdMqtyExecFreq * oTask.sItem.lMdcnExecFreq <= 0) // 일수/일투약량 x 횟수 = 0
                {
                    i++;
                    if(i >= sPrmTaskArr.Length)
                    {
                        return;
                    }
                    else
                    {

                        oTask = sPrmTaskArr[i];
                        continue;
                    }
                }

                // A single-character cSeqNo of '1' or '2' lets every sequence number pass.
                // tr_Expert_ge_clause_cls is still called on each change of cSpecSeqNo, but its
                // result is not used here, unlike in tr_expert_jrnae_msg_rtn5.
                if((cSeqNo[0] == '1' || cSeqNo[0] == '2') && iLen2 == 1)
                {
                    // sOldSeqNo starts empty and then holds the last sequence number handled, so a
                    // row of tasks with the same number triggers the call once.
                    if(TrFuncs.StrNCmp(sOldSeqNo, oTask.sItem.cSpecSeqNo, 5) != 0)
                    {
                        this.tr_Expert_ge_clause_cls(oTask.sItem.cSpecSeqNo);
                        TrFuncs.StrNCpy( ref sOldSeqNo, oTask.sItem.cSpecSeqNo, 5);
                    }

                    if(TrFuncs.StrNCaseCmp(cItemCd, "ALL", 3) == 0 ||
                        TrFuncs.StrNCmp(oTask.sItem.cDivCd, cItemCd, iLen) == 0)
                    {
                        this.tr_expert_jrnae_msg(oTask, cMesg, cSame, cMsgGbn);
                    }
                }
                else if(TrFuncs.StrNCaseCmp(cSeqNo, "ALL", 3) == 0 ||
                    TrFuncs.StrNCmp(oTask.sItem.cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    // Otherwise cSeqNo is either "ALL", checked with StrNCaseCmp over three
                    // characters, or a sequence number matched on five characters. The item filter
                    // is the same as above.
                    if(TrFuncs.StrNCaseCmp(cItemCd, "ALL", 3) == 0 ||
                        TrFuncs.StrNCmp(oTask.sItem.cDivCd, cItemCd, iLen) == 0)
                    {
                        this.tr_expert_jrnae_msg(oTask, cMesg, cSame, cMsgGbn);
                    }
                }
                // Stepping past the last element returns at once, so a rule run that reaches the
                // array end needs no terminating record.
                i++;
                if(i >= sPrmTaskArr.Length)
                {
                    return;
                }
                else
                {
                    oTask = sPrmTaskArr[i];
                }
            }
        }  //function end

        //수진자 자료 저장 50번 처리(2003.4.1)
        private void tr_expert_jrnae_apit_b3(S_TASK sPrmTask, string cGubn, string cCodeB2, double dAdm2, string cCodeB3, 
            double dAdm3, string cApit,string cReas, string cSame)
        {

            // Turns one task into an adjustment entry plus two replacement lines coded cCodeB2 and
            // cCodeB3. Each replacement line is logged as a cls_apit_01 record in clJojLog before
            // tr_expert_create_aitmt is called for it. The two switches turn dAdm2 and dAdm3 into
            // a quantity and a count for those lines.
            long        lMdcnExecFreqB, lMdcnExecFreqB3;
            double      fMdTmes, fMdTms;
            string      cReas1 ="";
            cls_apit_01 s_Apit;

            lMdcnExecFreqB  = 00;
            // 'D' uses dAdm2 as the quantity and keeps the task's count. 'T' uses dAdm2 as the
            // count, truncated by the long cast (2.7 becomes 2), and keeps the task's daily
            // quantity. 'A' and any other letter use quantity 1 with dAdm2 as the count. cGubn
            // must not be empty.
            switch(cGubn[0])
            {

            case 'D' :      // 건수:Day건
                fMdTmes         = dAdm2;
                lMdcnExecFreqB  = sPrmTask.sItem.lMdcnExecFreq;
                break;

            case 'T':
                lMdcnExecFreqB  = (long)dAdm2;
                fMdTmes         = sPrmTask.sItem.fDdMqtyExecFreq;
                break;

            case 'A':
            default:
                fMdTmes         = 1;
                lMdcnExecFreqB  = (long)dAdm2;
                break;

            }

            fMdTms          = 0;
            lMdcnExecFreqB3 = 00;

            // The same mapping is applied to dAdm3 for the B3 line. Both switches read the same
            // cGubn, so the two lines always use the same mode.
            switch (cGubn[0])
            {
 
                    case 'D':   // 건수:Day건
                        fMdTms              = dAdm3;
                        lMdcnExecFreqB3  = sPrmTask.sItem.lMdcnExecFreq;
                        break;
 
                    case 'T':
                        lMdcnExecFreqB3  = (long)dAdm3;
                        fMdTms              = sPrmTask.sItem.fDdMqtyExecFreq;
                        break;
 
                    case 'A':
                    default:
                        fMdTms              = 1;
                        lMdcnExecFreqB3  = (long)dAdm3;
                        break;
                }

                this.tr_Expert_ge_clause_cls(sPrmTask.sItem.cSpecSeqNo);

                // This assignment comes before the insert and before both records copy fUnCost, so
                // the task passed on and both records carry -1.
                sPrmTask.sItem.fUnCost = -1;    // apit쪽지에 금액 안 출력하기 --> apit함수에 check

                // Each reason code is the MidX(cReas,1,1) piece followed by a digit: '1' for the
                // insert, '2' for the B2 record and '3' for the B3 record.
                cReas1 = TrFuncs.MidX(cReas,1,1)+"1";
                this.tr_expert_jrnae_jojung_insert( sPrmTask, cApit,cReas1, cSame);

                //수진자 cls 만들기
                /* source의 '1' --> '2' 로 수정함.(2003.03.29)*/
                cReas1 = TrFuncs.MidX(cReas,1,1)+"2";

                // The per-line adjust number is raised before each record is built, so the two
                // records carry successive numbers. If it holds 0 when this line runs, the B2
                // record gets 1.
                sPrmTask.sItem.lLnNoPrAdjstNo++;
                sPrmTask.sItem.cEadjReasonCd = "";
                sPrmTask.sItem.cEadjReasonCd = cReas1;
 
                s_Apit                       = new cls_apit_01();

                s_Apit.cSpecSeqNo            = sPrmTask.sItem.cSpecSeqNo;
                s_Apit.cLnNo                 = sPrmTask.sItem.lLnNo;
                // PadRight widens each text field to a fixed width (reason 2, division code 9,
                // subtask 8, org code 9 and so on) but never shortens a longer value. A null
                // source string would throw here.
                s_Apit.cEadjReasonCd         = cReas1.PadRight(2);
                s_Apit.cLnNoPrAdjstNo        = sPrmTask.sItem.lLnNoPrAdjstNo;
                s_Apit.cDivTypeCd            = sPrmTask.sItem.cDivTypeCd.PadRight(1);
                s_Apit.cDivCd                = cCodeB2.PadRight(9);
                s_Apit.cClauseCd             = sPrmTask.sItem.cSpecClauseCd.PadRight(2);
                s_Apit.cItemCd               = sPrmTask.sItem.cSpecItemCd.PadRight(2);
                s_Apit.cUnCost               = sPrmTask.sItem.fUnCost;
                s_Apit.cDdMqtyExecFreq       = sPrmTask.sItem.fDdMqtyExecFreq;
                s_Apit.cMdcnExecFreq         = sPrmTask.sItem.lMdcnExecFreq;
                s_Apit.cAmt                  = sPrmTask.sItem.lAmt;
                s_Apit.cIIiType              = sPrmTask.sItem.cIIiType.PadRight(1);
                s_Apit.cSubtaskId            = cApit.PadRight(8);
                s_Apit.cSameFlag             = cSame.PadRight(1);
                s_Apit.cUnCostChgDt          = sPrmTask.sItem.cUnCostChgDt.PadRight(8);
                s_Apit.cOrgCode              = sPrmTask.sItem.cOrgCode.PadRight(9);
                s_Apit.cMprscGrantNo         = sPrmTask.sItem.cMprscGrantNo.Trim(); 
                // The diagnosis start date is taken from the last entry of s_Mynae, so s_Mynae
                // must hold at least one entry when this runs.
                s_Apit.cDiagFrDt             = s_Mynae[s_Mynae.Count - 1].cDiagFrDt;               

                // Each record appended here is paired with exactly one increment of nSujin_JojCnt.
                this.clJojLog.Add(s_Apit);
                this.nSujin_JojCnt++;

                // The B2 line is created with the quantity and count derived from dAdm2. The block
                // below repeats the same steps for B3 with cCodeB3 and the dAdm3 values.
                this.tr_expert_create_aitmt( sPrmTask, cCodeB2,
                     fMdTmes, lMdcnExecFreqB);

                //수진자 cls 만들기
                cReas1 = TrFuncs.MidX(cReas,1,1) + "3";

                sPrmTask.sItem.lLnNoPrAdjstNo++;
                sPrmTask.sItem.cEadjReasonCd = "";
                sPrmTask.sItem.cEadjReasonCd = cReas1;

                cls_apit_01 s_Apit2 = new cls_apit_01();

                s_Apit2.cSpecSeqNo            = sPrmTask.sItem.cSpecSeqNo;
                s_Apit2.cLnNo                 = sPrmTask.sItem.lLnNo;
                s_Apit2.cEadjReasonCd         = cReas1.PadRight(2);
                s_Apit2.cLnNoPrAdjstNo        = sPrmTask.sItem.lLnNoPrAdjstNo;
                s_Apit2.cDivTypeCd            = sPrmTask.sItem.cDivTypeCd.PadRight(1);
                // Apart from the division code, the reason digit and the adjust number, this
                // record is filled from the same task fields as the B2 record.
                s_Apit2.cDivCd                = cCodeB3.PadRight(9);
                s_Apit2.cClauseCd             = sPrmTask.sItem.cSpecClauseCd.PadRight(2);
                s_Apit2.cItemCd               = sPrmTask.sItem.cSpecItemCd.PadRight(2);
                s_Apit2.cUnCost               = sPrmTask.sItem.fUnCost;
                s_Apit2.cDdMqtyExecFreq       = sPrmTask.sItem.fDdMqtyExecFreq;
                s_Apit2.cMdcnExecFreq         = sPrmTask.sItem.lMdcnExecFreq;
                s_Apit2.cAmt                  = sPrmTask.sItem.lAmt;
                s_Apit2.cIIiType              = sPrmTask.sItem.cIIiType.PadRight(1);
                s_Apit2.cSubtaskId            = cApit.PadRight(8);
                s_Apit2.cSameFlag             = cSame.PadRight(1);
                s_Apit2.cUnCostChgDt          = sPrmTask.sItem.cUnCostChgDt.PadRight(8);
                s_Apit2.cOrgCode              = sPrmTask.sItem.cOrgCode.PadRight(9);
                s_Apit2.cMprscGrantNo         = sPrmTask.sItem.cMprscGrantNo.Trim();
                s_Apit2.cDiagFrDt             = s_Mynae[s_Mynae.Count - 1].cDiagFrDt;               

                this.clJojLog.Add(s_Apit2);
                this.nSujin_JojCnt++;

                this.tr_expert_create_aitmt( sPrmTask, cCodeB3,
                     fMdTms, lMdcnExecFreqB3);
        }  //function end

        /// <summary>
        /// Spends the allowance dAdmCnt against matching tasks in the starting task's rule run. As
        /// soon as the remaining allowance drops below zero, that task and every later matching
        /// task are adjusted through tr_expert_jrnae_jojung_insert with cApit, cReas and cSame.
        /// dAdmCnt is a value parameter, so the caller's figure does not change.
        /// </summary>
        private void tr_expert_jrnae_apit_rtn(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string cSeqNo, string cItemCode, string  cGubn, double  dAdmCnt,
                            string  cApit,string  cReas, string  cSame)
        {
            //check api : tr_expert_jrnae_jojung_insert

            int      iLen;
            string   sKeepRuleNo="";
            S_TASK   oTask;
            int      i = iPrmTaskArr;

            oTask = sPrmTaskArr[i];
            TrFuncs.StrNCpy( ref sKeepRuleNo, oTask.cRuleNo, 10);
            iLen = TrFuncs.LenX(cItemCode);

            while(TrFuncs.StrNCmp(oTask.cRuleNo, sKeepRuleNo, 10) == 0)
            {

                // A single-character cSeqNo of '1' or '2' (after Trim) passes both this test and
                // the item test, so in that mode every task in the run counts, whatever cItemCode
                // is. Tasks with a zero quantity or count are not skipped as they are in the
                // message walkers, so once the allowance is negative they are adjusted too.
                if(TrFuncs.StrNCaseCmp(cSeqNo, "ALL", 3) == 0 ||
                    TrFuncs.StrNCmp(oTask.sItem.cSpecSeqNo, cSeqNo, 5) == 0 ||
                    ((cSeqNo[0] == '1' || cSeqNo[0] == '2') && TrFuncs.LenX(cSeqNo.Trim()) == 1))
                {
                    if(TrFuncs.StrNCaseCmp(cItemCode, "ALL", 3) == 0 ||
                        TrFuncs.StrNCmp(oTask.sItem.cDivCd, cItemCode, iLen) == 0 ||
                        ((cSeqNo[0] == '1' || cSeqNo[0] == '2') && TrFuncs.LenX(cSeqNo.Trim()) == 1))
                    {
                        // The amount taken per task depends on cGubn[0]: the quantity times the
                        // count for 'A', the daily quantity alone for 'D', and the count alone for
                        // 'T' and any other letter. For example, with 'T', an allowance of 5 and
                        // counts 3, 3, 2: 5-3=2 is kept, 2-3=-1 is adjusted, and -1-2=-3 is
                        // adjusted.
                        switch(cGubn[0])
                        {
                        case 'A':     // * apit 단위의 count
                            dAdmCnt -= ((oTask.sItem.fDdMqtyExecFreq) * (oTask.sItem.lMdcnExecFreq));
                            if( dAdmCnt < 0)
                               this.tr_expert_jrnae_jojung_insert( oTask, cApit,cReas, cSame);
                            break;

                        case 'D':      // 건수:Day건
                            dAdmCnt -= (oTask.sItem.fDdMqtyExecFreq);
                            if( dAdmCnt < 0)
                               this.tr_expert_jrnae_jojung_insert( oTask, cApit,cReas, cSame);
                            break;

                        case 'T':
                            dAdmCnt -= (oTask.sItem.lMdcnExecFreq);
                            if( dAdmCnt < 0)
                               this.tr_expert_jrnae_jojung_insert( oTask, cApit,cReas, cSame);
                            break;
                        default :

                            dAdmCnt -= (oTask.sItem.lMdcnExecFreq);
                            if( dAdmCnt < 0)
                               this.tr_expert_jrnae_jojung_insert( oTask, cApit,cReas, cSame);
                            break;
                        }
                    }
                }
                i++;
                if(i >= sPrmTaskArr.Length)
                {
                    return;
                }
                else
                {
                    oTask = sPrmTaskArr[i];
                }
            }
        }  //function end

        /// <summary>
        /// Walks one rule's run like tr_expert_jrnae_msg_all, with two differences. It skips more
        /// tasks. In the single-character '1'/'2' mode, a task is reported only when that digit
        /// equals the value tr_Expert_ge_clause_cls returned for its sequence number.
        /// </summary>
        private void tr_expert_jrnae_msg_rtn5(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string cSeqNo, 
            string cItemCd, string cMesg, string cSame, char cMsgGbn)
        {
            int      iLen, iLen2;
            string   sOldSeqNo, sKeepRuleNo;
            // cFlag starts as 'X', which matches neither '1' nor '2'. After that it holds the
            // value returned for the sequence number seen last.
            char     cFlag = 'X';
            S_TASK   oTask;
            int      i = iPrmTaskArr;

            oTask      = sPrmTaskArr[i];
            sKeepRuleNo = "";
            sOldSeqNo  = "";

            TrFuncs.StrNCpy( ref sKeepRuleNo, oTask.cRuleNo, 10);

            iLen       = TrFuncs.LenX(cItemCd);
            iLen2      = TrFuncs.LenX(cSeqNo);

            while(TrFuncs.StrNCmp(oTask.cRuleNo, sKeepRuleNo, 10) == 0)
            {

                // Besides tasks with a non-positive quantity-times-count product, this skips tasks
                // with clause code "10" or "C ", and tasks with clause "S " whose item code
                // matches CONST_STR_PREC_01 on two characters. Skipped tasks reach no filter.
                if(oTask.sItem.fDdMqtyExecFreq * oTask.sItem.lMdcnExecFreq <= 0 ||
                    TrFuncs.StrNCmp(oTask.sItem.cSpecClauseCd, "10", 2) == 0 ||
                    TrFuncs.StrNCmp(oTask.sItem.cSpecClauseCd, "C ", 2) == 0 ||
                    (TrFuncs.StrNCmp(oTask.sItem.cSpecClauseCd, "S ", 2) == 0 &&
                    TrFuncs.StrNCmp(oTask.sItem.cSpecItemCd, CONST_STR_PREC_01, 2) == 0))
                {
                    i++;
                    if(i >= sPrmTaskArr.Length)
                    {
                        return;
                    }
                    else
                    {
                        oTask = sPrmTaskArr[i];
                        continue;
                    }
                }

                if((cSeqNo[0] == '1' || cSeqNo[0] == '2') && iLen2 == 1)
                {
                    if(TrFuncs.StrNCmp(sOldSeqNo, oTask.sItem.cSpecSeqNo, 5) != 0)
                    {
                        cFlag = this.tr_Expert_ge_clause_cls(oTask.sItem.cSpecSeqNo);
                        TrFuncs.StrNCpy( ref sOldSeqNo, oTask.sItem.cSpecSeqNo, 5);
                    }

                    // Both the digit match and the item filter must hold. A sequence number whose
                    // value differs from the requested digit gives no message, even when cItemCd
                    // is "ALL".
                    if( cSeqNo[0] == cFlag &&
                        (TrFuncs.StrNCaseCmp(cItemCd, "ALL", 3) == 0 ||
                        TrFuncs.StrNCmp(oTask.sItem.cDivCd, cItemCd, iLen) == 0 ))
                    {
                        this.tr_expert_jrnae_msg(oTask, cMesg, cSame, cMsgGbn);
                    }
                }
                else if(TrFuncs.StrNCaseCmp(cSeqNo, "ALL", 3) == 0 ||
                    TrFuncs.StrNCmp(oTask.sItem.cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    if(TrFuncs.StrNCaseCmp(cItemCd, "ALL", 3) == 0 ||
                        TrFuncs.StrNCmp(oTask.sItem.cDivCd, cItemCd, iLen) == 0)
                    {
                        this.tr_expert_jrnae_msg(oTask, cMesg, cSame, cMsgGbn);
                    }
                }
                i++;
                if(i >= sPrmTaskArr.Length)
                {
                   return;
                }
                else
                {
                    oTask = sPrmTaskArr[i];
                }
            }
        }  //function end

        /// <summary>
        /// Returns 0 on every path, at once if cBohoAge is 'Y'. Otherwise it sorts the tasks with
        /// SortPtaskSan1Sort2 and handles them one spec sequence number at a time while their rule
        /// number equals strRuleNum. Each group gets a counting pass and then an adjustment pass
        /// that decides per line between tr_Expert_lm_alpha_apit, tr_Expert_lm_alpha_apit_b1b2 and
        /// tr_expert_jrnae_jojung_insert.
        /// </summary>
        private int tr_expert_check_0101010001(S_TASK[] sPrmTaskArr)
        {
            char     cClause;
            char     cClsInout = ' ';
            int      cSanCd = 0;
            int      iAreaCls = 0;
            int      iRemainCnt;
            /* 25번 count */
            int      i141BojugCnt   = 0;
            int      i141BojugCnt6  = 0;  // '006' '016' count
            // i141BojugSum is filled only in the adjustment pass, as a running total compared with
            // the allowance i141BojugCnt.
            int      i141BojugSum   = 0;
            int      i211BojugCnt   = 0;
            int      i211BojugCnt6  = 0;
            int      i211BojugSum   = 0;
            int      i;
            int      j;
            int      cnt;
            string   date1 = "";
            string   date2 ="";
            string   day ="";
            char     Is7To9Age = 'Y';
            S_TASK   taskRec;
            // cSeqNo starts as five spaces, so the first group is compared against a blank
            // sequence number before its lookups run.
            string   cSeqNo = "".PadRight(5);

            SortPtaskSan1Sort2 cmp = new SortPtaskSan1Sort2();    //sorting

            if (this.cBohoAge == 'Y') return 0; // change 99.05.16

            cClause = ' ';

            // The sort is in place on the caller's array and covers only the first nTaskCnt
            // entries, which Array.Sort requires to lie within the array. The walks below are
            // bounded by the array length and by strRuleNum.
            System.Array.Sort((Array)(sPrmTaskArr),0,(int)this.nTaskCnt, cmp);

            // Index 0 is read before any bound check, so the array must hold at least one element.
            i = 0;
            do
            {
                j           = i;
                // All six counters restart for each group, so counts from one sequence number
                // never carry into the next.
                i211BojugCnt = i211BojugSum = i211BojugCnt6 = 0;
                i141BojugCnt = i141BojugSum = i141BojugCnt6 = 0;
                taskRec     = sPrmTaskArr[i];

                // The lookups run only when the sequence number changes. They set the form flag
                // cClause, cSanCd (1 when the login's cJong is "4", otherwise 2), the in/out value
                // cClsInout, the two dates, iAreaCls and the allowance i141BojugCnt.
                if(TrFuncs.StrNCmp(cSeqNo, taskRec.sItem.cSpecSeqNo, 5) != 0)
                {
                    cSeqNo      = taskRec.sItem.cSpecSeqNo;
                    cClause     = tr_Expert_ge_form_no(taskRec.sItem.cSpecSeqNo,"02|03");
                    cSanCd      = (TrPublic.loginInfo.cJong == "4") ? 1 : 2; // 병원구분, 시.군.구 
                    cClsInout   = this.tr_Expert_ge_clause_cls(taskRec.sItem.cSpecSeqNo);
                    tr_Expert_ge_get_from_end_date (taskRec.sItem, ref date1, ref date2);//[17]-D[7]
                    tr_expert_jinchal_age_check( taskRec);   //진찰료 60세(8년) 이상 - 71번 37번 관여 한다.
                    //보훈대상자 진찰관련 연령 check
                    iAreaCls    = tr_Expert_ge_inoutday(taskRec.sItem.cSpecSeqNo);

                    i141BojugCnt = tr_expert_injung_uninjung_age_cnt(taskRec,6,"I");

                    // When the count call returns EXIT_ERR, the allowance falls back to iAreaCls.
                    // A non-zero allowance equal to iAreaCls leaves '6' lines unadjusted and sends
                    // other lines to tr_Expert_lm_alpha_apit with "6".
                    if (i141BojugCnt == EXIT_ERR)
                        i141BojugCnt = iAreaCls; 

                    Is7To9Age = 'Y';
                } //end if

                cnt = 0;
                // The counting pass walks the group once. The do-while handles the task at j
                // before any test, then stops after moving to a task whose rule differs from
                // strRuleNum or whose sequence number differs.
                do
                {
                    // The digit tests apply only when cDivCd without spaces has eight characters,
                    // yet indexes 2 and 5 are read from the unmodified cDivCd. Any such line with
                    // a daily quantity other than 1 sets Is7To9Age to 'N' for the rest of the
                    // group.
                    if(TrFuncs.LenX(taskRec.sItem.cDivCd.Replace(" ","")) == 8) 
                    {
          
                        //보훈대상자 진찰관련 연령 check( 141, 211 count)
                         if( taskRec.sItem.cDivCd[2] == '1' && taskRec.sItem.cDivCd[5] == '6')
                         {
                            i141BojugCnt6  +=  (int)taskRec.sItem.lMdcnExecFreq;
                            // 초재진 체크
                            if (Is7To9Age != 'N' && taskRec.sItem.fDdMqtyExecFreq != 1) // 초진료(643), 재진료(644) 아닐경우
                                Is7To9Age = 'N';
                         }
                         else if(taskRec.sItem.cDivCd[2] == '2' && taskRec.sItem.cDivCd[5] == '6')
                         {
                            i211BojugCnt6  +=  (int)taskRec.sItem.lMdcnExecFreq;
                            // 초재진 체크
                            if (Is7To9Age != 'N' && taskRec.sItem.fDdMqtyExecFreq != 1) // 초진료(643), 재진료(644) 아닐경우
                                Is7To9Age = 'N';
                         }
                    } //end if

                  
                    // cnt totals the execution counts of every line in the group, whatever its
                    // code.
                    cnt         += (int)taskRec.sItem.lMdcnExecFreq;

                    j++;

                    // At the array end the pass stops with taskRec left on the last element.
                    if(j >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    else
                    {
                        taskRec = sPrmTaskArr[j];
                        continue;
                    }
                }while(TrFuncs.StrNCmp(taskRec.cRuleNo, this.strRuleNum,10) == 0 &&
                        TrFuncs.StrNCmp(taskRec.sItem.cSpecSeqNo,cSeqNo,5) == 0);

                // The adjustment pass restarts at the group start and walks the same range, now
                // with the complete counts.
                j       = i;
                taskRec = sPrmTaskArr[j];

                do
                {

                    // Lines are weighed against the allowance only when the form flag is 'Y'.
                    // Otherwise each line with anything but '9' at index 5 of cDivCd goes to
                    // tr_Expert_lm_alpha_apit with "01010101" and "9". Index 5 is read without a
                    // length check, so cDivCd must hold at least six characters.
                    if(cClause == 'Y')
                    {
                        if(taskRec.sItem.cDivCd[5] == '6')
                        {
                            // For '6' lines, a zero allowance sends the line through
                            // tr_Expert_lm_alpha_apit. Otherwise a line is adjusted only when the
                            // allowance differs from iAreaCls and cClsInout is not '1'.
                            if(i141BojugCnt == 0)
                            {
                                tr_Expert_lm_alpha_apit(taskRec, "01010102","0", cClsInout, cSanCd, date1);
                            }
                            else if(i141BojugCnt != iAreaCls &&  cClsInout != '1')
                            {
                                // A group total above iAreaCls adjusts every such line with
                                // "01010101". Failing that, when the '6' lines of both kinds
                                // together exceed the allowance and Is7To9Age is 'N', whole lines
                                // are adjusted with "01010102".
                                if(cnt > iAreaCls)
                                {
                                    this.tr_expert_jrnae_jojung_insert(taskRec, "01010101","B", "X");
                                }
                                else if(i141BojugCnt6 + i211BojugCnt6 > i141BojugCnt)
                                {
                                    if (Is7To9Age != 'Y')
                                        this.tr_expert_jrnae_jojung_insert(taskRec, "01010102","B", "X");
                                    else /* '01010103' - 원칙삭감으로 수정 */
                                    {
                                        // With Is7To9Age still 'Y', lines are admitted until their
                                        // running total passes the allowance. With allowance 3 and
                                        // counts 2, 2, 2: the first line leaves the sum at 2. The
                                        // second reaches 4, which is 1 over and less than its
                                        // count 2, so only that 1 goes to the b1b2 helper. The
                                        // third reaches 6, which is 3 over and not less than 2, so
                                        // the whole line goes to tr_Expert_lm_alpha_apit.
                                        i141BojugSum += (int)taskRec.sItem.lMdcnExecFreq;
                                        if(i141BojugSum > i141BojugCnt)
                                        {
                                            iRemainCnt = i141BojugSum - (int)i141BojugCnt; //
                                            if(iRemainCnt < taskRec.sItem.lMdcnExecFreq)                                          
                                            {
                                                // The new code keeps the first 5 characters of
                                                // cDivCd, puts '0' at position 5, then appends 2
                                                // characters taken from cDivCd starting at MidX
                                                // position 7.
                                                TrFuncs.StrNCpy(ref day, taskRec.sItem.cDivCd, 5);
                                                TrFuncs.StrCat(ref day, "0");
                                                TrFuncs.StrNCat(ref day, TrFuncs.MidX(taskRec.sItem.cDivCd, 7),2);
                                                // The rebuilt code in day is passed as the code for
                                                // the part that is over, with iRemainCnt as its
                                                // amount.
                                                tr_Expert_lm_alpha_apit_b1b2(taskRec, iRemainCnt,"01010103", day,cClsInout , cSanCd, date1);
                                            }
                                            else
                                            {
                                                tr_Expert_lm_alpha_apit(taskRec, "01010103","0", cClsInout, cSanCd, date1);                         
                                            }
                                        }
                                    }
                                }
            
                            }
                        }
                        else   //'016'신환진찰료
                        {
                            // For lines without '6' at index 5, an allowance equal to iAreaCls
                            // goes to tr_Expert_lm_alpha_apit with "6", a zero allowance goes
                            // there with "0", and any other allowance is adjusted with "01010103".
                            if(i141BojugCnt == iAreaCls)
                            {
                                tr_Expert_lm_alpha_apit(taskRec,"01010103","6", cClsInout, cSanCd, date1);
                            } 
                            else if(i141BojugCnt == 0)
                            {
                                tr_Expert_lm_alpha_apit(taskRec,"01010103","0", cClsInout, cSanCd, date1);
                            }
                            else
                            {
                               this.tr_expert_jrnae_jojung_insert(taskRec, "01010103","B", "X");
                            }
                        }
                    }
                    else 
                    {
                        if(taskRec.sItem.cDivCd[5] != '9')
                        {
                            tr_Expert_lm_alpha_apit(taskRec, "01010101","9",cClsInout, cSanCd, date1);
                        }
                    }
                    j++;
                    if(j >= sPrmTaskArr.Length)
                    {
                        break; 
                    }
                    else
                    {
                        taskRec = sPrmTaskArr[j];
                    }
                }while(TrFuncs.StrNCmp(taskRec.cRuleNo, this.strRuleNum,10) == 0 &&
                        TrFuncs.StrNCmp(taskRec.sItem.cSpecSeqNo, cSeqNo,5) == 0);

                // The next group starts where the adjustment pass stopped. The outer loop ends at
                // the array end, or when the task there has a rule number other than strRuleNum.
                i = j;
            } while(i < sPrmTaskArr.Length && TrFuncs.StrNCmp(taskRec.cRuleNo, this.strRuleNum,10) == 0);
 
            return 0;
        }

        /* 신청 apit call(for 0101010001)*/

        private void tr_Expert_lm_alpha_apit(S_TASK sPrmTask, string cMsgCd, string cSanCd,
            char cClause, int iAreaCls, string cFrDt) 
        {

            // Chooses "I" or "B" as the adjustment kind and hands the task to
            // tr_expert_change_code with the fixed value 6, cSanCd and cMsgCd. In
            // tr_expert_check_0101010001 the caller passes its in/out value as cClause and its
            // 1-or-2 value as iAreaCls, so these parameter names do not match the caller's
            // variables.
            int bohunFlag;

            bohunFlag = 0;

            // bohunFlag is 1 only when tr_Expert_ge_boho_check returns 'Y' for the task's sequence
            // number.
            bohunFlag = (this.tr_Expert_ge_boho_check(sPrmTask.sItem.cSpecSeqNo) == 'Y') ? 1 : 0 ;

            //111000 == '1' : 원칙적용
            if (cClause != '1' && TrFuncs.StrNCmp(cFrDt,"20010700",8) < 0) // 2001.07.01 이전
                if(iAreaCls != 1 && bohunFlag != 1) // 타지역주민 =2이면 B가 아닌 I인식
                {
                    // "I" is chosen only when all four conditions hold: cClause is not '1', the
                    // first eight characters of cFrDt compare below the literal cutoff, iAreaCls
                    // is not 1, and bohunFlag is 0. Each else binds to the nearest open if, so
                    // every other combination gives "B".
                    this.tr_expert_change_code(sPrmTask, 6, cSanCd, cMsgCd,"I", "X");
                }
                else
                    this.tr_expert_change_code(sPrmTask, 6, cSanCd, cMsgCd,"B", "X");
                //B인식
            else
                //B인식
                this.tr_expert_change_code(sPrmTask, 6, cSanCd, cMsgCd,"B", "X");
         }

         /* B1,B2코드에 대하여 시작하도록 수정 99.07.09. */
         private void tr_Expert_lm_alpha_apit_b1b2(S_TASK sPrmTask, double dOver, string cApitCd, string cCrtCd, char cClause, int iAreaCls,
             string cFrDt)
         {
             // Makes the same "I"/"B" decision as tr_Expert_lm_alpha_apit but reports through
             // tr_expert_jrnae_msg2. It passes dOver as the amount, "T" as the mode, cCrtCd as the
             // code and cApitCd as the message code, with "X" and 0 fixed.
             int bohunFlag;

             bohunFlag = 0;

             bohunFlag = (this.tr_Expert_ge_boho_check(sPrmTask.sItem.cSpecSeqNo) == 'Y') ? 1 : 0;

             //111000 == '1' : 원칙적용

            if (cClause != '1' && TrFuncs.StrNCmp(cFrDt, "20010700", 8) < 0) // 2001.07.01 이전
                if(iAreaCls != 1 && bohunFlag != 1) // 타지역주민 =2이면 B가 아닌 I인식
                {
                    // The check calls this helper only when the amount over is smaller than the
                    // line's count, so there dOver is only part of that line.
                    this.tr_expert_jrnae_msg2(sPrmTask, dOver,"T",cCrtCd,cApitCd,"I","X",0);
                }
                else
                    this.tr_expert_jrnae_msg2(sPrmTask, dOver,"T",cCrtCd,cApitCd,"B","X",0);
            else
                this.tr_expert_jrnae_msg2(sPrmTask, dOver,"T",cCrtCd,cApitCd,"B","X",0);
         }

    }
}
