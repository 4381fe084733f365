/*
 * Evaluates claim data held on clsBizCheckSpecial for rule checks and answers with one-character
 * flags or numeric counts. Most methods scan the first nSujinCnt rows of s_Mynae and match seq
 * numbers on their first five characters through TrFuncs.StrNCmp. tr_expert_EK_cnt reads s_JRNAE
 * up to nSujinCnt_2, and one branch of tr_expert_precb_fetch reads precb up to nTask_SunhaengBCnt.
 * The task-array walks in tr_expert_precb_fetch, tr_expert_imom_exist and tr_expert_task_seq_count
 * start at a given index and go forward only while the 10-character rule number matches the
 * starting row's, so they see only rows adjacent to it. Class characters come from
 * tr_Expert_ge_clause_cls and entry lists from get_special_ilyun, and two methods also return
 * results through a ref string or through their int array argument. The #define makes
 * BIZ_CHECK_SPECIAL defined for this file only.
 */
#define BIZ_CHECK_SPECIAL

namespace Torvero.BizCheckSpecial
{
    using System;
    using System.Collections.Generic;
    using Torvero;

    #region 기존 Expert

    ///<title id="EXPERT">
    /// Expert 계열의 가장 기본적인 ACTIVE X 
    ///</title>
    public partial class clsBizCheckSpecial
    {
        ///<summary>
        /// Client 측 
        /// 검색하고자 하는 심결이 임의내역에 있는 경우 => 해당 심결 return
        /// 없을 경우 => 'X'return
        ///<summary>
        private char tr_expert_content_cls(S_TASK sPrmTask)		/* ast 심결과 동일한 심결이 내 역에 있는가? */
        {
            // The scan covers the first nSujinCnt rows of s_Mynae. The first row whose seq number
            // agrees with the task's in its first 5 characters decides the result, so later rows
            // with the same seq number are never consulted.
            for (int x = 0; x < this.nSujinCnt; x++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, this.s_Mynae[x].cSpecSeqNo, 5) == 0)
                {
                    // Only element 0 of cDiagRsltType is returned, so that field must hold at
                    // least one character for a matching row.
                    return this.s_Mynae[x].cDiagRsltType[0];
                }
            }
            // Returned when no row matches, including when nSujinCnt is 0 and the loop never runs.
            return 'X';
        }


        ///<summary>
        /// 주민번호 체크!!!
        ///<summary>
        private char tr_expert_jumin_no_check(string cSeqNo)
        {
            // Every row with a matching 5-character seq number is tested, not just the first one.
            // The answer is 'Y' as soon as any of those rows passes the test below.
            for (int x = 0; x < this.nSujinCnt; x++)
            {
                if (TrFuncs.StrNCmp(this.s_Mynae[x].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    // The text MidX takes from position 7 of cPatJuminNo must begin with either
                    // "500" or "600". Each prefix is compared on exactly 3 characters.
                    if (TrFuncs.StrNCmp(TrFuncs.MidX(this.s_Mynae[x].cPatJuminNo, 7), "500", 3) == 0
                        || TrFuncs.StrNCmp(TrFuncs.MidX(this.s_Mynae[x].cPatJuminNo, 7), "600", 3) == 0)
                    {
                        return 'Y';
                    }
                }
            }
            // Returned when no matching row passes the prefix test, or when nSujinCnt is 0.
            return 'N';
        }


        ///<summary>
        /// Free관계!!!
        ///<summary>
        private char tr_expert_boho_jong_check(string cSeqNo)
        {
            // The result comes from the first matching row whose cMaclcd begins with '1' or '6'. A
            // matching row with any other first character is passed over and the scan continues.
            for (int x = 0; x < this.nSujinCnt; x++)
            {
                if (TrFuncs.StrNCmp(this.s_Mynae[x].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    // '1' is tested before '6', but a single character can satisfy only one of the
                    // two tests, so the order does not change the answer.
                    if (TrFuncs.StrNCmp(this.s_Mynae[x].cMaclcd, "1", 1) == 0)
                    {
                        return '1';
                    }
                    if (TrFuncs.StrNCmp(this.s_Mynae[x].cMaclcd, "6", 1) == 0)
                    {
                        return '6';
                    }
                }
            }
            // '0' means no matching row had a cMaclcd starting with '1' or '6'.
            return '0';
        }

        ///<summary>
        /// 장기이식실시여부
        ///<summary>
        private char tr_expert_spl_long(string cSeqNo)
        {
            // get_special_ilyun supplies the special entries for this seq number. The answer is
            // 'Y' as soon as any entry with code "MT002" carries one of the listed vcSpecial
            // values.
            List<CLS_SPECIAL> sz = this.get_special_ilyun(cSeqNo);

            for (int i = 0; i < sz.Count; i++)
            {
                if (sz[i].cCode == "MT002")
                {
                    // vcSpecial is compared untrimmed here, whereas tr_expert_spl_chk trims it in
                    // one of its branches, so a padded value does not match any case in this
                    // switch.
                    switch (sz[i].vcSpecial)
                    {
                        case CONST_STR_V001:
                        case CONST_STR_V003:
                        case CONST_STR_V005:
                        case "V007":
                        case "V009":
                        case "V011":
                        case "V013":
                        case "V014":
                        case "V015":
                            return 'Y';


                    }
                }
            }
            // Also reached when the entry list is empty or holds no "MT002" entry.
            return 'N';
        }


        ///<summary>
        /// 수행내역 DBH에서 fetch 해온 데이터(배열형태) 자료로 진료수가 산출(수진자 or 전역::::::::: client 수행)
        ///<summary>
        private double tr_expert_precb_fetch(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string cPrecId, string cGubn, string cComp)
        {
            // Sums a quantity over task rows for one rule. cGubn picks the source: '1' or '2'
            // walks sPrmTaskArr from iPrmTaskArr, and any other value scans precb. cComp picks
            // what each qualifying row adds: 'A' adds daily quantity times frequency, 'T' adds
            // frequency, 'D' adds daily quantity, 'F' and 'S' count distinct codes, and 'Y'
            // returns 1 at once. Any other cComp adds nothing, so the result is 0.
            int i = 0;
            string ccSeqNo;				/*심결 임시*/
            double a = 0;
            string ccRuleNo;				/*심사기준번호*/
            S_TASK s;
            int n = iPrmTaskArr;

            // The starting row supplies the seq number used by the precb branch and the rule
            // number that bounds the array walk, so iPrmTaskArr must be a valid index into
            // sPrmTaskArr.
            s = sPrmTaskArr[n];
            // dicHash remembers the keys already counted by the 'F' and 'S' modes, so each
            // distinct key adds 1 only once per call. StringDictionary compares keys
            // case-insensitively, so "ab" and "AB" count once.
            System.Collections.Specialized.StringDictionary dicHash = new System.Collections.Specialized.StringDictionary();

            ccSeqNo = "";
            ccRuleNo = "";

            // Any cGubn other than '1' or '2' takes the precb branch. Inside it only 'A' and 'X'
            // select rows, so every other value returns 0.
            if (cGubn[0] != '1' && cGubn[0] != '2') 	/* 환자별 심양 산정 시 */
            {				/* 주상병 산정 시 */
                // The starting row's 5-character seq number is needed only by the 'X' filter
                // below.
                TrFuncs.StrNCpy(ref ccSeqNo, s.sItem.cSpecSeqNo, 5);
                for (i = 0; i < this.nTask_SunhaengBCnt; i++)
                {
                    // precb rows are selected by comparing their rule number with cPrecId on 10
                    // characters. The starting task's own rule number plays no part in this
                    // branch.
                    if (TrFuncs.StrNCmp(cPrecId, this.precb[i].cRuleNo, 10) == 0)
                    {
                        // 'A' counts every precb row of the rule, while 'X' counts only the rows
                        // whose seq number equals the starting task's.
                        if (cGubn[0] == 'A'
                            || (cGubn[0] == 'X' && TrFuncs.StrNCmp(ccSeqNo, this.precb[i].sItem.cSpecSeqNo, 5) == 0))
                        {
                            switch (cComp[0])
                            {
                                case 'A':/* 진찰료 전용 */
                                    {
                                        // The daily quantity is used as is, except when cPrecId
                                        // matches either CONST_LEN_JUSA constant on its first 8
                                        // characters; then it is rounded up first. For example,
                                        // quantity 1.5 with frequency 2 adds 3.0 normally and 4.0
                                        // after rounding up to 2.
                                        if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                                        {
                                            a += (this.precb[i].sItem.fDdMqtyExecFreq * this.precb[i].sItem.lMdcnExecFreq);
                                        }
                                        else
                                        {
                                            a += (Math.Ceiling(this.precb[i].sItem.fDdMqtyExecFreq) * this.precb[i].sItem.lMdcnExecFreq);
                                        }

                                    }
                                    break;
                                case 'T':/* 처치료 전용 */
                                    a += this.precb[i].sItem.lMdcnExecFreq;
                                    break;
                                case 'D':/* 투약용량 */
                                    a += this.precb[i].sItem.fDdMqtyExecFreq;
                                    break;
                                case 'F':/* 수행 보험 구분 */
                                    // Counts distinct trimmed cDivCd values. For example, rows
                                    // coded "A1", "A1 " and "B2" add 2, because the first two are
                                    // equal once trimmed.
                                    if (!dicHash.ContainsKey(this.precb[i].sItem.cDivCd.Trim()))
                                    {
                                        a = a + 1;
                                        dicHash.Add(this.precb[i].sItem.cDivCd.Trim(), string.Empty);
                                    }
                                    break;
                                case 'S':
                                    // Counts distinct values of the first four characters of
                                    // cMainCompnCd, taken with MidX from position 1 for length 4.
                                    if (!dicHash.ContainsKey(TrFuncs.MidX(this.precb[i].sItem.cMainCompnCd, 1, 4)))
                                    {
                                        a = a + 1;
                                        dicHash.Add(TrFuncs.MidX(this.precb[i].sItem.cMainCompnCd, 1, 4), string.Empty);
                                    }

                                    break;
                                case 'Y':  //장기이식
                                    // Returns 1 at the first qualifying row, discarding anything
                                    // already summed. With no qualifying row the result stays 0.
                                    return 1;
                            }
                        }
                    }
                }
            }
            else 			/* master에 있는 내역 */
            {
                // The walk key is the starting row's 10-character rule number. Rows are read until
                // one carries a different rule number or the array ends.
                TrFuncs.StrNCpy(ref ccRuleNo, s.cRuleNo, 10);

                while (TrFuncs.StrNCmp(s.cRuleNo, ccRuleNo, 10) == 0)
                {
                    // ccSeqNo holds the last seq number seen and starts empty. A run of adjacent
                    // rows with one seq number is therefore handled only at its first row, and a
                    // seq number that returns after a different one is handled again.
                    if (TrFuncs.StrNCmp(ccSeqNo, s.sItem.cSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref ccSeqNo, s.sItem.cSpecSeqNo, 5);
                        // A row counts only when its class character from tr_Expert_ge_clause_cls
                        // equals cGubn's first character, which is '1' or '2' in this branch.
                        char ccSpecial = tr_Expert_ge_clause_cls(s.sItem.cSpecSeqNo);
                        if (cGubn[0] == ccSpecial)		/* 일반구분과 본인일부 */
                        {
                            switch (cComp[0])
                            {
                                case 'A':/* 진찰료 전용 */
                                    {
                                        if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                                        {
                                            // Same rounding rule as the precb branch, applied to
                                            // the walked row. For example, quantity 0.3 with
                                            // frequency 4 adds 1.2 normally and 4 when rounded up.
                                            a += (s.sItem.fDdMqtyExecFreq * s.sItem.lMdcnExecFreq);
                                        }
                                        else
                                        {
                                            a += (Math.Ceiling(s.sItem.fDdMqtyExecFreq) * s.sItem.lMdcnExecFreq);
                                        }

                                    }
                                    break;
                                case 'T':/* 처치료 전용 */
                                    a += s.sItem.lMdcnExecFreq;
                                    break;
                                case 'D':/* 투약용량 */
                                    a += s.sItem.fDdMqtyExecFreq;
                                    break;
                                case 'F':/* 수행 보험 구분 */
                                    if (!dicHash.ContainsKey(s.sItem.cDivCd.Trim()))
                                    {
                                        a = a + 1;
                                        dicHash.Add(s.sItem.cDivCd.Trim(), string.Empty);
                                    }
                                    break;

                                case 'S':
                                    if (!dicHash.ContainsKey(TrFuncs.MidX(s.sItem.cMainCompnCd, 1, 4)))
                                    {
                                        a = a + 1;
                                        dicHash.Add(TrFuncs.MidX(s.sItem.cMainCompnCd, 1, 4), string.Empty);
                                    }

                                    break;
                                case 'Y':  //장기이식
                                    return 1;
                            }
                        }
                    }
                    // The bounds check ends the walk at the end of the array even when every
                    // remaining row shares the rule number.
                    n++;
                    if (n >= sPrmTaskArr.Length)
                        break;
                    s = sPrmTaskArr[n];
                }

            }
            // dicHash is local to the call, so the keys it collected never carry over to the next
            // call.
            dicHash.Clear();
            return a;
        }

        ///<summary>
        /// 수행내역 DBH에서 fetch 해온 데이터(배열형태) 자료로 진료수가 산출(수진자 or 전역::::::::: client 수행)
        ///<summary>
        private double tr_expert_precb_fetch(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string cPrecId, string cGubn, string cComp, string cMprscGrantNo)
        {
            // Works like the five-argument overload, with one added filter on precb rows by
            // cMprscGrantNo and extra cComp modes. 'B', 'E' and 'G' add nothing; 'C' counts rows
            // whose cDivCd differs from the starting row's; 'H' replaces the result instead of
            // adding to it.
            int i = 0;
            string ccSeqNo;				/*심결 임시*/
            double a = 0;
            string ccRuleNo;				/*심사기준번호*/
            S_TASK s;
            int n = iPrmTaskArr;
            s = sPrmTaskArr[n];

            ccSeqNo = "";
            ccRuleNo = "";
            // As in the other overload, keys are compared case-insensitively, and the dictionary
            // serves only the 'F' and 'S' modes.
            System.Collections.Specialized.StringDictionary dicHash = new System.Collections.Specialized.StringDictionary();

            if (cGubn[0] != '1' && cGubn[0] != '2') 	/* 환자별 심양 산정 시 */
            {				/* 주상병 산정 시 */
                TrFuncs.StrNCpy(ref ccSeqNo, s.sItem.cSpecSeqNo, 5);
                for (i = 0; i < this.nTask_SunhaengBCnt; i++)
                {
                    if (TrFuncs.StrNCmp(cPrecId, this.precb[i].cRuleNo, 10) == 0)
                    {
                        if (cGubn[0] == 'A'
                            || (cGubn[0] == 'X' && TrFuncs.StrNCmp(ccSeqNo, this.precb[i].sItem.cSpecSeqNo, 5) == 0))
                        {
                            // A blank or all-space cMprscGrantNo disables this filter. Otherwise
                            // the row's value must match over the argument's full untrimmed
                            // length, so trailing spaces in the argument take part in the
                            // comparison.
                            if (cMprscGrantNo.Trim() == "" || TrFuncs.StrNCmp(this.precb[i].sItem.cMprscGrantNo, cMprscGrantNo, cMprscGrantNo.Length) == 0)
                            {
                                switch (cComp[0])
                                {
                                    // These three modes are accepted but add nothing, so a call
                                    // using them returns 0.
                                    case 'B':/* 비급여 */
                                    case 'E':/* 원외처방전 */
                                    case 'G':/* 정액법적용여부 */
                                        break;
                                    case 'A':/* 진찰료 전용 */
                                        {
                                            if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                                            {
                                                a = a
                                                    + (this.precb[i].sItem.fDdMqtyExecFreq * this.precb[i].sItem.lMdcnExecFreq);
                                            }
                                            else
                                            {
                                                a = a
                                                    + (Math.Ceiling(this.precb[i].sItem.fDdMqtyExecFreq) * this.precb[i].sItem.lMdcnExecFreq);
                                            }

                                        }
                                        break;
                                    case 'T':/* 처치료 전용 */
                                        a = a + this.precb[i].sItem.lMdcnExecFreq;
                                        break;
                                    case 'D':/* 투약용량 */
                                        a = a + this.precb[i].sItem.fDdMqtyExecFreq;
                                        break;
                                    case 'C':/* 수행보험구분 과거에 이미 수행한 보험구분 (예전에 S)*/
                                        // The reference row is sPrmTaskArr[n], and n is never
                                        // advanced in this branch, so it is the row at
                                        // iPrmTaskArr. Values are compared exactly and untrimmed,
                                        // and every differing row adds 1 with no de-duplication.
                                        if (sPrmTaskArr[n].sItem.cDivCd != this.precb[i].sItem.cDivCd)
                                        {
                                            a = a + 1;
                                        }
                                        break;
                                    case 'F':/*cDivCd based */
                                        if (!dicHash.ContainsKey(this.precb[i].sItem.cDivCd.Trim()))
                                        {
                                            a = a + 1;
                                            dicHash.Add(this.precb[i].sItem.cDivCd.Trim(), string.Empty);
                                        }
                                        break;
                                    case 'S':/* 수행보험 구분  */
                                        if (!dicHash.ContainsKey(TrFuncs.MidX(this.precb[i].sItem.cMainCompnCd, 1, 4)))
                                        {
                                            a = a + 1;
                                            dicHash.Add(TrFuncs.MidX(this.precb[i].sItem.cMainCompnCd, 1, 4), string.Empty);
                                        }
                                        break;

                                    case 'H':/*		행위코드의 지속성처리, 약제 개수	*/
                                        // 'H' overwrites the result with a matching row's
                                        // frequency, so the last precb row whose first four
                                        // cMainCompnCd characters equal the starting row's wins.
                                        // For example, matching rows with frequencies 3 and then 5
                                        // return 5.
                                        if (TrFuncs.StrNCmp(sPrmTaskArr[n].sItem.cMainCompnCd, this.precb[i].sItem.cMainCompnCd, 4) == 0)
                                        {
                                            a = this.precb[i].sItem.lMdcnExecFreq;
                                        }
                                        break;

                                    case 'Y':  //장기이식
                                        return 1;

                                }
                            }
                        }
                    }
                }
            }
            else 			/* master에 있는 내역 */
            {
                // The array walk is bounded by the starting row's rule number, the same way as in
                // the five-argument overload.
                TrFuncs.StrNCpy(ref ccRuleNo, s.cRuleNo, 10);

                while (TrFuncs.StrNCmp(s.cRuleNo, ccRuleNo, 10) == 0)
                {
                    // As in the other overload, only the first row of each adjacent run sharing a
                    // seq number is evaluated.
                    if (TrFuncs.StrNCmp(ccSeqNo, s.sItem.cSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref ccSeqNo, s.sItem.cSpecSeqNo, 5);
                        char ccSpecial = tr_Expert_ge_clause_cls(s.sItem.cSpecSeqNo);
                        if (cGubn[0] == ccSpecial)		/* 일반구분과 본인일부 */
                        {
                            switch (cComp[0])
                            {
                                case 'B':/* 비급여 */
                                case 'E':/* 원외처방전 */
                                case 'G':/* 정액법적용여부 */
                                    break;
                                case 'A':/* 진찰료 전용 */
                                    {
                                        if (TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA1, 8) != 0 && TrFuncs.StrNCmp(cPrecId, CONST_LEN_JUSA2, 8) != 0)
                                        {
                                            a = a
                                                + (s.sItem.fDdMqtyExecFreq * s.sItem.lMdcnExecFreq);
                                        }
                                        else
                                        {
                                            a = a
                                                + (Math.Ceiling(s.sItem.fDdMqtyExecFreq) * s.sItem.lMdcnExecFreq);
                                        }

                                    }
                                    break;
                                case 'T':/* 처치료 전용 */
                                    a = a + s.sItem.lMdcnExecFreq;
                                    break;
                                case 'D':/* 투약용량 */
                                    a = a + s.sItem.fDdMqtyExecFreq;
                                    break;
                                case 'C':/* 수행보험구분 과거에 이미 수행한 보험구분 (예전에 S)*/
                                    // The reference row is indexed by iPrmTaskArr rather than n
                                    // because n moves forward during the walk. The starting row is
                                    // itself compared in the first pass; equal codes add nothing
                                    // for it.
                                    if (sPrmTaskArr[iPrmTaskArr].sItem.cDivCd != s.sItem.cDivCd)
                                    {
                                        a = a + 1;
                                    }
                                    break;
                                case 'F':/*cDivCd based */
                                    if (!dicHash.ContainsKey(s.sItem.cDivCd.Trim()))
                                    {
                                        a = a + 1;
                                        dicHash.Add(s.sItem.cDivCd.Trim(), string.Empty);
                                    }
                                    break;
                                case 'S':/* 수행보험 구분  */
                                    if (!dicHash.ContainsKey(TrFuncs.MidX(s.sItem.cMainCompnCd, 1, 4)))
                                    {
                                        a = a + 1;
                                        dicHash.Add(TrFuncs.MidX(s.sItem.cMainCompnCd, 1, 4), string.Empty);
                                    }
                                    break;

                                case 'H':/*		행위코드의 지속성처리, 약제 개수	*/
                                    // Non-matching walked rows leave the result unchanged, so the
                                    // last matching row's frequency is what gets returned.
                                    if (TrFuncs.StrNCmp(sPrmTaskArr[iPrmTaskArr].sItem.cMainCompnCd, s.sItem.cMainCompnCd, 4) == 0)
                                    {
                                        a = s.sItem.lMdcnExecFreq;
                                    }
                                    break;

                                // Returns 1 at the first row that passes the class test,
                                // regardless of the sum accumulated so far.
                                case 'Y':  //장기이식
                                    return 1;

                            }
                        }
                    }
                    n++;
                    if (n >= sPrmTaskArr.Length)
                        break;

                    s = sPrmTaskArr[n];
                }

            }
            dicHash.Clear();
            return a;
        }


        ///<summary>
        /// 내역에서 입원, 외래 내역의 개수를 구한다.
        ///<summary>
        private int tr_expert_sujin_io_count(string gubn)
        {
            int i;
            int cnt = 0;

            // A gubn of '1' or '2' counts rows whose cAppSmlClauseCls starts with that digit, and
            // any other first character counts all nSujinCnt rows. gubn must be non-empty, since
            // its first character is read on every pass.
            for (i = 0; i < this.nSujinCnt; i++)
            {
                if (gubn[0] == '1')
                {
                    if (this.s_Mynae[i].cAppSmlClauseCls[0] == '1')
                        cnt++;

                }
                else if (gubn[0] == '2')
                {
                    if (this.s_Mynae[i].cAppSmlClauseCls[0] == '2')
                        cnt++;
                }
                else
                {
                    cnt++;
                }
            }
            return cnt;
        }

        ///<summary>
        /// 특정 행위이 대한 특이사항(별표 포함조건)을 return
        /// in  --> 행위(task), 심결(SeqNo),
        /// out --> return
        /// 		 0						해당 없음.
        /// 		 1						경고.
        ///<summary>
        private int tr_expert_spl_chk(S_TASK sPrmTask, string cSeqNo, ref string sgubn)
        {
            // The four flag slots start as spaces and are seeded from sgubn. An sgubn longer than
            // four characters would index past the array, so callers pass at most four.
            char[] scSpecial = new char[] { ' ', ' ', ' ', ' ', };
            int i = 0;

            for (i = 0; i < TrFuncs.LenX(sgubn); i++)
            {
                if (i >= TrFuncs.LenX(sgubn))
                    break;
                scSpecial[i] = sgubn[i];
            }

            // Only "MT002" entries for this seq number are examined; entries with other codes are
            // skipped.
            List<CLS_SPECIAL> sz = this.get_special_ilyun(cSeqNo);

            for (int j = 0; j < sz.Count; j++)
            {
                if (sz[j].cCode == "MT002")	/* 3 : 심초음파 */
                {
                    // The two branches do the same work, except that this one trims vcSpecial
                    // before the flag switch.
                    if (cSeqNo[0] == '1' || cSeqNo[0] == '2')
                    {
                        // While slot 0 is not '1', listed codes only set flags, and continue skips
                        // the return test. The switch writes only 'Y', so slot 0 can be '1' only
                        // when it came in that way through sgubn.
                        if (scSpecial[0] != '1')
                        {
                            switch (sz[j].vcSpecial.Trim())
                            {
                                case "V084":
                                    scSpecial[0] = 'Y';
                                    break;
                                case "V074":
                                    scSpecial[1] = 'Y';
                                    break;
                                // "V082" and "V083" both set slot 2, so either code alone marks
                                // it.
                                case "V082":
                                    scSpecial[2] = 'Y';
                                    break;
                                case "V083":
                                    scSpecial[2] = 'Y';
                                    break;
                                case "V073":
                                    scSpecial[3] = 'Y';
                                    break;
                            }
                            continue;
                        }
                        switch (sz[j].vcSpecial)
                        {
                            case CONST_STR_V001:
                            case CONST_STR_V003:
                            case CONST_STR_V005:
                                // Returning 1 skips the write-back at the end, so sgubn keeps its
                                // incoming value on this path.
                                return 1;
                        }
                    }
                    else
                    {
                        // Here vcSpecial is compared without trimming, so a padded code sets no
                        // flag.
                        if (scSpecial[0] != '1')
                        {
                            switch (sz[j].vcSpecial)
                            {
                                case "V084":
                                    scSpecial[0] = 'Y';
                                    break;
                                case "V074":
                                    scSpecial[1] = 'Y';
                                    break;
                                case "V082":
                                    scSpecial[2] = 'Y';
                                    break;
                                case "V083":
                                    scSpecial[2] = 'Y';
                                    break;
                                case "V073":
                                    scSpecial[3] = 'Y';
                                    break;
                            }
                            continue;
                        }
                        switch (sz[j].vcSpecial)
                        {
                            case CONST_STR_V001:
                            case CONST_STR_V003:
                            case CONST_STR_V005:
                                return 1;
                        }
                    }
                }
            }
            // Flags are written back only on the 0 path. The new sgubn is always four characters,
            // with spaces in slots that were neither seeded nor set.
            sgubn = new string(scSpecial);
            return 0;

        }

        ///<summary>
        /// 전체의 기간이 몇 개월인지를 return
        ///<summary>
        private int tr_expert_all_month_count()
        {
            string ccMin;		/* 최소 FROM */
            string ccMax;		/* 최대 TO   */
            int i, by, cc, cd, ce, cf, cg;
            string cch; string cci;
            string ccc; string ccj;
            string ccd; string cck;

            ccMin = "";
            ccMax = "";
            // Sentinels: the first row replaces both bounds, and later rows can only widen the
            // span. The 8-character strings are compared as text and read below as year, month and
            // day, so text order matches date order.
            TrFuncs.StrNCpy(ref ccMin, "99999999", 8);
            TrFuncs.StrNCpy(ref ccMax, "00000000", 8);

            for (i = 0; i < this.nSujinCnt; i++)
            {
                // The sentinel check reseeds both bounds whenever ccMin still holds all nines,
                // which includes the case where an earlier row's cDiagFrDt was itself "99999999".
                if (TrFuncs.StrNCmp(ccMin, "99999999", 8) == 0)
                {
                    TrFuncs.StrNCpy(ref ccMin, this.s_Mynae[i].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref ccMax, this.s_Mynae[i].cDiagToDt, 8);
                }
                else
                {
                    if (TrFuncs.StrNCmp(ccMin, this.s_Mynae[i].cDiagFrDt, 8) > 0)
                    {
                        TrFuncs.StrNCpy(ref ccMin, this.s_Mynae[i].cDiagFrDt, 8);
                    }
                    if (TrFuncs.StrNCmp(ccMax, this.s_Mynae[i].cDiagToDt, 8) < 0)
                    {
                        TrFuncs.StrNCpy(ref ccMax, this.s_Mynae[i].cDiagToDt, 8);
                    }
                }
            }
            // With no rows, the result is 1.
            if (TrFuncs.StrNCmp(ccMin, "99999999", 8) == 0) return 1;

            cch = TrFuncs.MidX(ccMin, 1, 4); cci = TrFuncs.MidX(ccMax, 1, 4);
            ccc = TrFuncs.MidX(ccMin, 5, 2); ccj = TrFuncs.MidX(ccMax, 5, 2);
            ccd = TrFuncs.MidX(ccMin, 7, 2); cck = TrFuncs.MidX(ccMax, 7, 2);

            by = TrFuncs.StrToInt(cch); cc = TrFuncs.StrToInt(cci);
            cd = TrFuncs.StrToInt(ccc); ce = TrFuncs.StrToInt(ccj);
            cf = TrFuncs.StrToInt(ccd); cg = TrFuncs.StrToInt(cck);

            // The span is counted in months inclusively, minus one when the end day falls before
            // the start day. For example, 20230115 to 20230310 gives ce 3, then 2, for a result of
            // 2. 20231120 to 20240205 gives ce 2, then 1, then 13, for a result of 13 - 11 + 1 =
            // 3.
            if (cf > cg) ce--;
            i = cc - by;
            ce = ce + i * 12;

            // A span within one calendar month clamps to 1, as does an end earlier than the start.
            // For example, 20230115 to 20230210 drops ce to 1, which equals cd, so the result is
            // 1.
            if (cd >= ce) return 1;
            return (ce - cd + 1);
        }

        ///<summary>
        /// return해온 심결의 기간의 개월수를 계산
        ///<summary>
        private int tr_expert_month_count(string cSeqNo)
        {
            string ccMin;		/* 최소 FROM */
            string ccMax;		/* 최대 TO   */
            int i, by, cc, cd, ce, cf, cg;
            string cch; string cci;
            string ccc; string ccj;
            string ccd; string cck;

            ccMin = "";
            ccMax = "";
            TrFuncs.StrNCpy(ref ccMin, "99999999", 8);
            TrFuncs.StrNCpy(ref ccMax, "00000000", 8);

            // Unlike the all-rows version, the span comes only from the first row that has this
            // seq number and cAppSmlClauseCls '1'. Other rows are ignored even when they share the
            // seq number.
            for (i = 0; i < this.nSujinCnt; i++)
            {
                if (TrFuncs.StrNCmp(this.s_Mynae[i].cSpecSeqNo, cSeqNo, 5) == 0
                    && this.s_Mynae[i].cAppSmlClauseCls[0] == '1')
                {
                    TrFuncs.StrNCpy(ref ccMin, this.s_Mynae[i].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref ccMax, this.s_Mynae[i].cDiagToDt, 8);
                    break;
                }
            }
            // No qualifying row gives 1. The month arithmetic below is the same as in
            // tr_expert_all_month_count.
            if (TrFuncs.StrNCmp(ccMin, "99999999", 8) == 0) return 1;

            cch = TrFuncs.MidX(ccMin, 1, 4); cci = TrFuncs.MidX(ccMax, 1, 4);
            ccc = TrFuncs.MidX(ccMin, 5, 2); ccj = TrFuncs.MidX(ccMax, 5, 2);
            ccd = TrFuncs.MidX(ccMin, 7, 2); cck = TrFuncs.MidX(ccMax, 7, 2);

            by = TrFuncs.StrToInt(cch); cc = TrFuncs.StrToInt(cci);
            cd = TrFuncs.StrToInt(ccc); ce = TrFuncs.StrToInt(ccj);
            cf = TrFuncs.StrToInt(ccd); cg = TrFuncs.StrToInt(cck);

            if (cf > cg) ce --;
            i = cc - by;
            ce = ce + i * 12;

            if (cd >= ce) return 1;
            return (ce - cd + 1);
        }

        ///<summary>
        /// 일주일당 행위 or 권고 사항횟수
        ///<summary>
        private int tr_expert_week_chk(string[] cSeqNo, int[] iCount)
        {
            int x, y, z;
            int nCnt = 0;	/* 심결개수 */
            int chat = 0, cnt = 0, ct = 0, tc = 0, ut = 0, ut1 = 0, st = 0, diff = 0, bt = 0;
            char[] dt = new char[31];	/* 날짜에 문제가 되는 지 체크 */

            for (int dd = 0; dd < 31; dd++) dt[dd] = '0';

            // iCount is both input and output. Element 0 is the number of entries of cSeqNo to
            // process, and element 1 is the count allowed per 7-day window. Both are copied before
            // the loop writes per-seq results into iCount[x], so those writes cannot change the
            // loop.
            nCnt = iCount[0];
            ct = iCount[1];

            // tc is the minimum spacing between counted visits for ct values other than 2 or 3.
            // With integer division, ct 1 gives 7 and ct 4 gives 1, and ct must not be 0.
            tc = 7 / ct;
            for (x = 0; x < nCnt; x++)
            {
                for (y = 0; y < this.nSujinCnt; y++)
                {
                    if (TrFuncs.StrNCmp(cSeqNo[x], this.s_Mynae[y].cSpecSeqNo, 5) == 0)
                    {
                        cnt = st = 0;
                        // Class '1' rows estimate the count from lVscn: whole weeks times ct, plus
                        // a bonus from the leftover st. If lVscn is integral, lVscn 10 with ct 2
                        // gives 1 week for 2, then st = 10 - 7 - 1 = 2, which adds 2 for a total
                        // of 4.
                        if (this.s_Mynae[y].cAppSmlClauseCls[0] == '1')
                        {
                            cnt = (int)(this.s_Mynae[y].lVscn / 7 * ct);
                            st = (int)(this.s_Mynae[y].lVscn - this.s_Mynae[y].lVscn / 7 * 7 - 1); /* 한달 이라고 가정 (좀 안 맞음) */

                            // For ct 2 and 3 the bonus is st + 1 capped at ct. A negative st,
                            // which occurs when lVscn is a whole multiple of 7, adds nothing.
                            if (ct == 2)
                            {
                                if (st >= 1) cnt += 2;
                                else if (st == 0) cnt += 1;
                            }
                            else if (ct == 3)
                            {
                                if (st >= 2) cnt += 3;
                                else if (st == 1) cnt += 2;
                                else if (st == 0) cnt += 1;
                            }
                            else
                            {
                                // A negative st fails this test, because C# remainder keeps the
                                // sign of the dividend. Otherwise st / tc + 1 is added; for
                                // example, st 5 with tc 2 adds 3.
                                if ((st % tc) >= 0)
                                    cnt += (st / tc + 1);
                            }
                        }
                        else
                        {
                            // Other rows are counted from cSecVistDt, where each '1' among its
                            // first 31 positions marks a visit. chat records that at least one row
                            // took this path.
                            chat++;
                            bt = TrFuncs.LenX(this.s_Mynae[y].cSecVistDt);
                            bt = (bt > 31) ? 31 : bt;
                            for (z = 0; z < bt; z++)
                            {
                                if (this.s_Mynae[y].cSecVistDt[z] == '1')
                                {
                                    // dt merges the visit positions of all such rows, to be
                                    // recounted together after the loop.
                                    dt[z] = '1';

                                    // The first visit opens a window at position z + 1 and counts
                                    // 1. Resetting cnt for each row makes each row open its own
                                    // window.
                                    if (cnt == 0)
                                    {
                                        ut = z + 1; ut1 = z;
                                        cnt++; st = 1;
                                    }
                                    else
                                    {
                                        // A visit 7 or more positions past the window start moves
                                        // the window forward by 7 and resets the per-window count
                                        // st.
                                        if ((z + 1 - ut) >= 7)
                                        {
                                            ut = ut + 7;
                                            st = 0;
                                        }
                                        // For ct 2 or 3, visits inside a window count until ct are
                                        // reached. For example, with ct 2 and visits at 0, 1, 2
                                        // and 8, positions 0 and 1 count, 2 is skipped, and 8
                                        // moves the window and counts, for a total of 3.
                                        if (ct == 2 || ct == 3)
                                        {
                                            if (st < ct)
                                            {
                                                cnt++;
                                                st++;
                                            }
                                        }
                                        else
                                        {
                                            // Other ct values also need tc positions since the
                                            // last counted visit ut1. For example, with ct 1 and
                                            // tc 7, visits at 0 and 3 count once; a visit at 7
                                            // moves the window and lies 7 after 0, so it counts,
                                            // for a total of 2.
                                            diff = z - ut1;
                                            if (diff >= tc)
                                            {
                                                if (st < ct)
                                                {
                                                    ut1 = z;
                                                    cnt++;
                                                    st++;
                                                }
                                            }
                                        }
                                    }//else
                                }//if
                            }//for
                        }
                        // cnt and st are reset for each matched row, so each row's result is its own
                        // count and its first visit starts its own window.
                        if (x < iCount.Length)
                            iCount[x] = cnt;
                    }
                }//for( y= 0;...)
            }//for( x = 0;...)
            // When any row used a visit map, the return value is recomputed from the merged dt
            // with the same window rules, replacing cnt. Otherwise cnt holds the last matched
            // row's count, or 0 when nothing matched.
            if (chat > 0) /* 심결이 coding 조건이 아닌경우가 있으면 말이다. */
            {
                // Each counter is reset so that the merged recount starts as if from the first
                // visit.
                ut1 = ut = st = cnt = 0;

                for (z = 0; z < 31; z++)
                {
                    if (dt[z] == '1')
                    {
                        if (cnt == 0)
                        {
                            ut = z + 1; ut1 = z;
                            cnt++; st = 1;
                        }
                        else
                        {
                            if ((z + 1 - ut) >= 7)
                            {
                                ut += 7;
                                st = 0;
                            }
                            if (ct == 2 || ct == 3)
                            {
                                if (st < ct)
                                {
                                    cnt++;
                                    st++;
                                }
                            }
                            else
                            {
                                diff = z - ut1;
                                if (diff >= tc)
                                {
                                    if (st < ct)
                                    {
                                        ut1 = z;
                                        cnt++;
                                        st++;
                                    }
                                }
                            }
                        }//else
                    }//if
                }//for
            }

            return cnt;
        }


        ///<summary>
        /// 일주일당 행위 or 권고사항 횟수
        ///<summary>
        private int tr_expert_week_chk(string[] cSeqNo, int[] iCount, int iweek)
        {
            int x, y, z;

            int nCnt = 0;	/* 심결개수 */
            int chat = 0, cnt = 0, ct = 0, tc = 0, ut = 0, ut1 = 0, st = 0, diff = 0, bt = 0;
            char[] dt = new char[31];	/* 날짜에 문제가 되는 지 체크 */

            for (int dd = 0; dd < 31; dd++) dt[dd] = '0';

            // Same layout as the 7-day overload: element 0 is the seq count and element 1 the
            // allowed count, both read before any result is written back.
            nCnt = iCount[0];
            ct = iCount[1];

            // The window length is iweek instead of 7. For example, iweek 14 with ct 2 gives tc 7,
            // and ct must not be 0.
            tc = iweek / ct;
            for (x = 0; x < nCnt; x++)
            {
                for (y = 0; y < this.nSujinCnt; y++)
                {
                    if (TrFuncs.StrNCmp(cSeqNo[x], this.s_Mynae[y].cSpecSeqNo, 5) == 0)
                    {
                        cnt = st = 0;
                        if (this.s_Mynae[y].cAppSmlClauseCls[0] == '1')
                        {
                            // For example, with integral lVscn 20, iweek 14 and ct 2: one window
                            // gives 2, st = 20 - 14 - 1 = 5 adds 2, for a total of 4.
                            cnt = (int)(this.s_Mynae[y].lVscn / iweek * ct);
                            st = (int)(this.s_Mynae[y].lVscn - this.s_Mynae[y].lVscn / iweek * iweek - 1); /* 한달 이라고 가정 (좀 안 맞음) */

                            if (ct == 2)
                            {
                                if (st >= 1) cnt += 2;
                                else if (st == 0) cnt += 1;
                            }
                            else if (ct == 3)
                            {
                                if (st >= 2) cnt += 3;
                                else if (st == 1) cnt += 2;
                                else if (st == 0) cnt += 1;
                            }
                            else
                            {
                                if ((st % tc) >= 0)
                                    cnt += (st / tc + 1);
                            }
                        }
                        else
                        {
                            chat++;
                            // ut and ut1 are cleared for each visit-map row; cnt is 0 here, so the
                            // first visit sets both again anyway.
                            ut1 = ut = 0;
                            bt = TrFuncs.LenX(this.s_Mynae[y].cSecVistDt);
                            bt = (bt > 31) ? 31 : bt;
                            for (z = 0; z < bt; z++)
                            {
                                if (this.s_Mynae[y].cSecVistDt[z] == '1')
                                {
                                    dt[z] = '1';

                                    if (cnt == 0)
                                    {
                                        ut = z + 1; ut1 = z;
                                        cnt++; st = 1;
                                    }
                                    else
                                    {
                                        // The window moves by iweek once a visit lies iweek or
                                        // more positions past its start, and st then resets.
                                        if ((z + 1 - ut) >= iweek)
                                        {
                                            ut = ut + iweek;
                                            st = 0;
                                        }
                                        if (ct == 2 || ct == 3)
                                        {
                                            if (st < ct)
                                            {
                                                cnt++;
                                                st++;
                                            }
                                        }
                                        else
                                        {
                                            diff = z - ut1;
                                            if (diff >= tc)
                                            {
                                                if (st < ct)
                                                {
                                                    ut1 = z;
                                                    cnt++;
                                                    st++;
                                                }
                                            }
                                        }
                                    }//else
                                }//if
                            }//for
                        }
                        if (x < iCount.Length)
                            iCount[x] = cnt;
                    }
                }//for( y= 0;...)
            }//for( x = 0;...)
            // As in the 7-day overload, any visit-map row makes the result come from the merged dt
            // rather than from the last row.
            if (chat > 0) /* 심결이 coding 조건이 아닌경우가 있으면 말이다. */
            {
                ut1 = ut = st = cnt = 0;

                for (z = 0; z < 31; z++)
                {
                    if (dt[z] == '1')
                    {
                        if (cnt == 0)
                        {
                            ut = z + 1; ut1 = z;
                            cnt++; st = 1;
                        }
                        else
                        {
                            // The merged recount uses the same iweek window and tc spacing as the
                            // per-row count.
                            if ((z + 1 - ut) >= iweek)
                            {
                                ut += iweek;
                                st = 0;
                            }
                            if (ct == 2 || ct == 3)
                            {
                                if (st < ct)
                                {
                                    cnt++;
                                    st++;
                                }
                            }
                            else
                            {
                                diff = z - ut1;
                                if (diff >= tc)
                                {
                                    if (st < ct)
                                    {
                                        ut1 = z;
                                        cnt++;
                                        st++;
                                    }
                                }
                            }
                        }//else
                    }//if
                }
            }
            return cnt;
        }

        ///<summary>
        /// 의학적 비적절한 행위 존재 check
        ///<summary>
        private char tr_expert_imom_exist(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string s_code)
        {
            int x = 0;
            string ccSeqNo;
            string ccRuleNo;

            char jeaon;		/* 'Y' :  임행위 존재, 'X' : 임행위 없음 */
            char jeadal;     	/* 'Y' :  임심결 존재, 'X' : 임심결 없음 */
            S_TASK s;
            int n = iPrmTaskArr;

            // Both flags start at 'X'. The do-while examines the starting row even before any rule
            // number is compared, then keeps going while rows share its 10-character rule number.
            ccSeqNo = "";
            jeaon = jeadal = 'X';

            ccRuleNo = "";
            s = sPrmTaskArr[n];
            TrFuncs.StrNCpy(ref ccRuleNo, s.cRuleNo, 10);
            // x is the length of s_code, so s_code is matched as a prefix of cDivCd unless it is
            // "ALL", which accepts every cDivCd.
            x = TrFuncs.LenX(s_code);
            do
            {
                // ccSeqNo is updated only for qualifying rows, so a non-qualifying row between two
                // rows with one seq number does not make the second count again.
                if (TrFuncs.StrNCmp(ccSeqNo, s.sItem.cSpecSeqNo, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(s_code, s.sItem.cDivCd, x) == 0
                        || TrFuncs.StrNCmp(s_code, "ALL", 3) == 0)
                    {
                        TrFuncs.StrNCpy(ref ccSeqNo, s.sItem.cSpecSeqNo, 5);
                        // jeaon changes only for rows whose daily quantity times frequency is
                        // non-zero, while jeadal is reset by every qualifying row. For example, a
                        // class '1' row with quantity followed by a class '2' row without quantity
                        // leaves both 'Y'.
                        if ((s.sItem.fDdMqtyExecFreq * s.sItem.lMdcnExecFreq) != 0)
                        {
                            if (this.tr_Expert_ge_clause_cls(ccSeqNo) == '1') jeaon = 'Y';
                            else jeaon = 'X';
                        }

                        if (this.tr_Expert_ge_clause_cls(ccSeqNo) == '1') jeadal = 'X';
                        else jeadal = 'Y';
                    }
                }
                // Both flags must be 'Y' at once, which needs two qualifying rows of different
                // classes. The check runs after every row, so the walk stops early.
                if (jeaon == 'Y' && jeadal == 'Y') return 'Y';

                n++;
                if (n >= sPrmTaskArr.Length) break;
                s = sPrmTaskArr[n];
            }
            while (TrFuncs.StrNCmp(s.cRuleNo, ccRuleNo, 10) == 0);

            // '1' means only jeaon was left set, '2' means only jeadal, and 'X' means neither,
            // judged on the flags as last set during the walk.
            if (jeaon == 'Y') return '1';
            if (jeadal == 'Y') return '2';
            return 'X';
        }

        private char tr_expert_task_seq_count(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string code, string imom)
        {
            int x = 0;
            int cnt = 0;

            string ccTseq = "";

            string ccRuleNo;
            S_TASK s;
            int n = iPrmTaskArr;

            // The walk covers the starting row and the rows after it that share its 10-character
            // rule number.
            s = sPrmTaskArr[n];
            ccRuleNo = "";

            TrFuncs.StrNCpy(ref ccRuleNo, s.cRuleNo, 10);
            // code is matched as a prefix of cDivCd over its own length. "ALL", in any letter
            // case, accepts every cDivCd instead.
            x = TrFuncs.LenX(code);

            while (TrFuncs.StrNCmp(s.cRuleNo, ccRuleNo, 10) == 0)
            {
                // Only rows with a positive daily quantity times frequency are counted.
                if ((s.sItem.fDdMqtyExecFreq * s.sItem.lMdcnExecFreq) > 0)
                {
                    if (TrFuncs.StrNCaseCmp(code, "ALL", 3) == 0 || TrFuncs.StrNCmp(s.sItem.cDivCd, code, x) == 0)
                    {
                        // Seen seq numbers are concatenated into ccTseq and looked up with IndexOf
                        // using the full untrimmed value, not the 5-character prefix used
                        // elsewhere.
                        if (ccTseq.IndexOf(s.sItem.cSpecSeqNo) == -1)
                        {
                            // imom 'A' accepts every class; any other imom requires
                            // tr_Expert_ge_clause_cls to return that character.
                            if (imom[0] == 'A' || this.tr_Expert_ge_clause_cls(s.sItem.cSpecSeqNo) == imom[0])
                            {
                                ccTseq += s.sItem.cSpecSeqNo;
                                cnt++;
                            }
                        }
                    }
                }

                n++;
                if (n >= sPrmTaskArr.Length) break;
                s = sPrmTaskArr[n];
            }
            // 'Y' needs at least two distinct seq numbers; zero or one gives 'N'.
            if (cnt <= 1) return 'N';
            return 'Y';
        }

        private int tr_expert_EK_cnt(string cSeqNo)
        {
            int i = 0;
            int cnt = 0;
            // Counts the first nSujinCnt_2 rows of s_JRNAE that have this seq number and a
            // cEadjReasonCd starting with 'E' or 'K'. Every such row counts, duplicates included.
            for (i = 0; i < this.nSujinCnt_2; i++)
            {
                if (TrFuncs.StrNCmp(this.s_JRNAE[i].cSpecSeqNo, cSeqNo, 5) == 0		/* 심결 */
                    && (TrFuncs.StrNCmp(this.s_JRNAE[i].cEadjReasonCd, "E", 1) == 0				/* 적조유무 */
                        || TrFuncs.StrNCmp(this.s_JRNAE[i].cEadjReasonCd, "K", 1) == 0			/* 감액유무 */))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        private char tr_expert_trt_refer(string cSeqNo)
        {
            int i = TrFuncs.LenX(cSeqNo);
            // cSeqNo is a '|'-separated list. Each part is looked up in s_Mynae, and 'Y' comes
            // from the first row that matches on 5 characters and whose cSpecAddDesc begins with
            // 'Y'.
            string[] cSeq = cSeqNo.Split("|".ToCharArray());
            foreach (string e in cSeq)
            {
                // An empty part ends the search. "A||B" never checks B, a trailing '|' just stops
                // there, and a leading '|' checks nothing.
                if (e == string.Empty)
                    break;
                i = 0;
                while (i < this.nSujinCnt)
                {
                    if (TrFuncs.StrNCmp(this.s_Mynae[i].cSpecSeqNo, e, 5) == 0
                        && this.s_Mynae[i].cSpecAddDesc[0] == 'Y')
                    {
                        return 'Y';
                    }
                    i++;
                }

            }
            // '0', not 'N', signals that no listed seq number had a qualifying row.
            return '0';
        }
    }
    #endregion


}
