/*
 * Runs a set of rule checks over an array of S_TASK records, one private method per rule number,
 * and each method returns 0. Every method may first sort the array through tr_expert_process_sort
 * when cIsSort is 'Y'. It then walks the array from index 0 and treats adjacent tasks with the
 * same key as a group. At the start of a group it refreshes flags, counts and limits from helpers
 * such as tr_expert_sang_exists_check and tr_expert_sunhaeng_exists. For each task an if/else
 * chain passes a code to tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg; the code is the
 * rule number's first six characters plus a suffix. The walk stops at the array's end or at the
 * first later task whose first ten rule-number characters differ from strRuleNum.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Sets three flags per group from clauses 0001 to 0003 and chooses among the codes ending
        /// in CONST_STR_PREC_01, 02 and 03. The array must hold at least one task, because index 0
        /// is read before any length check. An empty array throws IndexOutOfRangeException.
        /// </summary>
        private int tr_expert_check_1401200001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';
            char c_sang_exists_002 = 'N';
            char c_sang_exists_003 = 'N';

            S_TASK sTask;
            int     i;

            // Both previous-key holders start as spaces, so the first task opens a group unless
            // its own key begins with as many spaces.
            string c_spec_seq_no_bf = "".PadRight(10);          /* 직전 SPEC 순번 */
            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            i = 0;
            sTask = sPrmTaskArr[i];

            // These six codes are built once from the task at index 0, read before the optional
            // sort. They are reused for every later task, and the loop never rebuilds them from
            // the current task.
            string c_jojung_cd1 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string c_jojung_cd2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string c_jojung_cd3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string c_clause_cd1 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string c_clause_cd2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string c_clause_cd3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003";

            // nTaskCnt is passed by reference, so the sort can change it. Index 0 is read again
            // after this call so the loop starts from whatever the array holds once the sort has
            // run.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            while (true)
            {
                // A new group starts when the first five characters of cSpecSeqNo or the first ten
                // of cRuleNo differ from the values kept from the previous group. c_drug_cls_no_bf
                // holds the spec sequence key and c_spec_seq_no_bf holds the rule number. Flags
                // are looked up only here, so later tasks in a group reuse them, which needs
                // same-key tasks to be adjacent.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, c_spec_seq_no_bf, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref c_spec_seq_no_bf, sTask.cRuleNo, 10);

                    // All three lookups use modes "I" and "X". Only a 'Y' result counts as found
                    // below; any other character counts as not found.
                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, c_clause_cd1, "I", "X");
                    c_sang_exists_002 = tr_expert_sang_exists_check(sTask, c_clause_cd2, "I", "X");
                    c_sang_exists_003 = tr_expert_sang_exists_check(sTask, c_clause_cd3, "I", "X");
                }

                // With neither clause 0001 nor 0002 found, the task gets the CONST_STR_PREC_01
                // code. With only 0002 found it gets the 02 code. For example, flags N, Y, N give
                // 02, and flags Y, N, Y give 03 when the rule number is 1401200001.
                if (c_sang_exists_001 != 'Y' && c_sang_exists_002 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, c_jojung_cd1, "B", "X");
                }
                else if (c_sang_exists_001 != 'Y')
                {
                    // A clause code of "U" after trimming holds back the 02 code for the four
                    // listed rule numbers. Any other clause code, or any other rule number, gets
                    // it. For example, clause "U" with rule number 3117470001 inserts nothing.
                    if (sTask.sItem.cSpecClauseCd.Trim() == "U")
                    {
                        if (TrFuncs.StrNCmp(sTask.cRuleNo, "3117470001", 10) != 0 &&     // MRSA
                            TrFuncs.StrNCmp(sTask.cRuleNo, "3117560001", 10) != 0 &&     // VRE
                            TrFuncs.StrNCmp(sTask.cRuleNo, "3264070001", 10) != 0 &&     // ESBL
                            TrFuncs.StrNCmp(sTask.cRuleNo, "4611040001", 10) != 0        // CPR
                            )
                        {
                            tr_expert_jrnae_jojung_insert(sTask, c_jojung_cd2, "B", "X");
                        }
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(sTask, c_jojung_cd2, "B", "X");
                    }

                }
                else if (TrFuncs.StrNCmp(sTask.cRuleNo, "1401200001", 10) == 0)
                {
                    // This branch is reached only when clause 0001 was found, so the test on 001
                    // or 002 already holds and clause 0003 alone decides the result.
                    if (c_sang_exists_001 == 'Y' || c_sang_exists_002 == 'Y')
                    {
                        if (c_sang_exists_003 == 'Y')
                        {
                            tr_expert_jrnae_jojung_insert(sTask, c_jojung_cd3, "B", "X");
                        }
                    }
                }

                // The index advances before the strRuleNum test, so the task at index 0 is checked
                // even if its rule number differs from strRuleNum. From the second task on, a
                // mismatch ends the walk.
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Uses the result of tr_Expert_ge_clause_cls as the main switch. A result other than '1'
        /// gets the CONST_STR_PREC_01 code. A '1' result with no match on clause 0001 sends a
        /// message with mode "N" and flag '1'. The do-while ends on the same two conditions as the
        /// other methods.
        /// </summary>
        private int tr_expert_check_1401210001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';
            char c_sang_exists_002 = 'N';

            S_TASK sTask;
            int     i;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */
            string c_spec_seq_no_bf = "".PadRight(10);          /* 직전 SPEC 순번 */

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, c_spec_seq_no_bf, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    // The returned character is compared with '1' below. It is stored in a
                    // variable named like the clause flags but is never compared with 'Y'.
                    c_sang_exists_002 = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);        // 단서조항 체크

                    TrFuncs.StrNCpy(ref c_spec_seq_no_bf, sTask.cRuleNo, 10);

                    // Clause 0001 is looked up only when the rule number is exactly 1401210001.
                    // For any other rule number, c_sang_exists_001 keeps its earlier value, which
                    // is 'N' until first set.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, "1401210001", 10) == 0)
                    {
                        c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");        // 일반계약정보 연령 체크
                    }
                }
                // For example, a '1' result with clause 0001 found gives neither a code nor a
                // message, while a '1' result without that clause gives the message.
                if (c_sang_exists_002 != '1')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (c_sang_exists_001 != 'Y' && c_sang_exists_002 == '1')      // 단서조항 있고, 연령 기준에 없는 경우
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Keeps two clause flags per group, a limit from tr_expert_sunhaeng_exists and a running
        /// sum of lMdcnExecFreq. Each task takes the first matching branch among the codes
        /// CONST_STR_PREC_01, 05, 04, 03 and 02, so earlier tests shadow later ones.
        /// </summary>
        private int tr_expert_check_1401220001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';
            char c_sang_exists_002 = 'N';
            long l_qty = 0;

            double dSunhaengMaxCnt = 0.0;

            S_TASK sTask;
            int     i;

            string c_spec_seq_no_bf = "".PadRight(5);          /* 직전 약품분류번호 */

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];

            while (true)
            {
                // Only the first five characters of cSpecSeqNo form the key here, so a change of
                // rule number alone does not start a new group.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_spec_seq_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_spec_seq_no_bf, sTask.sItem.cSpecSeqNo, 5);
                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");       // 일반계약정보 연령 체크
                    c_sang_exists_002 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    // A return of exactly 0.0 counts as no limit below. A positive value enables
                    // the 03 branch and shuts out both the first branch and the 02 branch.
                    dSunhaengMaxCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");       // 수행기준
                    // The reset comes before the add below, so the group's first task counts its
                    // own frequency.
                    l_qty = 0;
                }

                // l_qty restarts for each spec group. For example, counts 2 and 2 give 4, which
                // passes the "> 3" test on the second item.
                l_qty += sTask.sItem.lMdcnExecFreq;

                // Branch order matters here: a daily amount above 2.0 gives 05 before any count
                // test. For example, flags Y and N with no limit and fDdMqtyExecFreq 1.5 skip the
                // first two tests and give 04.
                if (c_sang_exists_001 != 'Y' && c_sang_exists_002 != 'Y' && dSunhaengMaxCnt == 0.0)         // 일반계약정보 연령 체크, 수행기준
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 2.0)                                     // 승인일단위_투여량
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1.0 && c_sang_exists_001 == 'Y' && c_sang_exists_002 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if (l_qty > 14 && c_sang_exists_001 != 'Y' && c_sang_exists_002 != 'Y' && dSunhaengMaxCnt > 0.0)
                {
                    // With both flags unset and a positive limit, the running sum must pass 14.
                    // For example, counts 10 then 6 give 16 on the second task, which gets 03 if
                    // its daily amount is 2.0 or less.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (l_qty > 3 && dSunhaengMaxCnt == 0.0)
                {
                    // Both flags unset with no limit are caught by the first branch, so a task
                    // reaching this point has at least one flag set.
                    if (c_sang_exists_001 == 'Y' || c_sang_exists_002 == 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }


                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Looks up clause 0001 and calls tr_Expert_ge_clause_cls once per group. Without a clause
        /// 0001 match, each task gets a message with mode "N" and flag '1'. With the match, a daily
        /// amount above 4.0 gets the CONST_STR_PREC_01 code, so 4.5 inserts the code and 4.0 does
        /// nothing.
        /// </summary>
        private int tr_expert_check_1401230001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';


            S_TASK sTask;

            int     i;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */
            string c_spec_seq_no_bf = "".PadRight(10);          /* 직전 SPEC 순번 */

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, c_spec_seq_no_bf, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref c_spec_seq_no_bf, sTask.cRuleNo, 10);

                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");        // 일반계약정보 연령 체크

                    tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);        // 단서조항 체크
                }

                // The branch depends on the clause 0001 flag alone.
                if (c_sang_exists_001 != 'Y')                               // 일치하는 연령이 없을 경우
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 4.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Keeps six clause flags per spec group, plus the values from tr_Expert_gc_get_age and
        /// tr_Expert_ge_inoutday. Four limits are refreshed whenever the spec group or the first
        /// character of cPrscAdmType changes. The chain gives CONST_STR_PREC_01, 02, 03, 04, 07,
        /// 05, a message, or 08, and only the first matching branch acts on a task.
        /// </summary>
        private int tr_expert_check_1401240001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';
            char c_sang_exists_002 = 'N';
            char c_sang_exists_003 = 'N';
            char c_sang_exists_004 = 'N';
            char c_sang_exists_005 = 'N';
            char c_sang_exists_009 = 'N';

            double dSunhaengMaxCnt_001 = 0.0;
            double dSunhaengMaxCnt_002 = 0.0;
            double dSunhaengMaxCnt_003 = 0.0;
            double dSunhaengMaxCnt_004 = 0.0;

            string c_adm_cls_no_bf = "".PadRight(1);           /* 직전 외래입원코드 */


            S_TASK sTask;

            int     i, n_inout_day = 0, n_check_id = 0;

            long l_real_qty = 0;

            int nComp = 0;      // 계산용 변수

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];

            while (true)
            {
                // The flag is kept so the admission block below also refreshes when only the spec
                // group changed, even if cPrscAdmType matches the previous task.
                bool bSpecChanged = TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0;

                if (bSpecChanged)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");        // 일반계약정보 연령 체크
                    c_sang_exists_002 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");        // 특정내역코드 일치체크
                    c_sang_exists_003 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");        // 특정내역코드 일치체크(성분)
                    c_sang_exists_004 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");        // 특정내역코드 일치체크(성분) NOT
                    // c_sang_exists_009 holds the clause 0005 result, and c_sang_exists_005 holds
                    // the clause 0001 result in mode "O". The names do not follow the clause
                    // numbers.
                    c_sang_exists_009 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005", "I", "X");
                    c_sang_exists_005 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "O", "X");        // 제약구분 체크

                    // The running count is reset here and again in the admission block, which also
                    // runs on every spec change.
                    l_real_qty = 0;

                    // n_check_id is compared with 18 below, and n_inout_day caps the running count
                    // for admission code "1".
                    n_check_id = tr_Expert_gc_get_age(sTask);   // 연령 조회
                    n_inout_day = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);        /* 입외원일수 */
                }

                // Strength per ingredient code. Any other code gets 0, and a zero product never
                // passes the 600 test.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "480401ACH": nComp = 75; break;
                    case "480402ACH": nComp = 150; break;
                    case "480403ACH": nComp = 300; break;
                    case "480404ACH": nComp = 100; break;
                    default: nComp = 0; break;
                }


                // Only one character is compared, so any change in the first character of
                // cPrscAdmType starts a new sub-group with a zero count and fresh limits from
                // clauses 0001 to 0004.
                if (bSpecChanged ||
                    TrFuncs.StrNCmp(sTask.sItem.cPrscAdmType, c_adm_cls_no_bf, 1) != 0)
                {
                    TrFuncs.StrNCpy(ref c_adm_cls_no_bf, sTask.sItem.cPrscAdmType, 1);

                    l_real_qty = 0;

                    dSunhaengMaxCnt_001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");        // 수행기준 체크(입원)
                    dSunhaengMaxCnt_002 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "T");        // 수행기준 체크(성분일치)
                    dSunhaengMaxCnt_003 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "T");        // 수행기준 체크(입원, 성분일치)
                    dSunhaengMaxCnt_004 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "X", "T");        // 수행기준 체크(입원NOT, 성분일치)
                }

                l_real_qty += sTask.sItem.lMdcnExecFreq;

                // With none of clauses 0001 to 0005 found in mode "I", the task gets the
                // CONST_STR_PREC_01 code and no other test runs.
                if (c_sang_exists_001 != 'Y' && c_sang_exists_002 != 'Y' && c_sang_exists_003 != 'Y' && c_sang_exists_004 != 'Y' && c_sang_exists_009 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (c_sang_exists_001 != 'Y' && c_sang_exists_003 != 'Y' && c_sang_exists_002 == 'Y' && dSunhaengMaxCnt_001 > 0.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if ((c_adm_cls_no_bf == "2" && dSunhaengMaxCnt_002 > 0.0) ||
                    (c_adm_cls_no_bf == "1" && dSunhaengMaxCnt_002 + l_real_qty > n_inout_day && dSunhaengMaxCnt_002 > 0.0))
                {
                    // For admission code "2", any positive 0002 limit gives 03. For code "1", the
                    // limit plus the running count must exceed n_inout_day. For example, limit 5,
                    // counts 2 then 1 and n_inout_day 7 give 7, then 8 > 7 on the second task.
                    // Codes other than "1" and "2" skip this branch and the next two.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if ((c_adm_cls_no_bf == "2" && dSunhaengMaxCnt_003 > 0.0) ||
                    (c_adm_cls_no_bf == "1" && dSunhaengMaxCnt_003 + l_real_qty > n_inout_day && dSunhaengMaxCnt_003 > 0.0))
                {
                    // The 04 and 07 branches repeat the same test with the limits from clauses
                    // 0003 and 0004.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if ((c_adm_cls_no_bf == "2" && dSunhaengMaxCnt_004 > 0.0) ||
                    (c_adm_cls_no_bf == "1" && dSunhaengMaxCnt_004 + l_real_qty > n_inout_day && dSunhaengMaxCnt_004 > 0.0))
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "07", "B", "X");
                }
                else if (c_sang_exists_005 == 'Y')
                {
                    // The mode "O" clause 0001 match and an age below 18 both lead to the 05 code.
                    // The age test is reached only when that match is absent.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "B", "X");
                }
                else if (n_check_id < 18)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "B", "X");
                }
                else if (c_sang_exists_004 == 'Y')
                {
                    // When clause 0004 is found, the task gets a message instead of a code, so the
                    // 600 test below never runs for it.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                else if (sTask.sItem.fDdMqtyExecFreq * nComp > 600.0)
                {
                    // For example, ingredient 480403ACH weighs 300, and a daily amount of 2.5
                    // makes 750 > 600, which gives 08. With 480401ACH the same amount gives 187.5
                    // and nothing.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "08", "B", "X");
                }


                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// A single clause 0001 lookup per spec group decides the result. Without a match, each
        /// task gets the CONST_STR_PREC_01 code. With a match, a daily amount times the
        /// per-ingredient weight above 200 sends a message with mode "N" and flag '1'.
        /// </summary>
        private int tr_expert_check_1401250001(S_TASK[] sPrmTaskArr)
        {
            int n_mqty_comp = 0;      // 제형별 레퍼런스
            bool bIsCheckSpecKey = false;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            S_TASK sTask;

            int     i;

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    // The character result is turned into a bool, so anything other than 'Y'
                    // counts as no match.
                    bIsCheckSpecKey = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X") == 'Y';        // 일반계약정보 연령 체크
                }

                // Codes not listed get 0, and zero never exceeds 200.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "133201ATB": n_mqty_comp = 100; break;
                    case "133202ATB": n_mqty_comp = 50; break;
                    case "133201ACR": n_mqty_comp = 100; break;
                    case "133201ATR": n_mqty_comp = 200; break;
                    case "506100ATB": n_mqty_comp = 100; break;
                    default: n_mqty_comp = 0; break;
                }

                if (!bIsCheckSpecKey)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq * n_mqty_comp > 200.0)
                {
                    // For example, 133201ATR weighs 200, so a daily amount of 1.0 gives exactly
                    // 200 and no message, while 1.5 gives 300 and a message. 133202ATB needs an
                    // amount above 4.0.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Works like the previous check, but the weighted daily amount is tested against 16.0 and
        /// leads to 02. For example, 355501ATB weighs 8, so 2.5 gives 20 and code 02. 355503ATB
        /// weighs 4 and needs an amount above 4.0, and other ingredients never pass.
        /// </summary>
        private int tr_expert_check_1401260001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';
            int n_mqty_comp = 0;      // 제형별 레퍼런스

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            S_TASK sTask;

            int     i;

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");        // 일반계약정보 연령 체크
                }

                switch (sTask.sItem.cMainCompnCd)
                {
                    case "355501ATB": n_mqty_comp = 8; break;
                    case "355503ATB": n_mqty_comp = 4; break;
                    default: n_mqty_comp = 0; break;
                }

                if (c_sang_exists_001 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq * n_mqty_comp > 16.0)               // 승인 일단위 * 제형별 기준 > 16
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Keeps two mode "I" clause flags, one mode "B" flag and the tr_Expert_ge_clause_cls
        /// result per spec group. A clause result of '2' with neither 0001 nor 0002 found gives 02.
        /// Otherwise, neither found plus the mode "B" match gives CONST_STR_PREC_01. Every other
        /// task goes to the dosage test.
        /// </summary>
        private int tr_expert_check_1401290001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';
            char c_sang_exists_002 = 'N';
            char c_sang_exists_003 = 'N';

            double n_cnt_2= 0;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            S_TASK sTask;

            int     i;

            char cAgeCmp = 'N';

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");        // 일반계약정보 연령 체크
                    c_sang_exists_002 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");        // 특정내역코드 일치체크(성분)

                    // Clause 0001 is looked up twice, in modes "I" and "B", and only the mode "B"
                    // result goes into c_sang_exists_003.
                    c_sang_exists_003 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");        // 제약 체크

                    cAgeCmp = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                }

                if (cAgeCmp == '2' && c_sang_exists_001 != 'Y' && c_sang_exists_002 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (c_sang_exists_001 != 'Y' && c_sang_exists_002 != 'Y' && c_sang_exists_003 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // MidX takes the sixth character of the ingredient code. An unlisted character
                    // gives 0.
                    switch (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 6, 1))
                    {
                        case "1": n_cnt_2 = 10; break;
                        case "2": n_cnt_2 = 20; break;
                        case "3": n_cnt_2 = 40; break;
                        default: n_cnt_2 = 0; break;
                    }

                    // Only a task with clause 0001 found is tested. For example, a sixth character
                    // of "3" gives 40, and a daily amount of 1.5 makes 60 > 40, which sends the
                    // message. With "1" the amount must exceed 4.0.
                    if (c_sang_exists_001 == 'Y')
                    {
                        if (sTask.sItem.fDdMqtyExecFreq * n_cnt_2 > 40.0)
                        {
                            tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');     // 기준체크 2
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Keeps a limit and the tr_Expert_ge_inoutday value per spec group, and a second limit and
        /// a running count per admission sub-group. Codes "1" and "2" can lead to 03. Other tasks
        /// test the weighted daily amount against 8.0 or 32.0, depending on whether the first limit
        /// is zero.
        /// </summary>
        private int tr_expert_check_1401320001(S_TASK[] sPrmTaskArr)
        {
            int nInOutDays = 0;

            double dSunhaengMaxCnt_001 = 0.0;
            double dSunhaengMaxCnt_002 = 0.0;
            double n_cnt_2= 0;

            long l_real_qty= 0;

            S_TASK sTask;

            int     i;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */
            string c_adm_no_bf = "".PadRight(1);           /* 직전 외래입원구분코드 */
            bool bSpecChanged = false;

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    dSunhaengMaxCnt_001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");        // 수행기준 체크(입원)
                    nInOutDays = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);        /* 입외원일수 */
                    // Setting the flag forces the admission block below to run for the first task
                    // of each spec group, and that block clears it again.
                    bSpecChanged = true;
                }

                // The admission key is kept apart from the spec key. dSunhaengMaxCnt_002 is
                // refreshed when the spec group or the one-character admission code changes.
                if (bSpecChanged || TrFuncs.StrNCmp(sTask.sItem.cPrscAdmType, c_adm_no_bf, 1) != 0)
                {
                    bSpecChanged = false;
                    TrFuncs.StrNCpy(ref c_adm_no_bf, sTask.sItem.cPrscAdmType, 1);
                    l_real_qty = 0;

                    // The comparison is with the one-character string held in c_adm_no_bf after
                    // the copy above.
                    if (c_adm_no_bf == "1")
                    {
                        dSunhaengMaxCnt_002 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "T");        // 수행기준 체크(입원)
                    }
                    else
                    {
                        // For any other admission code, the second limit comes from
                        // tr_expert_precb_fetch. That call gets the whole array, the current index
                        // and the first eight characters of cMprscGrantNo, not the task alone.
                        dSunhaengMaxCnt_002 = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX( sTask.sItem.cMprscGrantNo, 1, 8));
                    }
                }

                // l_real_qty restarts when the spec group or the admission code changes.
                l_real_qty += sTask.sItem.lMdcnExecFreq;

                // For example, code "1" with a limit of 4, counts 3 then 2 and nInOutDays 8 gives
                // 7, then 9. Only the second task gets 03.
                if (c_adm_no_bf == "1" && l_real_qty + dSunhaengMaxCnt_002 > nInOutDays && dSunhaengMaxCnt_002 > 0.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (c_adm_no_bf == "2" && dSunhaengMaxCnt_002 > 0.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else
                {
                    // This weight test is reached by a code "1" task still within its day count, a
                    // code "2" task with no limit, and a task with any other code.
                    switch (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 6, 1))
                    {
                        case "2": n_cnt_2 = 24.0; break;
                        case "4": n_cnt_2 = 4; break;
                        case "5": n_cnt_2 = 8; break;
                        default: n_cnt_2 = 0; break;
                    }

                    // With no first limit the weighted amount must pass 8.0, otherwise 32.0. For
                    // example, a sixth character of "2" (weight 24) and a daily amount of 0.5 give
                    // 12, which passes 8.0 but not 32.0.
                    if (dSunhaengMaxCnt_001 == 0.0)
                    {
                        if (sTask.sItem.fDdMqtyExecFreq * n_cnt_2 > 8.0)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                    }
                    else
                    {
                        if (sTask.sItem.fDdMqtyExecFreq * n_cnt_2 > 32.0)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }

                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Keeps one limit in mode "T", the tr_Expert_ge_inoutday value and a running count per
        /// spec group. The day test and the dosage test run independently. A CONST_STR_PREC_01
        /// message is sent for every task walked, whatever the tests gave.
        /// </summary>
        private int tr_expert_check_1401340001(S_TASK[] sPrmTaskArr)
        {
            int nInOutDays = 0;

            double dSunhaengMaxCnt_001 = 0.0;
            double n_cnt_2 = 0;

            long l_real_qty = 0;

            S_TASK sTask;

            int     i;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    dSunhaengMaxCnt_001 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");        // 수행기준 체크
                    nInOutDays = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);        /* 입외원일수 */
                    l_real_qty = 0;
                }

                l_real_qty += sTask.sItem.lMdcnExecFreq;

                // For example, a limit of 2, nInOutDays 5 and counts 2 then 2 give 4, then 6. Only
                // the second task gets the 02 message.
                if(l_real_qty + dSunhaengMaxCnt_001 > nInOutDays && dSunhaengMaxCnt_001 > 0.0)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "X", '1');     // 기준체크 2
                }

                // Sixth characters other than "1" and "2" give 0.
                switch (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 6, 1))
                {
                    case "1": n_cnt_2 = 200.0; break;
                    case "2": n_cnt_2 = 400.0; break;
                    default: n_cnt_2 = 0; break;
                }

                // A sixth character of "2" weighs 400, so a daily amount of exactly 1.0 stays at
                // 400 and inserts nothing, while 1.5 gives 600. With "1" the amount must exceed
                // 2.0.
                if (sTask.sItem.fDdMqtyExecFreq * n_cnt_2 > 400.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                // This call sits outside every branch, so it runs once per task walked, after any
                // 02 message and any insert.
                tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');     // 기준체크 1

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Keeps one clause flag and a running count per spec group. Without the clause, each task
        /// gets CONST_STR_PREC_01. With the clause, a count above 3 gives 02. Every task then gets
        /// a message with mode "X" and flag '1'.
        /// </summary>
        private int tr_expert_check_1401350001(S_TASK[] sPrmTaskArr)
        {
            char c_sang_exists_001 = 'N';
            long l_real_qty = 0;

            S_TASK sTask;

            int     i;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");        // 일반계약정보 연령 체크
                    l_real_qty = 0;
                }

                // The running count restarts for each spec group. For example, counts of 2 and 2
                // give 4 on the second item, which leads to 02.
                l_real_qty += sTask.sItem.lMdcnExecFreq;

                if (c_sang_exists_001 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (l_real_qty > 3)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                // This message is unconditional and follows whichever insert, if any, the task
                // got.
                tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');     // 기준체크

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Keeps two clause flags per spec group and sets a multiplier per task from the ingredient
        /// code. With only clause 0001 found, the weighted daily amount is tested against 2.5 for
        /// 02. With clause 0002 found, it is tested against 5.0 for 03. With neither found, the
        /// task gets CONST_STR_PREC_01.
        /// </summary>
        private int tr_expert_check_1401360001(S_TASK[] sPrmTaskArr)
        {
            double dMulti = 0.0;
            
            char c_sang_exists_001 = 'N';
            char c_sang_exists_002 = 'N';

            S_TASK sTask;

            int     i;

            string c_drug_cls_no_bf = "".PadRight(5);           /* 직전 약품분류번호 */

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, c_drug_cls_no_bf, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref c_drug_cls_no_bf, sTask.sItem.cSpecSeqNo, 5);

                    c_sang_exists_001 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_sang_exists_002 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // An exact match on the nine characters 174401ATR fixes the multiplier at 1.0
                // before the sixth-character table is used, so this code does not take the "1"
                // entry of 1.5.
                if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "174401ATR", 9) == 0)
                {
                    dMulti = 1.0;
                }
                else
                {
                    // An unlisted sixth character gives 0.0.
                    switch (TrFuncs.MidX(sTask.sItem.cMainCompnCd, 6, 1))
                    {
                        case "1": dMulti = 1.5; break;
                        case "2": dMulti = 1; break;
                        case "3": dMulti = 2.5; break;
                        case "4": dMulti = 1.25; break;
                        default: dMulti = 0.0; break;
                    }
                }

                // For example, a sixth character of "3" (multiplier 2.5) and a daily amount of 1.2
                // give 3.0. That is above 2.5, so 02 when only clause 0001 is found, but not above
                // 5.0, so nothing when clause 0002 is found.
                if (c_sang_exists_001 == 'Y' && c_sang_exists_002 != 'Y' && sTask.sItem.fDdMqtyExecFreq * dMulti > 2.5)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (c_sang_exists_002 == 'Y' && sTask.sItem.fDdMqtyExecFreq * dMulti > 5.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (c_sang_exists_001 != 'Y' && c_sang_exists_002 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }

            // The result is 0 whatever was inserted or sent.
            return 0;
        }
    }
}
