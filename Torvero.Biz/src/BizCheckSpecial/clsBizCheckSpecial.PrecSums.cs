/*
 * Totals or counts matching prescription rows for one rule id, drawing on two shared tables:
 * aprec, scanned from index 0 up to nTask_SunhaengRCnt, then a slice of prec whose bounds come
 * from cntSunhaeng and the two-digit group number at the front of the rule id. Each overload of
 * tr_expert_sunhaeng_exists keeps rows by a cGubn mode: every row, rows sharing a 5-character spec
 * sequence, or rows whose clause class from tr_Expert_ge_clause_cls equals the mode. Each kept row
 * then feeds one running total, chosen by the first character of cComp, or ends the call at once
 * with 1.0. The bool overload applies a grant-number filter only when its flag is set. The string
 * overload applies that filter whenever the task carries a grant number, and also drops rows
 * flagged by tr_expert_special_fetch or named in an exception string. get_special_ilyun returns
 * the list stored in h_Specials for a spec sequence number.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using BizLoadBase;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Returns the value built by the cComp aggregate over every qualifying aprec row and then
        /// every qualifying prec row in the group slice. It is 0.0 when no row qualifies, and 1.0
        /// as soon as a 'Y' row, or a 'G' row with a matching division code, is reached. cGubn must
        /// be non-empty because it is always read. cComp is read only once some row qualifies.
        /// cPrecId must start with a two-digit group number that indexes cntSunhaeng, or with 99.
        /// </summary>
        private double tr_expert_sunhaeng_exists(S_TASK sPrmTask,
            string cPrecId,
            string cGubn,
            string cComp,
            bool bWonnaeGBN)
        {
            int gg;
            double fHap = 0.0;
            double fValue = 0.0;
            string cYYMMDD = ""; char cCompare; string cPrecSeq;
            int cntStart, cntStop, i, ii;
            // Remembers the codes already counted by the 'F' and 'S' aggregates. One instance
            // serves both loops, so a code counted from aprec is not counted again from prec.
            // StringDictionary keys are case-insensitive, so codes that differ only in letter case
            // count once.
            StringDictionary dicDivCd = new StringDictionary();

            // i becomes the first prec index of the slice, and the group loop below adds onto it,
            // so it has to start at 0.
            cntStart = cntStop = i = 0;
            cPrecSeq = cYYMMDD = "";

            // The first two characters of the rule id choose which block of prec belongs to this
            // rule.
            TrFuncs.StrNCpy(ref cPrecSeq, cPrecId, 2);		/* 지정처방식별번호 */
            cntStart = TrFuncs.StrToInt(cPrecSeq);
            // Blocks sit back to back in prec, so the start is the sum of the sizes of all lower
            // groups. Example: cntSunhaeng[1]=4, cntSunhaeng[2]=6 and group "03" give i=10 and
            // cntStop=10+cntSunhaeng[3]. For group "01" the loop adds nothing and the slice starts
            // at 0.
            if (cntStart != 99)
            {
                for (gg = 1; gg < cntStart; gg++) i += cntSunhaeng[gg];
                cntStop = i + cntSunhaeng[cntStart];
            }
            else
            {
                // Group 99 does not use a per-group size. Its slice runs from offset
                // cntSunhaeng[0] up to nTask_SunhaengACnt.
                cntStop = nTask_SunhaengACnt;
                i = cntSunhaeng[0];
            }

            // Modes '1' and '2' go to the clause-class branch below. In this branch 'A' keeps
            // every row with the rule id and 'X' keeps only rows on the task's spec sequence. Any
            // other mode character matches no row here, so the call returns 0.0.
            if (cGubn[0] != '1' && cGubn[0] != '2')
            {
                // cYYMMDD is filled only on this path because only the 'X' test compares against
                // it.
                TrFuncs.StrNCpy(ref cYYMMDD, sPrmTask.sItem.cSpecSeqNo, 5);
                for (ii = 0; ii < nTask_SunhaengRCnt; ii++)
                {
                    // aprec is scanned in full with no early exit, so the order of its rows does
                    // not change the result. The exceptions are the 'H' overwrite and the 'G'/'Y'
                    // early returns.
                    if (TrFuncs.StrNCmp(cPrecId, aprec[ii].cRuleNo, 10) == 0)
                    {
                        if (cGubn[0] == 'A' ||
                            (cGubn[0] == 'X' && TrFuncs.StrNCmp(cYYMMDD, aprec[ii].sItem.cSpecSeqNo, 5) == 0))
                        {
                            // With bWonnaeGBN false the grant number plays no part. With it true,
                            // the row must share the first 8 characters of cMprscGrantNo with the
                            // task.
                            if (!bWonnaeGBN ||
                                (bWonnaeGBN && TrFuncs.StrNCmp(aprec[ii].sItem.cMprscGrantNo,
                                                               sPrmTask.sItem.cMprscGrantNo, 8) == 0))
                            {
                                // The product is rounded up only for the two JUSA rule ids, and
                                // only in its quantity factor. Example: quantity 0.5 and frequency
                                // 3 give 1.5 normally, but Math.Ceiling(0.5)*3 = 3 for those ids.
                                if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0)
                                     || (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                                {
                                    fValue = aprec[ii].sItem.fDdMqtyExecFreq * aprec[ii].sItem.lMdcnExecFreq;
                                }
                                else
                                {
                                    //소아는 소수점 올림한 값으로 계산해서 체크한다.
                                    fValue = Math.Ceiling(aprec[ii].sItem.fDdMqtyExecFreq) * aprec[ii].sItem.lMdcnExecFreq;
                                }

                                // Rows with division type '3', '4' or 'C' qualify even with a zero
                                // product. Any other row qualifies only when fValue is positive. A
                                // zero-quantity row of type '1' is therefore ignored by every
                                // aggregate, including the counting ones.
                                if (aprec[ii].sItem.cDivTypeCd[0] == '3' || aprec[ii].sItem.cDivTypeCd[0] == '4'
                                    || aprec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                                {
                                    // cComp is the same for the whole call, so exactly one
                                    // aggregate is used per call. Only the first character is
                                    // read.
                                    cCompare = cComp[0];
                                    switch (cCompare)
                                    {
                                        // The institution-type letters from B through R leave fHap
                                        // unchanged. A call made with one of them returns 0.0
                                        // whatever rows qualify.
                                        case 'B':
                                            break;	/* 병원, 의원, 한방 구분 안함 */
                                        case 'I':
                                            break;	/* 병원 점검 (종합, 병원 병원, 정신) */
                                        case 'J':
                                            break;	/* 한방 점검 */
                                        case 'K':
                                            break;	/* 의원 점검 (의원, 마취통증, 통합 치의학(안면) */
                                        case 'L':
                                            break;	/* 치과, 의원, 조산 구분 안함(통합치의학(치과기의학)) */
                                        case 'N':
                                            break;	/* 종합, 병원, 한방병원 */
                                        case 'O':
                                            break;	/* 의원, 한방의원 */
                                        case 'P':
                                            break;	/* 치과, 치과의원 */
                                        case 'Q':
                                            break;	/* 종합 */
                                        case 'R':
                                            break;	/* 치과 */
                                        // 'A' sums fValue, the quantity-times-frequency product
                                        // worked out above, including the rounding for JUSA ids.
                                        case 'A':
                                            fHap += fValue;
                                            break;
                                        // 'T', 'D' and 'E' each sum one raw field of the row
                                        // without multiplying. For example, 'T' over rows with
                                        // frequency 2 and 3 gives 5.
                                        case 'T':
                                            fHap += aprec[ii].sItem.lMdcnExecFreq;
                                            break;
                                        case 'D':
                                            fHap += aprec[ii].sItem.fDdMqtyExecFreq;
                                            break;
                                        case 'E':
                                            fHap += aprec[ii].sItem.iDdExecFreq;
                                            break;
                                        // 'C' counts rows whose division code differs from the
                                        // task's by full string equality, so padding matters here,
                                        // unlike the trimmed 'F' count. Task "A1" with rows "A1",
                                        // "B2" and "A1 " gives 2.
                                        case 'C':
                                            if (sPrmTask.sItem.cDivCd != aprec[ii].sItem.cDivCd)
                                                fHap += 1.0;
                                            break;
                                        // 'M' keeps the largest frequency seen. fHap starts at
                                        // 0.0, so values of zero or below never replace it.
                                        // Frequencies 3, 7 and 5 give 7.
                                        case 'M':
                                            if (fHap < aprec[ii].sItem.lMdcnExecFreq)
                                                fHap = aprec[ii].sItem.lMdcnExecFreq;
                                            break;
                                        // 'F' counts distinct trimmed division codes across both
                                        // loops. Rows "A1", "A1 " and "B2" give 2.
                                        case 'F':
                                            if (!dicDivCd.ContainsKey(aprec[ii].sItem.cDivCd.Trim()))
                                            {
                                                fHap += 1.0;
                                                dicDivCd.Add(aprec[ii].sItem.cDivCd.Trim(), String.Empty);
                                            }
                                            break;
                                        // 'S' counts distinct values of the slice that
                                        // TrFuncs.MidX(cMainCompnCd, 1, 4) returns, sharing
                                        // dicDivCd with 'F'. Because cComp is fixed per call, the
                                        // two never mix their keys.
                                        case 'S':
                                            if (!dicDivCd.ContainsKey(TrFuncs.MidX(aprec[ii].sItem.cMainCompnCd, 1, 4)))
                                            {
                                                fHap += 1.0;
                                                dicDivCd.Add(TrFuncs.MidX(aprec[ii].sItem.cMainCompnCd, 1, 4), String.Empty);
                                            }
                                            break;
                                        // 'G' ends the call with 1.0 at the first row whose
                                        // division code matches the task's in 5 characters. If no
                                        // row matches, 'G' adds nothing and the call returns 0.0.
                                        case 'G':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd,
                                                                aprec[ii].sItem.cDivCd, 5) == 0)
                                                return 1.0;
                                            break;
                                        case 'Y':
                                            // 'Y' is a pure existence test: the first qualifying
                                            // row returns 1.0.
                                            return 1.0;
                                        // 'H' assigns rather than adds. The last row whose
                                        // 4-character main component code matches the task's sets
                                        // the result, and prec rows come after aprec rows. Rows
                                        // that do not match leave the earlier value alone.
                                        case 'H':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                                aprec[ii].sItem.cMainCompnCd, 4) == 0)
                                                fHap = aprec[ii].sItem.lMdcnExecFreq;
                                            break;
                                        // 'U' sums frequencies but skips rows whose trimmed clause
                                        // code is exactly "U".
                                        case 'U':
                                            if (aprec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                            {
                                                fHap += aprec[ii].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
				// The group slice of prec is scanned in full here with no early exit. It adds into
				// the same fHap and dicDivCd left by the aprec loop.
				for (ii = i; ii < cntStop; ii++)
                {
                    if (TrFuncs.StrNCmp(cPrecId, prec[ii].cRuleNo, 10) == 0)
                    {
                        if ((cGubn[0] == 'A') ||
                            (cGubn[0] == 'X' && TrFuncs.StrNCmp(cYYMMDD, prec[ii].sItem.cSpecSeqNo, 5) == 0))
                        {
                            // The grant-number rule from the aprec loop applies unchanged to prec
                            // rows.
                            if (!bWonnaeGBN || (bWonnaeGBN &&
                                                TrFuncs.StrNCmp(prec[ii].sItem.cMprscGrantNo,
                                                                sPrmTask.sItem.cMprscGrantNo, 8) == 0))
                            {
                                // Same per-row product as for aprec, rounded up only for the JUSA
                                // rule ids.
                                if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0)
                                     || (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                                {
                                    fValue = prec[ii].sItem.fDdMqtyExecFreq * prec[ii].sItem.lMdcnExecFreq;
                                }
                                else
                                {
                                    //소아는 소수점 올림한 값으로 계산해서 체크한다.
                                    fValue = Math.Ceiling(prec[ii].sItem.fDdMqtyExecFreq) * prec[ii].sItem.lMdcnExecFreq;
                                }

                                // Same qualifying test as for aprec, so zero-quantity rows of
                                // other division types add nothing.
                                if (prec[ii].sItem.cDivTypeCd[0] == '3' || prec[ii].sItem.cDivTypeCd[0] == '4'
                                    || prec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                                {
                                    cCompare = cComp[0];
                                    // The aggregate table matches the aprec loop, so the two
                                    // tables add into one result. For example, 'T' with 2 from
                                    // aprec and 3 from prec returns 5.
                                    switch (cCompare)
                                    {
                                        case 'B':
                                            break;	/* 병원, 의원, 한방 구분 안함 */
                                        case 'I':
                                            break;	/* 병원 점검 (종합, 병원 병원, 정신) */
                                        case 'J':
                                            break;	/* 한방 점검 */
                                        case 'K':
                                            break;	/* 의원 점검 (의원, 마취통증, 통합 치의학(안면) */
                                        case 'L':
                                            break;	/* 치과, 의원, 조산 구분 안함(통합치의학(치과기의학)) */
                                        case 'N':
                                            break;	/* 종합, 병원, 한방병원 */
                                        case 'O':
                                            break;	/* 의원, 한방의원 */
                                        case 'P':
                                            break;	/* 치과, 치과의원 */
                                        case 'Q':
                                            break;	/* 종합 */
                                        case 'R':
                                            break;	/* 치과 */
                                        case 'A':
                                            fHap += fValue;
                                            break;
                                        case 'T':
                                            fHap += prec[ii].sItem.lMdcnExecFreq;
                                            break;
                                        case 'D':
                                            fHap += prec[ii].sItem.fDdMqtyExecFreq;
                                            break;
                                        case 'E':
                                            fHap += prec[ii].sItem.iDdExecFreq;
                                            break;
                                        case 'C':
                                            if (sPrmTask.sItem.cDivCd != prec[ii].sItem.cDivCd)
                                                fHap += 1.0;
                                            break;
                                        case 'M':
                                            if (fHap < prec[ii].sItem.lMdcnExecFreq)
                                                fHap = prec[ii].sItem.lMdcnExecFreq;
                                            break;
                                        case 'F':
                                            if (!dicDivCd.ContainsKey(prec[ii].sItem.cDivCd.Trim()))
                                            {
                                                fHap += 1.0;
                                                dicDivCd.Add(prec[ii].sItem.cDivCd.Trim(), String.Empty);
                                            }
                                            break;
                                        case 'S':
                                            if (!dicDivCd.ContainsKey(TrFuncs.MidX(prec[ii].sItem.cMainCompnCd, 1, 4)))
                                            {
                                                fHap += 1.0;
                                                dicDivCd.Add(TrFuncs.MidX(prec[ii].sItem.cMainCompnCd, 1, 4), String.Empty);
                                            }
                                            break;
                                        // 'G' can still return 1.0 from a prec row in this branch.
                                        case 'G':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd,
                                                                prec[ii].sItem.cDivCd, 5) == 0)
                                                return 1.0;
                                            break;
                                        case 'Y':
                                            return 1.0;
                                        case 'H':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                                prec[ii].sItem.cMainCompnCd, 4) == 0)
                                                fHap = prec[ii].sItem.lMdcnExecFreq;
                                            break;
                                        case 'U':
                                            if (prec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                            {
                                                fHap += prec[ii].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Modes '1' and '2' keep a row when tr_Expert_ge_clause_cls, applied to the row's
                // own spec sequence number, yields the mode character. Neither bWonnaeGBN nor the
                // 'X' sequence test plays any part here.
                for (ii = 0; ii < nTask_SunhaengRCnt; ii++)
                {
                    // cCompare first holds the row's clause class. It is overwritten with cComp[0]
                    // before the switch.
                    cCompare = tr_Expert_ge_clause_cls(aprec[ii].sItem.cSpecSeqNo);
                    if (cCompare == cGubn[0] &&
                        TrFuncs.StrNCmp(cPrecId, aprec[ii].cRuleNo, 10) == 0)
                    {
                        // Rounding rule as in the other branch: only the JUSA ids round the
                        // quantity up.
                        if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0)
                             || (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                        {
                            fValue = aprec[ii].sItem.fDdMqtyExecFreq * aprec[ii].sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            //소아는 소수점 올림한 값으로 계산해서 체크한다.
                            fValue = Math.Ceiling(aprec[ii].sItem.fDdMqtyExecFreq) * aprec[ii].sItem.lMdcnExecFreq;
                        }

                        // A row that passes the class and rule tests can still be dropped here
                        // when its product is not positive and its division type is outside '3',
                        // '4' and 'C'.
                        if (aprec[ii].sItem.cDivTypeCd[0] == '3' || aprec[ii].sItem.cDivTypeCd[0] == '4'
                            || aprec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                        {
                            // The reuse of cCompare is safe because the class value has already
                            // been tested above.
                            cCompare = cComp[0];
                            switch (cCompare)
                            {
                                case 'B':
                                    break;	/* 병원, 의원, 한방 구분 안함 */
                                case 'I':
                                    break;	/* 병원 점검 */
                                case 'J':
                                    break;	/* 한방 점검 */
                                case 'K':
                                    break;	/* 의원 점검 */
                                case 'L':
                                    break;	/* 치과, 의원, 조산 구분 안함 */
                                case 'N':
                                    break;	/* 종합, 병원, 한방병원 */
                                case 'O':
                                    break;	/* 의원, 한방의원 */
                                case 'P':
                                    break;	/* 치과, 치과의원 */
                                case 'Q':
                                    break;	/* 종합 */
                                case 'R':
                                    break;	/* 치과 */
                                case 'A':
                                    fHap += fValue;
                                    break;
                                case 'T':
                                    fHap += aprec[ii].sItem.lMdcnExecFreq;
                                    break;
                                case 'D':
                                    fHap += aprec[ii].sItem.fDdMqtyExecFreq;
                                    break;
                                case 'E':
                                    fHap += aprec[ii].sItem.iDdExecFreq;
                                    break;
                                // Counting by division-code difference works here as elsewhere,
                                // with exact comparison.
                                case 'C':
                                    if (sPrmTask.sItem.cDivCd != aprec[ii].sItem.cDivCd)
                                        fHap += 1.0;
                                    break;
                                case 'M':
                                    if (fHap < aprec[ii].sItem.lMdcnExecFreq)
                                        fHap = aprec[ii].sItem.lMdcnExecFreq;
                                    break;
                                case 'F':
                                    if (!dicDivCd.ContainsKey(aprec[ii].sItem.cDivCd.Trim()))
                                    {
                                        fHap += 1.0;
                                        dicDivCd.Add(aprec[ii].sItem.cDivCd.Trim(), String.Empty);
                                    }
                                    break;
                                case 'S':
                                    if (!dicDivCd.ContainsKey(TrFuncs.MidX(aprec[ii].sItem.cMainCompnCd, 1, 4)))
                                    {
                                        fHap += 1.0;
                                        dicDivCd.Add(TrFuncs.MidX(aprec[ii].sItem.cMainCompnCd, 1, 4), String.Empty);
                                    }
                                    break;
                                // 'G' returns 1.0 only from aprec rows in this branch, because the
                                // prec switch below handles 'G' as a no-op.
                                case 'G':
                                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, aprec[ii].sItem.cDivCd, 5) == 0)
                                        return 1.0;
                                    break;
                                case 'Y':
                                    return 1.0;
                                case 'H':
                                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                        aprec[ii].sItem.cMainCompnCd, 4) == 0)
                                        fHap = aprec[ii].sItem.lMdcnExecFreq;
                                    break;
                                case 'U':
                                    if (aprec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                    {
                                        fHap += aprec[ii].sItem.lMdcnExecFreq;
                                    }
                                    break;
                            }
                        }
                    }
                }
                // This prec loop stops at the first row whose rule id sorts after cPrecId. It
                // depends on the slice being ordered by cRuleNo, and any matching row placed after
                // a larger id would be missed. For example, "0100000002" ends a scan for
                // "0100000001".
                for (ii = i; ii < cntStop; ii++)
                {
                    if (TrFuncs.StrNCmp(prec[ii].cRuleNo, cPrecId, 10) > 0)
                        break;
                    // The class is computed for every row before the rule-id test, including rows
                    // that will not match.
                    cCompare = tr_Expert_ge_clause_cls(prec[ii].sItem.cSpecSeqNo);
                    if (cCompare == cGubn[0] &&
                        TrFuncs.StrNCmp(cPrecId, prec[ii].cRuleNo, 10) == 0)
                    {
                        if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0)
                             || (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                        {
                            fValue = prec[ii].sItem.fDdMqtyExecFreq * prec[ii].sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            //소아는 소수점 올림한 값으로 계산해서 체크한다.
                            fValue = Math.Ceiling(prec[ii].sItem.fDdMqtyExecFreq) * prec[ii].sItem.lMdcnExecFreq;
                        }

                        // Same qualifying test on division type and product as in the other loops.
                        if (prec[ii].sItem.cDivTypeCd[0] == '3' || prec[ii].sItem.cDivTypeCd[0] == '4'
                            || prec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                        {
                            cCompare = cComp[0];
                            switch (cCompare)
                            {
                                case 'B':
                                    break;	/* 병원, 의원, 한방 구분 안함 */
                                // 'G' is a no-op in this switch. V, W and X are listed as no-ops
                                // too, though in the other switches those letters already fall
                                // through unmatched.
                                case 'G':
                                    break;	/* 치과, 치과의원, 한방 구분 안함 */
                                case 'I':
                                    break;	/* 병원 점검 */
                                case 'J':
                                    break;	/* 한방 점검 */
                                case 'K':
                                    break;	/* 의원 점검 */
                                case 'L':
                                    break;	/* 치과, 의원, 조산 구분 안함 */
                                case 'V':
                                    break;	/* 보건기관 */
                                case 'W':
                                    break;	/* 보건기관, 의원 구분 안함 */
                                case 'X':
                                    break;	/* 보건기관, 치과의원 구분 안함 */
                                case 'A':
                                    fHap += fValue;
                                    break;
                                case 'T':
                                    fHap += prec[ii].sItem.lMdcnExecFreq;
                                    break;
                                case 'D':
                                    fHap += prec[ii].sItem.fDdMqtyExecFreq;
                                    break;
                                case 'E':
                                    fHap += prec[ii].sItem.iDdExecFreq;
                                    break;
                                case 'C':
                                    if (sPrmTask.sItem.cDivCd != prec[ii].sItem.cDivCd)
                                        fHap += 1.0;
                                    break;
                                case 'M':
                                    if (fHap < prec[ii].sItem.lMdcnExecFreq)
                                        fHap = prec[ii].sItem.lMdcnExecFreq;
                                    // Because fHap carries over from the aprec loop, 'M' here
                                    // yields the largest frequency across both tables.
                                    break;
                                case 'F':
                                    if (!dicDivCd.ContainsKey(prec[ii].sItem.cDivCd.Trim()))
                                    {
                                        fHap += 1.0;
                                        dicDivCd.Add(prec[ii].sItem.cDivCd.Trim(), String.Empty);
                                    }
                                    break;
                                case 'S':
                                    if (!dicDivCd.ContainsKey(TrFuncs.MidX(prec[ii].sItem.cMainCompnCd, 1, 4)))
                                    {
                                        fHap += 1.0;
                                        dicDivCd.Add(TrFuncs.MidX(prec[ii].sItem.cMainCompnCd, 1, 4), String.Empty);
                                    }
                                    break;
                                case 'Y':
                                    return 1.0;
                                case 'H':
                                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                        prec[ii].sItem.cMainCompnCd, 4) == 0)
                                        fHap = prec[ii].sItem.lMdcnExecFreq;
                                    break;
                                case 'U':
                                    if (prec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                    {
                                        fHap += prec[ii].sItem.lMdcnExecFreq;
                                    }
                                    // Aggregates end here for clause-class mode. Only 'Y' can
                                    // return early from a prec row in this branch.
                                    break;
                            }
                        }
                    }
                }
            }

            // This line is reached when no 'G' or 'Y' return fired. fHap is 0.0 when no row
            // qualified. The dictionary is local, so nothing carries over to the next call.
            dicDivCd.Clear();
            return fHap;
        }


        /// <summary>
        /// Uses the same scan, qualifying test and aggregates as the bool overload, with two
        /// changes. The grant filter depends on whether the task has a grant number. Each
        /// qualifying row must also pass an exception check built on tr_expert_special_fetch and
        /// sException. Its switches have no 'S' or N through R cases, so those letters return 0.0
        /// here.
        /// </summary>
        private double tr_expert_sunhaeng_exists(S_TASK sPrmTask,
            string cPrecId,
            string cGubn,
            string cComp,
            string sException)
        {
            int gg;
            double fHap = 0.0;
            double fValue = 0.0;
            string cYYMMDD = ""; char cCompare; string cPrecSeq;
            int cntStart, cntStop, i, ii;
            // Shared by both loops for the 'F' distinct-code count. Keys are case-insensitive.
            StringDictionary dicDivCd = new StringDictionary();

            cntStart = cntStop = i = 0;
            cPrecSeq = cYYMMDD = "";

            // Slice bounds are computed exactly as in the bool overload, from the group number or
            // from the 99 rule.
            TrFuncs.StrNCpy(ref cPrecSeq, cPrecId, 2);		/* 지정처방식별번호 */
            cntStart = TrFuncs.StrToInt(cPrecSeq);
            if (cntStart != 99)
            {
                for (gg = 1; gg < cntStart; gg++) i += cntSunhaeng[gg];
                cntStop = i + cntSunhaeng[cntStart];
            }
            else
            {
                cntStop = nTask_SunhaengACnt;
                i = cntSunhaeng[0];
            }

            // Mode handling matches the bool overload: 'A' keeps all rows, 'X' keeps rows on the
            // same sequence, and other non-'1'/'2' characters keep none.
            if (cGubn[0] != '1' && cGubn[0] != '2')
            {
                TrFuncs.StrNCpy(ref cYYMMDD, sPrmTask.sItem.cSpecSeqNo, 5);
                for (ii = 0; ii < nTask_SunhaengRCnt; ii++)
                {
                    // aprec is scanned in full. Rows are matched on the 10-character rule id.
                    if (TrFuncs.StrNCmp(cPrecId, aprec[ii].cRuleNo, 10) == 0)
                    {
                        // After the mode test, a row passes the grant test when the task's
                        // cMprscGrantNo trims to blank, or when the first 8 characters match.
                        // There is no flag: a task with a grant number always filters.
                        if (cGubn[0] == 'A' ||
                            (cGubn[0] == 'X' && TrFuncs.StrNCmp(cYYMMDD, aprec[ii].sItem.cSpecSeqNo, 5) == 0))
                        {
                        	//20100525 - 원외처방이 아닌 경우에도 약정번호를 검색해서 전송한다.
                            if ((sPrmTask.sItem.cMprscGrantNo.Trim() == "") || (TrFuncs.StrNCmp(aprec[ii].sItem.cMprscGrantNo, sPrmTask.sItem.cMprscGrantNo, 8) == 0))
                            {
                                // Rounding rule as before: only the JUSA ids round the quantity
                                // up.
                                if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0)
                                     || (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                                {
                                    fValue = aprec[ii].sItem.fDdMqtyExecFreq * aprec[ii].sItem.lMdcnExecFreq;
                                }
                                else
                                {
                                    //소아는 소수점 올림한 값으로 계산해서 체크한다.
                                    fValue = Math.Ceiling(aprec[ii].sItem.fDdMqtyExecFreq) * aprec[ii].sItem.lMdcnExecFreq;
                                }

                                if (aprec[ii].sItem.cDivTypeCd[0] == '3' || aprec[ii].sItem.cDivTypeCd[0] == '4'
                                    || aprec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                                {

                                    // A row is dropped when tr_expert_special_fetch with "JS002"
                                    // returns 'Y' for its spec sequence and line number. It is
                                    // also dropped when its clause code occurs anywhere inside
                                    // sException as a substring. Clause "B" is dropped by
                                    // sException "AB,CD". The fetch runs first, so it is called
                                    // even for rows the string test would drop.
                                    if ((tr_expert_special_fetch(aprec[ii].sItem.cSpecSeqNo,
                                                                 aprec[ii].sItem.lLnNo,
                                                                 "JS002", sException, true) != 'Y') &&
                                        (sException.IndexOf(aprec[ii].sItem.cSpecClauseCd) < 0))
                                    {
                                        // Only B, I, J, K and L are listed as no-ops. Any letter
                                        // missing from this switch also adds nothing.
                                        cCompare = cComp[0];
                                        switch (cCompare)
                                        {
                                            case 'B':
                                                break;	/* 병원, 의원, 한방 구분 안함 */
                                            case 'I':
                                                break;	/* 병원 점검 (종합, 병원 병원, 정신) */
                                            case 'J':
                                                break;	/* 한방 점검 */
                                            case 'K':
                                                break;	/* 의원 점검 (의원, 마취통증, 통합 치의학(안면) */
                                            case 'L':
                                                break;	/* 치과, 의원, 조산 구분 안함(통합치의학(치과기의학)) */
                                            case 'A':
                                                fHap += fValue;
                                                break;
                                            case 'T':
                                                fHap += aprec[ii].sItem.lMdcnExecFreq;
                                                break;
                                            case 'D':
                                                fHap += aprec[ii].sItem.fDdMqtyExecFreq;
                                                break;
                                            case 'E':
                                                fHap += aprec[ii].sItem.iDdExecFreq;
                                                break;
                                            case 'C':
                                                // 'C' counts rows whose division code is not exactly
                                                // equal to the task's.
                                                if (sPrmTask.sItem.cDivCd != aprec[ii].sItem.cDivCd)
                                                    fHap += 1.0;
                                                break;
                                            case 'M':
                                                if (fHap < aprec[ii].sItem.lMdcnExecFreq)
                                                    fHap = aprec[ii].sItem.lMdcnExecFreq;
                                                break;
                                            case 'F':
                                                if (!dicDivCd.ContainsKey(aprec[ii].sItem.cDivCd.Trim()))
                                                {
                                                    fHap += 1.0;
                                                    dicDivCd.Add(aprec[ii].sItem.cDivCd.Trim(), String.Empty);
                                                }
                                                break;
                                            case 'G':
                                                if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd,
                                                                    aprec[ii].sItem.cDivCd, 5) == 0)
                                                    return 1.0;
                                                break;
                                            case 'Y':
                                                // The existence test returns on the first row that
                                                // passes both the qualifying test and the exception
                                                // check.
                                                return 1.0;
                                            case 'H':
                                                if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                                    aprec[ii].sItem.cMainCompnCd, 4) == 0)
                                                    fHap = aprec[ii].sItem.lMdcnExecFreq;
                                                break;
                                            case 'U':
                                                if (aprec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                                {
                                                    fHap += aprec[ii].sItem.lMdcnExecFreq;
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The prec slice is scanned in full with no early exit, adding into the same
                // total.
                for (ii = i; ii < cntStop; ii++)
                {
                    if (TrFuncs.StrNCmp(cPrecId, prec[ii].cRuleNo, 10) == 0)
                    {
                        if (cGubn[0] == 'A' ||
                            (cGubn[0] == 'X' && TrFuncs.StrNCmp(cYYMMDD, prec[ii].sItem.cSpecSeqNo, 5) == 0))
                        {
                        	//20100525 - 원외처방이 아닌 경우에도 약정번호를 검색해서 전송한다.
                            if ((sPrmTask.sItem.cMprscGrantNo.Trim() == "") || (TrFuncs.StrNCmp(prec[ii].sItem.cMprscGrantNo, sPrmTask.sItem.cMprscGrantNo, 8) == 0))
                            {
                                if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0)
                                     || (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                                {
                                    fValue = prec[ii].sItem.fDdMqtyExecFreq * prec[ii].sItem.lMdcnExecFreq;
                                }
                                else
                                {
                                    //소아는 소수점 올림한 값으로 계산해서 체크한다.
                                    fValue = Math.Ceiling(prec[ii].sItem.fDdMqtyExecFreq) * prec[ii].sItem.lMdcnExecFreq;
                                }

                                if (prec[ii].sItem.cDivTypeCd[0] == '3' || prec[ii].sItem.cDivTypeCd[0] == '4'
                                    || prec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                                {
                                    // Same two-part exclusion as for aprec rows, using each prec
                                    // row's own spec sequence and line number.
                                    if ((tr_expert_special_fetch(prec[ii].sItem.cSpecSeqNo,
                                                                 prec[ii].sItem.lLnNo,
                                                                 "JS002", sException, true) != 'Y') &&
                                        (sException.IndexOf(prec[ii].sItem.cSpecClauseCd) < 0))
                                    {
                                        cCompare = cComp[0];
                                        // Same aggregate table as the aprec switch above, so
                                        // totals from both loops combine.
                                        switch (cCompare)
                                        {
                                            case 'B':
                                                break;	/* 병원, 의원, 한방 구분 안함 */
                                            case 'I':
                                                break;	/* 병원 점검 (종합, 병원 병원, 정신) */
                                            case 'J':
                                                break;	/* 한방 점검 */
                                            case 'K':
                                                break;	/* 의원 점검 (의원, 마취통증, 통합 치의학(안면) */
                                            case 'L':
                                                break;	/* 치과, 의원, 조산 구분 안함(통합치의학(치과기의학)) */
                                            case 'A':
                                                fHap += fValue;
                                                break;
                                            case 'T':
                                                fHap += prec[ii].sItem.lMdcnExecFreq;
                                                break;
                                            case 'D':
                                                fHap += prec[ii].sItem.fDdMqtyExecFreq;
                                                break;
                                            case 'E':
                                                fHap += prec[ii].sItem.iDdExecFreq;
                                                break;
                                            case 'C':
                                                if (sPrmTask.sItem.cDivCd != prec[ii].sItem.cDivCd)
                                                    fHap += 1.0;
                                                break;
                                            case 'M':
                                                if (fHap < prec[ii].sItem.lMdcnExecFreq)
                                                    fHap = prec[ii].sItem.lMdcnExecFreq;
                                                break;
                                            case 'F':
                                                if (!dicDivCd.ContainsKey(prec[ii].sItem.cDivCd.Trim()))
                                                {
                                                    fHap += 1.0;
                                                    dicDivCd.Add(prec[ii].sItem.cDivCd.Trim(), String.Empty);
                                                }
                                                break;
                                            case 'G':
                                                if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd,
                                                                    prec[ii].sItem.cDivCd, 5) == 0)
                                                    return 1.0;
                                                break;
                                            case 'Y':
                                                // 'Y' from a prec row is reached only if no aprec
                                                // row qualified first.
                                                return 1.0;
                                            case 'H':
                                                if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                                    prec[ii].sItem.cMainCompnCd, 4) == 0)
                                                    fHap = prec[ii].sItem.lMdcnExecFreq;
                                                break;
                                            case 'U':
                                                if (prec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                                {
                                                    fHap += prec[ii].sItem.lMdcnExecFreq;
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Clause-class mode: the row's class from tr_Expert_ge_clause_cls must equal
                // cGubn[0]. The grant number is ignored here even when the task has one, but the
                // exception check still applies.
                for (ii = 0; ii < nTask_SunhaengRCnt; ii++)
                {
                    cCompare = tr_Expert_ge_clause_cls(aprec[ii].sItem.cSpecSeqNo);
                    if (cCompare == cGubn[0] &&
                        TrFuncs.StrNCmp(cPrecId, aprec[ii].cRuleNo, 10) == 0)
                    {
                        // Rounding rule as before: only the JUSA ids round the quantity up.
                        if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0) ||
                              (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                        {
                            fValue = aprec[ii].sItem.fDdMqtyExecFreq * aprec[ii].sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            //소아는 소수점 올림한 값으로 계산해서 체크한다.
                            fValue = Math.Ceiling(aprec[ii].sItem.fDdMqtyExecFreq) * aprec[ii].sItem.lMdcnExecFreq;
                        }                        
                        
                        if (aprec[ii].sItem.cDivTypeCd[0] == '3' || aprec[ii].sItem.cDivTypeCd[0] == '4'
                            || aprec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                        {

                            // Same JS002 fetch and substring exclusion as in the other loops.
                            if ((tr_expert_special_fetch(aprec[ii].sItem.cSpecSeqNo,
                                                         aprec[ii].sItem.lLnNo,
                                                         "JS002", sException, true) != 'Y') &&
                                (sException.IndexOf(aprec[ii].sItem.cSpecClauseCd) < 0))
                            {
                                cCompare = cComp[0];
                                switch (cCompare)
                                {
                                    case 'B':
                                        break;	/* 병원, 의원, 한방 구분 안함 */
                                    case 'I':
                                        break;	/* 병원 점검 */
                                    case 'J':
                                        break;	/* 한방 점검 */
                                    case 'K':
                                        break;	/* 의원 점검 */
                                    case 'L':
                                        break;	/* 치과, 의원, 조산 구분 안함 */
                                    case 'A':
                                        fHap += fValue;
                                        break;
                                    case 'T':
                                        fHap += aprec[ii].sItem.lMdcnExecFreq;
                                        break;
                                    case 'D':
                                        fHap += aprec[ii].sItem.fDdMqtyExecFreq;
                                        break;
                                    case 'E':
                                        fHap += aprec[ii].sItem.iDdExecFreq;
                                        break;
                                    case 'C':
                                        if (sPrmTask.sItem.cDivCd != aprec[ii].sItem.cDivCd)
                                            fHap += 1.0;
                                        break;
                                    case 'M':
                                        if (fHap < aprec[ii].sItem.lMdcnExecFreq)
                                            fHap = aprec[ii].sItem.lMdcnExecFreq;
                                        break;
                                    case 'F':
                                        if (!dicDivCd.ContainsKey(aprec[ii].sItem.cDivCd.Trim()))
                                        {
                                            fHap += 1.0;
                                            dicDivCd.Add(aprec[ii].sItem.cDivCd.Trim(), String.Empty);
                                        }
                                        break;
                                    case 'G':
                                        // 'G' returns 1.0 only from aprec rows in this branch,
                                        // because the prec switch below lists 'G' as a no-op.
                                        if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, aprec[ii].sItem.cDivCd, 5) == 0)
                                            return 1.0;
                                        break;
                                    case 'Y':
                                        return 1.0;
                                    case 'H':
                                        if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                            aprec[ii].sItem.cMainCompnCd, 4) == 0)
                                            fHap = aprec[ii].sItem.lMdcnExecFreq;
                                        break;
                                    case 'U':
                                        if (aprec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                        {
                                            fHap += aprec[ii].sItem.lMdcnExecFreq;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                // Early exit on the first rule id that sorts after cPrecId, which depends on the
                // prec slice being ordered by cRuleNo.
                for (ii = i; ii < cntStop; ii++)
                {
                    if (TrFuncs.StrNCmp(prec[ii].cRuleNo, cPrecId, 10) > 0)
                        break;
                    // cCompare holds the clause class here and is replaced by cComp[0] before the
                    // switch.
                    cCompare = tr_Expert_ge_clause_cls(prec[ii].sItem.cSpecSeqNo);
                    if (cCompare == cGubn[0] &&
                        TrFuncs.StrNCmp(cPrecId, prec[ii].cRuleNo, 10) == 0)
                    {
                        if (!((TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) == 0) ||
                              (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) == 0)))
                        {
                            fValue = prec[ii].sItem.fDdMqtyExecFreq * prec[ii].sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            //소아는 소수점 올림한 값으로 계산해서 체크한다.
                            fValue = Math.Ceiling(prec[ii].sItem.fDdMqtyExecFreq) * prec[ii].sItem.lMdcnExecFreq;
                        }

                        if (prec[ii].sItem.cDivTypeCd[0] == '3' || prec[ii].sItem.cDivTypeCd[0] == '4'
                            || prec[ii].sItem.cDivTypeCd[0] == 'C' || fValue > 0.0)
                        {
                            // Only rows passing both exception tests reach the aggregate switch.
                            if ((tr_expert_special_fetch(prec[ii].sItem.cSpecSeqNo,
                                                         prec[ii].sItem.lLnNo,
                                                         "JS002", sException, true) != 'Y') &&
                                (sException.IndexOf(prec[ii].sItem.cSpecClauseCd) < 0))
                            {
                                cCompare = cComp[0];
                                switch (cCompare)
                                {
                                    case 'B':
                                        break;	/* 병원, 의원, 한방 구분 안함 */
                                    // 'G' is a no-op in this switch, so a 'G' call can return 1.0
                                    // only from an aprec row.
                                    case 'G':
                                        break;	/* 치과, 치과의원, 한방 구분 안함 */
                                    case 'I':
                                        break;	/* 병원 점검 */
                                    case 'J':
                                        break;	/* 한방 점검 */
                                    case 'K':
                                        break;	/* 의원 점검 */
                                    case 'L':
                                        break;	/* 치과, 의원, 조산 구분 안함 */
                                    case 'A':
                                        fHap += fValue;
                                        break;
                                    case 'T':
                                        fHap += prec[ii].sItem.lMdcnExecFreq;
                                        break;
                                    case 'D':
                                        fHap += prec[ii].sItem.fDdMqtyExecFreq;
                                        break;
                                    case 'E':
                                        fHap += prec[ii].sItem.iDdExecFreq;
                                        break;
                                    case 'C':
                                        if (sPrmTask.sItem.cDivCd != prec[ii].sItem.cDivCd)
                                            fHap += 1.0;
                                        break;
                                    case 'M':
                                        if (fHap < prec[ii].sItem.lMdcnExecFreq)
                                            fHap = prec[ii].sItem.lMdcnExecFreq;
                                        break;
                                    case 'F':
                                        if (!dicDivCd.ContainsKey(prec[ii].sItem.cDivCd.Trim()))
                                        {
                                            fHap += 1.0;
                                            dicDivCd.Add(prec[ii].sItem.cDivCd.Trim(), String.Empty);
                                        }
                                        break;
                                    case 'Y':
                                        return 1.0;
                                    case 'H':
                                        // 'H' overwrites, so the last matching prec row wins over
                                        // any aprec value.
                                        if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd,
                                                            prec[ii].sItem.cMainCompnCd, 4) == 0)
                                            fHap = prec[ii].sItem.lMdcnExecFreq;
                                        break;
                                    case 'U':
                                        if (prec[ii].sItem.cSpecClauseCd.Trim() != "U")
                                        {
                                            fHap += prec[ii].sItem.lMdcnExecFreq;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // This line is reached when no early return fired. The result is 0.0 when nothing
            // qualified or when cComp names a letter with no case.
            dicDivCd.Clear();
            return fHap;
        }
        /// <summary>
        /// Looks up the list stored in h_Specials under this spec sequence number. When the key is
        /// missing it returns a new empty list, so callers can loop over the result without a null
        /// check.
        /// </summary>
        private System.Collections.Generic.List<CLS_SPECIAL> get_special_ilyun(string cSpecSeqNo)
        {
            // The empty list is created up front and replaced only when the key is found.
            System.Collections.Generic.List<CLS_SPECIAL> ret = new System.Collections.Generic.List<CLS_SPECIAL>();
            if (h_Specials.ContainsKey(cSpecSeqNo))
            {
                ret = (System.Collections.Generic.List<CLS_SPECIAL>)h_Specials[cSpecSeqNo];
            }
            return ret;
        }
    }
}
