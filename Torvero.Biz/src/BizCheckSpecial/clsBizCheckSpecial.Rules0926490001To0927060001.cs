
/*
 * Runs a family of rule checks over an array of S_TASK records, one tr_expert_check method per
 * rule. Each method sorts the array through tr_expert_process_sort when the shared flag cIsSort is
 * 'Y', then walks it from index 0 and stops at the end of the array or at the first record whose
 * rule number differs from the shared strRuleNum over ten characters. Records are grouped into
 * blocks by specification number, and in some methods also by grant number or rule number. At each
 * block start the method fetches diagnosis flags, performance counts, ages or stay lengths through
 * helper calls and keeps them in locals for the rest of the block. Each record is then tested
 * against those values and its own quantity and day counts, and a hit is written through
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg with a result code. Every method returns 0,
 * and two of them return early from a block-start test.
 */
namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial 
    {
        /*
         * [1년차 ]임부가 검사수행건수가 당해 진료수행건수의 <qrule> %% </qrule>를 
         * 초과들 경우 (임부나이:<a1>0926490-1개월
         * 3-5개월
         * 6-11개월5세이상<a1>)
         */
        int tr_expert_check_0926490001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i2;

            // a1 and nAge are computed once per specification block and reused for every following
            // record with the same five-character specification number; a2 starts as five spaces,
            // so the first record normally opens a block.
            char a1          = 'N';
            string a2        = "     ";
            int    nAge      = 0;
           
            i2 = 0;
            // An empty array throws at this first read, before anything else runs.
            hsTask = sPrmTaskArr[i2];

            // tr_expert_process_sort gets the shared count nTaskCnt by reference and is called
            // only when cIsSort is 'Y'; otherwise the array is used in the order given.
            if (cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i2 = 0;
            // Re-read after the sort so hsTask matches index 0 of the possibly reordered array.
            hsTask = sPrmTaskArr[i2];
            // Unlike the later methods, this loop tests the rule number before handling a record,
            // so even the first record must carry strRuleNum in its first ten characters to be
            // checked.
            while(true)
            {
                if (TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)!=0)
                {
                    break;
                }

                // A block starts when the first five characters of the specification number differ
                // from the copy held in a2.
                if (!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo,a2,5)==0))
                {
                    TrFuncs.StrNCpy(ref a2, hsTask.sItem.cSpecSeqNo, 5);

                    // The lookup key is MidX(cRuleNo, 1, 6) followed by "0001"; the returned flag
                    // decides the first branch below.
                    a1 = tr_expert_sang_exists_check(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    nAge = tr_Expert_gc_get_age(hsTask);
                }
                
                // At most one code is written per record: the flag test comes first, and the age
                // test applies only when the flag is not 'N'. For example, a flagged block with
                // nAge 7 writes 09264902 for each of its records, while nAge 5 writes nothing.
                if (a1=='N')
                {
                    tr_expert_jrnae_jojung_insert( hsTask, "09264901", "B", "X");
                }
                else if (nAge>5)
                {
                    tr_expert_jrnae_jojung_insert( hsTask, "09264902", "B", "X");
                }

                // Past the end of the array hsTask is replaced by a new S_TASK instead of an array
                // element, and the exit then depends on the rule-number comparison at the top of
                // the loop.
                i2 = i2 + 1;
               
                if (i2>=sPrmTaskArr.Length) 
                {
                    hsTask = new S_TASK();
                } 
                else 
                {
                    hsTask = sPrmTaskArr[i2];
                }
            }
         
            return 0;
        }

        /*
         * [1년차 ]혈액화학검사 중 1주일에 복수상병일때
                    ss-a : 최초(초진/재진/입원/퇴원)에 대하여 
                    ss-b : 상병별로 각각 3회이상 (주간,계속), 1회이상 (월간,단계)
                    대상예외 :    V5*%%
        */

        int tr_expert_check_0926560001(S_TASK[] sPrmTaskArr)
        {
            // a1 is the per-block flag, a3 counts the specification numbers met so far, a4 is the
            // threshold returned by tr_expert_week_chk and a8 sums quantity times days over every
            // record of the rule.
            char a1 = 'N';

            S_TASK hsTask;
            int    i1;

            string a2 = "     ";

            int a3 = 0;
            int a4 = 0;
            int[] a5, a6;
            string[] a7;

            double a8 = 0;

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            // Thirty-one slots are filled with zero and empty strings; a3 is used as the next free
            // slot in a7, which has a slot for every task.
            a5 = new int[31];
            a6 = new int[31];
            a7 = new string[System.Math.Max(31, sPrmTaskArr.Length)];

            for(int ii=0; ii<31; ii++)
            {
                a5[ii] = 0;
                a6[ii] = 0;

                a7[ii] = "";
            }

            // The do/while handles the first record before any rule-number test, then continues
            // while the next record's first ten rule-number characters equal strRuleNum.
            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a2, 5)==0))
                {
                    TrFuncs.StrNCpy(ref a2, hsTask.sItem.cSpecSeqNo, 5);

                    // Each new specification number is stored in a7 at index a3, which then
                    // advances; a7 therefore lists the block numbers in the order they are met.
                    TrFuncs.StrNCpy(ref a7[a3++], a2, 5);

                    a1 = tr_expert_sang_exists_check(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    // a6 carries the parameters for tr_expert_week_chk: element 0 is the number of
                    // entries now in a7 and element 1 is fixed at 3. With two blocks seen, a6
                    // starts {2, 3, 0, ...}.
                    a6[0] = a3;
                    a6[1] = 3;

                    a4 = tr_expert_week_chk(a7, a6);
                }

                // a8 is not reset at block starts, so it grows across all records of the rule; for
                // example 2 per day over 3 days gives 6, and a following record of 1 over 4 days
                // brings it to 10.
                a8 = a8 + (hsTask.sItem.fDdMqtyExecFreq * hsTask.sItem.lMdcnExecFreq);

                // Branch order matters: a flag other than 'Y' writes suffix 01; otherwise a8 above
                // the block threshold a4 writes 02; otherwise a8 above 9 writes 03. With a4 at 12
                // and a8 at 10, only the third branch fires.
                if(a1!='Y')
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if(a8 > a4)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "02", 
                                                  "B", "X");
                }
                else if(a8 >9)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "03", "B", "X");
                }

                i1 = i1 + 1;

                // Stopping at the array end avoids reading past the last element; otherwise the
                // next record is loaded and the while condition checks its rule number.
                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         * [1년차 ]요실금상병으로 연간 <qrule> %% </qrule>회 초과한 경우(내원(급여),비급여)
         * <a1>0926570-급여<a1> 
         * <a2>0926570-비급여상병+치과치료<a2>
         */
        int tr_expert_check_0926570001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            string a2 = "     ";

            // a1 and a3 hold the block's flag and the value from tr_Expert_gc_get_age; both are
            // refreshed only when the specification number changes.
            char a1 = 'N';
            int  a3 = 0;

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a2, 5)==0))
                {
                    TrFuncs.StrNCpy(ref a2, hsTask.sItem.cSpecSeqNo, 5);

                    a3 = tr_Expert_gc_get_age(hsTask);

                    // This check passes "O" as its third argument, where the two methods above
                    // pass "I".
                    a1 = tr_expert_sang_exists_check(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", "O", "X");
                }

                // A flagged record is written and nothing else is checked; only unflagged records
                // whose cDivCd begins with "U2233" over five characters produce a message.
                if(a1=='Y')
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if(TrFuncs.StrNCmp(hsTask.sItem.cDivCd,"U2233", 5)==0)
                {
                    // The value from tr_Expert_gc_get_age is compared with CONST_LEN_KWA_DENT to
                    // choose between the CONST_STR_PREC_01 suffix and "02"; both calls pass "N"
                    // and '1'.
                    if(a3 >= CONST_LEN_KWA_DENT)
                    {
                        tr_expert_jrnae_msg(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_msg(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "02", "N", '1');    
                    }
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         * [L0] 조현병 상병(진료-상병) --> 진료-수행
         * (F20*,F23*,F249) + (F250,F251,F259) + (F259) 
         */
        int tr_expert_check_0926590001(S_TASK[] sPrmTaskArr)
        {
            char a1 = 'N';

            S_TASK hsTask;
            int    i1;

            string a2 = "     ";

            double a3 = 0;

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a2, 5)==0))
                {
                    TrFuncs.StrNCpy(ref a2, hsTask.sItem.cSpecSeqNo, 5);

                    // Both lookups use the same key built from MidX(cRuleNo, 1, 6) and "0001"; the
                    // performance lookup passes "Y" as its last argument and its result is kept as
                    // a double in a3.
                    a1 = tr_expert_sang_exists_check(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0001", 
                                                     "I", "X");
                    
                    a3 = tr_expert_sunhaeng_exists(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0001", 
                                                   "X", "Y");
                }

                // Without the flag the record is written with suffix 01; with the flag but no
                // performance found, a message with the same suffix is issued instead, passing "X"
                // and '2'.
                if (a1!='Y')
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "01", 
                                                  "B", "X");
                }
                else if(a3==0)
                {
                    tr_expert_jrnae_msg(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "01", 
                                        "X", '2');
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [1년차 ]주사제 약품수행이 <a1>기간: 180일(인)±30일(외)<a1>-급여 초과      
         */
        int tr_expert_check_0926620001(S_TASK[] sPrmTaskArr)
        {
            char a1 = 'N';

            S_TASK hsTask;
            int    i1, i2;

            int    a2 = 0;       // 입퇴원간 기간

            // a3 is reset to 0 at every block start and not otherwise changed here, so the test
            // below compares the stay length a2 with a4 alone.
            long   a3 = 0;
            double a4 = 0;      // 수행회수

            string a5 = "     ";
            string a6 =  "             ";

            // i1 and i2 both start at 0 and read the same element; only i1 advances in the loop.
            i2 = i1 = 0;
            hsTask = sPrmTaskArr[i1];
            hsTask = sPrmTaskArr[i2];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i2 = i1 = 0;
            hsTask = sPrmTaskArr[i1];
            hsTask = sPrmTaskArr[i2];

            do
            {
                // A new block starts when either the specification number or the prescription
                // grant number changes; both are copied at the block start.
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a5, 5)==0) ||
                   !(TrFuncs.StrNCmp(hsTask.sItem.cMprscGrantNo, a6, 13)==0))
                {
                    a3 = 0;

                    TrFuncs.StrNCpy(ref a5, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a6, hsTask.sItem.cMprscGrantNo, 13);

                    a1 = tr_expert_sang_exists_check(hsTask, 
                                        TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0001", 
                                        "O", "X");
                    
                    // This lookup passes "T" rather than "Y" as its last argument; its result a4
                    // is compared as a count against the stay length.
                    a4 = tr_expert_sunhaeng_exists(hsTask, 
                                        TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0001", 
                                        "X", "T");

                    // The stay length comes from tr_Expert_ge_inoutday on the specification
                    // number, so it is the same for every grant number within one specification.
                    a2 = tr_Expert_ge_inoutday(hsTask.sItem.cSpecSeqNo);
                }

                // All three parts must hold: the flag is 'Y', a4 is positive and a2 is below a4 +
                // a3. For example a2 of 10 with a4 of 12 writes suffix 01 for every record of the
                // block, while a4 of 0 never writes.
                if((a1=='Y') && (a4>0 && (a2 < (a4+a3))))
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "01", 
                                                  "B", "X");
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [1년차 ]당뇨상병으로 4~5일간 투여 시 C9216600-급여 혈당검사 1회 초과 
         */
        int tr_expert_check_0926770001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            int    a1 = 0;       // a1: 입퇴원간 기간

            double a3 = 0;      // 검사수 행횟수
            double a4 = 0;      // 수행회수

            string a5 = "     ";
            // a6 holds ten characters of the rule number, so a change of sub-rule also opens a new
            // block even within the same specification.
            string a6 =  "          ";

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];
            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a5, 5)==0) ||
                   !(TrFuncs.StrNCmp(hsTask.cRuleNo, a6, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a5, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a6, hsTask.cRuleNo, 10);

                    // The per-block values are the stay length a1, the count a3 for item 0001 and
                    // the count a4 for item 0002, the last fetched with "T".
                    a1 = tr_Expert_ge_inoutday(hsTask.sItem.cSpecSeqNo);

                    a3 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0001", 
                                                   "X", "Y");

                    a4 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0002", 
                                                   "X", "T");                
                }

                // a4 grows by the record's day count only when the item 0002 lookup was positive,
                // so a zero lookup stays zero for the block. A lookup of 3 followed by a record of
                // 2 days gives 5 before the tests below run.
                if (a4>0)
                {
                    a4 = a4 + hsTask.sItem.lMdcnExecFreq;
                }
               
                // The branches are exclusive and checked in order: no item 0001 gives a message; a
                // daily quantity over 5 writes 01; a quantity of exactly 5 writes 02 only when a4
                // exceeds the stay length. With a4 at 5 and a1 at 4, a quantity of 5 writes 02,
                // while a quantity of 4 writes nothing.
                if (a3==0)
                {
                    tr_expert_jrnae_msg(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"01",
                                        "N", '2');
                }
                else if(hsTask.sItem.fDdMqtyExecFreq > 5)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"01", 
                                                    "B", "X");
                }
                else if(hsTask.sItem.fDdMqtyExecFreq == 5 && (a4 > a1))
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"02", 
                                                  "B", "X");
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [BOH]1년차L0이비인부→C이비인부 병합[B0]
         *  [MEMO] 비급여 비강세정법(Q8000444) : 질병별상이
         *  비급여 상인후부세정법(Q8001173) : 이비인후과가 아닌 경우 빠질 수 있음.
         *  Q8001173 - Q8000444 - Q8001160
         *
         *  [1년차 ]비후두염으로 요양기관 첫 방문 시 양악단순촬영통상(N2550100) 초과 
         */
        int tr_expert_check_0926870001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            string a1 = "     ";
            string a2 =  "          ";
            // a3 is replaced at each block start by tr_Expert_ge_get_from_end_date and compared as
            // text over eight characters, so the comparison below is lexical.
            string a3 = "19000101";
            bool bClauseSkip = false;

             i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if (!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo,a1,5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a2, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a1, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a2, hsTask.cRuleNo, 10);

                    // These early returns end the whole rule, not just the current record, so any
                    // later specification numbers in the group are left unchecked: stays over 30
                    // days or the excluded diagnosis found with option '4'. A clause class '2'
                    // specification is only skipped itself.
                    if(tr_Expert_ge_inoutday(hsTask.sItem.cSpecSeqNo) > 30) return 0;

                    // This call passes an extra argument '4'; a 'Y' result returns 0 at once.
                    if(tr_expert_sang_exists_check(hsTask, 
                                        TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", 
                                        "O", "X", '4')=='Y') return 0;

                    // bClauseSkip is set once per block and stays in force for every record of
                    // that block.
                    bClauseSkip = tr_Expert_ge_clause_cls(hsTask.sItem.cSpecSeqNo)=='2';

                    a3 = tr_Expert_ge_get_from_end_date(hsTask.sItem);
                }

                // A message is written for each record unless the block is skipped or the date
                // text sorts before the fixed eight-character value.
                if(!bClauseSkip && TrFuncs.StrNCmp(a3, "20130701", 8) >= 0)
                {
                    tr_expert_jrnae_msg(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "N", '1');
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [1년차 ]만성상부위장관계 질환 상병으로 10~18일간 투약 시 CEB2104 -급여 내시경검사시행 초과
         */
        int tr_expert_check_0926890001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            int  a1 = 0;
            char a2 = 'N';

            string a3 = "     ";
            string a4 = "          ";

            double a5 = 0;

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if (!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo,a3, 5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a4, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a3, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a4, hsTask.cRuleNo, 10);

                    a2 = tr_expert_sang_exists_check(hsTask, 
                                                     TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", 
                                                     "O", "X");

                    a5 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001",
                                                   "X", "Y");

                    // a1 holds the value from tr_Expert_gc_get_age for the block, alongside the
                    // flag a2 and the performance count a5.
                    a1 = tr_Expert_gc_get_age(hsTask);
                }
                
                // The tests run in a fixed order and at most one fires: a1 outside 5 to 18 writes
                // 02; quantity times days above 1 writes 03; a missing flag writes the
                // CONST_STR_PREC_01 suffix; the rest get message 09268901 when no performance was
                // found and 09268902 when some was. For example a1 of 10 with 1 per day for 2 days
                // gives 2 and writes 03.
                if(a1 < 5 || a1>18)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "02",
                                                  "B", "X");
                }
                else if(hsTask.sItem.fDdMqtyExecFreq * hsTask.sItem.lMdcnExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "03",
                                                  "B", "X");
                }
                else if(a2!='Y')
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                                  "B", "X");
                }
                else if(a5==0)
                {
                    // These two messages use fixed codes rather than the MidX prefix, so they stay
                    // the same whatever sub-rule the record carries.
                    tr_expert_jrnae_msg(hsTask, "09268901","X", '1');
                }
                else if(a5 > 0)
                {
                    tr_expert_jrnae_msg(hsTask, "09268902", "X", '1');
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [1년차 ]알레르기상병으로 내원 시 A4816601-급여 알레르기항원특이항체검사(혈청) 초과 
         */
        int tr_expert_check_0926900001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            // a1 is a running sum of day counts used by case 03 and reset with each block; a2 and
            // a3 are the block's diagnosis flag and performance count.
            long  a1 = 0;
            char a2 = 'N';
            double a3 = 0;

            string a4 = "     ";
            string a5 = "          ";

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];
            do
            {
                if (!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a4, 5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a5, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a4, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a5, hsTask.cRuleNo, 10);
                    a1 = 0;

                    a2 = tr_expert_sang_exists_check(hsTask, 
                                                     TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001",
                                                     "O", "X");

                    a3 = tr_expert_sunhaeng_exists(hsTask,
                                  TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // The switch is on the last two characters of the rule number, so each sub-rule
                // matches its own case label.
                switch (TrFuncs.RMidX(hsTask.cRuleNo, 1, 2))
                {
                    // Case CONST_STR_PREC_01 writes an adjustment only when the diagnosis flag is
                    // not 'Y'.
                    case CONST_STR_PREC_01:
                        {
                            if(a2!='Y')
                            {
                                tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                                              "B","X");
                            }
                            break;
                        }

                    case "02":
                        {
                            // Case 02 reports missing performance through a message carrying the
                            // CONST_STR_PREC_01 suffix, not "02".
                            if(a3==0)
                            {
                                tr_expert_jrnae_msg(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                                    "X", '1');
                            }
                            break;
                        }

                    case "03":
                        {
                            // a1 accumulates the day counts of the specification and is reset
                            // at each block start, so the second unit in the specification
                            // triggers the adjustment.
                            a1 += hsTask.sItem.lMdcnExecFreq;

                            // With day counts of 1 and then 1, the first record leaves a1 at 1 and
                            // the second reaches 2 and is written with suffix 02.
                            if(a1 > 1)
                            {
                                tr_expert_jrnae_jojung_insert( hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "02", 
                                                                "B", "X");
                            }
                            break;
                        }
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [9차ROC]전립선/방광소견별진찰[B2]  
         *  [1년차 ]폐결핵상병 내원(입원) 시 흉부단순촬영-입원(E00), 흉부단순촬영-외래(E01) 병행실시(2회) 초과
         */
        int tr_expert_check_0926950001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            double a1 = 0;
            double a2 = 0, a3 = 0;

            string a4 = "     ";
            string a5 = "          ";

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];
            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a4, 5)==0) ||
                   !(TrFuncs.StrNCmp(hsTask.cRuleNo, a5, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a4, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a5, hsTask.cRuleNo, 10);

                    // a1 restarts at 0 for each block, while a2 and a3 are the counts found for
                    // items 0001 and 0002.
                    a1 = 0;
                    a2 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0001", 
                                                   "X", "Y");

                    a3 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0002",
                                                   "X", "Y");
                }

                // The current record's quantity times days is added before the tests, so it counts
                // toward its own limit.
                a1 += hsTask.sItem.fDdMqtyExecFreq * hsTask.sItem.lMdcnExecFreq;

                // Neither item found writes the CONST_STR_PREC_01 suffix. When item 0001 was found
                // the limit is 2; only when it was not does item 0002 apply a limit of 1. For
                // example records of 1×2 then 1×1 give a1 of 2 and 3, so with item 0001 found only
                // the second is written with 02.
                if(a2==0 && a3==0)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, 
                                                  "B", "X");
                }
                else if(a2>0)
                {
                    if(a1 > 2)
                    {
                        tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                else if(a3>0 && a1 > 1)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "03", 
                                                  "B", "X");
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *   [1년차 ]COVID-19‘상병’(코드 Z1*%%)내원(입원) 시 JJ029코로나바이러스19(2019-NCOV)유전자증폭동정검사초과
         */
        int tr_expert_check_0926960001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            double a1 = 0;

            string a2 = "     ";
            string a3 =  "          ";

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo,a2, 5)==0) || 
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a3, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a2, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a3, hsTask.cRuleNo, 10);

                    // When tr_expert_special_fetch returns 'Y' for "MT002" and the pipe-separated
                    // list, the method returns at once, leaving every later record of the rule
                    // unchecked, later blocks included.
                    if (tr_expert_special_fetch(hsTask, "MT002", 
                                                 "V191|V192|V193", false)=='Y')
                    {
                        return 0;
                    }

                    a1 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+"0001", 
                                                   "X", "Y");
                }

                // Each record of a block with no performance found for item 0001 is written with
                // the CONST_STR_PREC_01 suffix.
                if(a1==0)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, 
                                                  "B", "X");
                }
                        
                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         * [JAS]유방점검 -> 유방초음파 (B, C)  
         * 이미징상병 유무(중증 절제대상자 외,분류코드 E01) + 실시간영상유도초음파(C2551, 연월간 무제한) 
         * [09269901] 모니터링 - 경고성 건강행위 금액(Q8000237) 시술용 거들(Q8000316)  초과 
         * [BOH161925]특수공제코드 겹치는 경우->[MEMO] 무릎(방향성)이 틀려서 OK
         */
        int tr_expert_check_0926990001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            char a1 = 'N';

            double a2 = 0;

            string a3 = "     ";
            string a4 =  "          ";

             i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];
            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a3, 5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a4, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a3, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a4, hsTask.cRuleNo, 10);

                    // a1 comes from tr_expert_ismonth_chunggu and a2 from the item 0001 lookup;
                    // both are fixed for the block.
                    a1 = tr_expert_ismonth_chunggu(hsTask);

                    a2 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", 
                                                   "X","Y");
                }

                // A message is issued only when a1 is 'N' and a2 is 0; either value alone
                // suppresses it.
                if (a1=='N' && a2==0)
                {
                    tr_expert_jrnae_msg(hsTask, TrFuncs.MidX(hsTask.cRuleNo, 1, 6)+CONST_STR_PREC_01, 
                                        "N", '2');
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         * [JAS]혈압측정(소아제외 10%이상)/문진/신체계측 최초 내원 시 -> 혈압측정 srul
         * 의료기관이용외래 신규혈압 5회초과
         */
        int tr_expert_check_0927000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            double a1 = 0;
            double a2 = 0;
            double a3 = 0;

            string a4 = "     ";
            string a5 =  "          ";

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if (!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a4, 5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a5, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a4, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a5, hsTask.cRuleNo, 10);

                    // Three counts, for items 0001, 0002 and 0003, are fetched once per block.
                    a1 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0001", 
                                                   "X", "Y");

                    a2 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0002", 
                                                   "X", "Y");

                    a3 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0003",
                                                   "X", "Y");
                }
                
                // Item 0003 found suppresses the check; otherwise a missing item 0001 or 0002 is
                // enough for message 09270001. For example counts 2, 0 and 0 give the message,
                // while 0, 0 and 1 do not.
                if(a3==0)
                {
                    if(a1==0 || a2 == 0)
                    {
                        tr_expert_jrnae_msg(hsTask, "09270001",
                                            "N", '2');
                    }
                }

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [JAS수출]고혈압상병 내원 -> E0630601 고지혈증환자 식이 교육 상담료
         */
        int tr_expert_check_0927010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            long a1           = 0;
            double a9 = 0;
            double a4 = 0;
           
            string a2 = "     ";
            string a3 =  "          ";

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a2, 5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a3, 10)==0))
                {
                    // a1 restarts at 0 for each block and then sums the day counts of its records.
                    a1 = 0;

                    TrFuncs.StrNCpy(ref a2, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a3, hsTask.cRuleNo, 10);

                    // The item key ends with the two characters from RMidX on the rule number, so
                    // each sub-rule looks up its own item; item 0003 is always fetched with "Y"
                    // into a4.
                    a9 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(hsTask.cRuleNo, 1, 2),
                                                   "X", "T");

                    a4 = tr_expert_sunhaeng_exists(hsTask, 
                                                   TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "0003",
                                                   "X", "Y");
                }

                // The day count is added before the test, so with a9 at 3 and records of 2 days
                // each, the second record brings a1 to 4 and gets message 09270101.
                a1 += hsTask.sItem.lMdcnExecFreq;

                if(TrFuncs.RMidX(hsTask.cRuleNo, 1, 2)==CONST_STR_PREC_01)
                {
                    if(a1 > a9)
                    {
                        tr_expert_jrnae_msg(hsTask, "09270101", "N", '2');
                    }
                }
                else
                {
                    // The other sub-rule needs all of: RMidX giving "02", no item found for its
                    // own key, cSpecClauseCd equal to "08" as a whole string, and no item 0003.
                    if(TrFuncs.RMidX(hsTask.cRuleNo, 1, 2)=="02" && a9==0 &&
                       hsTask.sItem.cSpecClauseCd=="08" && a4==0)
                    {
                        tr_expert_jrnae_msg(hsTask, "09270102", "N", '2');
                    }
                }
                 i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [JAS수출]고지혈증 상병(E78*) 내원 -> E0630401 혈청지질검사-총지질(D3831)
         */
        int tr_expert_check_0927040001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            long a1 = 0;
            int  a2 = 0;

            // aMonth holds the counts for items 0001 to 0013 at indexes 0 to 12; it is refilled at
            // each block start.
            double[] aMonth = new double[13];

            string a3 = "     ";
            string a4 =  "          ";

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a3, 5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a4, 10)==0))
                {
                    a1 = 0;

                    TrFuncs.StrNCpy(ref a3, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a4, hsTask.cRuleNo, 10);

                    // ii runs from 1 to 13 so that ii.ToString("00") yields the two-digit item
                    // suffix, stored one index lower.
                    for(int ii=1; ii<=aMonth.Length; ii++)
                    {
                        aMonth[ii-1] = tr_expert_sunhaeng_exists(hsTask, 
                                                                 TrFuncs.MidX(hsTask.cRuleNo, 1, 6) + "00" + ii.ToString("00"),
                                                                 "X", "T");
                    }
                }

                // Only the CONST_STR_PREC_01 sub-rule adds day counts to a1, which is reset at
                // each block start.
                if(TrFuncs.RMidX(hsTask.cRuleNo, 1, 2)==CONST_STR_PREC_01)
                {
                    a1 += hsTask.sItem.lMdcnExecFreq;

                    // Checks run in order: no item 0001 gives message 09270401; no item 0002
                    // writes 09270402; otherwise the found items among 0004 to 0013 are counted.
                    if(aMonth[0] == 0)
                    {
                        tr_expert_jrnae_msg(hsTask, "09270401", "N", '2');
                    }
                    else 
                    {
                        if(aMonth[1] == 0)
                        {
                            tr_expert_jrnae_jojung_insert(hsTask, "09270402", "B", "X");
                        }
                        else 
                        {
                            // a2 is reset for each record before the items present are counted.
                            a2 = 0;
                            for(int ii=3; ii<13; ii++)
                            {
                                if(aMonth[ii] > 0)
                                {
                                    a2++;
                                }
                            }

                            // None found writes 09270401; fewer found than the summed days writes
                            // 09270403. For example three of those items with a1 at 2 pass, while
                            // a1 reaching 4 writes 09270403.
                            if(a2==0)
                            {
                                tr_expert_jrnae_jojung_insert(hsTask, "09270401", "B", "X");
                            }
                            else if(a2 < a1)
                            {
                                tr_expert_jrnae_jojung_insert(hsTask, "09270403", "B", "X");
                            }
                        }
                    }
                }
                else 
                {
                    // Any other sub-rule writes 09270404 when item 0003 was found.
                    if(aMonth[2] > 0)
                    {
                        tr_expert_jrnae_jojung_insert(hsTask, "09270404", "B", "X");
                    }
                }
                   

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }

        /*
         *  [JAS수출]협심증 상병(I20*) 내원 -> E0660601 흉부X-선촬영(E0710)
         */
        int tr_expert_check_0927060001(S_TASK[] sPrmTaskArr)
        {
            S_TASK hsTask;
            int    i1;

            int    a1 = 0;
            string a2 = "     ";
            string a3 = "          ";

            // aExecFreq is zeroed below and refilled at each block start; index n holds the count
            // for item n+1 of the lookup.
            double [] aExecFreq = new double[7];

            double a9 = 0;

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            for(int ii=0; ii<aExecFreq.Length; ii++)
            {
                aExecFreq[ii] = 0;
            }

            if(cIsSort=='Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i1 = 0;
            hsTask = sPrmTaskArr[i1];

            do
            {
                if(!(TrFuncs.StrNCmp(hsTask.sItem.cSpecSeqNo, a2, 5)==0) ||
                    !(TrFuncs.StrNCmp(hsTask.cRuleNo, a3, 10)==0))
                {
                    TrFuncs.StrNCpy(ref a2, hsTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a3, hsTask.cRuleNo, 10);

                    // a9 sums quantity times days and a1 counts the items found; both restart per
                    // block.
                    a9 = 0;
                    a1 = 0;

                    // Seven items 0927070001 to 0927070007 are looked up; each one found adds to
                    // a1, which restarts per block.
                    for(int ii=1; ii <= aExecFreq.Length; ii++)
                    {
                        aExecFreq[ii-1] = tr_expert_sunhaeng_exists(hsTask, 
                                                                    "092707000" + ii.ToString(),
                                                                    "X", "Y");

                        if(aExecFreq[ii-1] > 0)
                        {
                            a1++;
                        }
                    }
                }

                // The record's own quantity times days is added before comparing: with 3 items
                // found and a first record of 1 per day for 2 days, a1 of 3 exceeds a9 of 2 and
                // 09270603 is written; a second record of 1×1 brings a9 to 3 and passes.
                a9 += hsTask.sItem.fDdMqtyExecFreq * hsTask.sItem.lMdcnExecFreq;

                // This test precedes the sub-rule tests, so a record written here gets no other
                // code.
                if(a1 > a9)
                {
                    tr_expert_jrnae_jojung_insert(hsTask, "09270603", "B", "X");
                }
                else if(TrFuncs.RMidX(hsTask.cRuleNo, 1, 2)==CONST_STR_PREC_01)
                {
                    // For the CONST_STR_PREC_01 sub-rule: none of items 1 to 4 writes 09270601;
                    // any of items 1 to 3 without item 7 writes 09270604; item 4 without item 7
                    // writes 09270605.
                    if (aExecFreq[0]==0 && aExecFreq[1]==0 && 
                        aExecFreq[2]==0 && aExecFreq[3]==0)
                    {
                        tr_expert_jrnae_jojung_insert(hsTask, "09270601", "B", "X");
                    }
                    else if((aExecFreq[0] > 0 || aExecFreq[1]> 0 || 
                             aExecFreq[2] > 0 ) && aExecFreq[6] == 0)
                    {
                        tr_expert_jrnae_jojung_insert(hsTask, 
                                                      "09270604", "B", "X");    
                    }
                    else if(aExecFreq[3] > 0 && aExecFreq[6] == 0)
                    {
                        tr_expert_jrnae_jojung_insert(hsTask, 
                                                      "09270605", "B", "X");    
                    }
                }
                else if(aExecFreq[0]==0 && aExecFreq[1]==0 && aExecFreq[2]==0 &&
                        aExecFreq[3]==0 && aExecFreq[4]==0 && aExecFreq[5]==0)
                {
                    // Any other sub-rule writes 09270605 when none of items 1 to 6 was found; item
                    // 7 plays no part here.
                    tr_expert_jrnae_jojung_insert(hsTask, "09270605",
                                                  "B", "X");    
                }
               

                i1 = i1 + 1;

                if(i1 >= sPrmTaskArr.Length)
                {
                    break;
                }
                else 
                {
                    hsTask = sPrmTaskArr[i1];
                }
            }
            while(TrFuncs.StrNCmp(hsTask.cRuleNo, strRuleNum, 10)==0);

            return 0;
        }
    }
}
