/*
 * Runs rule checks over task records, each walking the run of records whose first CONST_LEN_RULE
 * characters of cRuleNo equal strRuleNum, starting from index 0 after an optional
 * tr_expert_process_sort when cIsSort is YES. Records are grouped by the first five characters of
 * the spec sequence number, and in some checks also by division code or grant number. Group
 * lookups run once when a key changes and are reused for the following records, so grouping holds
 * only when equal keys sit next to each other. Each record is then tested, mostly in an if/else
 * chain where the first match wins, and results are recorded through tr_expert_jrnae_msg or
 * tr_expert_jrnae_jojung_insert. Lookup keys join six characters taken from the rule number with a
 * four-digit suffix, and each check reads shared state such as s_Mynae, nSujinCnt and strYkiho,
 * and returns OK.
 */
using System.Windows.Forms;
using System;

using BizLoadBase;
using BizMasterObject;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        //영유아간호관리료
        private int tr_expert_check_1400250001(S_TASK[] sPrmTaskArr)
        {
            int nOver4DaysCnt = 0;         //4일간 연속청구건수
            char sModernExist = NO;
            S_TASK sTask;
            int i, DaysIdx;
            // Starts as five spaces, so the first record's spec sequence differs from it unless
            // that sequence is itself blank, and the group-start branch runs on the first pass.
            string cPrevSpecSeqNo = "".PadRight(5);
            string cPrevUniqCd = "";
            // Running sum of lMdcnExecFreq within one group, where a group ends when the rule
            // number, the spec sequence or the first five characters of cDivCd change.
            int nOverDayCnt = 0;
			

            // Groups are found by comparing each record with the one before, so records sharing
            // keys must be adjacent before the walk starts.
            if (cIsSort == YES)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);//jojung_code순
            }

            DaysIdx = i = 0;
            sTask = sPrmTaskArr[i];


            // The only exit is the break inside the group-end branch, so the walk ends only when a
            // record's rule number differs from strRuleNum.
            while (true)
            {
                //break등 exit의 역할을 위한 조건문(최종레코드 처리 조건)
                if ((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) != 0) ||
                    (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTask.sItem.cDivCd, cPrevUniqCd, 5) != 0))
                {
                    // Checks the group that just ended: if the summed execution days exceed the
                    // allowed count, the message is attached to that group's first record.
                    if (nOverDayCnt > nOver4DaysCnt)
                    {
                        // Example: limit 4, a group whose records add 2 and 3 executions reaches
                        // 5, and 5 > 4 puts the message on sPrmTaskArr[DaysIdx]. On the first pass
                        // both counters are 0, so nothing is written.
                        tr_expert_jrnae_msg(sPrmTaskArr[DaysIdx], "14002502", "X", CONST_CHAR_MSGGUBUN);
                    }

                    // Tested after the group check above, so the last group is still evaluated
                    // before the loop leaves.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) != 0)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref cPrevUniqCd, sTask.sItem.cDivCd, 5);
                    nOverDayCnt = 0;

                    DaysIdx = i;
                    sModernExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    //break등 exit의 역할을 위한 조건문
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                        nOver4DaysCnt = tr_expert_injung_uninjung_age_cnt(sTask, 10, "R");
                    }
                }

                // A record counts only when both factors are non-zero; for example a daily
                // quantity of 1 with zero executions gives a product of 0 and is skipped.
                if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0)
                {
                    if (nOver4DaysCnt == 0)
                    {
                        // With a zero limit every qualifying record gets the message on its own,
                        // and nothing is added to the sum.
                        tr_expert_jrnae_msg(sTask, "14002502", "X", CONST_CHAR_MSGGUBUN);
                    }
                    else if (nOver4DaysCnt != EXIT_ERR)
                    {
                        nOverDayCnt += (int)sTask.sItem.lMdcnExecFreq;
                    }
                }

                if (sModernExist != YES)
                {
                    tr_expert_jrnae_msg(sTask, "14002501", "X", CONST_CHAR_MSGGUBUN);
                }

                ++i;
                // Past the end of the array a default record takes over, so the next pass reaches
                // the group-end branch and can only leave if that record's rule number compares
                // unequal to strRuleNum.
                if (i >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[i];
                }
            }
            return (OK);
        }

        //신생아황달
        private int tr_expert_check_1400270001(S_TASK[] sPrmTaskArr)
        {
            char fromParamExist = NO;
            long totDosageCnt = 0;

            S_TASK sTask;
            int i;
            string cPrevSpecSeqNo = "".PadRight(5);


            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == YES)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            // The first record is processed without a rule-number test; each later record
            // continues the walk only while its rule number still equals strRuleNum.
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    fromParamExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");
                    // Restarting at the group boundary keeps the total to one spec sequence.
                    totDosageCnt = 0;
                }
                // This total is kept over the records of one spec sequence. For example, three
                // items with 3, 3 and 2 executions reach 8 on the third, and that item is flagged.
                totDosageCnt += sTask.sItem.lMdcnExecFreq;

                // The lookup failure wins over the count test, so such a record gets only
                // 14002701.
                if (fromParamExist != YES)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14002701", "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1 || totDosageCnt > 7)
                {
                    // Either test is enough: a daily quantity of 2 triggers it on the first
                    // record, whatever the running total.
                    tr_expert_jrnae_jojung_insert(sTask, "14002702", "B", "X");
                }

                ++i;
                if (i >= sPrmTaskArr.Length)
                {
                    // Leaving at the array end avoids reading past it; otherwise the loop
                    // condition ends the walk at the first record of another rule.
                    break;
                }
                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) == 0);

            return (OK);
        }

        //경피적관상동맥형성술(PTCA）-재형성술
        private int tr_expert_check_1400280001(S_TASK[] sPrmTaskArr)
        {

            char cFromParamExist = NO;
            char cModernExist = NO;

            long nTotDosageCnt = 0;


            double nSunhaeng_exam_0001 = 0, nSunhaeng_exam_0002 = 0, nSunhaeng_exam_0003 = 0;

            S_TASK sTask;
            int i;

            string cPrevSpecSeqNo = "".PadRight(5);
            string cPrevDt1 = "".PadRight(1);
            string cPrevDt2 = string.Empty;

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == YES)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    TrFuncs.StrNCpy(ref cPrevDt1, sTask.sItem.cPrscAdmType, 1);

                    cFromParamExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");
                    cModernExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
                        "I", "X");

                    nSunhaeng_exam_0001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "Y");

                    cPrevDt2 = "".PadRight(CONST_LEN_DATE);

                    // There is no break, so when several s_Mynae entries match the spec sequence,
                    // the last one's start date wins; with no match cPrevDt2 stays blank-padded.
                    for (int j = 0; j < nSujinCnt; ++j)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref cPrevDt2, s_Mynae[j].cDiagFrDt, CONST_LEN_DATE);//진료시작일
                        }
                    }

                    tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    // A zero from the first history lookup falls back to tr_expert_precb_fetch,
                    // which also takes the array and current index and the first CONST_LEN_DATE
                    // characters of the grant number.
                    if (nSunhaeng_exam_0001 == 0)
                    {
                        nSunhaeng_exam_0001 = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                            "X", "Y", TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, CONST_LEN_DATE));
                    }
                }

                // The source of the 0002 and 0003 history is chosen per record: admission type "1"
                // uses tr_expert_sunhaeng_exists, any other value uses tr_expert_precb_fetch, with
                // the argument order for 0003 differing between the two calls.
                if (sTask.sItem.cPrscAdmType == "1")
                {
                    nTotDosageCnt = 0;

                    nSunhaeng_exam_0002 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
                        "X", "Y");
                    nSunhaeng_exam_0003 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003",
                        "X", "T");
                }
                else
                {
                    nTotDosageCnt = 0;

                    nSunhaeng_exam_0002 = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
                        "X", "Y", TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, CONST_LEN_DATE));
                    nSunhaeng_exam_0003 = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003",
                        "T", "Y", TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, CONST_LEN_DATE));
                }

                nTotDosageCnt += sTask.sItem.lMdcnExecFreq;

                //조항 체크
                //요건 체크
                if ((cFromParamExist != YES) && (cModernExist != YES))
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14002801", "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14002802", "B", "X");
                }
                else if (nSunhaeng_exam_0001 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14002803", "B", "X");
                }
                else if (nSunhaeng_exam_0002 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14002804", "B", "X");
                }
                else if (nSunhaeng_exam_0003 > 0 && TrFuncs.StrNCmp(cPrevDt2, "20100601", 8) >= 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14002805", "B", "X");
                }
                else if (cModernExist == YES)
                {
                    // The last two branches record an "N" message instead of an insert, chosen by
                    // which of the two lookups returned YES.
                    tr_expert_jrnae_msg(sTask, "14002802", "N", CONST_CHAR_MSGGUBUN);
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, "14002801", "N", CONST_CHAR_MSGGUBUN);
                }

                ++i;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) == 0);

            return (OK);
        }

        //급성신부전(일상생활기능회복등)관리료
        private int tr_expert_check_1400300001(S_TASK[] sPrmTaskArr)
        {
            char cFromParamExist = NO;
            char cModernExist = NO;

            long nTotDosageCnt = 0;
            int paticnAge = 0;


            double nSunhaeng_exam_0001 = 0, nSunhaeng_exam_0002 = 0, nSunhaeng_exam_0003 = 0, nSunhaeng_exam_0004 = 0;

            string cStrgDt = string.Empty;
            string cPrevmprscGrantNo = string.Empty;

            S_TASK sTask;
            int i;

            string cPrevSpecSeqNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == YES)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cFromParamExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");
                    cModernExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
                        "I", "X");

                    nSunhaeng_exam_0001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "U");

                    // Group date used by the two cutoff comparisons in the chain below.
                    cStrgDt = tr_Expert_ge_get_from_end_date(sTask.sItem);

                    if (nSunhaeng_exam_0001 == 0)
                    {
                        // Same fallback as in the check above: a zero history result is retried
                        // through tr_expert_precb_fetch with the first CONST_LEN_DATE characters
                        // of the grant number.
                        nSunhaeng_exam_0001 = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                            "X", "U", TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, CONST_LEN_DATE));
                    }

                    paticnAge = tr_Expert_gc_get_age(sTask);

                    tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                }

                // A second grouping key: the grant number is padded to 13 characters so the
                // 13-character comparison always has that many to read, and its history lookups
                // run once per grant number group.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13, ' '), cPrevmprscGrantNo, 13) != 0)
                {
                    nTotDosageCnt = 0;

                    TrFuncs.StrNCpy(ref cPrevmprscGrantNo, sTask.sItem.cMprscGrantNo, 13);

                    // The 0002 to 0004 histories depend on the grant number group, unlike 0001
                    // which is fixed per spec group.
                    nSunhaeng_exam_0002 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
                        "X", "T");
                    nSunhaeng_exam_0003 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003",
                        "X", "T");
                    nSunhaeng_exam_0004 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004",
                        "X", "T");
                }

                nTotDosageCnt += sTask.sItem.lMdcnExecFreq;

                //조항 체크
                //요건 체크
                if ((cFromParamExist != YES) && (cModernExist != YES))
                {
                    // Checked in order with the first match recorded; a patient aged 15 whose
                    // lookups passed stops at 14003002 and never reaches the history tests.
                    tr_expert_jrnae_jojung_insert(sTask, "14003001", "B", "X");
                }
                else if (paticnAge < 16)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14003002", "B", "X");
                }
                else if (nSunhaeng_exam_0001 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14003003", "B", "X");
                }
                else if (nSunhaeng_exam_0002 > 0 && sTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // History 0002 is ignored when the trimmed special clause code is "U".
                    tr_expert_jrnae_jojung_insert(sTask, "14003004", "B", "X");
                }
                else if (nSunhaeng_exam_0003 > 0 && TrFuncs.StrNCmp(cStrgDt, "20100601", 8) >= 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14003005", "B", "X");
                }
                else if (TrFuncs.StrNCmp(cStrgDt, "20130601", 8) >= 0 && nSunhaeng_exam_0004 > 0)
                {
                    // Needs both a group date on or after the later cutoff and a positive 0004
                    // history.
                    tr_expert_jrnae_msg(sTask, "14003003", "N", CONST_CHAR_MSGGUBUN);
                }

                // Runs for every record after whichever branch above was taken, including records
                // that already got an insert.
                tr_expert_jrnae_msg(sTask, "14003001", "N", CONST_CHAR_MSGGUBUN);

                ++i;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) == 0);

            return (OK);
        }

        //장기지속성 에스트로겐 주사 표층수술후기능 회복관리료
        private int tr_expert_check_1400310001(S_TASK[] sPrmTaskArr)
        {
            char cFromParamExist = NO;
            double nSunhaeng_exam_0001 = 0;
            int patinAge = 0;

            long nTotDosageCnt = 0;

        
            S_TASK sTask;
            int i;
            
            string cSDt = string.Empty;
            string cPtntNo = string.Empty;
            string cPrevSpecSeqNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == YES)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cFromParamExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");

                    nSunhaeng_exam_0001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003",
                        "X", "Y");

                    // Start date and patient number come from this record's spec sequence. The
                    // age used for the group is based on them.
                    cSDt = string.Empty;
                    cPtntNo = string.Empty;
                    // The break makes the first matching s_Mynae entry win; with no match both
                    // strings stay empty before the age call.
                    for (int j = 0; j < nSujinCnt; ++j)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref cSDt, s_Mynae[j].cDiagFrDt, CONST_LEN_DATE);//진료시작일
                            TrFuncs.StrNCpy(ref cPtntNo, s_Mynae[j].cPatJuminNo, CONST_LEN_JUMIN);          //환자번호
                            break;
                        }
                    }

                    patinAge = tr_Expert_gc_get_age(cSDt, cPtntNo);                

                    tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                }

                nTotDosageCnt += sTask.sItem.lMdcnExecFreq;

                // A failed lookup gives an insert and skips the age test for this record.
                if (cFromParamExist != YES)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14003101", "B", "X");
                }
                else if (nSunhaeng_exam_0001 == 0)
                {
                    // The age threshold depends on the start date: below 65 before the cutoff,
                    // below 60 on or after it. Example: age 62 gets the message before the cutoff
                    // but not after. && binds tighter than ||, so each age pairs with its own date
                    // test.
                    if ((patinAge < 65 && TrFuncs.StrNCmp(cSDt, "20130701", 8) < 0)
                        || patinAge < 60 && TrFuncs.StrNCmp(cSDt, "20130701", 8) >= 0)
                    {
                        tr_expert_jrnae_msg(sTask, "14003101", "N", CONST_CHAR_MSGGUBUN);
                    }
                }

                ++i;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) == 0);

            return (OK);
        }
        
        //보철완성체진료료 접착체료(판상 악골지지상 고정장치)
        private int tr_expert_check_1403110001(S_TASK[] sPrmTaskArr)
        {
            char cFromParamExist = NO;
            double nSunhaeng_exam_0001 = 0;
            
			S_TASK sTask;
            int i;
            string cPrevSpecSeqNo = "".PadRight(5);

            

            string cStrgDt = string.Empty;
            string cStrgDt_1 = string.Empty;
            string cPrevmprscGrantNo = "".PadRight(10);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == YES)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cFromParamExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    // Fills both dates by reference once per spec group; the cutoff and day-count
                    // tests use cStrgDt.
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref cStrgDt, ref cStrgDt_1);
                }

                // History for suffix 0001 is refreshed whenever the first five characters of the
                // grant number change, not just per spec group.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cPrevmprscGrantNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevmprscGrantNo, sTask.sItem.cMprscGrantNo, 5);

                    nSunhaeng_exam_0001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "C");
                }

                // A failed lookup wins over everything else; records with special clause code "U"
                // that pass it get no further checks.
                if (cFromParamExist != YES)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "14031102", "B", "X");
                }
                //조항 체크
                else if (sTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    //요건 체크
                    if (sTask.sItem.fDdMqtyExecFreq > 1)
                    {
                        // A daily quantity above 1 stops the chain here.
                        tr_expert_jrnae_jojung_insert(sTask, "14031101", "B", "X");
                    }
                    else if (nSunhaeng_exam_0001 > 0 && TrFuncs.StrNCmp(cStrgDt, "20141001", 8) < 0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "14031103", "B", "X");
                    }
                    else if ((TrFuncs.MidX(strYkiho, 4, 1) == "8")
                          || (TrFuncs.MidX(strYkiho, 4, 1) != "8" && TrFuncs.StrNCmp(System.DateTime.Now.ToString("yyyyMMdd"), "20111001", 8) >= 0))
                    {
                        // Reached when the fourth character of strYkiho is "8", or otherwise when
                        // the run date from DateTime.Now is on or after a fixed cutoff, so the
                        // outcome can change with the machine clock as well as the data.
                        string exValue = string.Empty;

                        if (tr_expert_special_fetch(sTask, "JT007", 'L', ref exValue) != YES && nSunhaeng_exam_0001 == 0)
                        {
                            tr_expert_jrnae_msg(sTask, "14031101", "N", CONST_CHAR_MSGGUBUN);
                        }
                        else
                        {
                            // The special value is read as slash-separated fields; at least six
                            // are needed, and fields 0, 1, 2 and 4 are used below.
                            string[] strArr = exValue.Split('/');
                            if (strArr.Length >= 6)
                            {
                                long iFee_type = TrFuncs.StrToLong(strArr[0], true);
                                // A blank field 2 or field 4 becomes 0 here, and the range tests
                                // below accept a blank field as well as an in-range one.
                                double iWhing_hiwal_fxt = strArr[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(strArr[2], true);
                                long iTk_mv_fxt_ter = strArr[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(strArr[4], true);
                                string sMake_dt = strArr[1].Trim();
                                if (strArr[2] == ".")
                                    strArr[2] = string.Empty;

                                if (TrFuncs.StrToInt(strArr[0], true) > CONST_LEN_KWA_DENT && nSunhaeng_exam_0001 == 0)
                                {
                                    tr_expert_jrnae_jojung_insert(sTask, "14031104", "B", "X");
                                }
                                else if (!(iWhing_hiwal_fxt >= 2 && iWhing_hiwal_fxt <= 3 || strArr[2].Trim() == string.Empty) && nSunhaeng_exam_0001 == 0)
                                {
                                    // Field 2 must be within 2 to 3 or blank; for example "4" is
                                    // out of range and is recorded.
                                    tr_expert_jrnae_jojung_insert(sTask, "14031104", "B", "X");
                                }
                                else if (!(iTk_mv_fxt_ter >= 4 && iTk_mv_fxt_ter <= 7 || strArr[4].Trim() == string.Empty) && nSunhaeng_exam_0001 == 0)
                                {
                                    // Field 4 must be within 4 to 7 or blank.
                                    tr_expert_jrnae_jojung_insert(sTask, "14031104", "B", "X");
                                }
                                else if (strArr[2].Trim() == string.Empty && strArr[4].Trim() == string.Empty && nSunhaeng_exam_0001 == 0)
                                {
                                    // Fields 2 and 4 may each be blank alone, but not both.
                                    tr_expert_jrnae_jojung_insert(sTask, "14031104", "B", "X");
                                }
                                else if (TrFuncs.GetDayCnt(sMake_dt, cStrgDt) > 365)
                                {
                                    // Compares the day count from field 1 to the group date
                                    // against 365; a record passing every earlier test but with
                                    // field 1 more than 365 days before the group date is recorded
                                    // here.
                                    tr_expert_jrnae_jojung_insert(sTask, "14031105", "B", "X");
                                }
                            }
                        }
                    }
                }

                ++i;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) == 0);

            return (OK);
        }

        //틀니관리료
        private int tr_expert_check_1400320001(S_TASK[] sPrmTaskArr)
        {
            double nSunhaeng_exam_0001 = 0;

			S_TASK sTask;
            int i;
            string cPrevSpecSeqNo = "".PadRight(5);
            string cPrevmprscGrantNo = "".PadRight(10);

            string cStrgDt = string.Empty, cStrgDt_1 = string.Empty, effectiveStrgDt = string.Empty;
            string sSpclVal, sAgreeYmd;


            string[] sSpclFields;

            long lAgreeAge;
            long lCalAge;
            double fAgreeHgt;

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == YES)
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                //소항 코드 변경될 경우 발생
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Fills cStrgDt once per spec group; it drives the cutoff tests, while the day
                    // counts below use effectiveStrgDt.
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref cStrgDt, ref cStrgDt_1);
                }

                // A valid cUnCostChgDt on the record replaces the group date for the day-count
                // windows; otherwise the group date is used.
                effectiveStrgDt = TrFuncs.IsValidDateTime(sTask.sItem.cUnCostChgDt) ? sTask.sItem.cUnCostChgDt : cStrgDt;

                //수가코드가 변경될 경우
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cPrevmprscGrantNo, 5) != 0)
                {
                    // History for suffix 0001 is refreshed when the first five characters of the
                    // grant number change.
                    TrFuncs.StrNCpy(ref cPrevmprscGrantNo, sTask.sItem.cMprscGrantNo, 5);
                    //틀니치료 체크
                    nSunhaeng_exam_0001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "C");
                }
                
				 //조항 체크
                //요건 체크
                if (sTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // The component code sets the daily limit: the first three codes allow 1 per
                    // day, the other three allow 2. Example: "148602ATB" with 2 passes, with 3 it
                    // is recorded.
                    if (((sTask.sItem.cMainCompnCd.Trim() == "148601ATB" || sTask.sItem.cMainCompnCd.Trim() == "148601ATD" ||
                          sTask.sItem.cMainCompnCd.Trim() == "643402ATD") && sTask.sItem.fDdMqtyExecFreq > 1) ||
                        ((sTask.sItem.cMainCompnCd.Trim() == "148602ATB" || sTask.sItem.cMainCompnCd.Trim() == "148602ATD" ||
                          sTask.sItem.cMainCompnCd.Trim() == "643401ATD") && (sTask.sItem.fDdMqtyExecFreq > 2)))
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "14003201", "B", "X");
                    }
                    else if (nSunhaeng_exam_0001 > 0 && TrFuncs.StrNCmp(cStrgDt, "20141001", 8) < 0)
                    {
                        // History before the cutoff stops the chain with its own code.
                        tr_expert_jrnae_jojung_insert(sTask, "14003203", "B", "X");
                    }
                    else if ((TrFuncs.MidX(strYkiho, 4, 1) == "8")
                          || (TrFuncs.MidX(strYkiho, 4, 1) != "8" && TrFuncs.StrNCmp(System.DateTime.Now.ToString("yyyyMMdd"), "20111001", 8) >= 0))
                    {
                        // Same gate as in the previous check: "8" as the fourth character of
                        // strYkiho, or a run date on or after the cutoff.
                        sSpclVal = string.Empty;
                        if (tr_expert_special_fetch(sTask, "JT007", 'L', ref sSpclVal) != YES && nSunhaeng_exam_0001 == 0)
                        {
                            tr_expert_jrnae_msg(sTask, "14003202", "N", CONST_CHAR_MSGGUBUN);
                        }
                        else
                        {
                            // Fields 0, 2 and 4 are numbers, and fields 1, 3 and 5 are dates for
                            // the day-count windows; a blank field 2 or 4 becomes 0.
                            sSpclFields = sSpclVal.Split('/');
                            if (sSpclFields.Length >= 6)
                            {
                                lAgreeAge = TrFuncs.StrToLong(sSpclFields[0], true);
                                fAgreeHgt = sSpclFields[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(sSpclFields[2], true);
                                lCalAge = sSpclFields[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(sSpclFields[4], true);
                                sAgreeYmd = sSpclFields[1].Trim();
                                if (sSpclFields[2] == ".")
                                    sSpclFields[2] = string.Empty;

                                if (TrFuncs.StrNCmp(cStrgDt, "20081217", 8) < 0)
                                {
                                    // Field 0 must be within 10 to 26 here; like every 14003204
                                    // test it applies only without history, so a record with
                                    // history goes straight to the day-count windows.
                                    if (!((TrFuncs.StrToInt(sSpclFields[0], true) >= 10 && TrFuncs.StrToInt(sSpclFields[0], true) <= 26) ||
                                               (TrFuncs.StrToInt(sSpclFields[0], true) >= 10 && TrFuncs.StrToInt(sSpclFields[0], true) <= 26)) && nSunhaeng_exam_0001 == 0)
                                    {
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else if (!(fAgreeHgt >= 1 && fAgreeHgt <= 2 || sSpclFields[2].Trim() == string.Empty) && nSunhaeng_exam_0001 == 0)
                                    {
                                        // Field 2 within 1 to 2 or blank.
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else if (!(lCalAge >= 3 && lCalAge <= 5 || sSpclFields[4].Trim() == string.Empty) && nSunhaeng_exam_0001 == 0)
                                    {
                                        // Field 4 within 3 to 5 or blank.
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else if (sSpclFields[2].Trim() == string.Empty && sSpclFields[4].Trim() == string.Empty && nSunhaeng_exam_0001 == 0)
                                    {
                                        // Fields 2 and 4 may not both be blank.
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else
                                    {
                                        // Field 0 below 10 with field 2 equal to 3, or field 4
                                        // within 6 to 7, gets a 1095-day window. Fields 3 and 5
                                        // count only when they are valid dates, and any of the
                                        // three dates past the window is recorded.
                                        if (lAgreeAge < 10 && (((fAgreeHgt == 3)) || (lCalAge >= 6 && lCalAge <= 7)))
                                        {
                                            if (!
                                                (TrFuncs.GetDayCnt(sAgreeYmd, effectiveStrgDt) <= 1095 &&
                                                 (!(TrFuncs.IsValidDateTime(sSpclFields[3])) || (TrFuncs.GetDayCnt(sSpclFields[3], effectiveStrgDt) <= 1095)) &&
                                                 (!(TrFuncs.IsValidDateTime(sSpclFields[5])) || (TrFuncs.GetDayCnt(sSpclFields[5], effectiveStrgDt) <= 1095))))
                                            {
                                                // Example: field 1 dated 1100 days before
                                                // effectiveStrgDt exceeds 1095 and is recorded,
                                                // while 400 days passes.
                                                tr_expert_jrnae_jojung_insert(sTask, "14003206", "B", "X");
                                            }
                                        }
                                        else if (TrFuncs.GetDayCnt(sAgreeYmd, effectiveStrgDt) > 365 || (TrFuncs.IsValidDateTime(sSpclFields[3]) && TrFuncs.GetDayCnt(sSpclFields[3], effectiveStrgDt) > 365) ||
                                             (TrFuncs.IsValidDateTime(sSpclFields[5]) && TrFuncs.GetDayCnt(sSpclFields[5], effectiveStrgDt) > 365))
                                        {
                                            // All other cases get a 365-day window over the same
                                            // dates. Example: field 0 of 12 and field 1 dated 400
                                            // days before effectiveStrgDt gives 400 > 365 and is
                                            // recorded.
                                            tr_expert_jrnae_jojung_insert(sTask, "14003205", "B", "X");
                                        }
                                    }
                                }
                                else
                                {
                                    // From the cutoff on, field 0 only has an upper bound of 26.
                                    if (TrFuncs.StrToInt(sSpclFields[0], true) > 26 && nSunhaeng_exam_0001 == 0)
                                    {
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else if (!(fAgreeHgt >= 1 && fAgreeHgt <= 3 || sSpclFields[2].Trim() == string.Empty) && nSunhaeng_exam_0001 == 0)
                                    {
                                        // Field 2 within 1 to 3 or blank, wider than before the
                                        // cutoff.
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else if (!(lCalAge >= 3 && lCalAge <= 7 || sSpclFields[4].Trim() == string.Empty) && nSunhaeng_exam_0001 == 0)
                                    {
                                        // Field 4 within 3 to 7 or blank, wider than before the
                                        // cutoff.
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else if (sSpclFields[2].Trim() == string.Empty && sSpclFields[4].Trim() == string.Empty && nSunhaeng_exam_0001 == 0)
                                    {
                                        // Both blank is still recorded, as in the earlier branch.
                                        tr_expert_jrnae_jojung_insert(sTask, "14003204", "B", "X");
                                    }
                                    else
                                    {
                                        if (lAgreeAge < 10 && (((fAgreeHgt == 3)) || (lCalAge >= 6 && lCalAge <= 7)))
                                        {
                                            if (!
                                                (TrFuncs.GetDayCnt(sAgreeYmd, effectiveStrgDt) <= 1095 &&
                                                 (!(TrFuncs.IsValidDateTime(sSpclFields[3])) || (TrFuncs.GetDayCnt(sSpclFields[3], effectiveStrgDt) <= 1095)) &&
                                                 (!(TrFuncs.IsValidDateTime(sSpclFields[5])) || (TrFuncs.GetDayCnt(sSpclFields[5], effectiveStrgDt) <= 1095))))
                                            {
                                                tr_expert_jrnae_jojung_insert(sTask, "14003206", "B", "X");
                                            }
                                        }
                                        else if (TrFuncs.GetDayCnt(sAgreeYmd, effectiveStrgDt) > 365 || (TrFuncs.IsValidDateTime(sSpclFields[3]) && TrFuncs.GetDayCnt(sSpclFields[3], effectiveStrgDt) > 365) ||
                                             (TrFuncs.IsValidDateTime(sSpclFields[5]) && TrFuncs.GetDayCnt(sSpclFields[5], effectiveStrgDt) > 365))
                                        {
                                            // Any of field 1, or a valid field 3 or field 5, more
                                            // than 365 days before effectiveStrgDt records this
                                            // code.
                                            tr_expert_jrnae_jojung_insert(sTask, "14003205", "B", "X");
                                        }
                                    }                                   
                                }
                            }
                        }
                    }
                }

                ++i;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) == 0);

            return (OK);
        }
    }
}
