/*
 * Two rule checks walk an array of S_TASK rows from index 0 and stop once the rule number no
 * longer matches strRuleNum, so rows for the current rule must lead the array. The first check
 * sorts only when cIsSort is 'Y', the second always does, and both pass the shared nTaskCnt field
 * by reference. The first totals daily quantity times frequency per cSpecSeqNo and cDivCd group,
 * compares that total with counts from tr_expert_sunhaeng_exists and reports through
 * tr_expert_jrnae_apit_rtn or tr_expert_jrnae_msg_all. The second tests each row's
 * tr_expert_iltu_sum result against a limit and records an adjustment with
 * tr_expert_jrnae_jojung_insert.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using BizLoadBase;



using System.Data.Sql;

using System.Data.OleDb;



namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region 상수정의

        
        #endregion

         #region Member변수


        #endregion


        
        /// <summary>
        /// Precondition: sPrmTaskArr has at least one entry, since row 0 is read before any check.
        /// </summary>
        private int tr_expert_check_0212030001(S_TASK[] sPrmTaskArr)
        {/* 0212030001 비급여 진료에 대한 본인통보 */
            const string FUNC_NAME="tr_expert_check_0212030001";
            double       nMdcnAcotQty1=0;
            double       nMdcnAcotQty2=0;
            double       nMdcnAcotQty3=0;
            double       nMdcnAcotQty4=0;
            double       nMdcnAcotQty5=0;

            //로컬변수
            S_TASK       wSTask;

            int          iRow;
            int          nTaskCntTmp;

            string       sSpecSeqNo="".PadRight(5);
            string       sSpecSeq2No="";

            double       nDdMqtyExecFreq=0;

            nDdMqtyExecFreq=0;
            /*정렬*/
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr,
                                       ref nTaskCnt, 1);

            }

            nTaskCntTmp=iRow=0;
            wSTask=sPrmTaskArr[iRow];

            // The loop has no exit condition of its own and ends only through the break below, so
            // the default S_TASK read past the last row must carry a rule number unequal to
            // strRuleNum for the final group to be reported and the loop to stop.
            while (true)
            {
                // A group ends when the rule number changes or the current row's claim number or
                // division code differs from the one held. The third test compares cDivCd with
                // the held division code.
                if (TrFuncs.StrNCmp(wSTask.cRuleNo, strRuleNum, 10) != 0
                        || TrFuncs.StrNCmp(wSTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                        || TrFuncs.StrNCmp(wSTask.sItem.cDivCd, sSpecSeq2No, 5) != 0)
                {
                    // A group is only reported when it built up a positive total, which also skips
                    // the boundary met on the first row; the held keys and counts still belong to
                    // the finished group here and change only further down.
                    if (nDdMqtyExecFreq > 0)
                    {
                        if(nMdcnAcotQty1+nMdcnAcotQty2+nMdcnAcotQty3>0)
                        {
                            if(nMdcnAcotQty5>0)
                            {
                                // Example: counts 2, 1 and 0 with a fifth count of 1 give an
                                // allowance of 2+0+1-1 = 2, so a total of 3 is reported with code
                                // 02120305 and allowance 2 against all division codes.
                                if( nDdMqtyExecFreq > (nMdcnAcotQty1+nMdcnAcotQty3+nMdcnAcotQty2-nMdcnAcotQty5))
                                  tr_expert_jrnae_apit_rtn(sPrmTaskArr, nTaskCntTmp, sSpecSeqNo, "ALL", "A", nMdcnAcotQty1+nMdcnAcotQty3+nMdcnAcotQty2-nMdcnAcotQty5,"02120305",  "B", "X");
                            }
                            else
                            {
                                if(nDdMqtyExecFreq > (nMdcnAcotQty1+nMdcnAcotQty2+nMdcnAcotQty3))
                                {
                                    // The second count alone picks the code: when it is positive,
                                    // 02120304 is reported against all division codes; otherwise
                                    // 02120302 is reported against the held division code.
                                    if(nMdcnAcotQty2>0)
                                    {
                                      tr_expert_jrnae_apit_rtn(sPrmTaskArr, nTaskCntTmp, sSpecSeqNo, "ALL", "A", nMdcnAcotQty1+nMdcnAcotQty2+nMdcnAcotQty3,"02120304",  "B", "X");
                                    }
                                    else
                                    {
                                      tr_expert_jrnae_apit_rtn(sPrmTaskArr, nTaskCntTmp, sSpecSeqNo, sSpecSeq2No, "A", nMdcnAcotQty1+nMdcnAcotQty2+nMdcnAcotQty3,"02120302",  "B", "X");
                                    }
                                }
                            }
                          }
                          else if(nMdcnAcotQty4>0)
                          {
                              // Reached when the first three counts sum to 0 or less but the
                              // fourth is positive; the amount passed is 0.
                              tr_expert_jrnae_apit_rtn(sPrmTaskArr, nTaskCntTmp, sSpecSeqNo, sSpecSeq2No, "A", 0,"02120303",  "B", "X");
                          }
                          else
                          {
                              // With none of the counts positive, one message with code 02120301
                              // covers the whole cSpecSeqNo, starting at index 0.
                              tr_expert_jrnae_msg_all(sPrmTaskArr, 0, sSpecSeqNo, "ALL", "02120301", "X",'2');
                              
                          }
                      }


                      // This test comes after reporting so the last group of the rule is reported
                      // before the loop ends.
                      if (TrFuncs.StrNCmp(wSTask.cRuleNo, strRuleNum, 10) != 0)
                      {
                          break;
                      }

                      // A change in division code alone resets the total but keeps the counts,
                      // which are loaded per cSpecSeqNo.
                      if (TrFuncs.StrNCmp(sSpecSeq2No, wSTask.sItem.cDivCd, 5) != 0)
                      {
                          TrFuncs.StrNCpy(ref sSpecSeq2No, wSTask.sItem.cDivCd, 5);
                          nDdMqtyExecFreq = 0;
                      }

                      if (TrFuncs.StrNCmp(sSpecSeqNo, wSTask.sItem.cSpecSeqNo, 5) != 0)
                      {
                          TrFuncs.StrNCpy(ref sSpecSeqNo, wSTask.sItem.cSpecSeqNo, 5);

                          // Counts are loaded once per cSpecSeqNo from the group's first row, and
                          // the total is reset even when the division code is unchanged.
                          nMdcnAcotQty1=tr_expert_sunhaeng_exists(wSTask, "0212030001", "X", "A");
                          nMdcnAcotQty2=tr_expert_sunhaeng_exists(wSTask, "0212030002", "X", "A");
                          tr_expert_sunhaeng_exists(wSTask, "0212030003", "X", "A");
                          nMdcnAcotQty3=tr_expert_sunhaeng_exists(wSTask, "0212030004", "X", "A");
                          nMdcnAcotQty4=tr_expert_sunhaeng_exists(wSTask, "0212030005", "X", "A");
                          nMdcnAcotQty5=tr_expert_sunhaeng_exists(wSTask, "0212030006", "X", "A");
                          
                          nDdMqtyExecFreq = 0;
                      }
                }

                // Only positive products add to the total: a daily quantity of 1.5 taken 4 times
                // adds 6, while a product of 0 or less adds nothing.
                if (wSTask.sItem.fDdMqtyExecFreq * wSTask.sItem.lMdcnExecFreq > 0)
                {
                    nDdMqtyExecFreq += wSTask.sItem.fDdMqtyExecFreq * wSTask.sItem.lMdcnExecFreq;
                }
                iRow++;
                if (iRow >= sPrmTaskArr.Length) wSTask=new S_TASK();
                else wSTask=sPrmTaskArr[iRow];
            }

            return 0;
        }


        /// <summary>
        /// Unlike the first check, this one reads and processes row 0 before any rule-number test,
        /// so the array must not be empty.
        /// </summary>
        private int tr_expert_check_0212040001(S_TASK[] sPrmTaskArr)
        {
            /* 약제 급여기준 초과 */
            const string        FUNC_NAME         = "tr_expert_check_0212040001";

            string              sJojungNo1        = "";
            string              sJojungNo2        = "";
            string              sJojungNo3        = "";
            string              sJojungNo4        = "";

            int                 nTaskCntTmp;
            S_TASK              wSTask;

            string              sSpecSeqNo        = "".PadRight(5);

            double              nAUppMdcnExecFreq = 0;
            
            string              sStandDate        = string.Empty;
            string              sToDate           = string.Empty;
            int                 nDays             = 0;
            double              nOver             = 0;

            System.Collections.ArrayList list_iltu = new System.Collections.ArrayList();
            System.Collections.ArrayList list_iltu_over = new System.Collections.ArrayList();

            /* 정렬  */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 2);
            nTaskCntTmp = 0;
            wSTask = sPrmTaskArr[nTaskCntTmp];

            /* 조정 근거 */
            sJojungNo1 = TrFuncs.MidX(wSTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            // The adjustment codes come from the first row's rule number, so every row visited is
            // tagged with codes derived from that row.
            sJojungNo2 = TrFuncs.MidX(wSTask.cRuleNo, 1, 6) + "02";
            sJojungNo3 = TrFuncs.MidX(wSTask.cRuleNo, 1, 6) + "03";
            sJojungNo4 = TrFuncs.MidX(wSTask.cRuleNo, 1, 6) + "04";

            do
            {
                // Per-claim state is rebuilt whenever cSpecSeqNo changes: the lists start empty,
                // the dates come from the row's item and the day count from the claim number.
                if (TrFuncs.StrNCmp(wSTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, wSTask.sItem.cSpecSeqNo, 5);
                    // The lists are replaced only here and are passed by reference on every row,
                    // so anything tr_expert_iltu_sum stores in them carries over between rows of
                    // the same cSpecSeqNo.
                    list_iltu = new System.Collections.ArrayList();
                    list_iltu_over = new System.Collections.ArrayList();

                    //특정내역 존재 하지 않음.
                    tr_expert_sunhaeng_exists(wSTask, "0212040001", "X", "Y");

                    // sStandDate is compared below as text with 20090101 over eight characters,
                    // which orders correctly only for dates written as year, month and day digits.
                    tr_Expert_ge_get_from_end_date(wSTask.sItem, ref sStandDate, ref sToDate);
                    nDays = tr_Expert_ge_inoutday(sSpecSeqNo);
                    nOver = nDays % 3;

                    if (nOver > 0)
                    {
                        nOver = 1;
                    }
                    else
                    {
                        nOver = 0;
                    }
                }

                // 일투합을 가져온다.
                nAUppMdcnExecFreq = tr_expert_iltu_sum(wSTask, ref list_iltu, ref list_iltu_over,'3');

                /* 고압 산소 치료기를 사용한 기준 체크 */
                if (TrFuncs.StrNCmp(wSTask.sItem.cDivCd.Trim(), "B2061", 5) != 0 || TrFuncs.StrNCmp(sStandDate, "20090101", 8) < 0)
                {
                    // The limit is 1 for division codes other than B4156 and 2 for B4156: a sum of
                    // 2 flags a non-B4156 row with the first code, while a B4156 row needs 3 and
                    // gets the second code. B2061 rows skip both limits once the standard date is
                    // 20090101 or later.
                    if (nAUppMdcnExecFreq > 1 && TrFuncs.StrNCmp(wSTask.sItem.cDivCd.Trim(), "B4156", 5) != 0)
                    {
                        tr_expert_jrnae_jojung_insert(wSTask, sJojungNo1, "B", "X");
                    }
                    else if (nAUppMdcnExecFreq > 2 && TrFuncs.StrNCmp(wSTask.sItem.cDivCd.Trim(), "B4156", 5) == 0)
                    {
                        tr_expert_jrnae_jojung_insert(wSTask, sJojungNo2, "B", "X");
                    }
                }

                nTaskCntTmp++;
                // The loop stops at the end of the array or at the first following row whose rule
                // number differs from strRuleNum.
                if (nTaskCntTmp >= sPrmTaskArr.Length) break;
                wSTask = sPrmTaskArr[nTaskCntTmp];
            } while (TrFuncs.StrNCmp(wSTask.cRuleNo,strRuleNum,10) == 0);
            
            return 0;
        }
    }
}
