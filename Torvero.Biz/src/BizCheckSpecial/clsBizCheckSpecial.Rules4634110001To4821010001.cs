/*
 * Rule checks for special-review codes. Each private method reads the task array from element 0
 * for as long as consecutive tasks carry the rule number in strRuleNum. When cIsSort is 'Y', each
 * one first sorts the array in place through tr_expert_process_sort and then reads element 0
 * again. Most methods cache their diagnosis and prior-treatment lookups and refresh them only when
 * the five-character specification sequence or the ten-character rule number changes, so later
 * rows of the same group reuse the earlier answers. Tasks are routed to
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg under a key that is usually the rule
 * number's first six characters plus a suffix, and every method returns 0.
 */
using System;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region 4634110001. 노인에 악성종양치료(항암치료):HM759/HM898
        //노인에 악성종양치료(항암치료):HM759/HM898
        //  46341100:노인악성종양항암
        private int tr_expert_check_4634110001(S_TASK[] sPrmTaskArr)
        {
            // Built once from the first task's rule number, before any sort. The same key is then
            // passed for every task the loop handles.
            string cNowJrnaeKey;
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            char cIsSang2 = 'N';
            int i, j;
            S_TASK sTask, wk_sTask;

            // Five and ten blank characters, so the change test below fires on the first task
            // unless that task's own keys are blank too.
            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            cNowJrnaeKey = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            // The sort runs in place on the shared array, with nTaskCnt passed by reference. The
            // element-0 read below must come after it so that sTask matches the reordered array.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            do
            {
                // The two diagnosis lookups are repeated only when a task starts a new
                // specification sequence or rule number. Tasks in the same run reuse the cached
                // flags.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    // Lookup keys concatenate the rule prefix and a four-digit suffix. For rule
                    // number 4634110001 the prefix is 463411, giving 4634110001 and 4634110002.
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }
                // When neither diagnosis lookup answers 'Y', the task goes to the insert call with
                // the key fixed before the loop. When either answers 'Y', nothing is recorded for
                // this task.
                if (cIsSang1 != 'Y' && cIsSang2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, cNowJrnaeKey, "B", "X");
                }
                // The do-while always handles element 0, then stops at the end of the array or at
                // the first task whose ten-character rule number differs from strRuleNum. Only a
                // leading run of matching tasks is therefore examined.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4636000001. 노인틀니:RJ998
        //노인틀니:RJ998
        //  46360000:노인틀니산정
        private int tr_expert_check_4636000001(S_TASK[] sPrmTaskArr)
        {
            // Same walk as the rule above, but the second condition comes from a special fetch
            // rather than a second diagnosis lookup.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            char cIsSang2 = 'N';
            int i, j;
            S_TASK sTask, wk_sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            
            do
            {
                //- 상병의 조회
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    // The lookup key is the six-character prefix, then "00", then the two
                    // characters that RMidX takes from the trimmed rule number. The key therefore
                    // follows the rule number's own tail instead of a fixed suffix.
                    cIsSang1 = tr_expert_sang_exists_check(sTask, 
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                    // The special fetch gets a code and a pipe-separated list of values and
                    // returns a flag compared against 'Y'. Its result counts as a second way for
                    // the task to pass.
                    cIsSang2 = tr_expert_special_fetch(sTask,
                        "MT002",
                        "V005|V013|V015|V084|V087",
                        false);
                }
                // The task is recorded under the prefix plus CONST_STR_PREC_01 only when neither
                // the diagnosis lookup nor the special fetch answered 'Y'.
                if (cIsSang1 != 'Y' && cIsSang2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }

                
                // Same end-of-array and rule-number stop as the other rules.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            
            return 0;
        }

        #endregion

        #region 4639000001. 악성종양치료(항암치료):HM759/HM898
        //악성종양치료(항암치료):HM759/HM898
        //  46390000:악성종양항암
        private int tr_expert_check_4639000001(S_TASK[] sPrmTaskArr)
        {
            // Four diagnosis flags, a prior-treatment count, and the patient age make up this
            // rule's cached inputs. All of them are refreshed together per specification sequence
            // and rule number.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            char cIsSang2 = 'N';
            char cIsSang3 = 'N';
            char cIsSang4 = 'N';
            double dItemHwetu = 0;
            int nAge = 0;
            int i;
            S_TASK sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = 0;
            sTask = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    //N5-09.나이체크
                    nAge = tr_Expert_gc_get_age(sTask);
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cIsSang3 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    // The fourth flag uses suffix 0005, not 0004. Suffix 0004 is used only to
                    // narrow the third flag.
                    cIsSang4 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005", "I", "X");
                    // If tr_expert_sunhaeng_exists yields 0, tr_expert_precb_fetch is tried as a
                    // fallback. The fallback gets the whole array, the current index, and the
                    // first eight characters of cMprscGrantNo.
                    dItemHwetu = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    if(dItemHwetu == 0)
                        dItemHwetu = tr_expert_precb_fetch(sPrmTaskArr, i,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y",
                        TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, 8));
                    // The third flag is replaced by the 0004 lookup only when the 0003 lookup
                    // answered 'Y'. As a result, cIsSang3 can end 'Y' only if both lookups return
                    // 'Y'.
                    if (cIsSang3 == 'Y')
                    {
                        cIsSang3 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                    }
                }
                // The branches are tried in order and the first match wins. No diagnosis flag
                // gives the 01-type insert. A positive prior count gives suffix 02. An age under
                // 18 gives suffix 03. Otherwise a message is produced, unless the clause code is
                // "U".
                if (cIsSang1 != 'Y' && cIsSang2 != 'Y' && cIsSang3 != 'Y' && cIsSang4 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }//수술항목일 경우
                else if (dItemHwetu > 0)
                {
                    // Reached only when at least one diagnosis flag is 'Y'. The positive
                    // prior-treatment count makes this branch take precedence over the age test.
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }//N5-09.나이체크 >18보다 작은 경우 
                else if (nAge < 18)
                {
                    // An age of 17 lands here, and an age of 18 falls through to the clause-code
                    // test.
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03",
                        "B", "X");
                }
                else if (sTask.sItem.cSpecClauseCd.Trim() != "U")
                {//U:원내처방등
                    //- 실제 주상병에 C코드나 D46,47코드가 포함되어 있는데 N5-10. 질병# 수진주상병, 수진부상병에 없는 경우 체크개소로 출력
                    if (cIsSang1 != 'Y' && cIsSang2 != 'Y' && (cIsSang3 == 'Y' || cIsSang4 == 'Y'))
                    {
                        // Message suffix 02 is used when neither of the first two diagnosis
                        // lookups matched but the narrowed third flag or the 0005 flag did. Every
                        // other case that reaches this point gets the CONST_STR_PREC_01 message.
                        tr_expert_jrnae_msg(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "N", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_msg(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "N", '1');
                    }
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4639010001. 악성종양치료(항암치료):HM829/HM930
        //악성종양치료(항암치료):HM829/HM930
        //  46390100:악성종양항암
        private int tr_expert_check_4639010001(S_TASK[] sPrmTaskArr)
        {
            // Three diagnosis flags and one prior-treatment count. Unlike the previous rule, there
            // is no age check.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            char cIsSang2 = 'N';
            char cIsSang3 = 'N';
            double dItemHwetu = 0;
            int i, j;
            S_TASK sTask, wk_sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    // Here the third flag is the 0004 lookup, and the 0003 lookup narrows the
                    // second flag instead.
                    cIsSang3 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                    // Same prior-treatment lookup and tr_expert_precb_fetch fallback as in rule
                    // 4639000001.
                    dItemHwetu = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    if (dItemHwetu == 0)
                        dItemHwetu = tr_expert_precb_fetch(sPrmTaskArr, i,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y",
                        TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, 8));
                    // After this step, cIsSang2 is 'Y' only if both the 0002 and 0003 lookups
                    // answered 'Y'.
                    if (cIsSang2 == 'Y')
                    {
                        cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    }
                }

                // With no diagnosis flag set, the task is recorded under the PREC_01 key whatever
                // its clause code. The prior-treatment and message branches run only for clause
                // codes other than "U".
                if ((cIsSang1 != 'Y' && cIsSang2 != 'Y') &&
                    (cIsSang3 != 'Y'))
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else if (sTask.sItem.cSpecClauseCd.Trim() != "U")
                {//U:원내처방등
                    // A positive prior count gives the 02 insert. Otherwise a message is raised
                    // only when the first diagnosis is missing and the narrowed second flag or the
                    // 0004 flag is present.
                    if (dItemHwetu > 0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask,
                            TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                            "B", "X");
                    }
                    else if (cIsSang1 != 'Y')
                    {
                        if (cIsSang2 == 'Y' || cIsSang3 == 'Y')
                        {
                            tr_expert_jrnae_msg(sTask,
                                TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                "N", '1');
                        }
                    }
                }
                
                // Advance to the next task. Stop at the end of the array or at the first rule
                // number that differs.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4639040001. 노인 악성종양치료(항암치료):HM759/HM898
        //노인 악성종양치료(항암치료):HM759/HM898
        //  46390400:노인악성종양항암
        private int tr_expert_check_4639040001(S_TASK[] sPrmTaskArr)
        {
            // Diagnosis setup matches rule 4639010001, with an age check added and no
            // prior-treatment count.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            char cIsSang2 = 'N';
            char cIsSang3 = 'N';
            int nAge = 0;
            int i, j;
            S_TASK sTask, wk_sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);
            nAge = 0;

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cIsSang3 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                    // As in the previous rule, the second flag is narrowed by the 0003 lookup, so
                    // it stays 'Y' only when both lookups match.
                    if (cIsSang2 == 'Y')
                    {
                        cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    }

                    // The age is read only when a new group starts. Later tasks in the group reuse
                    // it.
                    nAge = tr_Expert_gc_get_age(sTask);//N5-09.나이체크
                }
                
                // This test reads the cached cRuleNo, which always equals the task's rule number
                // after the refresh above. It runs before any diagnosis test. A rule number ending
                // in "02" with an age under 12 is recorded under suffix 02 whatever the diagnosis
                // flags say.
                if (TrFuncs.RMidX(cRuleNo, 1, 2) == "02" && nAge < 12)
                {
                    //N5-09.나이체크
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }
                else if ((cIsSang1 != 'Y' && cIsSang2 != 'Y') &&
                         (cIsSang3 != 'Y'))
                {
                    // No diagnosis flag set: the task is recorded under the PREC_01 key.
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                //U:원내처방등 
                else if (sTask.sItem.cSpecClauseCd.Trim() != "U" && cIsSang1 != 'Y')
                {
                    // Reached only for a clause code other than "U" with the first diagnosis
                    // missing. A message is raised only when the narrowed second flag or the third
                    // flag is 'Y'. Otherwise nothing is recorded.
                    if (cIsSang2 == 'Y' || cIsSang3 == 'Y')
                    {
                        tr_expert_jrnae_msg(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "N", '1');
                    }
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4639050001. 악성종양치료(항암치료):항암2/항암3
        //악성종양치료(항암치료):항암2/항암3
        //  46390500:악성종양항암
        private int tr_expert_check_4639050001(S_TASK[] sPrmTaskArr)
        {
            // Three diagnosis flags and no age or prior-treatment input.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            char cIsSang2 = 'N';
            char cIsSang3 = 'N';
            int i;
            S_TASK sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = 0;
            sTask = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    // The third flag and the narrowing of the second flag use the same 0003
                    // suffix. cIsSang2 therefore ends 'Y' only when both the 0002 and 0003 lookups
                    // match.
                    cIsSang3 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    if (cIsSang2 == 'Y')
                    {
                        cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    }
                }
                // Every task gets exactly one outcome. Either it is inserted under the PREC_01 key
                // because no flag is set, or it is sent to one of the two messages below.
                if ((cIsSang1 != 'Y') && cIsSang2 != 'Y' && cIsSang3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else
                {//원내처방등 제외하고 행위명세서, 특정내역에 청구된 경우는 체크개소로 출력 
                 //U:원내처방등       
                    if (sTask.sItem.cSpecClauseCd.Trim() != "U" && cIsSang1 != 'Y' &&
                        (cIsSang2 == 'Y' || cIsSang3 == 'Y'))
                    {
                        // Suffix 02 is chosen when the clause code is not "U", the first diagnosis
                        // is missing, and the second or third flag is set. For example, flags N,
                        // Y, Y with clause "S" pick suffix 02, while flags Y, N, N pick the
                        // PREC_01 message.
                        tr_expert_jrnae_msg(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "N", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_msg(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "N", '1');
                    }
                }
                // Same walk termination as the other rules.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        #endregion
        

        #region 4639030001. 악성종양치료(항암치료):HM829/HM930
        //악성종양치료(항암치료):HM829/HM930
        //  46390300:악성종양항암
        private int tr_expert_check_4639030001(S_TASK[] sPrmTaskArr)
        {
            // This rule has just one diagnosis flag and the age.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';            
            int nAge = 0;
            int i, j;
            S_TASK sTask, wk_sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);
            nAge = 0;

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    //N5-09.나이체크                    
                    nAge = tr_Expert_gc_get_age(sTask);                    
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");                   
                }

                // With no diagnosis, the task gets the PREC_01 insert. With the diagnosis present
                // and an age under 18, it gets the 02 insert. Adults with the diagnosis produce no
                // record.
                if (cIsSang1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }//N5-09.나이체크>18보다 작은 경우
                else if (nAge < 18)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }


                // Advance to the next task. Stop at the end of the array or on a rule-number
                // change.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4639060001. 암이 의심되는 경우의 검사:HM090~HM215
        //암이 의심되는 경우의 검사:HM090~HM215
        //  46390600:암의심검사
        private int tr_expert_check_4639060001(S_TASK[] sPrmTaskArr)
        {
            // Two diagnosis flags and a prior-treatment count, with the same tr_expert_precb_fetch
            // fallback as the earlier cancer rules.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            char cIsSang2 = 'N';
            double dItemHwetu = 0;
            int i, j;
            S_TASK sTask, wk_sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);
            
            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsSang2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    dItemHwetu = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    if (dItemHwetu == 0)
                        dItemHwetu = tr_expert_precb_fetch(sPrmTaskArr, i,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y",
                        TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, 8));
                }

                // The 02 insert requires the first diagnosis specifically, plus a positive prior
                // count. A task whose only matching diagnosis is the second one produces no
                // record.
                if (cIsSang1 != 'Y' && cIsSang2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else if (cIsSang1 == 'Y' && dItemHwetu > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }
                // Same end-of-array and rule-number stop.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4639080001. 노인 암이 의심되는 경우:  경과중 악성 이상소견, 진단하지 못한 신생물, tumor marker 검사 등(통상 3개월 1회 소견 기록 필요)
        //노인 암이 의심되는 경우:  
        //경과중 악성 이상소견, 진단하지 못한 신생물, tumor marker 검사 등(통상 3개월 1회 소견 기록 필요)
        //  46390800:노인 암의심검사
        private int tr_expert_check_4639080001(S_TASK[] sPrmTaskArr)
        {
            // Along with age and a prior count, this rule keeps a running total of execution
            // frequency and a cycle limit. The running total is reset whenever a new group starts.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';            
            int nAge = 0;
            int i, j;
            S_TASK sTask, wk_sTask;
            double dItemHwetu = 0;
            long lItemAccFreq = 0;
            int nCycle = 0;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);
            nAge = 0;

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sTask = sPrmTaskArr[i];
            wk_sTask = sPrmTaskArr[j];
            
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    nAge = tr_Expert_gc_get_age(sTask);
                    // The cycle limit comes from tr_Expert_ge_inoutday for the task's
                    // specification sequence and is compared against the running total below.
                    nCycle = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                    // The reset has to happen inside the refresh block so that frequencies from
                    // one specification sequence or rule number never carry into the next.
                    lItemAccFreq = 0;
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // No precb fallback here, so the prior count comes only from
                    // tr_expert_sunhaeng_exists.
                    dItemHwetu = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                // The running total is added to before the tests, so it includes the current task.
                // Three tasks with frequency 1 give totals of 1, 2 and 3.
                lItemAccFreq += sTask.sItem.lMdcnExecFreq;
                if (cIsSang1 != 'Y')
                {
                    // This rule uses fixed full keys instead of building them from the rule
                    // number's prefix.
                    tr_expert_jrnae_jojung_insert(sTask,
                        "46390801",
                        "B", "X");
                }
                else if (nAge < 18)
                {
                    // Reached only when the diagnosis is present. An age under 18 takes precedence
                    // over the cycle test.
                    tr_expert_jrnae_jojung_insert(sTask,
                        "46390802",
                        "B", "X");
                }//처방수량 기존수량 + 횟수 > 주기
                else if (lItemAccFreq + dItemHwetu > nCycle && dItemHwetu > 0)
                {
                    // Fires when the running total plus the prior count exceeds the cycle and the
                    // prior count is positive. For example, a total of 2 with a prior count of 2
                    // against a cycle of 3 gives 4 > 3, so 46390803 is inserted. With a prior
                    // count of 0 the test never fires.
                    tr_expert_jrnae_jojung_insert(sTask,
                        "46390803",
                        "B", "X");
                }
                else
                {
                    // Every task with the diagnosis that passes the age and cycle tests gets this
                    // message. So each task in the group ends with either an insert or this
                    // message.
                    tr_expert_jrnae_msg(sTask,
                    "46390801",
                    "N", '1');
                }


                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4721000001. 임플란트:RA706/RA756
        //특정보철료 - 지지조직이식술(임플란트)
        //  47210000:임플란트
        private int tr_expert_check_4721000001(S_TASK[] sPrmTaskArr)
        {
            // Only the specification sequence is tracked here, and no lookups are cached. The test
            // below depends entirely on the current task.
            string cSpecSeqNo;
            int i;
            S_TASK sTask;

            cSpecSeqNo = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                // The tracked sequence is copied but not used by the test that follows.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                }

                // The product of unit cost and dHwetu is compared against 4. Cost 1 with dHwetu 5
                // gives 5 and is inserted, while cost 2 with dHwetu 2 gives exactly 4 and is not.
                if (sTask.sItem.fUnCost * sTask.sItem.dHwetu > 4)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }

                // Advance to the next task. Stop at the end of the array or at the first different
                // rule number.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4721010001. 인모임플란트
        //인모임플란트
        //  47210100:인모임플란트
        private int tr_expert_check_4721010001(S_TASK[] sPrmTaskArr)
        {
            string cSpecSeqNo, cRuleNo;
            // The prior count and the running total are both kept as doubles. The running total
            // sums each task's execution frequency within the current group.
            double dItemHwetu = 0;
            double dItemAccHwetu = 0;
            int i;
            S_TASK sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = 0;
            sTask = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    // The running total is reset whenever a new specification sequence or rule
                    // number starts. The prior lookup passes "T" as its last argument, unlike the
                    // "Y" used elsewhere.
                    dItemAccHwetu = 0;
                    dItemHwetu = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");
                }

                // The current task's frequency is added before comparing. With a prior count of 2
                // and three tasks of frequency 1, only the third task (total 3 > 2) gets the 02
                // insert.
                dItemAccHwetu += sTask.sItem.lMdcnExecFreq;
                // A prior count of 0 sends every task in the group to the PREC_01 insert, and the
                // running total is then ignored.
                if (dItemHwetu == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else if (dItemAccHwetu > dItemHwetu)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }

                // Same walk termination as the other rules.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4821000001. 근관충전 및 근관치료을 포함한 MTA제제, 백금합금관 및 상아질복조재 치료:RD390/RD660
        //근관충전 및 근관치료을 포함한 MTA제제, 백금합금관 및 상아질복조재 치료:RD390/RD660
        //  48210000:MTA근관치료
        private int tr_expert_check_4821000001(S_TASK[] sPrmTaskArr)
        {
            // Six prior-treatment counts keyed 0001 to 0006, plus one diagnosis flag. nFreq is
            // declared once outside the loop and keeps its value between tasks.
            string cSpecSeqNo, cRuleNo;
            char cIsSang1 = 'N';
            int nFreq = 0;
            double dItemHwetu1 = 0;
            double dItemHwetu2 = 0;
            double dItemHwetu3 = 0;
            double dItemHwetu4 = 0;
            double dItemHwetu5 = 0;
            double dItemHwetu6 = 0;
            int i;
            S_TASK sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = 0;
            sTask = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);
                    // All seven lookups are refreshed together per specification sequence and rule
                    // number.
                    cIsSang1 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dItemHwetu1 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dItemHwetu2 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    dItemHwetu3 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "Y");
                    dItemHwetu4 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "X", "Y");
                    dItemHwetu5 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005", "X", "Y");
                    dItemHwetu6 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0006", "X", "Y");
                }

                // This message check is independent of the insert chain further down, so one task
                // can get both a message and an insert.
                if (dItemHwetu1 <= 0 && dItemHwetu4 <= 0 &&
                    (dItemHwetu2 <= 0 || dItemHwetu3 <= 0))
                {
                    // Inside the outer test, this narrows things further: counts 1 through 4 must
                    // all be exactly zero before the dosage check runs.
                    if (dItemHwetu1 == 0 && dItemHwetu2 == 0 &&
                        dItemHwetu3 == 0 && dItemHwetu4 == 0)
                    {
                        // Each listed main component code sets a multiplier. A code not in the
                        // list leaves nFreq as it was, which is either 0 or the value from an
                        // earlier task in this call.
                        switch (sTask.sItem.cMainCompnCd.Trim())
                        {
                            case "158302BIJ":
                                nFreq = 2;
                                break;
                            case "158303BIJ":
                                nFreq = 10;
                                break;
                            case "158301BIJ":
                                nFreq = CONST_LEN_KWA_DENT;
                                break;
                            case "158304BIJ":
                                nFreq = 1;
                                break;
                            case "158311BIJ":
                                nFreq = 30;
                                break;
                        }
                        // The multiplier times fDdMqtyExecFreq is compared against 8. Code
                        // 158303BIJ (multiplier 10) with a daily frequency of 1 gives 10 > 8 and
                        // raises the PREC_01 message, while code 158302BIJ (multiplier 2) needs a
                        // daily frequency above 4.
                        if (nFreq * sTask.sItem.fDdMqtyExecFreq > 8)
                        {
                            tr_expert_jrnae_msg(sTask,
                                TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                "N", '1');
                        }
                    }
                }

                // This test checks cIsSang1 against 'N', not against anything other than 'Y'. It
                // fires only when that flag is 'N' and all six prior counts add up to zero, giving
                // the 02 insert.
                if (cIsSang1 == 'N' &&
                    dItemHwetu1 + dItemHwetu2 + dItemHwetu3 + dItemHwetu4 + dItemHwetu5 + dItemHwetu6 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }
                else if (dItemHwetu2 > 0 && dItemHwetu3 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else if (dItemHwetu1 + dItemHwetu2 + dItemHwetu3 + dItemHwetu4 + dItemHwetu5 == 0 &&
                         dItemHwetu6 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03",
                        "B", "X");
                }

                // Advance to the next task. Stop at the end of the array or at the first different
                // rule number.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region 4821010001. 치근단분리절제술 및 과절치 기타치식
        //치근단분리절제술 및 과절치 기타치식
        //  48210100:치근단분리절제술 및 과절치 기타치식
        private int tr_expert_check_4821010001(S_TASK[] sPrmTaskArr)
        {
            string cSpecSeqNo, cRuleNo;
            // Two prior-treatment counts make up this rule's only cached inputs.
            double dItemHwetu = 0;
            double dItemHwetu2 = 0;
            int i;
            S_TASK sTask;

            cSpecSeqNo = "".PadRight(5);
            cRuleNo = "".PadRight(10);

            i = 0;
            sTask = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNo, sTask.cRuleNo, 10);                    
                    dItemHwetu = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dItemHwetu2 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                }

                // With both counts zero, the task gets the PREC_01 insert whatever its clause
                // code.
                if (dItemHwetu == 0 && dItemHwetu2 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else if (dItemHwetu == 0 && dItemHwetu2 > 0 &&
                         sTask.sItem.cSpecClauseCd.Trim() != "U")
                {//U:원내처방등        
                    tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }

                // Same end-of-array and rule-number stop as the other rules.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

    }
}
