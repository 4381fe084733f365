/*
 * Checks a run of task lines that share one rule number and records a result for each line that
 * fails that rule's conditions. Each tr_expert_check_ method sorts the shared task array first
 * when cIsSort is 'Y'. It then walks the array from index 0 while the first ten characters of
 * cRuleNo match the shared strRuleNum, and it always handles the first task before that test. When
 * the five-character cSpecSeqNo changes, the method refreshes its per-statement values, such as
 * tr_expert_sang_exists_check flags, counts and s_Mynae data. Each line then runs an if/else chain
 * in which the first matching branch writes through tr_expert_jrnae_jojung_insert or
 * tr_expert_jrnae_msg, using a code built from MidX(cRuleNo, 1, 6) plus a suffix; every method
 * returns 0.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {


        /// <summary>
        /// Flags lines of rule 1400410001 by daily quantity and by condition values looked up once
        /// per statement. The four tr_expert_sunhaeng_exists lookups use fixed ten-character codes
        /// instead of the MidX prefix.
        /// </summary>
        private Int32 tr_expert_check_1400410001(S_TASK[] sPrmTaskArr)
        {
            Char cBozoExist = 'N';
            Char cBozoExist2 = 'N';
            Char cBozoExist4 = 'N';
            Double dCancelCareSunhaeng = 0;
            Double dCancelBunhuaSunhaeng = 0;
            Double dChasokCareSunhaeng = 0;
            Double dChasokBunhuaSunhaeng = 0;


            S_TASK sTask;
            Int32 i;
            // Starts as five spaces, so the first task opens a new group unless its cSpecSeqNo is
            // also blank.
            String sPreSpecNo1 = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];


            // Group detection below compares each line only with the previous one, so equal
            // cSpecSeqNo values must be adjacent to share one set of lookups; a number that shows
            // up again later starts a new group and repeats them.
            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                // nTaskCnt is passed by ref, so the sort may update the shared count.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            // The do/while handles sPrmTaskArr[0] before any rule-number test. It then stops at
            // the first line whose cRuleNo differs from strRuleNum in ten characters, or at the
            // end of the array.
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo1, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo1, sTask.sItem.cSpecSeqNo, 5);

                    // These flags and amounts are computed once per statement and reused for every
                    // line in it.
                    cBozoExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cBozoExist2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    cBozoExist4 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                    dCancelCareSunhaeng = tr_expert_sunhaeng_exists(sTask, "1400410002", "X", "Y");
                    dCancelBunhuaSunhaeng = tr_expert_sunhaeng_exists(sTask, "1400410003", "X", "Y");
                    dChasokCareSunhaeng = tr_expert_sunhaeng_exists(sTask, "1400410004", "X", "Y");
                    dChasokBunhuaSunhaeng = tr_expert_sunhaeng_exists(sTask, "1400410005", "X", "Y");
                }

                // Branch order decides the result. A daily quantity of 5 gives suffix 02 even when
                // no flag is 'Y'. With a quantity of 3 and no flag 'Y', the line gets
                // CONST_STR_PREC_01. With cBozoExist 'Y' and all four amounts 0, the same line
                // falls to the last branch and only gets a message.
                if (sTask.sItem.fDdMqtyExecFreq > 4)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if (cBozoExist != 'Y' && cBozoExist2 != 'Y' && cBozoExist4 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (cBozoExist == 'Y' && (dCancelCareSunhaeng > 0 || dCancelBunhuaSunhaeng > 0 ||
                    dChasokCareSunhaeng > 0 || dChasokBunhuaSunhaeng > 0))
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                i++;
                // Stopping at Length keeps the read of the next task in range; every loop in these
                // methods ends this way.
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Sums lMdcnExecFreq over consecutive lines that share both cSpecSeqNo and the
        /// nine-character cDivCd, and flags lines once that sum passes 14.
        /// </summary>
        private Int32 tr_expert_check_1400430001(S_TASK[] sPrmTaskArr)
        {
            Char cBozoExist = 'N';
            S_TASK sTask;
            Int32 nCell;
            Int64 mdcnCnt = 0;
            String sPreSpecNo = "".PadRight(5);
            String sPreCode = "".PadRight(9);

            String sDiagFrDt = String.Empty, sPatJuminNo = String.Empty;

            nCell = 0;
            sTask = sPrmTaskArr[nCell];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCell = 0;
            sTask = sPrmTaskArr[nCell];

            do
            {
                // A change in either key restarts mdcnCnt, so each sum belongs to one
                // statement-and-cDivCd group.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, sPreCode, 9) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPreCode, sTask.sItem.cDivCd, 9);
                    mdcnCnt = 0;

                    cBozoExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Fills sDiagFrDt and sPatJuminNo by ref once per group; the eight-character
                    // sDiagFrDt is tested in the second branch below.
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref sDiagFrDt, ref sPatJuminNo);
                }

                mdcnCnt += sTask.sItem.lMdcnExecFreq;

                // The test uses the running sum, so only the line that pushes it past 14 and the
                // lines after it are flagged. Values of 10 and then 6 give 10 (not flagged here)
                // and then 16 (flagged).
                if (mdcnCnt > 14)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (cBozoExist != 'Y' && TrFuncs.StrNCmp(sDiagFrDt, "20110901", 8) >= 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nCell++;
                if (nCell >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nCell];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }
        /// <summary>
        /// Checks rule 1400440001 using four per-statement flags, an age value, per-line amounts
        /// from tr_expert_sunhaeng_exists, and a per-unit amount picked from the ingredient code.
        /// </summary>
        private Int32 tr_expert_check_1400440001(S_TASK[] sPrmTaskArr)
        {
            Char cBozoExist = 'N';
            Char cBozoExist2 = 'N';
            Char cBozoExist3 = 'N';
            Char cBozoExist4 = 'N';
            Int32 sgajung = 0;
            Int32 jusamulcount = 0;
            String sDiagFrDt = String.Empty;
            String sPatJuminNo = String.Empty;


            Double dMedicalSunhaeng = 0, dWageSunhaeng = 0;
            Double dFoodSunhaeng = 0, dAntibioticSunhaeng = 0;

            String sJuminAll = "".PadRight(13);

            Int32 nInoutday = 0;
            Int64 lMdcnExecFreq = 0;

            S_TASK sTask;
            Int32 i;
            String sPreSpecNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo, sTask.sItem.cSpecSeqNo, 5);
                    lMdcnExecFreq = 0;

                    cBozoExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cBozoExist2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cBozoExist3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    cBozoExist4 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");

                    // 나이 계산 
                    for (Int32 ix = 0; ix < nSujinCnt; ix++)
                    {
                        // Scans the first nSujinCnt entries of s_Mynae for this statement. If none
                        // matches, sDiagFrDt and sPatJuminNo keep the values they already held.
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[ix].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref sDiagFrDt, s_Mynae[ix].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref sPatJuminNo, s_Mynae[ix].cPatJuminNo, 13);
                            break;
                        }
                    }
                    // sgajung feeds the under-12 branch below.
                    sgajung = tr_Expert_gc_get_age(sDiagFrDt, sPatJuminNo);


                }

                // The lookups run only when cMprscGrantNo is not thirteen spaces. For a blank
                // value, nInoutday and the four amounts keep the values from the previous line.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, sJuminAll, 13) != 0)
                {
                    // 원내일수 
                    nInoutday = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    // Type "1" uses the four-argument form and other types pass an extra true. The
                    // third lookup uses "T" where the others use "Y".
                    if (sTask.sItem.cPrscAdmType == "1")	// 입원
                    {
                        dMedicalSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                        dWageSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                        dFoodSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "T");
                        dAntibioticSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "X", "Y");
                    }
                    else
                    {
                        dMedicalSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y", true);
                        dWageSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y", true);
                        dFoodSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "T", true);
                        dAntibioticSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "X", "Y", true);
                    }
                }

                // This total restarts on each statement, so it accumulates over the lines of the
                // current statement only.
                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                // The amount per unit is set only for the listed ingredient codes. Any other code
                // gets 0.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "164201ACH":
                        jusamulcount = 100;
                        break;
                    case "164202ACH":
                        jusamulcount = 300;
                        break;
                    case "164203ACH":
                        jusamulcount = 400;
                        break;
                    case "164204ATB":
                        jusamulcount = 600;
                        break;
                    case "164205ATB":
                        jusamulcount = 800;
                        break;
                    default:
                        jusamulcount = 0;
                        break;
                }

                // With no flag set, every line of the statement goes to CONST_STR_PREC_01 before
                // any quantity test.
                if (cBozoExist != 'Y' && cBozoExist2 != 'Y' && cBozoExist3 != 'Y' && cBozoExist4 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (jusamulcount * sTask.sItem.fDdMqtyExecFreq > 3600)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "07", "B", "X");

                }
                else if (sgajung < 12)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if (dWageSunhaeng > 0 && cBozoExist4 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");

                }
                else if (dMedicalSunhaeng > 0 && cBozoExist2 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                }
                else if ((dFoodSunhaeng > 0 && (dFoodSunhaeng + lMdcnExecFreq > nInoutday)) ||
                    (sTask.sItem.cPrscAdmType == "2" && dFoodSunhaeng > 0))
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "B", "X");

                }
                else if (cBozoExist4 == 'Y' && dAntibioticSunhaeng > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "06", "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }
        /// <summary>
        /// Checks rule 1400460001 with five per-statement flags, a count from
        /// tr_expert_existkwamok_kwamokcnt, a run-wide total, and a factor jCnt picked from the
        /// ingredient code.
        /// </summary>
        private Int32 tr_expert_check_1400460001(S_TASK[] sPrmTaskArr)
        {
            Char cExistBozoTest1 = 'N';
            Char cExistBozoTest2 = 'N';
            Char cExistBozoTest3 = 'N';
            Char cExistBozoTest4 = 'N';
            Char cExistBozoTest5 = 'N';
            Int64 lMdcnExecTotal = 0;
            Int32 jCnt = 0;
            Int32 nExistCnt = -1;
            String sDiagFrDt = String.Empty;
            String sPatJuminNo = String.Empty;

            S_TASK sTask;
            Int32 i;
            String sPreSpecNo1 = "".PadRight(5);

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            // s_Mynae에서 년령을 구함
            for (Int32 ix = 0; ix < nSujinCnt; ix++)
            {
                // This lookup runs once, before the loop, and only for the first task's
                // cSpecSeqNo; later statements reuse the same sDiagFrDt and sPatJuminNo.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[ix].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref sDiagFrDt, s_Mynae[ix].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref sPatJuminNo, s_Mynae[ix].cPatJuminNo, 13);
                    break;
                }
            }
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo1, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo1, sTask.sItem.cSpecSeqNo, 5);

                    cExistBozoTest1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cExistBozoTest2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cExistBozoTest3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    cExistBozoTest4 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                    cExistBozoTest5 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005", "I", "X");

                    // The count is taken from index i, the first line of the new statement.
                    nExistCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "03", "X", "A");

                    tr_Expert_gc_get_age(sDiagFrDt, sPatJuminNo);
                }

                // jCnt becomes 10 or CONST_LEN_KWA_DENT for the listed codes. Any other code
                // leaves jCnt at its previous value, which is 0 until a listed code has been seen.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "161501ACH":
                        jCnt = 10;
                        break;

                case "161502ATR":
                case "161502ACH":
                    jCnt = CONST_LEN_KWA_DENT;
                    break;

                default:
                    break;
                }

                // Never reset between statements, so this sums every line of the run up to the
                // current one.
                lMdcnExecTotal += sTask.sItem.lMdcnExecFreq;

                // Flag 4 is not part of this test, so a statement where only flag 4 is 'Y' still
                // gets CONST_STR_PREC_01.
                if (cExistBozoTest1 != 'Y' && cExistBozoTest2 != 'Y' && cExistBozoTest3 != 'Y' && cExistBozoTest5 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (cExistBozoTest1 != 'Y' && cExistBozoTest2 == 'Y' && cExistBozoTest3 != 'Y' && cExistBozoTest4 != 'Y' &&
                    sTask.sItem.fDdMqtyExecFreq * jCnt > 20)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                }
                else if (sTask.sItem.fDdMqtyExecFreq * jCnt > 80)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cExistBozoTest1 != 'Y' && cExistBozoTest2 != 'Y' && cExistBozoTest3 == 'Y' && cExistBozoTest4 != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (nExistCnt == 0 && lMdcnExecTotal > 60
                    && tr_expert_special_fetch(sTask, 'I', "JT001", "PSYC", true) != 'Y' && cExistBozoTest4 == 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');

                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }
        /// <summary>
        /// Checks rule 1400470001 and has branches for cRuleNo 1400480001 and 1400490001.
        /// Per-statement values include flags, a count, and a result from tr_expert_week_chk over
        /// the statement numbers collected so far.
        /// </summary>
        private Int32 tr_expert_check_1400470001(S_TASK[] sPrmTaskArr)
        {
            Char cExistBozoTest1 = 'N';
            Char cExistBozoTest2 = 'N';
            Double dSunhaengCnt = 0;
            Int64 lMdcnExecTotal = 0;

            Int32 nExistKwamokcnt = -1;
            String sDiagFrDt = String.Empty;
            String sPatJuminNo = String.Empty;

            S_TASK sTask;
            Int32 k;
            String sPreSpecNo1 = "".PadRight(5);

            Int32 iCnt = 0;
            Int32 icheckCnt = 0;

            String[] sJusahangmok;
            Int32[] nCheckArr;
            Int32[] lCheckArr;

            k = 0;
            sTask = sPrmTaskArr[k];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            k = 0;
            sTask = sPrmTaskArr[k];
            // A slot of sJusahangmok is used for each new statement; it has a slot for every task.
            nCheckArr = new Int32[31];
            lCheckArr = new Int32[31];
            // Sized to at least 31 so the clearing loop below can always write 31 slots.
            sJusahangmok = new String[Math.Max(31, sPrmTaskArr.Length)];
            
            for (Int32 j = 0; j < 31; j++)
            {
                nCheckArr[j] = 0;
                lCheckArr[j] = 0;
                sJusahangmok[j] = "";
            }

            // s_Mynae에서 년령을 구함
            for (Int32 ix = 0; ix < nSujinCnt; ix++)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[ix].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref sDiagFrDt, s_Mynae[ix].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref sPatJuminNo, s_Mynae[ix].cPatJuminNo, 13);
                    break;
                }
            }

            do
            {
                // The rule-number test can only matter for the first task, because the loop
                // condition ends the run on any later mismatch.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo1, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo1, sTask.sItem.cSpecSeqNo, 5);

                    cExistBozoTest1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    nExistKwamokcnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, k, "03", "X", "A");
                    tr_Expert_gc_get_age(sDiagFrDt, sPatJuminNo);
                    // Reset to 'N' so that only rule 1400490001 gets a looked-up second flag.
                    cExistBozoTest2 = 'N';

                    if (sTask.cRuleNo.Trim() == "1400490001")
                    {
                        cExistBozoTest2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    }

                    // Each new statement appends its number to sJusahangmok and bumps iCnt; for
                    // example, the third statement writes slot 2 and sets lCheckArr[0] to 3.
                    // lCheckArr[1] is set to 1, and icheckCnt takes the tr_expert_week_chk result.
                    TrFuncs.StrNCpy(ref sJusahangmok[iCnt++], sPreSpecNo1, 5);
                    lCheckArr[0] = iCnt;
                    lCheckArr[1] = 1;
                    icheckCnt = tr_expert_week_chk(sJusahangmok, lCheckArr);
                }

                // Neither total is reset per statement, so both grow over the whole run. Example:
                // a daily quantity of 2 over 7 adds 14 to dSunhaengCnt and 7 to lMdcnExecTotal.
                dSunhaengCnt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                lMdcnExecTotal += sTask.sItem.lMdcnExecFreq;


                // Rule 1400490001 skips this branch, so its lines go straight to the code and
                // quantity tests.
                if (cExistBozoTest1 != 'Y' && sTask.cRuleNo.Trim() != "1400490001")
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if ((icheckCnt < dSunhaengCnt && sTask.sItem.cMainCompnCd.Trim() == "161504ACR")  //163
                    || (sTask.sItem.cMainCompnCd == "474802ATB" && sTask.sItem.fDdMqtyExecFreq > 2) //187
                    || (sTask.sItem.cMainCompnCd == "474804ATB" && sTask.sItem.fDdMqtyExecFreq > 1) //185
                    || (sTask.sItem.cMainCompnCd == "247504ATB" && sTask.sItem.fDdMqtyExecFreq > 10)	//45
                    || (sTask.sItem.cMainCompnCd == "247502ACR" && sTask.sItem.fDdMqtyExecFreq > 3)	//49
                    || (sTask.sItem.cMainCompnCd == "247502ATR" && sTask.sItem.fDdMqtyExecFreq > 3)	//49
                    || (sTask.sItem.cMainCompnCd == "247504ACR" && sTask.sItem.fDdMqtyExecFreq > 6)	//46
                    || (sTask.sItem.cMainCompnCd == "247504ATR" && sTask.sItem.fDdMqtyExecFreq > 6))//46
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if (sTask.sItem.cMainCompnCd == "247502ATB" && sTask.sItem.fDdMqtyExecFreq > 3)	//140
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                }
                else if (nExistKwamokcnt == 0 && lMdcnExecTotal > 60 &&
                    tr_expert_special_fetch(sTask, 'I', "JT001", "PSYC", true) != 'Y')
                {
                    // Rule 1400480001 gets an inserted 03 result. Any other rule gets a message
                    // only when cExistBozoTest2 is not 'Y', which always holds after the reset
                    // above except for rule 1400490001.
                    if (sTask.cRuleNo == "1400480001")
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                    }
                    else if (cExistBozoTest2 != 'Y')
                    {
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// Checks rule 1400510001 with two codes looked up with "I" and the same two codes looked
        /// up with "B", and treats codes 173701ATB, 107501ATB and 107502ATB apart from the rest.
        /// </summary>
        private Int32 tr_expert_check_1400510001(S_TASK[] sPrmTaskArr)
        {
            Char cExistBozoTest1 = 'N';
            Char cExistBozoTest2 = 'N';
            Char cExistBozoTest3 = 'N';
            Char cExistBozoTest4 = 'N';

            S_TASK sTask;
            Int32 i;
            String sPreSpecNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo, sTask.sItem.cSpecSeqNo, 5);

                    cExistBozoTest1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cExistBozoTest2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cExistBozoTest3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                    cExistBozoTest4 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "B", "X");
                }

                // When this matches for 107501ATB or 107502ATB, the line gets CONST_STR_PREC_01
                // and skips the two branches below.
                if (cExistBozoTest3 == 'Y' && tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '2')	// 입원본인부담 경감사유가 2 이면 ( 의료급여 환자 ) 
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107501ATB", 9) == 0 || TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107502ATB", 9) == 0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                        i++;
                        if (i >= sPrmTaskArr.Length)
                        {
                            break;
                        }
                        sTask = sPrmTaskArr[i];
                        // continue in a do/while jumps to the while condition, so the rule-number
                        // test still ends the run after the index moves on.
                        continue;
                    }
                }

                // The three listed codes can only be flagged by the next branch, which also needs
                // cExistBozoTest2 not to be 'Y'. Example: with flag 1 'N', flag 4 'Y' and flag 2
                // 'Y', code 173701ATB passes, while any other code gets 02.
                if (cExistBozoTest1 != 'Y' && cExistBozoTest4 == 'Y'
                    && TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "173701ATB", 9) != 0
                    && TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107501ATB", 9) != 0
                    && TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107502ATB", 9) != 0)	// 해당코드는 예외처리 
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cExistBozoTest1 != 'Y' && cExistBozoTest2 != 'Y' && cExistBozoTest4 == 'Y'
                    && (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "173701ATB", 9) == 0
                       || TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107501ATB", 9) == 0
                    || TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "107502ATB", 9) == 0))   // 해당코드는 예외처리 
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }

        /// <summary>
        /// Checks rule 1400520001 with one flag, the daily quantity, a kwamok count and a run-wide
        /// total of lMdcnExecFreq.
        /// </summary>
        private Int32 tr_expert_check_1400520001(S_TASK[] sPrmTaskArr)
        {
            Char cExistBozoTest1 = 'N';
            Int64 lMdcnExecTotal;
            Int32 nExistKwamokcnt = 0;

            S_TASK sTask;
            Int32 i;
            String sPreSpecNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];
            // Set once before the loop, so the total spans all statements of the run.
            lMdcnExecTotal = 0;

            do
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo, sTask.sItem.cSpecSeqNo, 5);

                    cExistBozoTest1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Counted from index i, the first line of the new statement.
                    nExistKwamokcnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "03", "X", "A");
                }

                lMdcnExecTotal += sTask.sItem.lMdcnExecFreq;

                if (cExistBozoTest1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (sTask.sItem.fDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if (nExistKwamokcnt == 0 && lMdcnExecTotal > 60 &&
                    tr_expert_special_fetch(sTask, 'I', "JT001", "PSYC", true) != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }

        /// <summary>
        /// Checks rule 1400530001 with two flags, one tr_expert_special_fetch result over a
        /// '|'-separated list, and a run-wide total of lMdcnExecFreq.
        /// </summary>
        private Int32 tr_expert_check_1400530001(S_TASK[] sPrmTaskArr)
        {
            Char cExistBozoTest1 = 'N';
            Char cExistBozoTest2 = 'N';
            Char cExistBozoTest3 = 'N';

            S_TASK sTask;
            Int32 i;
            Int64 lMdcnExecTotal;
            String sPreSpecNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];
            // Set once before the loop, so the total keeps growing across statements.
            lMdcnExecTotal = 0;

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo, sTask.sItem.cSpecSeqNo, 5);

                    cExistBozoTest1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cExistBozoTest2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cExistBozoTest3 = tr_expert_special_fetch(sTask, "MT002", "V081|V082|V083", false);
                }

                lMdcnExecTotal += sTask.sItem.lMdcnExecFreq;

                // Example: with flag 1 'Y', flag 2 'N' and running totals of 4, 8 and then 12, the
                // first line passes and the second gets message 02. The third gets 03 when
                // cExistBozoTest3 is not 'Y'.
                if (cExistBozoTest1 != 'Y' && cExistBozoTest2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (lMdcnExecTotal > 10 && cExistBozoTest3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                }
                else if (lMdcnExecTotal > 5 && cExistBozoTest2 != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');

                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }
        /// <summary>
        /// Checks rule 1400570001, grouping lines by cSpecSeqNo together with the full
        /// ten-character cRuleNo.
        /// </summary>
        private Int32 tr_expert_check_1400570001(S_TASK[] sPrmTaskArr)
        {
            Char cExistBozoTest1 = 'N';

            S_TASK sTask;
            Int32 i, j;
            Double dDayJamyunchi = 0;
            String sPreSpecNo = "".PadRight(5);
            String sPreSpecNo1 = "".PadRight(10);

            j = i = 0;
            sTask = sPrmTaskArr[i];
            sTask = sPrmTaskArr[j];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            sTask = sPrmTaskArr[i];
            sTask = sPrmTaskArr[j];

            do
            {

                // sPreSpecNo1 holds the rule number here, so a change in either key starts a new
                // group and reads the flag again.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sPreSpecNo1, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPreSpecNo1, sTask.cRuleNo, 10);
                    dDayJamyunchi = 0;
                    cExistBozoTest1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                dDayJamyunchi += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                // A daily quantity above 6 gives 02 whatever the flag is; only lines at 6 or below
                // can get CONST_STR_PREC_01.
                if (sTask.sItem.fDdMqtyExecFreq > 6)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if (cExistBozoTest1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }
        /// <summary>
        /// Checks rule 1400590001 with two per-statement flags and the daily quantity.
        /// </summary>
        private Int32 tr_expert_check_1400590001(S_TASK[] sPrmTaskArr)
        {
            Char cExistBozoTest1 = 'N';
            Char cExistBozoTest2 = 'N';
            String sDiagFrDt = String.Empty;
            String sPatJuminNo = String.Empty;

            S_TASK sTask;
            Int32 i;
            String sPreSpecNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')	// Rule Sort(SpecNo, cRuleNo) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];
            // s_Mynae에서 년령을 구함
            for (Int32 ix = 0; ix < nSujinCnt; ix++)
            {
                // Looked up once for the first task's statement; later statements reuse these
                // values in the age calls below.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[ix].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref sDiagFrDt, s_Mynae[ix].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref sPatJuminNo, s_Mynae[ix].cPatJuminNo, 13);
                    break;
                }
            }

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPreSpecNo, sTask.sItem.cSpecSeqNo, 5);

                    cExistBozoTest1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cExistBozoTest2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    tr_Expert_gc_get_age(sDiagFrDt, sPatJuminNo);
                    tr_Expert_gc_get_age_7(sDiagFrDt, sPatJuminNo, 2); 
                }

                // With either flag 'Y', a daily quantity of 2 gives 02 and a quantity of 1 passes.
                if (cExistBozoTest1 != 'Y' && cExistBozoTest2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;
        }
    }
}
