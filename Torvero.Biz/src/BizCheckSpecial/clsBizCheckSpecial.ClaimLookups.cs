/*
 * These are per-claim lookup helpers for the special-item check logic, and they read shared state
 * filled elsewhere in the class. Most of them scan the first nSujinCnt entries of s_Mynae and pick
 * the record whose cSpecSeqNo matches a claim key on its first five characters. From that record
 * they return one field or a derived value. When nothing matches they fall back to 0, 'N' or 'X'.
 * The two age-count overloads compare the patient's age on the claim dates with comp_age, and from
 * that they return 0, EXIT_ERR, or a count of days on one side of the birthday.
 * tr_expert_sunhaeng_exists folds matching rule records from aprec and from a slice of prec into a
 * single number, chosen by the mode letter cComp. None of the methods shown assign shared fields;
 * the holiday check calls get_month_holiday to load arHoliday when needed.
 */
using System;

namespace Torvero.BizCheckSpecial
{
   #region 특정항목점검 로직 class __
   /// <summary>
   /// 특정항목점검 로직 class
   /// </summary>
    public partial class clsBizCheckSpecial
    {
        /// <summary>수진일자 연결관계 체크</summary>
        private Int32 tr_Expert_ge_inoutday(String cSeqNo)
        {
            Int32 cc;
            Int32 iReturnDay = 0;

            // cPrmGb becomes 'Y' when cSeqNo is "ALL" in any letter case; in that mode every
            // record counts and lVscn values are summed.
            Char cPrmGb = 'N';
            if (cSeqNo.Equals("ALL", StringComparison.OrdinalIgnoreCase))
            {
                cPrmGb = 'Y';
            }
            // Only the first nSujinCnt entries of s_Mynae are read, so that array must hold at
            // least that many records.
            for (cc = 0; cc < nSujinCnt; cc++)
            {
                // Matching is by substring, not by prefix: cSeqNo may carry several keys joined by
                // '|', and any record whose cSpecSeqNo occurs inside it is selected.
                if (cSeqNo.IndexOf(s_Mynae[cc].cSpecSeqNo) != -1 || cPrmGb == 'Y')
                {
                    // With a single key (no '|' and not ALL) the first matching record's lVscn is
                    // returned at once; with "00012|00034" the lVscn values of both matching
                    // records are added together instead.
                    if (cPrmGb != 'Y' && cSeqNo.IndexOf("|") == -1)
                    {
                        // lVscn is turned into text and parsed back with TrFuncs.StrToInt to give
                        // an Int32 result.
                        return TrFuncs.StrToInt(s_Mynae[cc].lVscn.ToString());
                    }
                    else
                    {
                        iReturnDay += TrFuncs.StrToInt(s_Mynae[cc].lVscn.ToString());
                    }
                }
            }
            // Returns the sum in ALL or '|' mode; it is 0 when no record matched.
            return iReturnDay;
        }
        /// <summary>내원일수 연결관계 체크</summary>
        private Int32 tr_Expert_ge_trt_day(String cSeqNo)
        {
            Int32 cc;

            // Takes the first record whose cSpecSeqNo agrees with cSeqNo on five characters; later
            // records with the same key are ignored.
            for (cc = 0; cc < nSujinCnt; cc++)
            {
                if (TrFuncs.StrNCmp(s_Mynae[cc].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    // Returns that record's lDiagTerm as Int32; the 0 below for "no match" cannot
                    // be told apart from a stored zero.
                    return TrFuncs.StrToInt(s_Mynae[cc].lDiagTerm.ToString());
                }
            }
            return 0;
        }
        /// <summary>처방전수 연결관계 체크</summary>
        private Int32 tr_Expert_get_Mprsc_cnt(String cSeqNo)
        {
            Int32 cc;

            // Same first-match, five-character lookup as the day lookups above, here yielding
            // lMprscCnt, or 0 when nothing matches.
            for (cc = 0; cc < nSujinCnt; cc++)
            {
                if (TrFuncs.StrNCmp(s_Mynae[cc].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    return TrFuncs.StrToInt(s_Mynae[cc].lMprscCnt.ToString());
                }
            }
            return 0;
        }
        /// <summary>보훈데이타 체크</summary>
        /// <remarks>
        ///     BohumGubunCd = 1(국가유공자 1~5급), 2(독립유공자), 5(보훈지원대상자=기초생활수급대상자). 7(장애인),9(행려자)
        /// </remarks>        
        private Char tr_Expert_ge_boho_check(String cSeqNo)
        {
            // The answer depends only on the first character of the shared field
            // sExpert_BohumCode: 5, 1, 2, 7 or 9 give 'Y' (the codes listed in the remarks), and
            // any other first character gives 'N'.
            if (TrFuncs.StrNCmp(sExpert_BohumCode, "5", 1) == 0
                || TrFuncs.StrNCmp(sExpert_BohumCode, "1", 1) == 0
                || TrFuncs.StrNCmp(sExpert_BohumCode, "2", 1) == 0
                || TrFuncs.StrNCmp(sExpert_BohumCode, "7", 1) == 0
                || TrFuncs.StrNCmp(sExpert_BohumCode, "9", 1) == 0)
            {
                return 'Y';
            }
            return 'N';
        }
        /// <summary>휴일인지 체크</summary>
        private Char tr_Expert_ge_chk_holi(String cChkDate)
        {
            // arHoliday works as a cache: it is reloaded through get_month_holiday when it has
            // never been loaded or when the day of month in dtLoadHoliday differs from today's.
            if (arHoliday == null || dtLoadHoliday.Day != DateTime.Now.Day)
            {
                get_month_holiday();
            }

            // Only key membership is tested, so cChkDate, after trimming, must be in the same text
            // form as the keys get_month_holiday stores; the stored values are not read.
            if (arHoliday.ContainsKey(cChkDate.Trim()))
            {
                return 'Y';
            }
            return 'N';
        }
        /// <summary>수진자 나이 및 내역수(횟수) 구하기</summary>
        private Int32 tr_expert_injung_uninjung_age_cnt(S_TASK sPrmTask, Int32 comp_age, String gb)
        {
            String sDest;
            String cDate1;
            Int32 iNai = 0;
            Int32 jg = 0;

            sDest = "";
            // Only the first s_Mynae record matching the task's cSpecSeqNo on five characters is
            // processed, and every path inside returns; the result is 0 when no record matches.
            for (Int32 cc = 0; cc < nSujinCnt; cc++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[cc].cSpecSeqNo, 5) == 0)
                {
                    // Index 6 is the seventh character of cPatJuminNo, so the number must be at
                    // least seven characters long; for the digits listed below nothing happens,
                    // and for any other digit a 'Y' from tr_Expert_ge_boho_check ends the method
                    // with EXIT_ERR.
                    switch (s_Mynae[cc].cPatJuminNo[6])
                    {
                        case '0':/*1900 년대 남자*/
                        case '1':/*1900 년대 여자*/
                        case '2':/*1900 년대 외국인 남*/
                        case '3':/*1900 년대 외국인 여*/
                        case '4':/*국내거주 외국인 주민*/
                        case '9':/*1800 년대*/
                            break;
                        default:
                            if (tr_Expert_ge_boho_check(s_Mynae[cc].cSpecSeqNo) == 'Y')
                            {
                                return EXIT_ERR;
                            }
                            break;
                    }
                    // Age on the end date cDiagToDt: with gb 'R' an age below comp_age returns 0
                    // and above returns EXIT_ERR; with any other gb these outcomes are swapped, so
                    // only an age exactly equal to comp_age goes on.
                    iNai = tr_Expert_gc_get_age(s_Mynae[cc].cDiagToDt, s_Mynae[cc].cPatJuminNo);
                    if (gb[0] == 'R')
                    {
                        if (iNai < comp_age)
                        {
                            return 0;
                        }
                        if (iNai > comp_age)
                        {
                            return EXIT_ERR;
                        }
                    }
                    else
                    {
                        if (iNai < comp_age)
                        {
                            return EXIT_ERR;
                        }
                        if (iNai > comp_age)
                        {
                            return 0;
                        }
                    }
                    // Age on the start date cDiagFrDt: once the end-date age equals comp_age, a
                    // start-date age already at or above comp_age means the birthday is not inside
                    // the period ('R' gives EXIT_ERR, otherwise 0). Only claims whose age reaches
                    // comp_age between the two dates get to the counting.
                    iNai = tr_Expert_gc_get_age(s_Mynae[cc].cDiagFrDt, s_Mynae[cc].cPatJuminNo);
                    if (gb[0] == 'R')
                    {
                        if (iNai >= comp_age)
                        {
                            return EXIT_ERR;
                        }
                    }
                    else
                    {
                        if (iNai >= comp_age)
                        {
                            return 0;
                        }
                    }
                    /*regular*/
                    if (s_Mynae[cc].cAppSmlClauseCls[0] == '1')
                    {
                        sDest = "";
                        /*생일 이전 진료일자*/
                        if (TrFuncs.StrNCmp(TrFuncs.MidX(s_Mynae[cc].cDiagFrDt, 5), TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 3), 2) > 0)
                        {
                            TrFuncs.StrNCpy(ref sDest, s_Mynae[cc].cDiagFrDt, 4);
                            // Builds the birthday date: start 20231215 with birth month-day 0110
                            // gives "2024" + "0110" = 20240110, the year formatted to four digits.
                            sDest = (TrFuncs.StrToInt(sDest) + 1).ToString("0000") + TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 3, 4).PadRight(4);
                        }
                        else
                        {
                            // When the start month is not later than the birth month, the birthday
                            // is taken in the start year, e.g. start 20230305 with birth 0720
                            // gives 20230720.
                            sDest = TrFuncs.MidX(s_Mynae[cc].cDiagFrDt, 1, 4).PadRight(4) + TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 3, 4).PadRight(4);
                        }

                        // gb other than 'R' counts the stretch from cDiagFrDt up to the birthday,
                        // with the GetDayCnt result reduced by one; 'R' counts from the birthday
                        // to cDiagToDt without that adjustment.
                        if (gb[0] != 'R')
                        {
                            TrFuncs.GetDayCnt(s_Mynae[cc].cDiagFrDt, sDest, ref jg);
                            jg--;
                            return jg;
                        }
                        else
                        {
                            TrFuncs.GetDayCnt(sDest, s_Mynae[cc].cDiagToDt, ref jg);
                            return jg;
                        }
                    }
                    else
                    {
                        cDate1 = "";
                        jg = 0;
                        // Characters 5 and 6 of cPatJuminNo are the birth day of month; after the
                        // decrement iNai is reused as a zero-based index into cSecVistDt, which
                        // the loops treat as one flag per day for up to 31 days.
                        TrFuncs.StrNCpy(ref cDate1, TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 5), 2);
                        iNai = TrFuncs.StrToInt(cDate1);
                        iNai--;
                        // Example with a birth day of 15: iNai is 14, so 'R' counts '1' flags at
                        // indexes 14 to 30 (days 15 to 31), and the other mode counts indexes 0 to
                        // 13 (days 1 to 14).
                        if (gb[0] == 'R')
                        {
                            for (int cd = iNai; cd < 31; cd++)
                            {
                                if (s_Mynae[cc].cSecVistDt[cd] == '1')
                                {
                                    jg++;
                                }
                            }
                            return jg;
                        }
                        // Before the birthday, flags '1' and '9' both count as days in this
                        // overload.
                        for (int cd = 0; cd < iNai; cd++)
                        {
                            if (s_Mynae[cc].cSecVistDt[cd] == '1' || s_Mynae[cc].cSecVistDt[cd] == '9')
                                jg++;
                        }
                        return jg;
                    }
                }
            }
            // Reached only when no record matched the task's key.
            return 0;
        }
        private Int32 tr_expert_injung_uninjung_age_cnt(S_TASK sPrmTask, Int32 comp_age, String gb, Boolean blIsFrDt)
        {
            String sDest;
            String cDate1;
            Int32 iNai = 0;
            Int32 jg = 0;

            sDest = "";
            for (Int32 cc = 0; cc < nSujinCnt; cc++)
            {
                // Like the four-argument overload, this processes only the first record matching
                // on five characters and returns from inside the loop, or 0 when nothing matches.
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[cc].cSpecSeqNo, 5) == 0)
                {
                    // Same seventh-character rule as the other overload: for digits outside the
                    // listed ones, a 'Y' from tr_Expert_ge_boho_check returns EXIT_ERR.
                    switch (s_Mynae[cc].cPatJuminNo[6])
                    {
                        case '0':/*1900 년대 남자*/
                        case '1':/*1900 년대 여자*/
                        case '2':/*1900 년대 외국인 남*/
                        case '3':/*1900 년대 외국인 여*/
                        case '4':/*국내거주 외국인 주민*/
                        case '9':/*1800 년대*/
                            break;
                        default:
                            if (tr_Expert_ge_boho_check(s_Mynae[cc].cSpecSeqNo) == 'Y')
                            {
                                return EXIT_ERR;
                            }
                            break;
                    }
                    // blIsFrDt picks the one date that must give exactly comp_age: true tests the
                    // end date cDiagToDt, false tests the start date cDiagFrDt. There is no second
                    // start-date test here, so the equal-age record always goes on to counting.
                    if (blIsFrDt)
                    {
                        iNai = tr_Expert_gc_get_age(s_Mynae[cc].cDiagToDt, s_Mynae[cc].cPatJuminNo);
                        // With gb 'R', a younger age returns 0 and an older age returns EXIT_ERR;
                        // any other gb swaps these outcomes.
                        if (gb[0] == 'R')
                        {
                            if (iNai < comp_age)
                            {
                                return 0;
                            }
                            if (iNai > comp_age)
                            {
                                return EXIT_ERR;
                            }
                        }
                        else
                        {
                            if (iNai < comp_age)
                            {
                                return EXIT_ERR;
                            }
                            if (iNai > comp_age)
                            {
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // Same equal-age rule, applied to the age on cDiagFrDt.
                        iNai = tr_Expert_gc_get_age(s_Mynae[cc].cDiagFrDt, s_Mynae[cc].cPatJuminNo);
                        if (gb[0] == 'R')
                        {
                            if (iNai < comp_age)
                            {
                                return 0;
                            }
                            if (iNai > comp_age)
                            {
                                return EXIT_ERR;
                            }
                        }
                        else
                        {
                            if (iNai < comp_age)
                            {
                                return EXIT_ERR;
                            }
                            if (iNai > comp_age)
                            {
                                return 0;
                            }
                        }
                    }
                    /*regular*/
                    if (s_Mynae[cc].cAppSmlClauseCls[0] == '1')
                    {
                        sDest = "";
                        /*생일 이전 진료일자*/
                        if (TrFuncs.StrNCmp(TrFuncs.MidX(s_Mynae[cc].cDiagFrDt, 5), TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 3), 2) > 0)
                        {
                            TrFuncs.StrNCpy(ref sDest, s_Mynae[cc].cDiagFrDt, 4);
                            sDest = (TrFuncs.StrToInt(sDest) + 1).ToString("0000") + TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 3, 4).PadRight(4);
                        }
                        else
                        {
                            sDest = TrFuncs.MidX(s_Mynae[cc].cDiagFrDt, 1, 4).PadRight(4) + TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 3, 4).PadRight(4);
                        }

                        // Non-'R' counts from cDiagFrDt to the birthday and subtracts one; 'R'
                        // counts from the birthday to cDiagToDt.
                        if (gb[0] != 'R')
                        {
                            TrFuncs.GetDayCnt(s_Mynae[cc].cDiagFrDt, sDest, ref jg);
                            jg--;
                            return jg;
                        }
                        else
                        {
                            TrFuncs.GetDayCnt(sDest, s_Mynae[cc].cDiagToDt, ref jg);
                            return jg;
                        }
                    }
                    else
                    {
                        cDate1 = "";
                        jg = 0;
                        // The birth day of month, minus one, becomes the cSecVistDt index where
                        // the birthday falls.
                        TrFuncs.StrNCpy(ref cDate1, TrFuncs.MidX(s_Mynae[cc].cPatJuminNo, 5), 2);
                        iNai = TrFuncs.StrToInt(cDate1);
                        iNai--;
                        if (gb[0] == 'R')
                        {
                            for (int cd = iNai; cd < 31; cd++)
                            {
                                if (s_Mynae[cc].cSecVistDt[cd] == '1')
                                {
                                    jg++;
                                }
                            }
                            return jg;
                        }
                        // Unlike the four-argument overload, only '1' flags are counted before the
                        // birthday here; '9' is not counted.
                        for (int cd = 0; cd < iNai; cd++)
                        {
                            if (s_Mynae[cc].cSecVistDt[cd] == '1')
                                jg++;
                        }
                        return jg;
                    }
                }
            }
            // Reached only when no record matched.
            return 0;
        }
        /// <summary>
        /// 정액여부 - 행위
        /// </summary>
        private Char tr_Expert_ge_fixed_rate(CLS_JG_JRNAE itmt)
        {
            // Returns the first character of cDmdFamtFrtType from the first record matching itmt's
            // key on five characters, and 'X' when no record matches.
            for (Int32 cc = 0; cc < nSujinCnt; cc++)
            {
                if (TrFuncs.StrNCmp(itmt.cSpecSeqNo, s_Mynae[cc].cSpecSeqNo, 5) == 0)
                {
                    return s_Mynae[cc].cDmdFamtFrtType[0];
                }
            }
            return 'X';
        }

        private Char tr_expert_ismonth_chunggu(S_TASK sPrmTask)
        {
            // 'Y' only when the first matching record's cDmdType starts with '3'; both a different
            // type and no match give 'N', so callers cannot tell those two apart.
            for (Int32 cc = 0; cc < nSujinCnt; cc++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[cc].cSpecSeqNo, 5) == 0)
                {
                    if (s_Mynae[cc].cDmdType[0] == '3')
                    {
                        return 'Y';
                    }
                    else
                    {
                        return 'N';
                    }
                }
            }
            return 'N';
        }
        private Double tr_expert_sunhaeng_exists(S_TASK sPrmTask, String cPrecId, String cGubn, String cComp)
        {
            int cc, dd;
            double jq = 0;
            double jnDdMqty = 0;
            String cKeyNo;
            Char cFlag;
            String cKeyNo1;
            Int32 cContinue1;
            Int32 cContinue2;
            Int32 cSunhaeng;
            // Local to each call; modes F and S use it to count each key once. StringDictionary
            // keys are case-insensitive, and the ContainsKey check prevents a duplicate Add, which
            // would throw.
            System.Collections.Specialized.StringDictionary htDivCode = new System.Collections.Specialized.StringDictionary();

            #region 변수초기화___
            cContinue1 = 0;
            cContinue2 = 0;
            cSunhaeng = 0;
            cKeyNo = "";
            cKeyNo1 = "";
            // The first two characters of cPrecId are parsed as a group number that selects the
            // slice of prec to scan.
            TrFuncs.StrNCpy(ref cKeyNo1, cPrecId, 2);
            cContinue1 = TrFuncs.StrToInt(cKeyNo1);
            // For group n the slice starts at cntSunhaeng[1] through cntSunhaeng[n-1] summed and
            // has cntSunhaeng[n] entries. With counts 4, 3, 5 for groups 1 to 3, group 03 scans
            // prec[7] to prec[11]. cntSunhaeng must have an entry at index n.
            if (cContinue1 != 99)
            {
                for (dd = 1; dd < cContinue1; dd++)
                {
                    cContinue2 += cntSunhaeng[dd];
                }
                cSunhaeng = cContinue2 + cntSunhaeng[cContinue1];
            }
            else
            {
                // Group 99 instead scans from index cntSunhaeng[0] up to nTask_SunhaengACnt.
                cSunhaeng = nTask_SunhaengACnt;
                cContinue2 = cntSunhaeng[0];
            }
            #endregion
            /*행위*/
            if (cGubn[0] != '1' && cGubn[0] != '2')
            {
                TrFuncs.StrNCpy(ref cKeyNo, sPrmTask.sItem.cSpecSeqNo, 5);
                // First pass: all nTask_SunhaengRCnt entries of aprec whose cRuleNo matches
                // cPrecId on ten characters. The prec slice follows, and both passes add into the
                // same jq.
                for (cc = 0; cc < nTask_SunhaengRCnt; cc++)
                {
                    if (TrFuncs.StrNCmp(cPrecId, aprec[cc].cRuleNo, 10) == 0)
                    {
                        if (cGubn[0] == 'A' || (cGubn[0] == 'X' && TrFuncs.StrNCmp(cKeyNo, aprec[cc].sItem.cSpecSeqNo, 5) == 0))
                        {
                            // A record with cDivTypeCd "3" only counts when the task has no
                            // cMprscGrantNo or when the two grant numbers match on eight
                            // characters; records of other types are never filtered this way.
                            if (aprec[cc].sItem.cDivTypeCd != "3" || sPrmTask.sItem.cMprscGrantNo.Trim() == "" || TrFuncs.StrNCmp(aprec[cc].sItem.cMprscGrantNo, sPrmTask.sItem.cMprscGrantNo, 8) == 0)
                            {
                                // The quantity is the daily amount times lMdcnExecFreq. For rule
                                // ids beginning with CONST_LEN_JUSA1 or CONST_LEN_JUSA2 (eight
                                // characters), the daily amount is rounded up first, so 0.5 × 3
                                // gives 1.5 normally but 1 × 3 for those rules.
                                if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                                {
                                    jnDdMqty = aprec[cc].sItem.fDdMqtyExecFreq * aprec[cc].sItem.lMdcnExecFreq;
                                }
                                else
                                {
                                    jnDdMqty = Math.Ceiling(aprec[cc].sItem.fDdMqtyExecFreq) * aprec[cc].sItem.lMdcnExecFreq;
                                }

                                // A record takes part if its type starts with 3, 4 or C, or if its
                                // quantity is positive; for example, a zero-quantity record of
                                // type 1 is skipped.
                                if (aprec[cc].sItem.cDivTypeCd[0] == '3' || aprec[cc].sItem.cDivTypeCd[0] == '4' || aprec[cc].sItem.cDivTypeCd[0] == 'C' || jnDdMqty > 0)
                                {
                                    // cComp chooses how records combine into jq. The letters
                                    // listed first add nothing, and neither does any letter that
                                    // is not handled.
                                    switch (cComp[0])
                                    {
                                        case 'B': //수가전달
                                        case 'I':
                                        case 'J':
                                        case 'K':
                                        case 'L':
                                        case 'N':
                                        case 'O':
                                        case 'P':
                                        case 'Q':
                                        case 'R':
                                            break;
                                        case 'A':
                                            jq += jnDdMqty;
                                            break;
                                        case 'T':
                                            jq += aprec[cc].sItem.lMdcnExecFreq;
                                            break;
                                        case 'D':
                                            jq += aprec[cc].sItem.fDdMqtyExecFreq;
                                            break;
                                        case 'E':
                                            jq += aprec[cc].sItem.iDdExecFreq;
                                            break;
                                        // C counts records whose full cDivCd string differs from
                                        // the task's.
                                        case 'C':
                                            if (sPrmTask.sItem.cDivCd != aprec[cc].sItem.cDivCd)
                                            {
                                                jq++;
                                            }
                                            break;
                                        // M keeps the largest lMdcnExecFreq seen so far, across
                                        // both passes.
                                        case 'M':
                                            if (jq < aprec[cc].sItem.lMdcnExecFreq)
                                            {
                                                jq = aprec[cc].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                        // F counts distinct trimmed cDivCd values, S counts
                                        // distinct first four characters of cMainCompnCd.
                                        case 'F':
                                            if (!htDivCode.ContainsKey(aprec[cc].sItem.cDivCd.Trim()))
                                            {
                                                jq++;
                                                htDivCode.Add(aprec[cc].sItem.cDivCd.Trim(), string.Empty);
                                            }
                                            break;
                                        case 'S':
                                            if (!htDivCode.ContainsKey(TrFuncs.MidX(aprec[cc].sItem.cMainCompnCd, 1, 4)))
                                            {
                                                jq++;
                                                htDivCode.Add(TrFuncs.MidX(aprec[cc].sItem.cMainCompnCd, 1, 4), string.Empty);
                                            }
                                            break;
                                        // G returns 1 at the first record whose cDivCd matches the
                                        // task's on five characters; Y returns 1 at the first
                                        // record that qualifies at all.
                                        case 'G':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, aprec[cc].sItem.cDivCd, 5) == 0)
                                            {
                                                return 1;
                                            }
                                            break;
                                        case 'Y':
                                            return 1;
                                        // H overwrites jq rather than adding, so the last record
                                        // matching the task's cMainCompnCd on four characters
                                        // wins; U adds lMdcnExecFreq from records whose trimmed
                                        // cSpecClauseCd is not "U".
                                        case 'H':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd, aprec[cc].sItem.cMainCompnCd, 4) == 0)
                                            {
                                                jq = aprec[cc].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                        case 'U':
                                            if (aprec[cc].sItem.cSpecClauseCd.Trim() != "U")
                                            {
                                                jq += aprec[cc].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Second pass over the group's prec slice, using the same filters and the same
                // cComp rules as the aprec pass; it never stops early.
                for (cc = cContinue2; cc < cSunhaeng; cc++)
                {
                    if (TrFuncs.StrNCmp(cPrecId, prec[cc].cRuleNo, 10) == 0)
                    {
                        if (cGubn[0] == 'A' || (cGubn[0] == 'X' && TrFuncs.StrNCmp(cKeyNo, prec[cc].sItem.cSpecSeqNo, 5) == 0))
                        {
                            if (prec[cc].sItem.cDivTypeCd != "3" || sPrmTask.sItem.cMprscGrantNo.Trim() == "" || TrFuncs.StrNCmp(prec[cc].sItem.cMprscGrantNo, sPrmTask.sItem.cMprscGrantNo, 8) == 0)
                            {
                                // Same rounding rule: for the two CONST_LEN_JUSA prefixes the
                                // daily amount is rounded up before multiplying.
                                if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                                {
                                    jnDdMqty = prec[cc].sItem.fDdMqtyExecFreq * prec[cc].sItem.lMdcnExecFreq;
                                }
                                else
                                {
                                    jnDdMqty = Math.Ceiling(prec[cc].sItem.fDdMqtyExecFreq) * prec[cc].sItem.lMdcnExecFreq;
                                }
                                if (prec[cc].sItem.cDivTypeCd[0] == '3' || prec[cc].sItem.cDivTypeCd[0] == '4' || prec[cc].sItem.cDivTypeCd[0] == 'C' || jnDdMqty > 0)
                                {
                                    // Same mode table as the aprec pass, so G and Y can still
                                    // return 1 from here.
                                    switch (cComp[0])
                                    {
                                        case 'B': //수가전달
                                        case 'I':
                                        case 'J':
                                        case 'K':
                                        case 'L':
                                        case 'N':
                                        case 'O':
                                        case 'P':
                                        case 'Q':
                                        case 'R':
                                            break;
                                        case 'A':
                                            jq += jnDdMqty;
                                            break;
                                        case 'T':
                                            jq += prec[cc].sItem.lMdcnExecFreq;
                                            break;
                                        case 'D':
                                            jq += prec[cc].sItem.fDdMqtyExecFreq;
                                            break;
                                        case 'E':
                                            jq += prec[cc].sItem.iDdExecFreq;
                                            break;
                                        case 'C':
                                            if (sPrmTask.sItem.cDivCd != prec[cc].sItem.cDivCd)
                                            {
                                                ++jq;
                                            }
                                            break;
                                        case 'M':
                                            if (jq < prec[cc].sItem.lMdcnExecFreq)
                                            {
                                                jq = prec[cc].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                        case 'F':
                                            if (!htDivCode.ContainsKey(prec[cc].sItem.cDivCd.Trim()))
                                            {
                                                ++jq;
                                                htDivCode.Add(prec[cc].sItem.cDivCd.Trim(), string.Empty);
                                            }
                                            break;
                                        case 'S':
                                            if (!htDivCode.ContainsKey(TrFuncs.MidX(prec[cc].sItem.cMainCompnCd, 1, 4)))
                                            {
                                                ++jq;
                                                htDivCode.Add(TrFuncs.MidX(prec[cc].sItem.cMainCompnCd, 1, 4), string.Empty);
                                            }
                                            break;
                                        case 'G':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, prec[cc].sItem.cDivCd, 5) == 0)
                                            {
                                                return 1;
                                            }
                                            break;
                                        case 'Y':
                                            return 1;
                                        case 'H':
                                            if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd, prec[cc].sItem.cMainCompnCd, 4) == 0)
                                            {
                                                jq = prec[cc].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                        case 'U':
                                            if (prec[cc].sItem.cSpecClauseCd.Trim() != "U")
                                            {
                                                jq += prec[cc].sItem.lMdcnExecFreq;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
                /*상병*/
            else
            {
                // Classification branch: a record counts when tr_Expert_ge_clause_cls for its
                // cSpecSeqNo equals cGubn's first character and its rule id matches. The claim-key
                // and prescription-number filters of the other branch do not apply here.
                for (cc = 0; cc < nTask_SunhaengRCnt; cc++)
                {
                    cFlag = tr_Expert_ge_clause_cls(aprec[cc].sItem.cSpecSeqNo);
                    if ((cFlag == cGubn[0]) && (TrFuncs.StrNCmp(cPrecId, aprec[cc].cRuleNo, 10) == 0))
                    {
                        if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                        {
                            jnDdMqty = aprec[cc].sItem.fDdMqtyExecFreq * aprec[cc].sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            jnDdMqty = Math.Ceiling(aprec[cc].sItem.fDdMqtyExecFreq) * aprec[cc].sItem.lMdcnExecFreq;
                        }
                        if (aprec[cc].sItem.cDivTypeCd[0] == '3' || aprec[cc].sItem.cDivTypeCd[0] == '4' || aprec[cc].sItem.cDivTypeCd[0] == 'C' || jnDdMqty > 0)
                        {
                            // Mode table identical to the aprec pass of the other branch, so G can
                            // return 1 here.
                            switch (cComp[0])
                            {
                                case 'B': //수가전달
                                case 'I':
                                case 'J':
                                case 'K':
                                case 'L':
                                case 'N':
                                case 'O':
                                case 'P':
                                case 'Q':
                                case 'R':
                                    break;
                                case 'A':
                                    jq += jnDdMqty;
                                    break;
                                case 'T':
                                    jq += aprec[cc].sItem.lMdcnExecFreq;
                                    break;
                                case 'D':
                                    jq += aprec[cc].sItem.fDdMqtyExecFreq;
                                    break;
                                case 'E':
                                    jq += aprec[cc].sItem.iDdExecFreq;
                                    break;
                                case 'C':
                                    if (sPrmTask.sItem.cDivCd != aprec[cc].sItem.cDivCd)
                                    {
                                        jq++;
                                    }
                                    break;
                                case 'M':
                                    if (jq < aprec[cc].sItem.lMdcnExecFreq)
                                    {
                                        jq = aprec[cc].sItem.lMdcnExecFreq;
                                    }
                                    break;
                                case 'F':
                                    if (!htDivCode.ContainsKey(aprec[cc].sItem.cDivCd.Trim()))
                                    {
                                        jq++;
                                        htDivCode.Add(aprec[cc].sItem.cDivCd.Trim(), string.Empty);
                                    }
                                    break;
                                case 'S':
                                    if (!htDivCode.ContainsKey(TrFuncs.MidX(aprec[cc].sItem.cMainCompnCd, 1, 4)))
                                    {
                                        jq++;
                                        htDivCode.Add(TrFuncs.MidX(aprec[cc].sItem.cMainCompnCd, 1, 4), string.Empty);
                                    }
                                    break;
                                case 'G':
                                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, aprec[cc].sItem.cDivCd, 5) == 0)
                                    {
                                        return 1;
                                    }
                                    break;
                                case 'Y':
                                    return 1;
                                case 'H':
                                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd, aprec[cc].sItem.cMainCompnCd, 4) == 0)
                                    {
                                        jq = aprec[cc].sItem.lMdcnExecFreq;
                                    }
                                    break;
                                case 'U':
                                    if (aprec[cc].sItem.cSpecClauseCd.Trim() != "U")
                                    {
                                        jq += aprec[cc].sItem.lMdcnExecFreq;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                for (cc = cContinue2; cc < cSunhaeng; cc++)
                {
                    // The loop stops at the first record whose rule id compares greater than
                    // cPrecId. This assumes the slice is sorted by cRuleNo; in an unsorted slice,
                    // matching records after that point would not be counted.
                    if (TrFuncs.StrNCmp(prec[cc].cRuleNo, cPrecId, 10) > 0) break;
                    cFlag = tr_Expert_ge_clause_cls(prec[cc].sItem.cSpecSeqNo);

                    if ((cFlag == cGubn[0]) && (TrFuncs.StrNCmp(cPrecId, prec[cc].cRuleNo, 10) == 0))
                    {
                        if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                        {
                            jnDdMqty = prec[cc].sItem.fDdMqtyExecFreq * prec[cc].sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            jnDdMqty = Math.Ceiling(prec[cc].sItem.fDdMqtyExecFreq) * prec[cc].sItem.lMdcnExecFreq;
                        }
                        if (prec[cc].sItem.cDivTypeCd[0] == '3' || prec[cc].sItem.cDivTypeCd[0] == '4' || prec[cc].sItem.cDivTypeCd[0] == 'C' || jnDdMqty > 0)
                        {
                            // In this pass G, V, W and X are listed as adding nothing, so G cannot
                            // return 1 here; letters N to R reach default, which also adds
                            // nothing.
                            switch (cComp[0])
                            {
                                case 'B': //수가전달
                                case 'G':
                                case 'I':
                                case 'J':
                                case 'K':
                                case 'L':
                                case 'V':
                                case 'W':
                                case 'X':
                                    break;
                                case 'A':
                                    jq += jnDdMqty;
                                    break;
                                case 'T':
                                    jq += prec[cc].sItem.lMdcnExecFreq;
                                    break;
                                case 'D':
                                    jq += prec[cc].sItem.fDdMqtyExecFreq;
                                    break;
                                case 'E':
                                    jq += prec[cc].sItem.iDdExecFreq;
                                    break;
                                case 'C':
                                    if (sPrmTask.sItem.cDivCd != prec[cc].sItem.cDivCd)
                                    {
                                        ++jq;
                                    }
                                    break;
                                case 'M':
                                    if (jq < prec[cc].sItem.lMdcnExecFreq)
                                    {
                                        jq = prec[cc].sItem.lMdcnExecFreq;
                                    }
                                    break;
                                case 'F':
                                    if (!htDivCode.ContainsKey(prec[cc].sItem.cDivCd.Trim()))
                                    {
                                        ++jq;
                                        htDivCode.Add(prec[cc].sItem.cDivCd.Trim(), string.Empty);
                                    }
                                    break;
                                case 'S':
                                    if (!htDivCode.ContainsKey(TrFuncs.MidX(prec[cc].sItem.cMainCompnCd, 1, 4)))
                                    {
                                        ++jq;
                                        htDivCode.Add(TrFuncs.MidX(prec[cc].sItem.cMainCompnCd, 1, 4), string.Empty);
                                    }
                                    break;
                                case 'Y':
                                    return 1;
                                case 'H':
                                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd, prec[cc].sItem.cMainCompnCd, 4) == 0)
                                    {
                                        jq = prec[cc].sItem.lMdcnExecFreq;
                                    }
                                    break;
                                case 'U':
                                    if (prec[cc].sItem.cSpecClauseCd.Trim() != "U")
                                    {
                                        jq += prec[cc].sItem.lMdcnExecFreq;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            htDivCode.Clear();

            // The result is the accumulated jq, 1 from an early G or Y return, or 0 when no record
            // qualifies.
            return jq;
        }
    }
    #endregion
}
