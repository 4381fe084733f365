/*
 * Runs a set of claim-review rules over an array of S_TASK rows, one method per rule number, and
 * every method returns 0 whatever it finds. Each method sorts the array through
 * tr_expert_process_sort when cIsSort is 'Y', then reads element 0, so the array must not be
 * empty. It walks forward and treats consecutive rows with the same 5-character cSpecSeqNo, and in
 * some methods the same 10-character cRuleNo, as one claim. When a new claim starts, per-claim
 * facts are looked up once through tr_expert_sang_exists_check, tr_expert_sunhaeng_exists,
 * tr_expert_susul_exists or tr_Expert_ge_clause_cls, and running totals are reset. Each row is
 * then tested on its codes and quantities, and findings go through tr_expert_jrnae_jojung_insert
 * or tr_expert_jrnae_msg, mostly with a code made of the rule number's first six characters plus a
 * suffix. The walk stops at the end of the array or at the first later row whose rule number
 * differs from the shared strRuleNum.
 */
using System;
using System.Collections.Generic;
using TankSecurity;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region 고시별_점검설계.xls 중 특수예외처리
        //보
        #region 보 3999400001 선행급여본인부담금 미산정오류
        /// <summary>
        /// 선행급여본인부담금 미산정오류 
        /// </summary>
        private int tr_expert_check_3999400001(S_TASK[] sPrmTaskArr)
        {

            // Checks the fractional part of each row's dHwetu against rules chosen by the row's
            // cDivCd and, for some codes, by the claim's date.
            S_TASK s_task;
            int i;
            // Holds the claim's date as 8 characters. It is compared as text with "20120801",
            // which orders dates correctly only when they are written as zero-padded year, month
            // and day.
            string sCompareYMD = string.Empty;
            // Five spaces, so the first row with a non-blank sequence number starts a claim and
            // fetches its date.
            string sSpecSeqNo = "".PadRight(5).ToString();

            // Sorting runs before any row is read, so index 0 below is the first row after
            // sorting.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            s_task = sPrmTaskArr[i];

            do
            {
                // A new claim starts when the sequence number changes. The rule-number test here
                // also ends the walk on the very first row if that row belongs to another rule.
                // The do-while condition would only catch that after the row had been processed.
                if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    
                    // Recorded before the date lookup, so later rows of the same claim skip this
                    // branch and reuse sCompareYMD.
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);

                    // 요양개시일자 
                    sCompareYMD = this.tr_Expert_ge_get_from_end_date(s_task.sItem);

                }

                // Rows whose cDivCd is in this list take the strict half-unit test below. Every
                // other row goes to the else-if, which flags it unless one of its exemptions
                // applies.
                if (TrFuncs.StrNCmp(s_task.sItem.cDivCd, "642201050", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "670301150", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "653602110", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A00203041", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "668100730", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A02004141", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A03004801", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A04505701", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A13102591", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A04704631", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A04704661", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A09201531", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A04750731", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "C03200141", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "643200290", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A06703681", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "644500320", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A09202461", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "645000210", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A09203311", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "649802760", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A09702781", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "651901840", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A11303281", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "651901850", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A11303331", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "651902330", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A12604021", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "652500230", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A21902771", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "653001520", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A31802521", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "653601120", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "A84950061", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "654100310", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E00510311", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E01840311", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E05590341", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "655500160", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E07560101", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "657200530", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E09060041", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E22660031", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E25590071", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "659900170", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "E22660041", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "668100460", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "W01630341", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "670300920", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "W27020221", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "W27020281", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "654100210", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "670800320", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "640003930", 9) == 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cDivCd, "642102130", 9) == 0)
                {

                    // Lines with one of these codes must carry a quantity whose fractional part is
                    // exactly 0.5. For example, 1.5 passes, while 1.0 or 2.25 is marked 39994001.
                    // The test is an exact double comparison; the 0.3333 and 0.6666 tests below
                    // round the remainder to four places first.
                    if (s_task.sItem.dHwetu % 1 != 0.5)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, "39994001", "B", "X");
                    }
                }
                else if (!((TrFuncs.StrNCmp(s_task.sItem.cDivCd, "643702350", 9) == 0 && (Math.Round(s_task.sItem.dHwetu % 1, 4) == 0.3333 || Math.Round(s_task.sItem.dHwetu % 1, 4) == 0.6666)) ||
                    ((TrFuncs.StrNCmp(s_task.sItem.cDivCd, "670301800", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "657800350", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "678000120", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "678000130", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "668100240", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "655401550", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "655401560", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "641500040", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "644100570", 9) == 0) &&
                     TrFuncs.StrNCmp(sCompareYMD, "20120801", 8) < 0 && s_task.sItem.dHwetu % 1 == 0.5) ||
                    ((TrFuncs.StrNCmp(s_task.sItem.cDivCd, "657200260", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "657200270", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "657200280", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "642201680", 9) == 0 ||
                      TrFuncs.StrNCmp(s_task.sItem.cDivCd, "642201690", 9) == 0) &&
                     TrFuncs.StrNCmp(sCompareYMD, "20120801", 8) >= 0 && s_task.sItem.dHwetu % 1 == 0.5)))
                {
                    // Reached when none of three exemptions holds. The first is code 643702350
                    // with a remainder that rounds to 0.3333 or 0.6666 at four places. The second
                    // is one of nine codes with a remainder of exactly 0.5 and a date before
                    // 20120801. The third is one of five codes with 0.5 and a date on or after
                    // 20120801. A code named in none of these lists never meets an exemption, so
                    // its rows are always flagged. For example, 657200260 at 2.5 passes with
                    // 20120801 but is flagged with 20120731, and 643702350 at 2/3 rounds to 0.6667
                    // and is flagged.
                    this.tr_expert_jrnae_jojung_insert(s_task, "39994001", "B", "X");
                }


                i++;
                // The length is checked before the next row is read, so the walk never indexes
                // past the end.
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            // Findings leave this method only through the insert calls. The return value carries
            // nothing.
            return 0;
        }
        #endregion

        #region 보 3999500001 중복 코팅스텐트 청구
        /// <summary>
        /// '중복 코팅스텐트 청구'
        /// <br /> - 동일심사청구건내 코팅스텐들 급여코드 다르면서 주성분코드는 같을시
        /// </summary>
        private int tr_expert_check_3999500001(S_TASK[] sPrmTaskArr)
        {

            // Flags a row when an earlier row of the same claim has the same key but a different
            // cDivCd. The key is an 8-character slice of cMprscGrantNo and a 4-character slice of
            // cMainCompnCd, both taken by MidX from position 1.
            S_TASK s_task;
            int i;

            // Set to 'Y' while the current claim is exempt, and set again for each new claim.
            char cIpwonSkip = 'N';
            // Holds the pipe-separated list of cDivCd values already seen for the current key.
            string sDivCd = string.Empty;
            string sSpecSeqNo = "".PadRight(5).ToString();

            // The dictionary is cleared at each new claim, so duplicates are matched only within
            // one claim.
            System.Collections.Specialized.StringDictionary oData = new System.Collections.Specialized.StringDictionary();

            string sTemp = "";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            s_task = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    else
                    {
                        // A claim whose clause class is '1' is not checked. Later claims of this
                        // rule still are.
                        cIpwonSkip = 'N';
                        if ('1' == this.tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo))
                        {
                            cIpwonSkip = 'Y';
                        }
                    }

                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    oData.Clear();
                }

                // Example: four rows share one key, with cDivCd P, Q, P and R. P is stored, Q is
                // flagged and the entry becomes P|Q, the second P passes, and R is flagged and
                // makes P|Q|R.
                sTemp = TrFuncs.MidX(s_task.sItem.cMprscGrantNo, 1, 8) + TrFuncs.MidX(s_task.sItem.cMainCompnCd, 1, 4);

                // Exempt claims add nothing to oData, so they produce no findings.
                if ('Y' == cIpwonSkip)
                {
                    //pass
                }
                else if (oData.ContainsKey(sTemp))
                {
                    sDivCd = oData[sTemp];

                    // The match is a substring search over the joined list, not a comparison with
                    // each stored code in turn.
                    if (sDivCd.IndexOf(s_task.sItem.cDivCd) > -1)
                    {
                        //pass
                    }
                    else
                    {
                        // Each further distinct cDivCd under the key gets its own message. The
                        // first row stored under a key is never flagged.
                        this.tr_expert_jrnae_msg(s_task, "39995001", "N", '1');

                        // 체크완료목록에 조합
                        sDivCd = sDivCd + "|" + s_task.sItem.cDivCd;

                        // Removing and then adding replaces the stored list, because
                        // StringDictionary.Add throws on a key that already exists.
                        oData.Remove(sTemp);
                        oData.Add(sTemp, sDivCd);
                    }
                }
                else
                {
                    // The first row under a key becomes the baseline list that later rows are
                    // compared with.
                    oData.Add(sTemp, s_task.sItem.cDivCd);
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #endregion

        #region 고시별_점검설계.xls 중 행위(원격진료)

        #region 행위 4114000001 소혈판
        /// <summary>
        /// 소혈판
        /// </summary>
        private int tr_expert_check_4114000001(S_TASK[] sPrmTaskArr)
        {
            // Flags rows of a claim by clause class, two existence checks, and daily and
            // cumulative execution counts. The first true branch of the chain below wins, so each
            // row gets at most one finding.
            char cTYakJRNAE = 'N';
            char cTYakJRNAE2 = 'N';
            // Holds the claim's clause class from tr_Expert_ge_clause_cls. Only '2' leads to the
            // existence-based findings.
            char cIssuedReader = 'N';

            S_TASK s_task;
            int i;
            double d_sunhaeng = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();
            // Starts empty so the first row starts a group. The grouping tracks each row's own
            // rule number, while the loop condition tests strRuleNum.
            string rule_no = string.Empty;

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            // Read again after sorting, so s_task holds whatever now sits at index 0.
            s_task = sPrmTaskArr[i];

            do
            {
                // rule_no and sSpecSeqNo are updated when the group changes, so this branch runs
                // once per claim. As a result, d_sunhaeng holds the claim's total lMdcnExecFreq.
                if (TrFuncs.StrNCmp(s_task.cRuleNo, rule_no, 10) != 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref rule_no, s_task.cRuleNo, 10);

                    d_sunhaeng = 0;

                    cIssuedReader = this.tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo);

                    // Both lookups use the first six characters of the rule number plus "0001",
                    // which is 4114000001 for this rule. They differ only in the "I" and "B"
                    // argument.
                    cTYakJRNAE = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");

                    cTYakJRNAE2 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                // Example: rows with lMdcnExecFreq 10 and then 6 give totals 10 and 16. The second
                // row and every later row of the claim meet the > 14 test, unless an earlier
                // branch fires first.
                d_sunhaeng = d_sunhaeng + s_task.sItem.lMdcnExecFreq;

                // For rule 4114000001 the branches below record 41140003, 41140002 and 41140001.
                if (cTYakJRNAE != 'Y' && cIssuedReader == '2')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (cTYakJRNAE2 == 'Y' && cTYakJRNAE != 'Y' && cIssuedReader == '2')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (s_task.sItem.fDdMqtyExecFreq > 1)
                {
                    // A daily count above 1 records an adjustment. Only rows at or below 1 per day
                    // reach the cumulative test, and that test raises a message instead of an
                    // adjustment.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (d_sunhaeng > 14)
                {
                    // 횟수
                    this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "N", '1');
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 행위 4114010001 심초음파_태아
        /// <summary>
        /// 심초음파_태아
        /// </summary>
        private int tr_expert_check_4114010001(S_TASK[] sPrmTaskArr)
        {
            // Counts executions per claim and rule. Once the running total passes 3, each further
            // row of that claim is flagged: as an adjustment when a prior record exists, and as a
            // message otherwise.
            S_TASK s_task;
            int i;
            long lSunhaeng = 0;
            double d_exists = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();
            // Ten spaces, so the first row starts a group.
            string rule_no = "".PadRight(10).ToString();

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            s_task = sPrmTaskArr[i];

            // The rule check comes only after advancing, so the first row is processed whatever
            // its rule number.
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(s_task.cRuleNo, rule_no, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref rule_no, s_task.cRuleNo, 10);

                    // Looked up once per claim, with the code ending in 0001.
                    d_exists = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");

                    lSunhaeng = 0;
                }

                // lSunhaeng is reset when the group changes, so the count of more than 3 applies
                // to each claim on its own.
                lSunhaeng = lSunhaeng + s_task.sItem.lMdcnExecFreq;

                // Example: lMdcnExecFreq values 2, 1 and 1 give totals 2, 3 and 4. Only the third
                // row is flagged, and any later row of the claim is flagged too because the total
                // never falls. For this rule the codes are 41140102 and 41140101.
                if (lSunhaeng > 3)
                {
                    if (d_exists > 0)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        // 횟수
                        this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "N", '1');
                    }
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

                // Stops at the first row of another rule. The rows after it are left for other
                // checks.
                if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }

            return 0;
        }
        #endregion

        #region 행위 4114040001 심초음파_심장내
        /// <summary>
        /// 심초음파_심장내
        /// </summary>
        private int tr_expert_check_4114040001(S_TASK[] sPrmTaskArr)
        {
            // Flags rows of a claim once more than 3 executions are counted. Executions count only
            // when tr_expert_sunhaeng_exists reports a prior record for the claim.
            S_TASK s_task;
            int i;
            long lSunhaeng = 0;
            double d_exists = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();
            string rule_no = "".PadRight(10).ToString();

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            s_task = sPrmTaskArr[i];

            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(s_task.cRuleNo, rule_no, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref rule_no, s_task.cRuleNo, 10);

                    lSunhaeng = 0;

                    // A claim with clause class '1' counts no executions, so it is not flagged.
                    // Later claims are still checked.
                    if ('1' == tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo))
                    {
                        d_exists = 0;
                    }
                    else
                    {
                        d_exists = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    }

                }

                // Executions are counted only when a prior record exists for the group. The total
                // is reset between groups.
                if (d_exists > 0)
                {
                    lSunhaeng = lSunhaeng + s_task.sItem.lMdcnExecFreq;
                }

                // For rule 4114040001 this records 41140401. Example: with a prior record, rows of
                // 2 and 2 give totals 2 and 4, so the second row is flagged.
                if (lSunhaeng > 3)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }

            return 0;
        }
        #endregion

        #region 행위 4114110001 동맥혈액가스 분석
        /// <summary>
        ///  동맥혈액가스 분석
        /// </summary>
        private int tr_expert_check_4114110001(S_TASK[] sPrmTaskArr)
        {
            // Holds the 'O' existence result for the current claim. It is not reset on skipped
            // claims, but every use also requires cSkip not to be 'Y'.
            char cStatus = 'N';
            char cSkip = 'N';
            S_TASK s_task;
            int i;
            // Weight for each row, taken from the main ingredient code. It is multiplied by the
            // daily count and compared with 400.
            int nScore = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            s_task = sPrmTaskArr[i];

            do
            {
                // Groups by sequence number only, so a change of rule number inside one claim does
                // not start a new group.
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    // Copied first because tr_expert_susul_exists below is called with sSpecSeqNo,
                    // not with the row's own field.
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);

                    // Both a surgery on the claim and a clause class other than '2' skip this
                    // claim. The claims that follow are still examined.
                    if (this.tr_expert_susul_exists(sSpecSeqNo, "") > 0)
                    {
                        cSkip = 'Y';
                    }
                    else if (tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo) != '2')
                    {
                        cSkip = 'Y';
                    }
                    else
                    {
                        cSkip = 'N';
                        cStatus = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "O", "X");
                    }
                }

                // Compared untrimmed, so the code must match exactly. Any other value sets the
                // weight to 0, which can never exceed 400.
                switch (s_task.sItem.cMainCompnCd)
                {
                    case "242301BIJ":
                        nScore = 100;
                        break;
                    case "242302BIJ":
                    case "242303BIJ":
                        nScore = CONST_LEN_HWAKIN;
                        break;
                    default:
                        nScore = 0;
                        break;
                }

                // The status finding and the weight finding are independent, so one row can
                // produce two records.
                if (cSkip != 'Y' && cStatus == 'Y')
                {
                    // Only rule 4114110001 itself records an adjustment. Other rule numbers
                    // handled here get a message with the same code.
                    if (TrFuncs.StrNCmp(s_task.cRuleNo, "4114110001", 10) == 0)
                    {
                        tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                    }

                }

                // Example: 242301BIJ at a daily count of 5 gives 500 and is flagged, while 4 gives
                // exactly 400 and is not.
                if (cSkip != 'Y' && s_task.sItem.fDdMqtyExecFreq * nScore > 400)
                {
                    tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 행위 4121000001 특수혈액한외여과법(지속적신대체요법)
        /// <summary>
        /// 특수혈액한외여과법(지속적신대체요법)
        /// </summary>
        private int tr_expert_check_4121000001(S_TASK[] sPrmTaskArr)
        {
            // For each claim and rule, flags rows when neither a prior record nor a surgery
            // exists. Otherwise it flags a daily count above 1 when the 'I' existence check holds.
            char cStatus = 'N';
            S_TASK s_task;
            int i;
            // Surgery count for the claim from tr_expert_susul_exists. It is looked up once per
            // group, not summed over rows.
            long nSunhaeng = 0;
            double dSunhaeng = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();
            string sPreRuleNo = "".PadRight(10).ToString();

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            s_task = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(s_task.cRuleNo, sPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPreRuleNo, s_task.cRuleNo, 10);

                    cStatus = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X", '1');

                    dSunhaeng = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");

                    // Called with sSpecSeqNo, which was copied from the row just above.
                    nSunhaeng = this.tr_expert_susul_exists(sSpecSeqNo, string.Empty);
                }

                // Requires both the prior-record value and the surgery count to be zero. If either
                // is present, the row moves on to the second test.
                if (dSunhaeng == 0 && nSunhaeng == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cStatus == 'Y' && s_task.sItem.fDdMqtyExecFreq > 1.0 &&
                    TrFuncs.MidX(s_task.cRuleNo, 1, 8) != "43390400")
                {
                    // Rules starting with 43390400 never reach this finding. For other rules, a
                    // daily count of 2 with the status set records code ...02, and exactly 1.0
                    // does not.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 행위 4121010001 복잡연결상체도관
        /// <summary>
        /// 복잡연결상체도관
        /// </summary>
        private int tr_expert_check_4121010001(S_TASK[] sPrmTaskArr)
        {
            // Flags every row of a claim for which tr_expert_sunhaeng_exists finds no prior
            // record, using the code that ends in 0001.
            S_TASK s_task;
            int i;
            double nSunhaeng = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();
            string sPreRuleNo = "".PadRight(10).ToString();

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            s_task = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(s_task.cRuleNo, sPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPreRuleNo, s_task.cRuleNo, 10);

                    nSunhaeng = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // For rule 4121010001 the finding is a message. Any other rule number reaching
                // this method gets an adjustment row with the same code.
                if (nSunhaeng == 0)
                {
                    if (TrFuncs.StrNCmp(sPreRuleNo, "4121010001", 10) == 0)
                    {
                        this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                    else
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 행위 4121020001 단순연결복강도관
        /// <summary>
        /// 단순연결복강도관
        /// </summary>
        private int tr_expert_check_4121020001(S_TASK[] sPrmTaskArr)
        {
            // Flags rows of a claim when both prior-record lookups are positive and
            // exists_Yak_41210200 finds no matching entry. The lookups use the codes ending in
            // 0001 and 0002.
            S_TASK s_task;
            int i;
            string sSpecSeqNo = "".PadRight(5).ToString();
            double d_Result1 = 0;
            double d_Result2 = 0;
            char cIpwonSkip = 'N';

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            s_task = sPrmTaskArr[i];
            
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);

                    // A claim with clause class '1' is not checked. Later claims still are.
                    cIpwonSkip = 'N';
                    if (tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo) == '1')
                    {
                        cIpwonSkip = 'Y';
                    }

                    d_Result1 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");

                    d_Result2 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "X", "Y");
                }

                // exists_Yak_41210200 is evaluated again for every row rather than once per claim.
                // Because && short-circuits, it runs only after the other three tests pass.
                if ('Y' != cIpwonSkip && d_Result2 > 0 && d_Result1 > 0 && !exists_Yak_41210200(s_task.sItem.cSpecSeqNo))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Scans s_JRNAE and returns true at the first entry with the same 5-character sequence
        /// number, cDivTypeCd "3", cMdcCors "B" and a cTaskId that does not contain "41210200".
        /// Returns false when nothing matches or the list is empty.
        /// </summary>
        private bool exists_Yak_41210200(string cSpecSeqNo)
        {
            for (int i = 0; i < this.s_JRNAE.Count; i++)
            {
                if (TrFuncs.StrNCmp(this.s_JRNAE[i].cSpecSeqNo, cSpecSeqNo, 5) == 0 &&
                    this.s_JRNAE[i].cDivTypeCd == "3" &&
                    this.s_JRNAE[i].cMdcCors == "B" &&
                    this.s_JRNAE[i].cTaskId.IndexOf("41210200") == -1)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 행위 4121030001 투석후처치(약물포함)-출혈방지를 위하여 압박지혈을 한 경우 가산
        /// <summary>
        /// 투석후처치(약물포함)-출혈방지를 위하여 압박지혈을 한 경우 가산
        /// </summary>
        private int tr_expert_check_4121030001(S_TASK[] sPrmTaskArr)
        {
            // Flags every row of a claim when both the 'B' existence check and the prior-record
            // lookup succeed for a code built from the rule number.
            char cStatus = 'N';
            S_TASK s_task;
            int i, j;
            double dSunhaeng = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();
            string sPreRuleNo = "".PadRight(10).ToString();

            j = i = 0;
            s_task = sPrmTaskArr[i];

            S_TASK s_task1 = sPrmTaskArr[j];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            s_task = sPrmTaskArr[i];

            s_task1 = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(s_task.cRuleNo, sPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPreRuleNo, s_task.cRuleNo, 10);

                    // The lookup code is the first six characters, then "00", then a two-character
                    // slice taken by RMidX from the trimmed rule number. It therefore follows the
                    // rule's own ending rather than a fixed "0001".
                    cStatus = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_task.cRuleNo.Trim(), 1, 2), "B", "X");

                    dSunhaeng = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_task.cRuleNo.Trim(), 1, 2), "X", "Y");
                }

                // Both values are per claim, so either every row of a claim is flagged or none is.
                if (dSunhaeng > 0 && cStatus == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 행위 4122000001 수술용누공방사선치료
        /// <summary>
        /// 수술용누공방사선치료
        /// </summary>
        private int tr_expert_check_4122000001(S_TASK[] sPrmTaskArr)
        {
            // Records ...03 for a claim's rows when the 'I' existence check fails. Otherwise it
            // flags a weighted daily count above 60.
            char cStatus = 'N';
            S_TASK s_task;
            int i;
            // Weight taken from the trimmed main ingredient code. Other codes leave it unchanged,
            // so it keeps the value from the last matching row, even from an earlier claim, or
            // stays 0 if none has matched yet.
            int nSuPiryoFreq = 0;
            long lSunhaeng = 0;
            string sSpecSeqNo = "".PadRight(5).ToString();
            string sPreRuleNo = "".PadRight(10).ToString();

            i = 0;
            s_task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            s_task = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(s_task.cRuleNo, sPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPreRuleNo, s_task.cRuleNo, 10);

                    cStatus = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");

                    lSunhaeng = 0;
                }

                lSunhaeng = lSunhaeng + s_task.sItem.lMdcnExecFreq;

                // Trimmed before matching, so padded codes still match.
                switch (s_task.sItem.cMainCompnCd.Trim())
                {
                    case "164501BIJ":
                        nSuPiryoFreq = 10;
                        break;
                    case "164502BIJ":
                        nSuPiryoFreq = 80;
                        break;
                    default:
                        break;
                }

                if (cStatus != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (nSuPiryoFreq * s_task.sItem.fDdMqtyExecFreq > 60)
                {
                    // Example: 164502BIJ once a day gives 80 and is flagged. 164501BIJ gives 60 at
                    // six a day and is not flagged, and 70 at seven a day, which is.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 행위 4131010001 X-Knife 방사선수술
        /// <summary>
        /// X-Knife 방사선수술
        /// </summary>
        private int tr_expert_check_4131010001(S_TASK[] sPrmTaskArr)
        {
            // Running total of lMdcnExecFreq over the claim's rows whose daily count times
            // execution count is positive. It is judged only when the claim ends.
            long nSunhaeng = 0;
            // Starts at 1 so the first group change, which closes no real claim, reports nothing:
            // 1 is not 0, and 0 > 1 is false.
            long dExists2 = 1;
            S_TASK s_task;
            int i, i1;
            string sSpecSeqNo = "".PadRight(5).ToString();

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // i1 marks the index of the current claim's first row. It is passed with the claim
            // number to tr_expert_jrnae_msg_all.
            i1 = i = 0;
            s_task = sPrmTaskArr[i];
            S_TASK s_task1 = sPrmTaskArr[i1];

            // The loop's only exit is the break inside the group-change branch. That break is
            // taken when a row's rule number differs from strRuleNum, after the finished claim has
            // been reported.
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    // A claim with no prior record is reported as 41310101. Otherwise it is
                    // reported as 41310102 when its total exceeds the prior value. Example:
                    // dExists2 of 2 and rows of 1, 1 and 1 give 3 > 2.
                    if (dExists2 == 0)
                    {
                        this.tr_expert_jrnae_msg_all(sPrmTaskArr, i1, sSpecSeqNo, "ALL", "41310101", "X", '1');
                    }
                    else if (nSunhaeng > dExists2)
                    {
                        this.tr_expert_jrnae_msg_all(sPrmTaskArr, i1, sSpecSeqNo, "ALL", "41310102", "X", '1');
                    }

                    if (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    nSunhaeng = 0;
                    // The cast drops any fractional part of the lookup result, so 2.7 becomes 2.
                    dExists2 = (long)this.tr_expert_sunhaeng_exists(s_task, "4131010001", "X", "A");
                    i1 = i;
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                }

                // Rows where either count is zero are left out of the total.
                if (s_task.sItem.fDdMqtyExecFreq * s_task.sItem.lMdcnExecFreq > 0)
                {
                    nSunhaeng += (int)(s_task.sItem.lMdcnExecFreq);
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    // Past the end, a default S_TASK takes the next row's place so the
                    // group-change branch can report the last claim. The loop then ends only if
                    // that row's rule number compares unequal to strRuleNum.
                    s_task = new S_TASK();
                }
                else
                {
                    s_task = sPrmTaskArr[i];
                }
            }

            return 0;
        }
        #endregion

        #region 행위 4131020001 첨단방사선_체부
        /// <summary>
        /// 첨단방사선_체부
        /// </summary>
        private int tr_expert_check_4131020001(S_TASK[] sPrmTaskArr)
        {
            // For each claim, each row takes the first true branch below. No 'I' match and no
            // prior record gives 41310201. No 'I' match with a prior record and a special clause
            // code other than U gives 41310202. A daily count above 2 gives 41310203. Otherwise an
            // 'I' match gives a 41310201 message.
            char cStatus = 'N';
            double nFreq = 0; 
            S_TASK s_task;
            int i;
            string sSpecSeqNo = "".PadRight(5).ToString();

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            s_task = sPrmTaskArr[i];

            do
            {
                // Groups by sequence number only.
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);

                    cStatus = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");

                    nFreq = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                if (cStatus != 'Y' && nFreq == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, "41310201", "B", "X");
                }
                else if (cStatus != 'Y' && nFreq > 0 && s_task.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // Rows with clause code U, a prior record, no 'I' match and at most 2 per day
                    // get no finding.
                    this.tr_expert_jrnae_jojung_insert(s_task, "41310202", "B", "X");
                }
                else if (s_task.sItem.fDdMqtyExecFreq > 2)
                {
                    // Example: with the 'I' match present, a daily count of 3 records this
                    // adjustment instead of the message, while 2 falls through to the message.
                    this.tr_expert_jrnae_jojung_insert(s_task, "41310203", "B", "X");
                }
                else if (cStatus == 'Y')
                {
                    this.tr_expert_jrnae_msg(s_task, "41310201", "N", '1');
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #endregion
    }

}
