/*
 * Runs a set of rule checks over an S_TASK array and records findings for tasks that break
 * quantity, age, count or condition rules. Most checks start at element 0 and sort the array
 * through tr_expert_process_sort, either always or when cIsSort is 'Y'. They then walk forward
 * while the first ten characters of each cRuleNo equal the shared strRuleNum. Whenever the
 * five-character cSpecSeqNo changes, they reload per-spec values such as condition lookups, prior
 * amounts and age. Findings go through tr_expert_jrnae_jojung_insert, tr_expert_jrnae_msg or
 * tr_expert_jrnae_apit_rtn, using codes built from the rule number's six-character prefix plus a
 * suffix. Every method returns 0.
 */
using System;
using System.Collections.Specialized;

namespace Torvero.BizCheckSpecial
{
    using System.Windows.Forms;

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 급여기준배수초과
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3239010001(S_TASK[] sPrmTaskArr)
        {
            // Checks this rule's tasks spec by spec. Three condition lookups gate the checks.
            // Tasks are then held to daily quantity limits chosen by the two-character suffix that
            // RMidX takes from the trimmed rule number. Each flag holds whatever
            // tr_expert_sang_exists_check returns, and only 'Y' counts as present.
            char cECGGBU = 'N';
            char ceDENGYEH = 'N';
            char cExEKG = 'N';
            S_TASK temp;
            int i = 0;
            int wIn = 0;
            double wAmt = 0d;

            // Running total of lMdcnExecFreq over the current spec's PREC_01-class tasks; it is
            // added to wAmt and compared with wIn.
            long wTotEkg = 0;

            // Blank key that the first task's spec number is compared against, so the per-spec
            // lookups run as soon as a different spec number appears.
            string sIdjd = "".PadRight(5);

            // Read from element 0 before any sort, so the array must be non-empty and element 0
            // must carry this rule's number. Every derived code below shares this six-character
            // prefix.
            string strRuleNo = sPrmTaskArr[i].cRuleNo;

            // Eight-character result codes are the prefix plus a two-digit suffix; for example,
            // prefix 323901 gives 32390101 here.
            string sRuleSang = TrFuncs.MidX(strRuleNo, 1, 6) + "01";

            string sRuleHoju = TrFuncs.MidX(strRuleNo, 1, 6) + "02";
            string sRuleEKG = TrFuncs.MidX(strRuleNo, 1, 6) + "03";
            string sRuleHemodi = TrFuncs.MidX(strRuleNo, 1, 6) + "05";
            string sRuleBigang = TrFuncs.MidX(strRuleNo, 1, 6) + "06";
            string sRuleAlbumin = TrFuncs.MidX(strRuleNo, 1, 6) + "07";

            // Ten-character lookup keys (prefix plus four digits) for the condition and
            // prior-amount lookups, as opposed to the eight-character result codes above.
            string sRuleExam10001 = TrFuncs.MidX(strRuleNo, 1, 6) + "0001";

            string sRuleExam20002 = TrFuncs.MidX(strRuleNo, 1, 6) + "0002";

            string sRuleExam30003 = TrFuncs.MidX(strRuleNo, 1, 6) + "0003";



            // Sort mode 1 runs only when cIsSort is 'Y'. Otherwise the incoming order is used, and
            // tasks of one spec must already be adjacent for the per-spec reload to happen once
            // per spec.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Element 0 is read again because sorting may have put another task first.
            i = 0;
            temp = sPrmTaskArr[i];
            //** 항목별 1회 처리.
            do
            {
                //새로운jump로 넘어간다.
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    // Spec boundary: remember the new spec number and reload everything computed
                    // per spec, so the values below always belong to temp's spec.
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    //기준 약제 상병이 존재하는 지 점검하다.
                    cECGGBU = tr_expert_sang_exists_check(temp, sRuleExam10001, "I", "X");
                    ceDENGYEH = tr_expert_sang_exists_check(temp, sRuleExam20002, "I", "X");
                    cExEKG = tr_expert_sang_exists_check(temp, sRuleExam30003, "I", "X");

                    // wAmt uses the same key as the first condition flag. wIn is whatever
                    // tr_Expert_ge_inoutday returns for the spec, and it bounds wAmt plus wTotEkg.
                    wAmt = tr_expert_sunhaeng_exists(temp, sRuleExam10001, "X", "T");
                    wIn = tr_Expert_ge_inoutday(temp.sItem.cSpecSeqNo);
                    wTotEkg = 0;
                }

              

                //1. 심전도 실시 여부
                if (TrFuncs.RMidX(temp.cRuleNo.Trim(), 1, 2) == CONST_STR_PREC_01)
                {
                    // wTotEkg is reset when the spec changes, so it accumulates only within the
                    // current spec.
                    wTotEkg += temp.sItem.lMdcnExecFreq;
                }

                // When none of the three conditions is present, every task of the spec, whatever
                // its class, gets the sRuleSang finding, and the total check below is not made for
                // it.
                if (cECGGBU != 'Y' && ceDENGYEH != 'Y' && cExEKG != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(temp, sRuleSang, "B", "X");
                }
                else
                {
                    // Requires a positive prior amount that, added to the running PREC_01 total,
                    // exceeds wIn. For example, wAmt 3 and wTotEkg 5 against wIn 7 gives 8 > 7.
                    // Since wTotEkg only grows within a spec, every later PREC_01 task of that
                    // spec is reported again.
                    if ((wAmt + wTotEkg) > wIn && wAmt > 0 && TrFuncs.RMidX(temp.cRuleNo.Trim(), 1, 2) == CONST_STR_PREC_01)
                    {
                        tr_expert_jrnae_msg(temp, sRuleSang, "N", '1');
                    }
                }

                // The class suffix picks the daily limit tested against fDdMqtyExecFreq; suffixes
                // not listed get no quantity check.
                switch (TrFuncs.RMidX(temp.cRuleNo.Trim(), 1, 2))
                {
                    // ceDENGYEH takes precedence: when it is 'Y', the limit of 12 under cExEKG is
                    // never tested, even if the limit of 18 is not exceeded.
                    case CONST_STR_PREC_01:
                        //2. 정맥투여 횟수 점검
                        if (ceDENGYEH == 'Y')
                        {
                            if (temp.sItem.fDdMqtyExecFreq > 18)
                            {
                                tr_expert_jrnae_jojung_insert(temp, sRuleHoju, "B", "X");
                            }
                        }
                        //4. 투석 횟수
                        else if (cExEKG == 'Y')
                        {
                            if (temp.sItem.fDdMqtyExecFreq > 12)
                            {
                                tr_expert_jrnae_jojung_insert(temp, sRuleEKG, "B", "X");
                            }
                        }
                        break;
                    // Class 02 is limited to 6 per day whatever the condition flags are.
                    case "02":
                        if (temp.sItem.fDdMqtyExecFreq > 6)
                        {
                            tr_expert_jrnae_jojung_insert(temp, sRuleHemodi, "B", "X");
                        }
                        break;
                    case "03":
                        //5. 심전도 모니터
                        if (TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "140301ACH", 9) == 0)
                        {
                            // Both branches insert the same code, so any quantity above 1 is
                            // flagged for this component: 3 takes the first branch and 2 the
                            // second.
                            if (temp.sItem.fDdMqtyExecFreq > 2)
                            {
                                tr_expert_jrnae_jojung_insert(temp, sRuleBigang, "B", "X");
                                break;
                            }
                            else if (temp.sItem.fDdMqtyExecFreq > 1)
                            {
                                tr_expert_jrnae_jojung_insert(temp, sRuleBigang, "B", "X");
                                break;
                            }
                        }
                        break;
                    case "04":
                        // Two component codes share sRuleAlbumin with limits 4 and 8; other
                        // components in class 04 get no check.
                        if (TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "190802ATR", 9) == 0)
                        {
                            if (temp.sItem.fDdMqtyExecFreq > 4)
                            {
                                tr_expert_jrnae_jojung_insert(temp, sRuleAlbumin, "B", "X");
                                break;
                            }
                        }
                        else if (TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "190803ATR", 9) == 0)
                        {
                            if (temp.sItem.fDdMqtyExecFreq > 8)
                            {
                                tr_expert_jrnae_jojung_insert(temp, sRuleAlbumin, "B", "X");
                                break;
                            }
                        }
                        break;
                    default:
                        break;
                }
                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                // The loop test then stops at the first task whose cRuleNo prefix differs from
                // strRuleNum, leaving later rules' tasks untouched.
                temp = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 보험사별총진료비_후창제
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3239020001(S_TASK[] sPrmTaskArr)
        {
            // After sort mode 5, tallies divisions (cDivCd) per spec. Tasks with a blank
            // cMprscGrantNo feed ht and lTotal, and tasks with one feed htMak. A finding is raised
            // for the spec through tr_expert_jrnae_apit_rtn, starting at bPrdc, when more than one
            // division appears under one grant number. It is also raised when more than one
            // appears among blank-grant tasks and their count exceeds wIn.
            S_TASK temp;
            int i, bPrdc;

            int wIn = 0;
            long lTotal = 0L;
            long lTmp = 0L;
            bool bClauseSkip = false;

            string sIdjd = "".PadRight(5);   //1jump가 끝나는 시점
            // Last grant number seen; unlike the per-spec state, it is not reset when the spec
            // changes.
            string sMak = "".PadRight(13);   //1 group이 끝나는 시점

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];

            // Per-division sums of lMdcnExecFreq, stored as strings, for blank-grant tasks of the
            // current spec. StringDictionary keys are case-insensitive, so divisions differing
            // only in case share an entry.
            StringDictionary ht = new StringDictionary();
            StringDictionary htMak = new StringDictionary();

            // Sort mode 5 is always applied here, whatever cIsSort holds.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 5);

            // Restart from element 0, which sorting may have changed.
            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            do
            {


                //새로운 보험사가 나오면 처리한다.
                if (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    // Flushes the previous spec before the next one starts; on the first pass both
                    // dictionaries are empty, so nothing is raised. Example: blank-grant tasks
                    // under divisions A and B (ht.Count 2), with lTotal 5 and wIn 4, raise the
                    // finding; with wIn 5 they do not.
                    if (htMak.Count > 1)
                    {
                        // Applies code 32390201 from start index bPrdc for spec sIdjd.
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, bPrdc, sIdjd, "ALL", "A", 0, "32390201", "B", "X");
                    }
                    else
                    {
                        if (ht.Count > 1 && lTotal > wIn)
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, bPrdc, sIdjd, "ALL", "A", 0, "32390201", "B", "X");
                        }

                    }
                    // Leaving at this point means the trailing group has already been evaluated
                    // above; a spec whose clause class is '1' is skipped, so nothing of it is
                    // gathered or evaluated.
                    if (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) != 0) break;
                    bClauseSkip = tr_Expert_ge_clause_cls(temp.sItem.cSpecSeqNo) == '1';

                    //변수들 초기화
                    lTmp = 0L;
                    lTotal = 0L;

                    htMak.Clear();
                    ht.Clear();

                    // bPrdc marks where this spec's range starts, for the apit call at the next
                    // flush.
                    bPrdc = i;
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    wIn = tr_Expert_ge_inoutday(temp.sItem.cSpecSeqNo);
                }
                //처진단명 체크 
                if (!bClauseSkip && TrFuncs.StrNCmp(temp.sItem.cMprscGrantNo, sMak, 13) != 0)
                {
                    // A grant group closing with more than one division raises the finding and
                    // ends the whole scan, so later specs of this rule are not evaluated.
                    // Otherwise the group restarts for the new grant number.
                    if (htMak.Count > 1)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, bPrdc, sIdjd, "ALL", "A", 0, "32390201", "B", "X");
                        break;
                    }
                    else
                    {
                        htMak.Clear();
                        TrFuncs.StrNCpy(ref sMak, temp.sItem.cMprscGrantNo, 13);
                    }
                }
                // Blank grant numbers go into ht; lTotal counts these tasks, not their
                // frequencies.
                if (!bClauseSkip && temp.sItem.cMprscGrantNo.Trim() == "")
                {
                    if (!ht.ContainsKey(temp.sItem.cDivCd.Trim()))
                    {
                        ht.Add(temp.sItem.cDivCd.Trim(), temp.sItem.lMdcnExecFreq.ToString());
                    }
                    else
                    {
                        // Existing division: parse the stored sum, add this task's frequency and
                        // store it back; for example, a stored 3 plus 2 becomes 5.
                        lTmp = (TrFuncs.StrToLong(ht[temp.sItem.cDivCd.Trim()], true) + temp.sItem.lMdcnExecFreq);
                        ht.Remove(temp.sItem.cDivCd.Trim());
                        ht.Add(temp.sItem.cDivCd.Trim(), lTmp.ToString());
                    }
                    lTotal++;
                }
                else if (!bClauseSkip)
                {
                    // For grant-numbered tasks, only the number of distinct division keys in htMak
                    // is used by the group checks.
                    if (!htMak.ContainsKey(temp.sItem.cDivCd.Trim()))
                    {
                        htMak.Add(temp.sItem.cDivCd.Trim(), temp.sItem.lMdcnExecFreq.ToString());
                    }
                    else
                    {
                        lTmp = (TrFuncs.StrToLong(ht[temp.sItem.cDivCd.Trim()], true) + temp.sItem.lMdcnExecFreq);
                        htMak.Remove(temp.sItem.cDivCd.Trim());
                        htMak.Add(temp.sItem.cDivCd.Trim(), lTmp.ToString());
                    }

                }

                // The loop ends only through its breaks. Past the last element an empty S_TASK is
                // examined next, and leaving then depends on its rule number not matching
                // strRuleNum, which flushes the last spec first.
                if (++i >= sPrmTaskArr.Length)
                {
                    temp = new S_TASK();
                }
                else
                {
                    temp = sPrmTaskArr[i];
                }
            }
            while (true);

            // Both breaks land here, so the array is reordered with mode 1 whichever way the scan
            // ended.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            return 0;
        }



        #region 같은 날짜 중복 항목 점검
        /// <summary>
        /// 심전도
        /// </summary>
        /// <param name="sPrmTaskArr">진료비산정 항목 배열</param>
        /// <returns></returns>
        private int tr_expert_check_3149020001(S_TASK[] sPrmTaskArr)
        {
            // Checks same-day quantities of specific component codes and, for other tasks, whether
            // either required condition exists. The first matching branch in the chain wins, so
            // each task gets at most one finding.
            char cECGGBU = 'N';
            char cEKGJWA = 'N';
            S_TASK temp;

            int i;

            string sIdjd = "".PadRight(5);

            string sBirth = string.Empty;
            string sRrno = string.Empty;

            i = 0;
            temp = sPrmTaskArr[i];

            // Result codes 01 to 03 and lookup keys 0001 and 0002 share element 0's six-character
            // prefix. No sort happens in this method, so element 0 is used as received.
            string sRuleGie0001 = TrFuncs.MidX(temp.cRuleNo, 1, 6) + "01";

            string sRuleGie0002 = TrFuncs.MidX(temp.cRuleNo, 1, 6) + "02";

            string sRuleGie0003 = TrFuncs.MidX(temp.cRuleNo, 1, 6) + "03";

            string sRuleSang1 = TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001";

            string sRuleSang2 = TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0002";

            // Takes the first of the nSujinCnt s_Mynae entries whose spec number matches element 0
            // and copies its cDiagFrDt and cPatJuminNo. If none matches, both stay empty. These
            // values come from the first task's spec only and serve every spec.
            for (i = 0; i < nSujinCnt; i++)
            {
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref sBirth, s_Mynae[i].cDiagFrDt, 8);              // 진단일자
                    TrFuncs.StrNCpy(ref sRrno, s_Mynae[i].cPatJuminNo, 13);           // 주민번호
                    break;
                }
            }

            i = 0;
            temp = sPrmTaskArr[i];

            do
            {
                // Spec boundary: reload both condition flags.
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);

                    //기준 상병이 존재하는 지 점검하다.
                    cECGGBU = tr_expert_sang_exists_check(temp, sRuleSang1, "I", "X");
                    cEKGJWA = tr_expert_sang_exists_check(temp, sRuleSang2, "I", "X");

                    tr_Expert_gc_get_age_7(sBirth, sRrno, 2);
                }

                //V04.01.5290.00-20042.7=급성심근경색증(가.급성심근경색증 진단명임에도 불구하고 입원중 심전도 급여가 산정된 경우 - 원외중복)

                if ((TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "374601ATD", 9) == 0 ||
                    TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "374602ATD", 9) == 0 ||
                    TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "374603ATD", 9) == 0) &&
                    temp.sItem.fDdMqtyExecFreq > 1 && temp.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // Quantity limits come first: these component codes are flagged above 1 per
                    // day unless cSpecClauseCd is U. For example, quantity 2 with clause A gets
                    // sRuleGie0003.
                    tr_expert_jrnae_jojung_insert(temp, sRuleGie0003, "B", "X");    //  점검결과 메시지
                }
                else if (TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "216401ACH", 9) == 0 && temp.sItem.fDdMqtyExecFreq > 4)          // 진찰료
                {
                    // A 216401ACH task with quantity 4 or less falls through to the later tests,
                    // including the condition check.
                    tr_expert_jrnae_jojung_insert(temp, sRuleGie0002, "B", "X");    //  점검결과 메시지
                }
                else if (TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "216404ATB", 9) == 0 && temp.sItem.fDdMqtyExecFreq > 6)     // 주간입원 진찰료
                {
                    tr_expert_jrnae_jojung_insert(temp, sRuleGie0002, "B", "X");    //  점검결과 메시지
                }
                else if ((TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "374602ATB", 9) == 0 ||
                         TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "374603ATB", 9) == 0 ||
                         TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "374601ATB", 9) == 0) &&
                         temp.sItem.fDdMqtyExecFreq > 1 && temp.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // Same limit and clause exception as the first group, for a second set of
                    // component codes.
                    tr_expert_jrnae_jojung_insert(temp, sRuleGie0003, "B", "X");    //  점검결과 메시지
                }
                else if (cECGGBU != 'Y' && cEKGJWA != 'Y')
                {
                    // Reached only when no quantity rule fired, so an over-limit task is never
                    // also given the missing-condition finding.
                    tr_expert_jrnae_jojung_insert(temp, sRuleGie0001, "B", "X");    //  점검결과 메시지
                }


                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 혈액투석
        /// </summary>
        /// <param name="sPrmTaskArr">진료비산정 항목 배열</param>
        /// <returns></returns>
        private int tr_expert_check_3149070001(S_TASK[] sPrmTaskArr)
        {
            // Looks up one condition per spec. Tasks get suffix PREC_01 when it is missing, or 02
            // when it is present and the daily quantity exceeds 2 with a clause code other than U.
            char cECGGBU = 'N';
            S_TASK temp;
            int i;

            string sIdjd = "".PadRight(5);

            i = 0;
            temp = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);

                    //기준 상병이 존재하는 지 점검하다.
                    cECGGBU = tr_expert_sang_exists_check(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Component 216405ATB gets only the missing-condition test; the quantity limit
                // below never applies to it.
                if (TrFuncs.StrNCmp(temp.sItem.cMainCompnCd, "216405ATB", 9) == 0)
                {
                    if (cECGGBU != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");    //  점검결과 메시지
                    }
                }
                else if (cECGGBU != 'Y')
                {
                    // For other components the missing condition is tested first, so a task
                    // without it is not also tested for quantity.
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");    //  점검결과 메시지
                }
                else if (temp.sItem.fDdMqtyExecFreq > 2 && temp.sItem.cSpecClauseCd.Trim() != "U")
                {
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "02", "B", "X");    //  점검결과 메시지
                }

                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }




        #endregion

        #region 기준
        /// <summary>
        /// 1회당 주사료 수혈비용 검체검사료 등 일정사용량을 초과할 경우 점검
        /// </summary>
        /// <param name="sPrmTaskArr">진료비산정 항목 배열</param>
        /// <returns></returns>
        private int tr_expert_check_3222100001(S_TASK[] sPrmTaskArr)
        {
            // Flags dHwetu values above an age-dependent limit: under 7 above 2.5 (suffix 01), 7
            // to 14 above 5.0 (02), and older above 7.5 (03).
            S_TASK temp;
            int i;
            string sIdjd = "".PadRight(5);

            int age = 0;

            i = 0;
            temp = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    tr_expert_sang_exists_check(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "I", "X");

                    // 환자생년월일

                    age = tr_Expert_gc_get_age(temp);
                }

                // Age is computed once per spec from that spec's first task. Any value below 7,
                // negative included, takes this branch. For example, age 10 with dHwetu 6.0
                // exceeds 5.0 and gets 02, while age 15 with the same value passes.
                if (age < 7)
                {
                    if (temp.sItem.dHwetu > 2.5)
                    {
                        tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "01", "B", "X"); // 점검결과 메시지
                    }
                }
                else if (age >= 7 && age <= 14)
                {
                    if (temp.sItem.dHwetu > 5.0)
                    {
                        tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "02", "B", "X"); // 점검결과 메시지
                    }
                }
                else
                {
                    if (temp.sItem.dHwetu > 7.5)
                    {
                        tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "03", "B", "X"); // 점검결과 메시지
                    }
                }


                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// CT급여인정 기준점검.
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3222530001(S_TASK[] sPrmTaskArr)
        {
            // Checks daily quantity by age band per spec, with sort mode 1 applied first when
            // cIsSort is 'Y'.
            int age = 0;
            S_TASK temp;
            int i, bPrdc;

            string sIdjd = "".PadRight(5);

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            S_TASK ctemp = sPrmTaskArr[bPrdc];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Read element 0 again after a possible sort.
            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            ctemp = sPrmTaskArr[bPrdc];

            do
            {
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    // Age is taken once per spec from its first task.
                    age = tr_Expert_gc_get_age(temp);
                }
                // 11 ~ 120
                if (age >= 11)
                {
                    // Ages 11 and up are limited to 6 per day, so quantity 7 gets suffix 01.
                    if (temp.sItem.fDdMqtyExecFreq > 6)
                    {
                        tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "01", "B", "X");	// 점검결과 메시지
                    }
                }
                else if (age >= 8 && age < 11)
                {
                    // Ages 8 to 10 are limited to 3 per day.
                    if (temp.sItem.fDdMqtyExecFreq > 3)
                    {
                        tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "02", "B", "X"); // 점검결과 메시지
                    }
                }
                else if (age < 8)
                {
                    // Under 8, every task is flagged with suffix 03 whatever its quantity.
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "03", "B", "X");	// 점검결과 메시지
                }

                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 항문직장내시경급여인정 기준점검.
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3222570001(S_TASK[] sPrmTaskArr)
        {
            // Looks up two conditions per spec. A task is flagged when neither exists and
            // otherwise only gets a message; when both exist, the first condition's message wins.
            char cExEsoga = 'N';
            char cExGastro = 'N';

            S_TASK temp;
            int i;

            string sIdjd = "".PadRight(5);

            i = 0;
            temp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Read element 0 again after a possible sort.
            i = 0;
            temp = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0) //잘린경우
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    cExEsoga = tr_expert_sang_exists_check(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cExGastro = tr_expert_sang_exists_check(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                if (cExEsoga != 'Y' && cExGastro != 'Y')
                {
                    // Neither condition is present, so a finding is inserted rather than a
                    // message.
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");	// 점검결과 메시지
                }
                else if (cExEsoga == 'Y')
                {
                    // With cExEsoga 'Y' the 01 message is issued even if cExGastro is also 'Y';
                    // the 02 message needs cExGastro alone.
                    tr_expert_jrnae_msg(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else
                {
                    tr_expert_jrnae_msg(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "02", "N", '1');
                }


                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 첨단의료복합진단
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3223000001(S_TASK[] sPrmTaskArr)
        {
            // 'X' means not yet looked up. The condition is fetched once per call with the fixed
            // key 3223000001, not once per spec.
            char cExam32230001 = 'X';
            // Set when the current outer step's scan inserted a quantity finding; it suppresses
            // the missing-condition finding for the outer task.
            bool bcutyn = false;

            S_TASK temp;
            S_TASK temp_tem;
            int i;
            int j;
            double dPerMob = 0;
            double dReqCT = 0;

            // Sort mode 6 is always applied; mode 1 is restored before returning.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            j = i = 0;
            temp = sPrmTaskArr[i];
            temp_tem = sPrmTaskArr[j];

            // The test runs before the body, so nothing happens if element 0 lacks this rule's
            // number. Each outer step starts its own inner scan at its index.
            while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0)
            {
                bcutyn = false;
                dPerMob = 0;

                dReqCT = 0;
                // Totals restart for every outer step.
                j = i;
                temp_tem = temp;

                do
                {
                    //처진단명 한..묶음 즉 cMakGunCd로 정상운용횟수를 찾는다.
                    if (TrFuncs.StrNCmp(temp.sItem.cMprscGrantNo, temp_tem.sItem.cMprscGrantNo, 13) == 0
                        && (temp_tem.sItem.fDdMqtyExecFreq * temp_tem.sItem.lMdcnExecFreq) > 0)
                    {
                        // Counts tasks matching temp's 13-character grant number whose quantity
                        // times frequency is positive; the scan runs to the end of the array, not
                        // only over this rule's tasks. For clause class '1' the total is replaced
                        // by the daily quantity; otherwise quantity times frequency is added.
                        if (tr_Expert_ge_clause_cls(temp_tem.sItem.cSpecSeqNo) == '1')
                        {
                            if (TrFuncs.StrNCmp(temp_tem.sItem.cMainCompnCd, "179803CLQ", 9) == 0)
                            {
                                dReqCT = temp_tem.sItem.fDdMqtyExecFreq;

                            }
                            else
                            {
                                dPerMob = temp_tem.sItem.fDdMqtyExecFreq;
                            }
                        }
                        else
                        {
                            if (TrFuncs.StrNCmp(temp_tem.sItem.cMainCompnCd, "179803CLQ", 9) == 0)
                            {
                                // Example: two 179803CLQ tasks of one grant number, with
                                // quantities 30 and 10 and frequencies 1 and 2, give totals 30
                                // then 50, so neither exceeds 50.
                                dReqCT += (temp_tem.sItem.fDdMqtyExecFreq * temp_tem.sItem.lMdcnExecFreq);

                            }
                            else
                            {
                                dPerMob += (temp_tem.sItem.fDdMqtyExecFreq * temp_tem.sItem.lMdcnExecFreq);
                            }
                        }

                        // The limit is tested after each task is added, so every task reached
                        // while the total is over the limit is flagged: 179803CLQ above 50 gets
                        // 32230002, and any other component above 100 gets 32230001.
                        if (TrFuncs.StrNCmp(temp_tem.sItem.cMainCompnCd, "179803CLQ", 9) == 0)
                        {
                            if (dReqCT > 50)
                            {
                                bcutyn = true;
                                tr_expert_jrnae_jojung_insert(temp_tem, "32230002", "B", "X");    //  점검결과 메시지
                            }
                        }
                        else
                        {
                            if (dPerMob > 100)
                            {
                                bcutyn = true;
                                tr_expert_jrnae_jojung_insert(temp_tem, "32230001", "B", "X");    //  점검결과 메시지
                            }
                        }
                    }

                    // Because each outer step rescans from its own index, a later task of the same
                    // grant number can be tested again from several starting points.
                    if (++j >= sPrmTaskArr.Length) break;
                    temp_tem = sPrmTaskArr[j];
                } while (true);

                if (cExam32230001 == 'X')
                {
                    cExam32230001 = tr_expert_sang_exists_check(temp, "3223000001", "I", "X");
                }

                // The missing-condition finding goes on the outer task only when its own scan
                // inserted no quantity finding.
                if (cExam32230001 != 'Y' && bcutyn != true)
                {
                    tr_expert_jrnae_jojung_insert(temp, "32230003", "B", "X");	// 점검결과 메시지

                }

                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length)
                {
                    // Past the end an empty S_TASK reaches the loop test, and ending depends on
                    // its rule number not matching strRuleNum.
                    temp = new S_TASK();
                }
                else
                {
                    temp = sPrmTaskArr[i];
                }
            }

            // Restore sort mode 1 after the mode-6 pass.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            return 0;
        }

        /// <summary>
        /// 충혈성심부전
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3229010001(S_TASK[] sPrmTaskArr)
        {
            // Per spec, looks up one condition and a prior amount under the same key. A missing
            // condition gives suffix PREC_01; a present condition with a positive prior amount
            // gives 02.
            char cExamSang = 'N';
            S_TASK temp;
            int i, bPrdc;
            string sIdjd = "".PadRight(5);

            double dSangAmt = 0d;

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            S_TASK ctemp = sPrmTaskArr[bPrdc];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            ctemp = sPrmTaskArr[bPrdc];

            do
            {
                //잘린경우
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    cExamSang = tr_expert_sang_exists_check(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "I", "X");
                    dSangAmt = tr_expert_sunhaeng_exists(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "X", "T");
                }

                if (cExamSang != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");// 점검결과 메시지
                }
                else if (dSangAmt > 0)
                {
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "02", "B", "X");// 점검결과 메시지
                }

                // Issued for every task of the rule, whether or not a finding was inserted above.
                tr_expert_jrnae_msg(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 빈혈관리료(신장병)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3259050001(S_TASK[] sPrmTaskArr)
        {
            // After sort mode 6, counts distinct cDivCd values within each run of equal
            // cMprscGrantNo. Tasks are flagged when the condition exists and more than one
            // division appears. The array is left in mode-6 order on return.
            char cExamSang = 'N';
            S_TASK temp;
            int i, bPrdc;

            string sIdjd = "".PadRight(5);

            // Starts empty, not blank-padded; each comparison uses the current grant number's own
            // length.
            string sMak = string.Empty;

            StringDictionary htDrList = new StringDictionary();

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            S_TASK ctemp = sPrmTaskArr[bPrdc];

            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            ctemp = sPrmTaskArr[bPrdc];
            do
            {
                //잘린경우
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    cExamSang = tr_expert_sang_exists_check(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // A grant-number change restarts the division set; this is independent of spec
                // changes.
                if (TrFuncs.StrNCmp(temp.sItem.cMprscGrantNo.PadRight(13), sMak, temp.sItem.cMprscGrantNo.Length) != 0)
                {
                    TrFuncs.StrNCpy(ref sMak, temp.sItem.cMprscGrantNo.PadRight(13), temp.sItem.cMprscGrantNo.Length);
                    htDrList.Clear();
                }

                // Only keys matter here, with empty values; Count is the number of distinct
                // trimmed divisions in the current grant group.
                if (!htDrList.ContainsKey(temp.sItem.cDivCd.Trim()))
                {
                    htDrList.Add(temp.sItem.cDivCd.Trim(), "");
                }


                //cExamSang가 'Y' 이면서 의사가 2명이상일때
                if (cExamSang == 'Y' && htDrList.Count > 1)
                {
                    // Example: divisions A, A, B in one group with the condition present. The
                    // third task is the first flagged, and every later task of the group is
                    // flagged too, since the count never falls within a group.
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");// 점검결과 메시지
                }

                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 빈혈관리료(신장병)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3259090001(S_TASK[] sPrmTaskArr)
        {
            // For each task, multiplies a per-component factor by the daily quantity and flags
            // suffix 02 when the product exceeds 75. Otherwise a task lacking the per-spec
            // condition gets PREC_01.
            char cExamSang = 'N';
            S_TASK temp;
            int i;

            int nFreq = 0;

            string sIdjd = "".PadRight(5);

            i = 0;
            temp = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            temp = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);
                    cExamSang = tr_expert_sang_exists_check(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // A code not listed gets an nFreq of 0.
                switch (temp.sItem.cMainCompnCd)
                {
                    case "614201ATB":
                        nFreq = 25;
                        break;
                    case "614202ATB":
                        nFreq = CONST_LEN_HWAKIN;
                        break;
                    case "614203ATB":
                        nFreq = 75;
                        break;
                    default:
                        nFreq = 0;
                        break;
                }

                // Examples: 614201ATB (factor 25) at quantity 3 gives 75, which is not over, so
                // the condition test runs; at 4 it gives 100 and is flagged 02. 614203ATB (factor
                // 75) is flagged from quantity 2.
                if (nFreq * temp.sItem.fDdMqtyExecFreq > 75)
                {
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "02", "B", "X");// 점검결과 메시지
                }
                else if (cExamSang != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");// 점검결과 메시지
                }
                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        #endregion 

        /// <summary>
        /// 임상자료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        #region 임상자료 구비여부
        private int tr_expert_check_1400230001(S_TASK[] sPrmTaskArr)
        {
            // Issues a message for tasks of clause class '2' specs when the condition is missing
            // and the prior-amount lookup returns exactly 0.
            char cExamOK = 'N';
            S_TASK temp;
            int i, bPrdc;
            double dAmt = 0d;
            string sIdjd = "".PadRight(5);
            bool bClauseSkip = false;

            // When strRule_Exam_OK is "N" the whole check is skipped, including the sort.
            if (strRule_Exam_OK == "N")
            {
                return 0;
            }

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            S_TASK ctemp = sPrmTaskArr[bPrdc];

            // Codes are built from element 0 before the optional sort.
            string sRuleHang = TrFuncs.MidX(temp.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            string sRuleSang = TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            bPrdc = i = 0;
            temp = sPrmTaskArr[i];
            ctemp = sPrmTaskArr[bPrdc];

            do
            {
                //잘린경우
                if (TrFuncs.StrNCmp(temp.sItem.cSpecSeqNo, sIdjd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sIdjd, temp.sItem.cSpecSeqNo, 5);

                    // 보험여부체크 - 의료보험 제외
                    bClauseSkip = '2' != tr_Expert_ge_clause_cls(temp.sItem.cSpecSeqNo);

                    cExamOK = tr_expert_sang_exists_check(temp, sRuleSang, "I", "X");
                    // dAmt must equal 0 exactly for the message; any nonzero amount suppresses it.
                    dAmt = tr_expert_sunhaeng_exists(temp, TrFuncs.MidX(temp.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                //N : 상병일때만  NO Message
                if (!bClauseSkip && cExamOK != 'Y' && dAmt == 0)
                {
                    tr_expert_jrnae_msg(temp, sRuleHang, "N", '1');
                }

                //아이템의 구분이 변경되는 순간 멈춘다
                if (++i >= sPrmTaskArr.Length) break;
                temp = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(temp.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        #endregion

    }
}
