/*
 * Applies a set of prescription-line checks, one method per rule number. Each method walks the
 * task array from index 0 through the contiguous run whose cRuleNo matches strRuleNum in its first
 * ten characters. When cIsSort is 'Y', the array is first reordered by tr_expert_process_sort and
 * s_Task is reloaded from element 0. Whenever the five-character cSpecSeqNo changes, a method
 * refreshes its per-claim facts through lookup helpers such as tr_expert_sang_exists_check,
 * tr_expert_sunhaeng_exists, tr_expert_special_fetch or the age and sex getters, and clears any
 * running totals it keeps. Each line is then tested against fixed thresholds, and a hit is
 * recorded through tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg under a rule number built
 * from MidX(cRuleNo, 1, 6) plus a suffix; every method returns 0, so outcomes are carried by those
 * recording calls.
 */
namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        // BR 원칙 점검
        int tr_expert_check_4333030001(S_TASK[] sPrmTaskArr)
        {
            // Flags the lines of each claim from three inputs: which of three related items the
            // claim holds, a daily amount weighted by a code-dependent unit, and a running total
            // of execution counts. The three flags are filled once per claim and keep their values
            // for every later line of the same claim.
            char cYN1 = 'N', cYN2 = 'N', cYN3 = 'N';
            S_TASK s_Task;
            int nCnt;
            double dUnitY = 0.0;
            double dSum = 0.0;
            // Starts as five blanks, so the first task normally differs from it and triggers the
            // per-claim lookups; after that it holds the sequence number of the claim being
            // processed.
            string sPresSeqNo = "".PadRight(5);

            nCnt = 0;
            // Index 0 is read before any length check, so the array must hold at least one task.
            s_Task = sPrmTaskArr[nCnt];

            // nTaskCnt is passed by ref, so the sort can change it; the loop below is bounded by
            // the array length, not by this count.
            if (cIsSort == 'Y')
            {
                // s_Task is read again after sorting, because element 0 may now hold another task.
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            // The first task is processed without comparing its cRuleNo to strRuleNum; later tasks
            // are processed only while the first ten characters still match, so only the leading
            // contiguous run is handled.
            do
            {
                // A new claim is detected only when cSpecSeqNo differs from the previous line, so
                // lines of one claim must be adjacent; a claim that reappears after another is
                // treated as new, and its total restarts.
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //온다론, 온다론서방정 존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // Each lookup gets a rule number made of MidX(cRuleNo, 1, 6) and a
                    // four-character suffix; only a returned 'Y' counts as present in the tests
                    // below.
                    cYN2 = this.tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");

                    cYN3 = this.tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0003", "I", "X");
                    dSum = 0;
                }

                // The sixth character (index 5) of the main component code picks the unit amount.
                // Any other character sets dUnitY to 0, so the product below is then 0.
                switch (s_Task.sItem.cMainCompnCd[5])
                {
                    // Example: a code whose sixth character is '2' gives 5700, and a daily amount
                    // of 2 makes 11400, which does not exceed the limit below; a daily amount of 3
                    // makes 17100 and records suffix 0002.
                    case '1':
                        dUnitY = 3800;
                        break;
                    case '2':
                        dUnitY = 5700;
                        break;
                    case '3':
                        dUnitY = 2850;
                        break;
                    case '4':
                        dUnitY = 1900;
                        break;
                    case '5':
                        dUnitY = 7600;
                        break;
                    case '6':
                        dUnitY = 9500;
                        break;
                    default:
                        dUnitY = 0;
                        break;
                }

                // Adds this line's execution count to the running total of the claim.
                dSum = dSum + s_Task.sItem.lMdcnExecFreq;

                //온다론, 온다론서방정 YN1 Y, YN2 Y YN3 Y값이 모두 N일때 
                //불가
                if (cYN1 != 'Y' && cYN2 != 'Y' && cYN3 != 'Y')
                {
                    // Reached when none of the three items is present; the line is recorded with
                    // suffix 0001 whatever its amounts.
                    this.tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "B", "X");
                }
                else if (cYN1 == 'Y')
                {
                    //온다론,온다론서방정 Y일때 기준
                    if (s_Task.sItem.fDdMqtyExecFreq * dUnitY > 11400)
                    {
                        // The weighted daily amount is tested before the running total, so a line
                        // over both limits gets only suffix 0002.
                        this.tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "B", "X");
                    }
                    else if (dSum > 10)
                    {
                        // dSum includes this line, so the limit can be crossed midway through a
                        // claim: counts 4 then 7 give totals 4 and 11, and only the second line is
                        // recorded with 0003; each later line of that claim also stays above 10
                        // and is recorded unless it hits the 0002 test first.
                        this.tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0003", "B", "X");
                    }
                }
                else if (cYN2 == 'Y')
                {
                    // Checked only when the first item is absent and the second present, with a
                    // limit of 6 instead of 10. When only the third item is present, no branch
                    // applies and the line passes.
                    if (dSum > 6)
                    {
                        //온다론서방정 Y고 온다론 N일때
                        this.tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "N", '1');
                    }
                }

                // Advancing and testing against Length before reading the next element stops the
                // loop at the array end without reading past it.
                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BR 원칙 점검
        int tr_expert_check_4333040001(S_TASK[] sPrmTaskArr)
        {

            // Checks lines against two per-claim presence flags and a per-claim running total of
            // execution counts, with the same grouping and run rules as the method above.
            char cYN1 = 'N';
            char cYN2 = 'N';
            S_TASK s_Task;
            int nCnt;
            double dSum = 0.0;
            string sPresSeqNo = "".PadRight(5);

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);
                    dSum = 0;

                    //리복신엑스 존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    //레부라존 존재여부확인
                    cYN2 = this.tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                dSum = dSum + s_Task.sItem.lMdcnExecFreq;

                // When neither item is present, the line is recorded with suffix 0001. When only
                // the first item is present, nothing is recorded, because the else branch tests
                // the second flag alone.
                if (cYN1 != 'Y' && cYN2 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "B", "X");
                }
                else if (cYN2 == 'Y')
                {
                    // The total includes the current line: counts 6, 5 and 4 give totals 6, 11 and
                    // 15, so only the third line gets the message, along with any later line of
                    // that claim.
                    if (dSum > 14)
                    {
                        this.tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "N", '1');
                    }
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BA 원칙 점검
        int tr_expert_check_4249010001(S_TASK[] sPrmTaskArr)
        {
            // Combines three presence flags, a prior-prescription amount and a flag from
            // tr_expert_special_fetch into one of three outcomes per line; all these inputs are
            // fixed per claim, so every line of a claim gets the same outcome.
            S_TASK s_Task;
            int nCnt;
            char cYN1 = 'N';
            char cYN2 = 'N';
            char cYN3 = 'N';
            char cYN4 = 'N';
            string sPresSeqNo = "".PadRight(5);
            string sAccuRuleNo1, sAccuRuleNo2, sAccuRuleNo3, sAccuRuleNo4, sAccuRuleNo5;
            string sSangRuleNo1, sSangRuleNo2, sSangRuleNo3, sSunRuleNo1, sSunRuleNo2;
            double dUnit1 = 0.0;
            double dUnit2 = 0.0;

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            // Rule numbers are built once from the task at index 0, before any sort. The
            // two-character suffixes are used when recording outcomes, and the four-character ones
            // are used for lookups.
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sAccuRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02";
            sAccuRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03";
            sAccuRuleNo4 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "04";
            sAccuRuleNo5 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "05";

            sSangRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";

            sSangRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";
            sSangRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0003";

            // These hold the same text as sSangRuleNo1 and sSangRuleNo2 but are passed to
            // tr_expert_sunhaeng_exists, which returns a number; zero is treated as no prior
            // prescription.
            sSunRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            sSunRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //리복신 존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo1, "I", "X");

                    //리복신엑스 존재여부확인
                    cYN2 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo2, "I", "X");
                    //레부라존 존재여부확인
                    cYN3 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo3, "I", "X");

                    //라로놀정액S 및 라로놀현탁정S 처방 정보
                    dUnit1 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo1, "X", "Y");

                    //맥페나실칼메이트 처방 정보
                    dUnit2 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo2, "X", "Y");

                    //결핵체크여부
                    cYN4 = tr_expert_special_fetch(s_Task, "MS009", "", false);

                    tr_expert_special_fetch(s_Task, "MT002", "V001|V003", false);
                }

                //리복신 X
                if (cYN1 != 'Y' && cYN2 != 'Y' && dUnit1 == 0 && cYN4 != 'Y')
                {
                    // Recorded only when the first two items, the prior amount and the
                    // special-fetch flag are all absent.
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                }

                else if (cYN1 == 'Y' && dUnit1 == 0)
                {
                    if (cYN2 != 'Y' || (cYN4 != 'Y' && cYN3 != 'Y'))
                    {
                        // With the first item present and no prior amount, the message is sent
                        // unless the second item is present together with either the third item or
                        // the special-fetch flag. Example: flags Y, Y, N with special N send the
                        // message; flags Y, Y, Y record nothing.
                        this.tr_expert_jrnae_msg(s_Task, sAccuRuleNo2, "N", '1');
                    }
                }

                else
                {
                    // Runs for lines not handled by the branches above, so each such line gets the
                    // suffix-01 message.
                    this.tr_expert_jrnae_msg(s_Task, sAccuRuleNo1, "N", '1');
                }
                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BA 원칙 점검
        int tr_expert_check_4249040001(S_TASK[] sPrmTaskArr)
        {
            // Chooses per line between an adjustment and one of two messages, using two
            // prior-prescription amounts and a flag fetched with a list of five codes; all three
            // are fixed per claim.
            S_TASK s_Task;
            int nCnt;
            char cYN1 = 'N';
            string sPresSeqNo = "".PadRight(5);
            string sAccuRuleNo1, sAccuRuleNo2, sSunRuleNo1, sSunRuleNo2;
            double dUnit1 = 0.0;
            double dUnit2 = 0.0;

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sAccuRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02";

            sSunRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            sSunRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //라로놀정액S 및 라로놀현탁정S 처방 정보
                    dUnit1 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo1, "X", "Y");

                    //맥페나실칼메이트 처방 정보
                    dUnit2 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo2, "X", "Y");

                    // Only a returned 'Y' counts in the test below; any other character is treated
                    // as absent.
                    cYN1 = tr_expert_special_fetch(s_Task, "MT002", "V001|V002|V003|V004|V005", false);
                }

                // The amounts are tested for exact zero, so any nonzero return counts as a prior
                // prescription.
                if (dUnit1 == 0 && cYN1 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                }
                else if (dUnit2 == 0)
                {
                    // Reached when the first amount is nonzero or the flag is 'Y'. For example,
                    // amounts 3 and 0 give the suffix-01 message, and amounts 3 and 2 give suffix
                    // 02.
                    this.tr_expert_jrnae_msg(s_Task, sAccuRuleNo1, "N", '1');
                }
                else
                {
                    this.tr_expert_jrnae_msg(s_Task, sAccuRuleNo2, "N", '1');
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BA 원칙 점검
        int tr_expert_check_4249050001(S_TASK[] sPrmTaskArr)
        {
            S_TASK s_Task;
            int nCnt;
            // Overwritten by the per-claim lookup before the branch tests it, except when the
            // first task's sequence number equals the initial blanks.
            char cYN1 = 'E';
            char cYN2 = 'N';
            string sPresSeqNo = "".PadRight(5);
            string sDiagDate = string.Empty;
            string sPatID = string.Empty;

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);
                    // Diagnosis date and ID come from this claim.
                    sDiagDate = string.Empty;
                    sPatID = string.Empty;
                    // Takes the first s_Mynae entry, among the first nSujinCnt, whose sequence
                    // number matches; with no match, the ID stays empty and is still passed to
                    // tr_Expert_gc_get_sex.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref sDiagDate, s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref sPatID, s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }

                    //아트반트니 존재여부확인
                    //아트반트니와 룰영역이 선후가 바뀌면 소견을 조회하지 못함
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // Only 'W' from this getter lets a line past the first branch; any other value
                    // records suffix 01 as an adjustment.
                    cYN2 = this.tr_Expert_gc_get_sex(sPatID);
                }

                if (cYN2 != 'W')
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cYN1 != 'Y')
                {
                    // Reached only for a 'W' result: an absent item records suffix 02, while a
                    // present item gets the suffix-01 message instead of an adjustment.
                    this.tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else
                {
                    this.tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BR 원칙 점검
        int tr_expert_check_4239020001(S_TASK[] sPrmTaskArr)
        {
            // Checks each line against two presence flags, a per-claim running total of execution
            // counts and the line's daily amount, taking the first matching branch.
            S_TASK s_Task;
            int nCnt;
            char cYN1 = 'N';
            char cYN2 = 'N';
            string sPresSeqNo = "".PadRight(5);

            string sSangRuleNo1, sSangRuleNo2;

            //모티리톤M바이알 총 투여 횟수 최다투여기간
            long lMaxCount = 0;

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            string sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string sAccuRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02";
            string sAccuRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03";
            string sAccuRuleNo4 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "04";
            sSangRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            sSangRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //라노린필름레이트 존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo1, "I", "X");

                    //라노린필름레이트OD 존재여부확인
                    cYN2 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo2, "I", "X");
                    // Cleared after the lookups so that the total counts only lines of the current
                    // claim.
                    lMaxCount = 0;
                }

                //모티리톤 M
                lMaxCount = lMaxCount + s_Task.sItem.lMdcnExecFreq;

                // Branch order matters: without the first item, every line is recorded with suffix
                // 01 and no other limit is checked. With it, the count limit is 5 when the second
                // item is present and 2 when it is absent. Example: counts 1 then 2 with the
                // second item absent give totals 1 and 3, so the second line gets suffix 03.
                if (cYN1 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                }
                //라노린OD 인정안함
                else if (cYN2 == 'Y' && lMaxCount > 5)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo2, "B", "X");
                }
                else if (cYN2 != 'Y' && lMaxCount > 2)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo3, "B", "X");
                }
                else if (s_Task.sItem.fDdMqtyExecFreq > 3)
                {
                    // Runs only when the count limit is not exceeded; a daily amount of 4 records
                    // suffix 04, while 3 does not, since the test is strict.
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo4, "B", "X");
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BA 원칙 점검
        int tr_expert_check_4241000001(S_TASK[] sPrmTaskArr)
        {
            // Uses two presence flags, two prior-prescription amounts and a per-line value from
            // tr_expert_iltu_sum, then records at most one of six outcomes per line, in branch
            // order.
            S_TASK s_Task;
            int nCnt;
            char cYN1 = 'N';
            char cYN2 = 'N';
            string sPresSeqNo = "".PadRight(5);
            double d30DayCnt = 0.0, dYN1 = 0.0, dYN2 = 0.0;
            string sAccuRuleNo1, sAccuRuleNo2, sAccuRuleNo3, sAccuRuleNo4, sAccuRuleNo5, sAccuRuleNo6;
            string sSangRuleNo1, sSangRuleNo2, sSunRuleNo1, sSunRuleNo2;
            // Both lists are created once per call and passed by ref to every tr_expert_iltu_sum
            // call, so whatever that helper keeps in them carries across claims within this run.
            System.Collections.ArrayList arrProgJoongbok1 = new System.Collections.ArrayList();
            System.Collections.ArrayList arrProgJoongbok2 = new System.Collections.ArrayList();

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sAccuRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02";
            sAccuRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03";
            sAccuRuleNo4 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "04";
            sAccuRuleNo5 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "05";
            sAccuRuleNo6 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "06";

            sSangRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            sSangRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";
            sSunRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            sSunRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);


                    //카이스로져 및 카이스로져500밀리그램 존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo1, "I", "X");

                    //T-밴트  존재여부확인
                    cYN2 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo2, "I", "X");

                    // 카이스로져 및 카이스로져500밀리그램 처방정보
                    dYN1 = this.tr_expert_sunhaeng_exists(s_Task, sSunRuleNo1, "X", "A");

                    // T-밴트 처방정보
                    dYN2 = this.tr_expert_sunhaeng_exists(s_Task, sSunRuleNo2, "X", "A");
                }

                // Computed on every line rather than per claim, so it can change between lines of
                // the same claim.
                d30DayCnt = tr_expert_iltu_sum(s_Task, ref arrProgJoongbok1, ref arrProgJoongbok2, '2');

                // Recorded only when both items are absent and both prior amounts are exactly
                // zero.
                if (cYN1 != 'Y' && cYN2 != 'Y' && dYN1 == 0 && dYN2 == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                }
                else if (cYN2 == 'Y' && s_Task.sItem.fDdMqtyExecFreq > 1.5)
                {
                    // Tested before the first item's limits, so with both items present a daily
                    // amount above 1.5 yields suffix 02 and hides 03 and 04. Example: a daily
                    // amount of 2 with the second item present gives 02.
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo2, "B", "X");
                }
                else if (cYN1 == 'Y' && s_Task.sItem.fDdMqtyExecFreq > 20)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo3, "B", "X");
                }
                else if (cYN1 == 'Y' && d30DayCnt > 14)
                {
                    // Reached only when the daily amount is at most 20. For example, a summed
                    // value of 15 records suffix 04, while 14 moves on to the next test.
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo4, "B", "X");
                }
                else if (dYN1 + dYN2 > 0 && s_Task.sItem.fDdMqtyExecFreq * s_Task.sItem.lMdcnExecFreq > 1)
                {
                    // Needs a positive sum of prior amounts and a daily amount times execution
                    // count above 1; amount 1 and count 2 give 2. Suffix 05 is used when the
                    // second amount is zero and 06 otherwise, so 06 is chosen when both amounts
                    // are nonzero.
                    this.tr_expert_jrnae_jojung_insert(s_Task, (dYN2 == 0 ? sAccuRuleNo5 : sAccuRuleNo6), "B", "X");
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BR 원칙 점검
        int tr_expert_check_4239000001(S_TASK[] sPrmTaskArr)
        {

            // Records adjustments from a presence flag and two per-line limits. The limits sit in
            // a separate if statement, so one line can get both suffix 01 and either suffix 02 or
            // 03.
            S_TASK s_Task;
            int nCnt;
            char cYN1 = 'N';
            string sPresSeqNo = "".PadRight(5);

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            string sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string sAccuRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02";
            string sAccuRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03";

            string sSangRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            string sSunRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //T-밴트  존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo1, "I", "X");

                    //T-밴트  처방정보
                    tr_expert_sunhaeng_exists(s_Task, sSunRuleNo1, "X", "A");
                }

                if (cYN1 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                }

                // Execution count is tested first: a count of 5 records suffix 03 whatever the
                // daily amount, and a count of 4 with a daily amount of 3 records suffix 02.
                // Neither limit depends on the presence flag.
                if (s_Task.sItem.lMdcnExecFreq > 4)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo3, "B", "X");
                }
                else if (s_Task.sItem.fDdMqtyExecFreq > 2)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo2, "B", "X");
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BR 원칙 점검
        int tr_expert_check_4123000001(S_TASK[] sPrmTaskArr)
        {
            // Sends the suffix-01 message for every line of a claim whose prior-prescription
            // amount is exactly zero, and records nothing otherwise; the amount is fetched once
            // per claim, so all lines of that claim share the outcome.
            S_TASK s_Task;
            int nCnt;
            string sPresSeqNo = "".PadRight(5);
            string sAccuRuleNo1;
            string sSunRuleNo1;
            double dUnit1 = 0.0;

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            sSunRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //메트그린    처방정보
                    dUnit1 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo1, "X", "Y");
                }

                if (dUnit1 == 0)
                {
                    this.tr_expert_jrnae_msg(s_Task, sAccuRuleNo1, "N", '1');
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BA 원칙 점검
        int tr_expert_check_4122010001(S_TASK[] sPrmTaskArr)
        {
            // Chooses a check by a per-claim class character: '2' tests only the 0002 and 0003
            // amounts, '1' tests age, presence and amounts, and any other value records nothing.
            S_TASK s_Task;
            int nCnt;
            char cYN1 = 'N';
            int nProcDay = 0;
            string sPresSeqNo = "".PadRight(5);
            string sAccuRuleNo1, sAccuRuleNo2, sAccuRuleNo3, sSangRuleNo1;

            //독세핀교 총 투여 횟수 최다투여기간
            double dSunMaxCnt = 0.0;
            double dSunHangbwaCnt = 0.0;
            double dSunHwanjaCnt = 0.0;
            double dSum = 0.0;
            char cDansagainYN = 'N';

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sAccuRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02";
            sAccuRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03";

            sSangRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            string sSunRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            string sSunRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";
            string sSunRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0003";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //독세핀교 존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo1, "I", "X");

                    //독세핀교 처방건 존재여부확인
                    //독세핀 및 독세핀교 처방정보
                    dSunMaxCnt = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo1, "X", "Y");

                    //독세핀캡슐 처방정보
                    dSunHangbwaCnt = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo2, "X", "A");

                    //독세핀연질캡슐 처방정보
                    dSunHwanjaCnt = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo3, "X", "A");

                    // Holds the result of tr_Expert_gc_get_age; the branches below compare it with
                    // 15 and 65.
                    nProcDay = tr_Expert_gc_get_age(s_Task);

                    cDansagainYN = this.tr_Expert_ge_clause_cls(s_Task.sItem.cSpecSeqNo);
                    dSum = 0;
                }

                // Each line adds the 0003 amount weighted by 4 plus the 0002 amount. For example,
                // 1 and 2 give 6 per line, and the total restarts for each claim.
                dSum = dSum + (dSunHwanjaCnt * 4 + dSunHangbwaCnt);

                // Class '2': suffix 03 is recorded on each line when both the 0002 and 0003
                // amounts are zero.
                if ('2' == cDansagainYN)
                {
                    if (dSunHangbwaCnt == 0 && dSunHwanjaCnt == 0)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo3, "B", "X");
                    }
                }
                else if ('1' == cDansagainYN)
                {
                    // The bounds here are strict, so only values 16 through 64 qualify, while the
                    // next branch includes 15 and 65; a value of exactly 15 or 65 can reach only
                    // the total-based test.
                    if (nProcDay < 65 && nProcDay > 15 && cYN1 != 'Y' && dSunMaxCnt == 0 && dSunHangbwaCnt == 0 && dSunHwanjaCnt == 0)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                    }
                    else if (nProcDay <= 65 && nProcDay >= 15 && cYN1 != 'Y' && !(dSunMaxCnt > 0) && dSum > 4)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                    }
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BR 원칙 점검
        int tr_expert_check_4122020001(S_TASK[] sPrmTaskArr)
        {
            // Compares three prior-prescription amounts fetched once per claim, so each line of a
            // claim gets the same outcome.
            S_TASK s_Task;
            int nCnt;
            string sPresSeqNo = "".PadRight(5);
            double dUnit1 = 0.0, dUnit2 = 0.0, dUnit3 = 0.0;
            string sAccuRuleNo1, sSunRuleNo1, sSunRuleNo2, sSunRuleNo3;

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            sSunRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            sSunRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";
            sSunRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0003";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);

                    //독세핀 및 독세핀교 처방정보
                    dUnit1 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo1, "X", "Y");

                    //독세핀캡슐 처방정보
                    dUnit2 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo2, "X", "A");

                    //독세핀연질캡슐 처방정보
                    dUnit3 = tr_expert_sunhaeng_exists(s_Task, sSunRuleNo3, "X", "A");
                }

                // If both the 0001 and 0002 amounts are zero, an adjustment is recorded. If the
                // 0001 amount is positive and both others are zero, the message is sent instead.
                // Other combinations, such as a nonzero 0002 amount, record nothing.
                if (dUnit1 == 0 && dUnit2 == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                }
                else if (dUnit1 > 0 && dUnit2 == 0 && dUnit3 == 0)
                {
                    this.tr_expert_jrnae_msg(s_Task, sAccuRuleNo1, "N", '1');
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BA 원칙 점검
        int tr_expert_check_4113000001(S_TASK[] sPrmTaskArr)
        {
            // Checks per line a summed dose value from tr_expert_iltu_sum against an age-dependent
            // limit, then a presence flag and a weighted daily amount; the dose limit takes
            // precedence.
            S_TASK s_Task;
            int nCnt;
            int nAge = 0;
            int nWeight = 0;
            char cYN1 = 'N';
            // Reset for each claim, so once a line trips the dose limit, later lines of that claim
            // skip the presence and weight rules.
            bool bActionCheck = false;
            string sPresSeqNo = "".PadRight(5);
            string sAccuRuleNo1, sAccuRuleNo2, sAccuRuleNo3, sAccuRuleNo4, sSangRuleNo_LentusBijecta;
            double dSum;
            System.Collections.ArrayList arrProgJoongbok1 = new System.Collections.ArrayList();
            System.Collections.ArrayList arrProgJoongbok2 = new System.Collections.ArrayList();

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sAccuRuleNo2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02";
            sAccuRuleNo3 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03";
            sAccuRuleNo4 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "04";

            sSangRuleNo_LentusBijecta = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo_LentusBijecta, "I", "X");
                    nAge = tr_Expert_gc_get_age(s_Task);
                    bActionCheck = false;
                }

                // Recomputed on every line, unlike age and the presence flag, which are fetched
                // once per claim.
                dSum = tr_expert_iltu_sum(s_Task, ref arrProgJoongbok1, ref arrProgJoongbok2, '2');

                // The full main component code selects the weight. An unlisted code gets 0.
                switch (s_Task.sItem.cMainCompnCd)
                {
                    case "229701BIJ":
                        nWeight = 150;
                        break;
                    case "229702BIJ":
                        nWeight = 300;
                        break;
                    case "229704BIJ":
                        nWeight = 400;
                        break;
                    case "229706BIJ":
                    default:
                        nWeight = 0;
                        break;
                }

                // Age 65 or more uses a limit of 4, and younger ages use 14. A value of 10 records
                // suffix 03 for age 70 but nothing for age 40.
                if (nAge >= 65)
                {
                    if (dSum > 4)
                    {
                        bActionCheck = true;
                        this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo3, "B", "X");
                    }
                }
                else
                {
                    if (dSum > 14)
                    {
                        bActionCheck = true;
                        this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo2, "B", "X");
                    }
                }

                // Runs after the dose test, so a line that set the flag is not also recorded under
                // 01 or 04.
                if (cYN1 != 'Y' && bActionCheck == false)
                {
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                }
                else if (bActionCheck == false && (nWeight * s_Task.sItem.fDdMqtyExecFreq) > 2500)
                {
                    // Example: code 229704BIJ gives 400, and a daily amount of 7 makes 2800, above
                    // 2500, so suffix 04 is recorded; a daily amount of 6 makes 2400 and passes.
                    // Codes that map to 0 can never reach this limit.
                    this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo4, "B", "X");
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        // BA 원칙 점검
        int tr_expert_check_4113010001(S_TASK[] sPrmTaskArr)
        {
            // Records suffix 01 for the lines of a claim that lacks the item, depending on the
            // claim's diagnosis date from s_Mynae and a prior-prescription amount.
            S_TASK s_Task;
            int nCnt;
            char cYN1 = 'N';
            double dDanhangUnit = 0;
            string sPresSeqNo = "".PadRight(5);
            string sAccuRuleNo1, sSangRuleNo_LentusBijecta;
            string sDiagDt = string.Empty;

            nCnt = 0;
            s_Task = sPrmTaskArr[nCnt];
            sAccuRuleNo1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            sSangRuleNo_LentusBijecta = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";

            //룰 영역을 우선순위로 정렬
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
                s_Task = sPrmTaskArr[nCnt];
            }

            do
            {
                //동일 처방번호에 대해
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, sPresSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPresSeqNo, s_Task.sItem.cSpecSeqNo, 5);
                    //청구정보로부터 진단일을 등록한다.
                    sDiagDt = string.Empty;
                    // The date is copied from the first matching s_Mynae entry among the first
                    // nSujinCnt; with no match, it stays empty.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref sDiagDt, s_Mynae[i].cDiagFrDt, 8);
                            break;
                        }
                    }

                    //렌터스비예타 존재여부확인
                    cYN1 = this.tr_expert_sang_exists_check(s_Task, sSangRuleNo_LentusBijecta, "I", "X");
                    // The same rule number used for the presence lookup is passed to
                    // tr_expert_sunhaeng_exists here; zero is treated as no prior prescription.
                    dDanhangUnit = this.tr_expert_sunhaeng_exists(s_Task, sSangRuleNo_LentusBijecta, "X", "Y");
                }

                if (cYN1 != 'Y')
                {
                    // Compares the first eight characters of the date with a fixed cutoff string.
                    // Dates before it always record the adjustment, and dates on or after it do so
                    // only when the prior amount is exactly zero.
                    if (TrFuncs.StrNCmp(sDiagDt, "20110801", 8) < 0 || (TrFuncs.StrNCmp(sDiagDt, "20110801", 8) >= 0 && dDanhangUnit == 0))
                    {
                        this.tr_expert_jrnae_jojung_insert(s_Task, sAccuRuleNo1, "B", "X");
                    }
                }

                nCnt = nCnt + 1;

                if (nCnt >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nCnt];
            } while (TrFuncs.StrNCmp(s_Task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
    }
}
