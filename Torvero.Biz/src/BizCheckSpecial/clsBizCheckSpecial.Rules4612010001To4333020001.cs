/*
 * Runs a family of rule checks over an array of S_TASK entries, one private method per rule, and
 * each method returns 0. Every method handles the first task, then keeps going while the first ten
 * characters of each next task's cRuleNo equal strRuleNum, and stops at the end of the array.
 * Reading index 0 has no guard, so an empty array throws. Most methods first sort the array
 * through tr_expert_process_sort when cIsSort is 'Y', and they refresh their per-specimen lookups
 * only when cSpecSeqNo changes between neighbouring tasks. Each task's dose and frequency fields
 * are compared with fixed limits, and hits are recorded through tr_expert_jrnae_jojung_insert or
 * tr_expert_jrnae_msg under a pass code built from a prefix of the rule number plus a suffix.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using pTimer = System.Threading.Timer;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region 출혈위험약물과 대상의뢰
        /// <summary>
        /// Function  : 위험약물 사용시 출혈검사 오더 확인
        ///           : '1.1.2.2' 위험약물 사용 시 출혈검사 오더 확인
        /// </summary>
        /// <returns></returns>
        private int tr_expert_check_4612010001(S_TASK[] sPrmTaskArr)
        {
            // Holds the tr_Expert_ge_clause_cls result for the current specimen. Only the value
            // '1' selects the "02" message below; any other value selects the PREC_01 message.
            char cSwFlag = 'N';
            S_TASK s_Result;
            int nloop;
            // The switch sets fMqty for only two component codes. For any other code, the limit
            // left by an earlier task stays in force. Before any match the limit is 0.0, so any
            // positive daily quantity exceeds it.
            double fMqty = 0.0;
            // Five spaces. The first task's specimen number therefore differs from it and triggers
            // the lookups, unless its first five characters are also spaces.
            string strPrevSpecSeqNo = "".PadRight(5);


            // The sort runs before the first element is read, so s_Result starts from the sorted
            // order. nTaskCnt is passed by ref, so the sort may change it.
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            
            int nIdx = 0;
            s_Result = sPrmTaskArr[nIdx];

            // The do-while always handles the first task, even when its rule number differs from
            // strRuleNum. Later tasks are handled only while their first ten rule-number
            // characters match it.
            do
            {
                // Lookups rerun only when the specimen number changes from the previous task's.
                // Tasks of one specimen must sit next to each other for one lookup to serve them
                // all; if they are interleaved, the lookups simply repeat.
                if (TrFuncs.StrNCmp(s_Result.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_Result.sItem.cSpecSeqNo, 5);

                    // The return value of tr_expert_sunhaeng_exists is not kept here. The call is
                    // still made once per specimen group.
                    this.tr_expert_sunhaeng_exists(s_Result, TrFuncs.MidX(s_Result.cRuleNo, 1, 6) + "0001", "X", "Y");

                    cSwFlag = tr_Expert_ge_clause_cls(s_Result.sItem.cSpecSeqNo);
                }

                switch (s_Result.sItem.cMainCompnCd)
                {
                    case "113001BIJ":
                        fMqty = 8;
                        break;
                    case "113002BIJ":
                        fMqty = 16;
                        break;
                }

                // Example: component "113002BIJ" sets the limit to 16. A daily quantity of 18
                // takes the insert branch and writes no message. A quantity of 12 falls through to
                // one of the two messages, chosen by cSwFlag.
                if (s_Result.sItem.fDdMqtyExecFreq > fMqty)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Result, TrFuncs.MidX(s_Result.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cSwFlag != '1')
                {
                    this.tr_expert_jrnae_msg(s_Result, TrFuncs.MidX(s_Result.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                else
                {
                    this.tr_expert_jrnae_msg(s_Result, TrFuncs.MidX(s_Result.cRuleNo, 1, 6) + "02", "X", '1');
                }
                
                // The bound check must come before the next read, so the last element does not
                // index past the array.
                nloop = ++nIdx;

                if (nloop >= sPrmTaskArr.Length)
                    break;

                s_Result = sPrmTaskArr[nloop];

            }
            while (TrFuncs.StrNCmp(s_Result.cRuleNo, this.strRuleNum, 10) == 0);


            return 0;
        }

        #region '1.1.3.1' 위험약물 사용 후 출혈검사 오더 확인
        private int tr_expert_check_4331010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nloop;
            string strWhichPass;
            double fMqty;
            string strTalYul = string.Empty;


            nloop = 0;
            sTask = sPrmTaskArr[nloop];
            // The pass code is built once from the first task, so every task flagged in this run
            // is recorded under the same code.
            strWhichPass = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            do
            {
                // Rounding applies only when cDivTypeCd trims to "1" and at least one condition
                // holds: one of the four tr_expert_special_fetch calls returns 'Y', or the login's
                // iUseGubun is 3. The || chain short-circuits, so fetches after the first 'Y' are
                // skipped. strTalYul is shared by ref across these calls and is not read
                // afterwards in this method.
                if ((tr_expert_special_fetch(sTask, "JS005", 'L', ref strTalYul) == 'Y' ||
                    tr_expert_special_fetch(sTask, "JS006", 'L', ref strTalYul) == 'Y'
                    || tr_expert_special_fetch(sTask, "JS007", 'L', ref strTalYul) == 'Y'
                    || tr_expert_special_fetch(sTask, "JS008", 'L', ref strTalYul) == 'Y' || TrPublic.loginInfo.iUseGubun == 3)
                    && sTask.sItem.cDivTypeCd.Trim() == "1")
                {
                    fMqty = TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq);
                }
                else
                    fMqty = sTask.sItem.fDdMqtyExecFreq;

                // The test is strictly greater. On the unrounded path, a daily quantity of 3 is
                // flagged and exactly 2 is not.
                if (fMqty > 2)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region '1.1.3.3' 위험약물 사용 후 출혈검사 오더 확인
        private int tr_expert_check_4331030001(S_TASK[] sPrmTaskArr)
        {
            string strPrevSpecSeqNo = string.Empty;
            S_TASK sTask;
            int nloop;
            string strWhichPass;
            // lTotMqty is a running total over every task visited in this loop. It is not reset
            // when the specimen changes.
            long lTotMqty = 0;



            nloop = 0;
            sTask = sPrmTaskArr[nloop];
            strWhichPass = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            do
            {
                lTotMqty += sTask.sItem.lMdcnExecFreq;

                // Example: execution frequencies 3 then 3 give totals 3 and 6, so the second task
                // is flagged. Because the total never falls, every later task in the run is
                // flagged too.
                if (lTotMqty > 5)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }              

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region '2.2.1.1' 출혈 경시시간대 의뢰
        /// <summary>
        /// '2.2.1.1' 출혈 경시시간대 의뢰
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4392000001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';

            S_TASK sTask;
            int nloop;
            int nloop2;
            string strPrevSpecSeqNo = "".PadRight(5);
            // Ten spaces, compared against ten characters of cRuleNo, so the first task normally
            // opens a new group.
            string strPrevRuleNo = "".PadRight(10);

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            S_TASK sTask2 = sPrmTaskArr[nloop2];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // Re-reading after the optional sort makes sTask the first element in sorted order,
            // not the one read before sorting.
            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            sTask2 = sPrmTaskArr[nloop2];

            do
            {
                // 검체별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, strPrevRuleNo, 10) != 0)
                {
                    // A group restarts when either the specimen number or the ten-character rule
                    // number changes. Both are saved so the next task is compared against this
                    // one.
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTask.cRuleNo, 10);

                    // cSwFlag1 is fetched once per group and reused for every task in that group.
                    cSwFlag1 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // At most one of the two inserts fires. A flag other than 'Y' always gives
                // PREC_01, whatever the quantity. A 'Y' flag gives "02" only above 6: a quantity
                // of 7 is flagged, and 6 is not.
                if (cSwFlag1 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 6)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                // This message does not depend on the branches above. A task with that rule number
                // can receive both an insert and this message.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, "1402300001", 10) == 0)
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);


            return 0;
        }
        #endregion

        #region '1.1.1.1' 혈액검사 서로 다른 질환 검사 의뢰
        /// <summary>
        /// '1.1.1.1' 혈액검사 서로 다른 질환 검사 의뢰
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4111010001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';
            char cSwFlag2 = 'N';

            S_TASK sTask;
            int nloop;
            int nloop2;
            string strPassCode;
            string strPrevSpecSeqNo = "".PadRight(5);
            double fkTalyul = 0.0;
            double fInvmqty = 0.0;
            double fGendqty = 0.0;

            string strWhichPass;
            string strWhichPassb;
            string strWhichPassc;
            string strWhichPassd;


            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            S_TASK sTask2 = sPrmTaskArr[nloop2];

            // All pass codes come from the first task's rule-number prefix. strWhichPassc and
            // strWhichPassd both end in "0001", so the situation check and the first value lookup
            // use the same code.
            strPassCode = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            strWhichPass = sTask.cRuleNo.Substring(0, 6) + "02";
            strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "03";
            strWhichPassc = sTask.cRuleNo.Substring(0, 6) + "0001";
            strWhichPassd = sTask.cRuleNo.Substring(0, 6) + "0001";


            string strWhichPass_a = sTask.cRuleNo.Substring(0, 6) + "0002";
            string strWhichPass_b = sTask.cRuleNo.Substring(0, 6) + "0003";


            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // Re-read after the optional sort so the loop starts at the first element in sorted
            // order.
            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            sTask2 = sPrmTaskArr[nloop2];

            do
            {
                // 환자별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cSwFlag1 = this.tr_expert_sang_exists_check(sTask, strWhichPassc, "I", "X"); //상항중 입력 유무
                    fkTalyul = this.tr_expert_sunhaeng_exists(sTask, strWhichPassd, "X", "D"); //중성지방 수치
                    fInvmqty = this.tr_expert_sunhaeng_exists(sTask, strWhichPass_a, "X", "D"); //잔티지방수치
                    fGendqty = this.tr_expert_sunhaeng_exists(sTask, strWhichPass_b, "X", "D"); //총콜레스테롤 수치
                    cSwFlag2 = this.tr_expert_special_fetch(sTask, "MT002", "V081|V082|V083|V084|V085|V086|V087|V088", false);
                }

                // && binds tighter than ||, so both halves require cSwFlag1 and cSwFlag2 not 'Y'
                // and fGendqty equal to 0. The first half also needs fkTalyul and fInvmqty both 0.
                // The second half needs fkTalyul*4 + fInvmqty above 8. Example: 1.5 and 3 give 6 +
                // 3 = 9, so the message is written; 1 and 4 give exactly 8, so it is not.
                if (cSwFlag1 != 'Y' && fGendqty == 0 && cSwFlag2 != 'Y' && fkTalyul == 0 && fInvmqty == 0
                    || cSwFlag1 != 'Y' && fGendqty == 0 && cSwFlag2 != 'Y' && fkTalyul * 4 + fInvmqty > 8)
                {
                    this.tr_expert_jrnae_msg(sTask, strPassCode, "N", '1');
                }
                else if (fkTalyul == 0 && fInvmqty > 0)
                {
                    // Reached only when the message test fails. Example: fkTalyul 0 and fInvmqty 2
                    // give 0*4 + 2 = 2, which is not above 8, so this "02" insert fires.
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }
                
                if (fkTalyul > 0 && cSwFlag1 != 'Y' && sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    // This test runs after the branch above and does not depend on it, so one task
                    // can get both the message and this PREC_01 insert.
                    this.tr_expert_jrnae_jojung_insert(sTask, strPassCode, "B", "X");
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);


            return 0;
        }
        #endregion

        #region '1.1.2.0' 혈액검사 다른 질환 검사 의뢰 '2012-04'
        /// <summary>
        /// '1.1.2.0' 혈액검사 다른 질환 검사 의뢰 '2012-04'
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4111020001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nloop;
            int nloop2;
            long lttmqty = 0;
            double fGdqty = 0.0;
            string strPrevSpecSeqNo = "".PadRight(5);

            string strWhichPass;
            string strWhichPassb;



            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            S_TASK sTask2 = sPrmTaskArr[nloop2];

            // Both codes come from the first task's prefix and are reused for the whole run.
            strWhichPass = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "0001";



            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                // Re-reading after the sort keeps sTask in step with the sorted array.
                sTask = sPrmTaskArr[nloop];
            }

            do
            {
                // 환자별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // fGdqty is fetched and lttmqty restarts once per specimen.
                    fGdqty = this.tr_expert_sunhaeng_exists(sTask, strWhichPassb, "X", "Y");
                    // Resetting here makes lttmqty count only the current specimen's frequencies.
                    lttmqty = 0;
                }

                // The addition comes before the test, so the current task's frequency counts
                // toward its own check.
                lttmqty += sTask.sItem.lMdcnExecFreq;

                // The total must equal exactly 3, so at most one task per specimen reaches it.
                // Frequencies 1 then 2 give totals 1 and 3, which flags the second task.
                // Frequencies 2 then 2 give 2 and 4, skip 3, and flag nothing. When fGdqty is 0,
                // nothing is flagged.
                if (fGdqty > 0 && lttmqty == 3)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;      
                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);


            return 0;
        }
        #endregion

        /// <summary>
        /// '1.1.2.2' 혈액검사 6개월내 Pt/PTT 시행여부
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4112000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nloop;
            int nloop2;
            int nAge = 0;
            string strPrevSpecSeqNo = "".PadRight(5);
            string strPassCode;
            string strWhichPass;
            string strWhichPassb;
            string strWhichPassc;
            string strWhichPassd;
            double fGd2 = 0.0;
            double fGd1 = 0.0;

            string sBirthToDate = string.Empty;
            string sDiagToDate = string.Empty;

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            S_TASK sTask2 = sPrmTaskArr[nloop2];

            // Four display suffixes plus two lookup codes. strWhichPassd ends in "0001" and
            // strWhichPass_a ends in "0002".
            strPassCode = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            strWhichPass = sTask.cRuleNo.Substring(0, 6) + "02";
            strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "03";
            strWhichPassc = sTask.cRuleNo.Substring(0, 6) + "04";
            strWhichPassd = sTask.cRuleNo.Substring(0, 6) + "0001";
            string strWhichPass_a = sTask.cRuleNo.Substring(0, 6) + "0002";

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                // Re-read after the sort so the first group uses the sorted first element.
                sTask = sPrmTaskArr[nloop];
            }

            do
            {
                // 환자별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // The diagnosis date and resident number are taken from the first s_Mynae
                    // entry that matches this statement, so the age and date are this statement's.
                    sDiagToDate = string.Empty;
                    // Clearing both strings means a specimen with no matching s_Mynae entry passes
                    // empty strings to the age and date logic. It does not reuse the previous
                    // specimen's values.
                    sBirthToDate = string.Empty;
                    // The scan is bounded by nSujinCnt, not by the array length, and it stops at
                    // the first match.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo,5) == 0)
                        {
                            TrFuncs.StrNCpy(ref sDiagToDate, s_Mynae[i].cDiagFrDt,8);
                            TrFuncs.StrNCpy(ref sBirthToDate, s_Mynae[i].cPatJuminNo,13);
                            break;
                        }
                    }

                    // 해당기간 내 PT/PTT 검사결과를 조회합니다.
                    fGd1 = this.tr_expert_sunhaeng_exists(sTask, strWhichPass_a, "X", "Y");
                    fGd2 = this.tr_expert_sunhaeng_exists(sTask, strWhichPassd, "X", "Y");
                    // fGd1, fGd2 and nAge are computed once per specimen and hold for all of its
                    // tasks.
                    nAge = tr_Expert_gc_get_age(sDiagToDate, sBirthToDate);
                }

                // The date-dependent limits apply only when the "0001" lookup is positive and the
                // "0002" lookup is zero. Every other case picks "03" or "04" by age alone.
                if (fGd2 > 0 && fGd1 == 0)
                {
                    if (nAge < 12)
                    {
                        // && binds tighter than ||. A date string at or before the first cutoff
                        // uses 1.25; one at or after the second cutoff uses 1.0. Both are compared
                        // by StrNCmp over eight characters. Example: under age 12, a date at or
                        // before the first cutoff with 1.5 is flagged under PREC_01; a date after
                        // the second cutoff with 1.1 is also flagged.
                        if ((TrFuncs.StrNCmp(sDiagToDate, "20150130", 8) <= 0) && sTask.sItem.fDdMqtyExecFreq > 1.25 || (TrFuncs.StrNCmp(sDiagToDate, "20150131", 8) >= 0 && sTask.sItem.fDdMqtyExecFreq >1.0)) 
                        {
                            this.tr_expert_jrnae_jojung_insert(sTask, strPassCode, "B", "X");
                        }
                    }
                    else
                    {
                        // Same date split for age 12 and over, with limits 2.5 and 2.0 and code
                        // "02". Example: a quantity of 2.2 is flagged only on the later side of
                        // the cutoffs.
                        if ((TrFuncs.StrNCmp(sDiagToDate, "20150130", 8) <= 0) && sTask.sItem.fDdMqtyExecFreq > 2.5 || (TrFuncs.StrNCmp(sDiagToDate, "20150131", 8) >= 0 && sTask.sItem.fDdMqtyExecFreq > 2.0))
                        {  
                            this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                        }
                    }
                    
                }
                else if (nAge < 12)
                {
                    // Example: a child with a quantity of 3 exceeds 2.5 and gets "03".
                    if (sTask.sItem.fDdMqtyExecFreq > 2.5)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassb, "B", "X");
                    }
                }
                else
                {
                    // Strictly greater: for age 12 and over, 6 is flagged under "04" and exactly 5
                    // is not.
                    if (sTask.sItem.fDdMqtyExecFreq > 5)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassc, "B", "X");
                    }
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region (4392) 기타 - '2.2.3.1' 프로트롬빈 시간수치 판독 의뢰
        /// <summary>
        /// '2.2.3.1' 프로트롬빈 시간수치 판독 의뢰
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4392010001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';
            char cSwFlag2 = 'N';
            S_TASK sTask;
            int nloop;
            int nloop2;
            string strPrevSpecSeqNo = "".PadRight(5);
            double fGdqty = 0.0;
            double fGdqty2 = 0.0;

            string strPassCode;
            string strWhichPass;
            string strWhichPassb;
            string strWhichPassc;
            string strWhichPassd;

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            S_TASK sTask2 = sPrmTaskArr[nloop2];

            strPassCode = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            strWhichPass = sTask.cRuleNo.Substring(0, 6) + "02";
            strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "03";
            // strWhichPassc and strWhichPass_a are both "0001"; strWhichPassd and strWhichPass_b
            // are both "0002".
            strWhichPassc = sTask.cRuleNo.Substring(0, 6) + "0001";
            strWhichPassd = sTask.cRuleNo.Substring(0, 6) + "0002";

            string strWhichPass_a = sTask.cRuleNo.Substring(0, 6) + "0001";
            string strWhichPass_b = sTask.cRuleNo.Substring(0, 6) + "0002";


            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            sTask2 = sPrmTaskArr[nloop2];


            do
            {
                // 환자별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {


                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSwFlag1 = this.tr_expert_sang_exists_check(sTask, strWhichPassc, "I", "X"); //상항중 입력 유무
                    // 쿠마딘(waffarin)이 등록된 상태에서 몰슨임 처방이 일정기간(이전?이후?) 있으면 추가 문구 처리

                    cSwFlag2 = this.tr_expert_sang_exists_check(sTask, strWhichPass_b, "I", "X"); //상항중 입력 유무
                    // Both "A" lookups run once per specimen, next to the two situation flags, so
                    // the branches below read matching values.
                    fGdqty = this.tr_expert_sunhaeng_exists(sTask, strWhichPass_a, "X", "A");
                    fGdqty2 = this.tr_expert_sunhaeng_exists(sTask, strWhichPass_b, "X", "A");
                }

                // With neither flag 'Y', "02" is written. If both are 'Y', only the cSwFlag1
                // branch runs and fGdqty is never consulted.
                if (cSwFlag1 != 'Y' && cSwFlag2 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }
                else if (cSwFlag1 == 'Y')
                {
                    // Under cSwFlag1 'Y', "03" is written only when the "0002" lookup returned
                    // exactly 0.
                    if (fGdqty2 == 0)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassb, "B", "X");
                    }
                }
                else if (cSwFlag2 == 'Y')
                {
                    // Reached only when cSwFlag2 is 'Y' and cSwFlag1 is not. PREC_01 is written
                    // only when the "0001" lookup returned 0.
                    if (fGdqty == 0)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, strPassCode, "B", "X");
                    }
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region '2.2.3.3' 최근시행인저물중시간 판독의뢰
        /// <summary>
        /// '2.2.3.3' 최근시행인저물중시간 판독의뢰
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4392030001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';
            double fGdqty = 0.0;

            S_TASK sTask;
            int nloop;
            int nloop2;
            string strPrevSpecSeqNo = "".PadRight(5);
            var strPrevRuleNo = "".PadRight(1);

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];


            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            nloop = nloop2 = 0;
            // Re-read after the optional sort so the loop starts at the first element in sorted
            // order.
            sTask = sPrmTaskArr[nloop];

            do
            {
                // 검체별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    // The loop continues only while cRuleNo matches strRuleNum, so the rule-number
                    // half of the group test can be true only for the first task. After that,
                    // specimen changes drive every refresh.
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Both lookups use the "0001" code built from the current task's rule number,
                    // not a cached one.
                    cSwFlag1 = this.tr_expert_sang_exists_check(sTask, sTask.cRuleNo.Substring(0, 6) + "0001", "I", "X");

                    fGdqty = this.tr_expert_sunhaeng_exists(sTask, sTask.cRuleNo.Substring(0, 6) + "0001", "X", "T");
                }

                // A flag other than 'Y' gives an insert. A 'Y' flag with a positive fGdqty gives a
                // message under the same PREC_01 code. A 'Y' flag with fGdqty 0 records nothing.
                if (cSwFlag1 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (fGdqty > 0)
                {
                    this.tr_expert_jrnae_msg(sTask, sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01, "X", '1');
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region (4641) 급성일련근간(G.B) - '2.5.4.1' 서해자발급성다발신경근증의 의심소견이 있을 경우
        /// <summary>
        /// '2.5.4.1' 서해자발급성다발신경근증의 의심소견이 있을 경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4641000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nloop;
            int nloop2;
            string strPrevSpecSeqNo = "".PadRight(5);
            string strWhichPass;
            string strWhichPassb;
            double fGdqty2 = 0.0;

            // The two lists are created once and passed by ref to every tr_expert_iltu_sum call,
            // so anything the callee keeps in them carries from task to task within the run.
            ArrayList al_kijon = new ArrayList();
            ArrayList al_hyun = new ArrayList();

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];

            strWhichPass = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "02";



            // There is no sort and no specimen grouping here; each task is checked on its own, in
            // array order.
            do
            {
                // Strictly greater: a daily quantity of 2 is not flagged, and 2.5 is.
                if (sTask.sItem.fDdMqtyExecFreq > 2)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }

                // The assignment inside the condition stores the sum in fGdqty2 before comparing.
                // A sum of exactly 10 is not flagged, and both inserts can fire for the same task.
                if ((fGdqty2 = this.tr_expert_iltu_sum(sTask, ref al_kijon, ref al_hyun, '2')) > 10) // 지난 2주간 용량 조회
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassb, "B", "X");
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region  (4641) 급성일련근간(G.B) - '2.5.4.2' 급성일련근간(G.B) 일경우

        /// <summary>
        /// '2.5.4.2' 급성일련근간(G.B) 일경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4641010001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';
            S_TASK sTask;
            int nloop;
            int nloop2;
            string strPrevSpecSeqNo = "".PadRight(5);
            string strPrevRuleNo = string.Empty;
            // ltotMqty runs over every task of the loop. Unlike cSwFlag1, it is not reset when the
            // specimen changes.
            long ltotMqty = 0;

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];

            string strWhichPass = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            string strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "02";
            string strWhichPassc = sTask.cRuleNo.Substring(0, 6) + "03";


            string strWhichPass_a = sTask.cRuleNo.Substring(0, 6) + "0001";


            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                sTask = sPrmTaskArr[nloop];
            }

            do
            {
                // 환자별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    // 환자별 최초 처방 check
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // '0001' 상황 입력 유뮤
                    cSwFlag1 = this.tr_expert_sang_exists_check(sTask, strWhichPass_a, "I", "X", '4');
                }

                // The addition comes first, so the current task's frequency is included in the
                // tests below.
                ltotMqty += sTask.sItem.lMdcnExecFreq;

                // The chain picks at most one insert. Example with no 'Y' flag: frequency 5 with
                // daily 4 gives total 5, so "02" is written. A next task with frequency 4 makes
                // the total 9, so PREC_01 is written and its daily check is skipped. With a 'Y'
                // flag, only totals above 42 are flagged.
                if (cSwFlag1 != 'Y' && ltotMqty > 7)
                {
                    // 상항 미입력시,7일 이상 처방시 주의 문구추가
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }
                else if (cSwFlag1 != 'Y' && sTask.sItem.fDdMqtyExecFreq > 3)
                {
                    // 상항 미입력시,일투량 3T 이상 처방시 주의 문구추가
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassb, "B", "X");
                }
                else if (cSwFlag1 == 'Y' && ltotMqty > 42)
                {
                    // 상항 입력시,42일 이상 처방시 주의 문구추가
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassc, "B", "X");
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region '2.3.9' 기타질환(EMG)
        /// <summary>
        /// '2.3.9' 기타질환(EMG)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4399000001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';
            char cSwFlag2 = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);

            S_TASK sTask;
            int nloop;
            int nloop2;
            double fGdqty = 0.0;
            string rulenum = string.Empty;
            double st_iltusumx = 0.0;

            ArrayList al_kijon = new ArrayList();
            ArrayList al_hyun = new ArrayList();

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            S_TASK sTask2 = sPrmTaskArr[nloop2];


            // Six display codes from the first task's prefix. strWhichPassg repeats
            // strWhichPass_a's "0001".
            string passCode7 = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            string passCodeb = sTask.cRuleNo.Substring(0, 6) + "02";
            string passCodec = sTask.cRuleNo.Substring(0, 6) + "03";
            string passCoded = sTask.cRuleNo.Substring(0, 6) + "04";
            string passCodee = sTask.cRuleNo.Substring(0, 6) + "05";
            string passCodef = sTask.cRuleNo.Substring(0, 6) + "06";

            string strWhichPass_a = sTask.cRuleNo.Substring(0, 6) + "0001";
            string strWhichPass_b = sTask.cRuleNo.Substring(0, 6) + "0002";

            string strWhichPassg = sTask.cRuleNo.Substring(0, 6) + "0001";
            string strWhichPassh = sTask.cRuleNo.Substring(0, 6) + "0002";

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                sTask = sPrmTaskArr[nloop];
            }

            do
            {
                // 환자별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Both situation flags and st_iltusumx (the "0001" lookup with "A") are
                    // fetched once per specimen.
                    cSwFlag1 = tr_expert_sang_exists_check(sTask, strWhichPass_a, "I", "X"); //상항중 입력 유무
                    // 적혈구소침강속도 수치
                    cSwFlag2 = tr_expert_sang_exists_check(sTask, strWhichPass_b, "I", "X"); //상항중 입력 유무
                    // C 반응성단백 수치

                    st_iltusumx = tr_expert_sunhaeng_exists(sTask, strWhichPassg, "X", "A");
                }

                // Unlike the flags, the two-week sum is fetched again for every task.
                fGdqty = tr_expert_iltu_sum(sTask, ref al_kijon, ref al_hyun, '2'); // 지난 2주간 용량 조회

                // Under cSwFlag1 'Y', four independent checks run, so one task can collect several
                // inserts and the message. Example: daily 8 with a two-week sum of 15 hits PREC_01
                // and "02", and also "06" when st_iltusumx is positive.
                if (cSwFlag1 == 'Y')
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 6)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, passCode7, "B", "X");
                    }

                    if (fGdqty > 14)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, passCodeb, "B", "X");
                    }

                    if (st_iltusumx > 0 && fGdqty > 7)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, passCodef, "B", "X");
                    }

                    // The message is written when the JX999 lookup returns 'N'. In the cSwFlag2
                    // branch below, the same test writes under "02" instead.
                    if (this.tr_expert_special_fetch(sTask, "JX999", 'L', ref rulenum) == 'N')
                    {
                        tr_expert_jrnae_msg(sTask, passCode7, "N", '1');
                    }
                }
                else if (cSwFlag2 == 'Y')
                {
                    // 적혈구소침강속도(ESR)를 입력했을때
                    if (sTask.sItem.fDdMqtyExecFreq > 30)
                    {
                        // Reached only when cSwFlag1 is not 'Y'. The limits here are 30 for the
                        // daily quantity and 10 for the two-week sum.
                        this.tr_expert_jrnae_jojung_insert(sTask, passCodec, "B", "X");
                    }

                    if (fGdqty > 10)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, passCoded, "B", "X");
                    }

                    if (this.tr_expert_special_fetch(sTask, "JX999", 'L', ref rulenum) == 'N')
                    {
                        this.tr_expert_jrnae_msg(sTask, passCodeb, "N", '1');
                    }
                }

                if (st_iltusumx == 0.0 && cSwFlag1 != 'Y' && cSwFlag2 != 'Y')
                {
                    // Fires only when neither flag is 'Y' and st_iltusumx is 0, so it never
                    // combines with the inserts above.
                    this.tr_expert_jrnae_jojung_insert(sTask, passCodee, "B", "X");
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 기타질환 상황입력 및 선행결과 확인
        /// <summary>
        /// 기타질환 상황입력 및 선행결과 확인
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4399010001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';
            S_TASK sTask;
            int nloop;
            int nloop2;
            string strPrevSpecSeqNo = "".PadRight(5);
            double fGdqty = 0.0;

            string strPassCode;
            string strWhichPass;
            string strWhichPassb;
            string strWhichPassc;
            string strWhichPassd;

            nloop = nloop2 = 0;
            sTask = sPrmTaskArr[nloop];
            S_TASK sTask2 = sPrmTaskArr[nloop2];

            strPassCode = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            strWhichPass = sTask.cRuleNo.Substring(0, 6) + "02";
            strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "03";
            strWhichPassc = sTask.cRuleNo.Substring(0, 6) + "0001";
            // strWhichPassc and strWhichPassd are both "0001", so the flag and the value come from
            // the same code.
            strWhichPassd = sTask.cRuleNo.Substring(0, 6) + "0001";

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                sTask = sPrmTaskArr[nloop];
            }

            do
            {
                // 환자별 최초 처방 check
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cSwFlag1 = this.tr_expert_sang_exists_check(sTask, strWhichPassc, "I", "X"); //상항중 입력 유무
                    fGdqty = this.tr_expert_sunhaeng_exists(sTask, strWhichPassd, "X", "A");
                }

                // Exactly one outcome per task, tested in order. Example with a 'Y' flag: daily
                // 1.5 gives "03" whatever fGdqty is. Daily exactly 1 with fGdqty positive gives
                // "02". Daily 1 with fGdqty 0 gives the message.
                if (cSwFlag1 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strPassCode, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassb, "B", "X");
                }
                else if (fGdqty > 0)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }
                else
                {
                    this.tr_expert_jrnae_msg(sTask, strPassCode, "N", '1');
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region '1.1.4.3' 상황입력시 문구 추가
        /// <summary>
        /// '1.1.4.3' 상황입력시 문구 추가
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4333020001(S_TASK[] sPrmTaskArr)
        {
            char cSwFlag1 = 'N';
            char cSwFlag2 = 'N';
            char cSwFlag3 = 'N';
            char cSwFlag4 = 'N';

            S_TASK sTask;
            int nloop;
            long lIlSu = 0;
            double lTotDdMqty = 0;
            string strPrevSpecSeqNo = "".PadRight(5);


            nloop = 0;
            sTask = sPrmTaskArr[nloop];

            string strWhichPass = sTask.cRuleNo.Substring(0, 6) + CONST_STR_PREC_01;
            string strWhichPassb = sTask.cRuleNo.Substring(0, 6) + "02";
            string strWhichPassc = sTask.cRuleNo.Substring(0, 6) + "03";
            string strWhichPassd = sTask.cRuleNo.Substring(0, 6) + "0001";

            // Shared by ref across every tr_expert_iltu_sum call in the run, as in the other
            // two-week checks.
            ArrayList al_kijon = new ArrayList();
            ArrayList al_hyun = new ArrayList();


            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                // Re-read after the sort so the first specimen group starts from the sorted order.
                sTask = sPrmTaskArr[nloop];
            }

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cSwFlag1 = this.tr_expert_sang_exists_check(sTask, strWhichPassd, "I", "X"); //검토 사유 상항중 입력 유무
                    cSwFlag3 = this.tr_expert_sang_exists_check(sTask, sTask.cRuleNo.Substring(0, 6) + "0002", "I", "X");
                    cSwFlag2 = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    cSwFlag4 = this.tr_expert_special_fetch(sTask, "MT002", "V001|V003", false);
                    // strPrevSpecSeqNo was just overwritten, so this passes the current task's
                    // specimen number.
                    lIlSu = this.tr_expert_susul_exists(strPrevSpecSeqNo, "");
                }

                lTotDdMqty = this.tr_expert_iltu_sum(sTask, ref al_kijon, ref al_hyun, '2'); // 지난 2주간 용량 조회

                // cSwFlag2 equal to '2' takes precedence over everything else. Otherwise the
                // message is written only when none of cSwFlag1, cSwFlag3 and cSwFlag4 is 'Y' and
                // lIlSu is 0. Otherwise "02" needs a daily quantity above 2 with cSwFlag3 'Y'.
                if (cSwFlag2 == '2')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPass, "B", "X");
                }	// 대상 상황항목 미입력시, 원인 질환 관련내역 입력 유도
                else if (cSwFlag1 != 'Y' && cSwFlag3 != 'Y' && cSwFlag4 != 'Y' && lIlSu == 0)
                {
                    this.tr_expert_jrnae_msg(sTask, strWhichPass, "N", '1');
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 2 && cSwFlag3 == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassb, "B", "X");
                }

                // This test does not depend on the chain above. Example: a two-week sum of 12 with
                // cSwFlag3 'Y' writes "03" even when the chain already inserted PREC_01.
                if (lTotDdMqty > 10 && cSwFlag3 == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strWhichPassc, "B", "X");
                }

                nloop++;
                if (nloop >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nloop];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
    }
}
