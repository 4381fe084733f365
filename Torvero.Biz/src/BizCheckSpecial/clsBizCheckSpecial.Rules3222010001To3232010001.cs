/*
 * Runs a group of claim-check rules, one private method per rule. Each method walks the task array
 * from its first row. When the statement serial number or rule number changes, it recomputes
 * per-statement values. It then decides row by row whether to record a message through
 * tr_expert_jrnae_msg or an adjustment through tr_expert_jrnae_jojung_insert. The methods share
 * class state with the rest of the partial class: cIsSort and nTaskCnt drive the optional sort,
 * strRuleNum bounds most loops, and s_Mynae, nSujinCnt and strRule_Yak_Result feed single rules.
 * Result codes are the first six characters of the task's rule number plus a two-character suffix,
 * and each method returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// 개체 명 : clsBizCheckSpecial<p/>
    /// 서브 시스템 명 : 특정대상자산정지원 비즈 조회 업무 Biz<p/>
    /// 설명 : 특정대상자 산정지원 정확성 심사 그룹<p/>
    /// 배고 : 방사선 치료<p/>
    /// <br>[SERVICE] : 1.1.1.3.22.1 정확성 심사그룹(정신과 방문료, 종합병원 정신과 전문의 방문진찰료, 마취료, 영양상담료 )</br> 
    /// <br>[SERVICE] : 1.1.1.3.22.2 정확성심사그룹 (방사선 치료(수술), 방사선 치료 4일 기준)</br>
    /// <br>[SERVICE] : 1.1.1.3.22.3 정확성심사그룹 (방사선 치료(포상), 방사선 치료 4일 기준)</br> 
    /// <br>[SERVICE] : 1.1.1.3.22.4 정확성심사그룹 (방사선 치료(요양급여), 특수 검사료)</br>
    /// <br>[SERVICE] : 1.1.1.3.22.5 정확성심사그룹(입원재원기간) </br>
    /// <br>[SERVICE] : 1.1.1.3.22.6 정확성심사그룹(정신치료 ( 개인 ) 일 1회 투여기준 초과 )</br>
    /// <br>[SERVICE] : 1.1.1.3.22.7 정확성심사그룹 (정신치료 ( 개인 ) 월 30회 기준 초과 ) </br>
    /// <br>[SERVICE] : 1.1.1.3.22.8 정확성 심사 그룹 (중환자실입원료) </br>
    /// <br>[SERVICE] : 1.1.1.3.22.9 정확성심사그룹 (정신과-감액병원( 원중앙, 대전보훈 등 ) 특수 진찰료(재진), 특수 장애인 통합 치료 )</br>
    /// <br>[SERVICE] : 1.1.1.3.22.10 정확성 심사 그룹 (방사선 치료가산, 수술전 기획 방사선 치료가산)  </br> 
    /// <br>[SERVICE] : 정확성 심사 그룹 (연속스펙트럼제제투여(월6회) 기준초과</br>
    /// <br>[SERVICE] : 정확성 심사 그룹 (최근 동일제제 84일 이내 연속 초과 50노티 이상사용 </br>
    /// <br>[SERVICE] : 정확성 심사 그룹 (MRI심폐정지 30분이상) </br> 
    /// <br>[SERVICE] : 정확성 심사 그룹 (로봇수술후 2시간 가산 초과사용) </br>
    /// <br>[SERVICE] : 정확성심사그룹 (허가적응증 초과사용(이상지질혈증))</br>
    /// <br>[SERVICE] : 정확성심사그룹 (허가적응증 초과사용(항HIV약))</br>
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 설명 : 방사선 치료 가산(포상) 기준 초과 내역[60일/월 9회 초과 /투여기간:방사선치료+1일]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222010001(S_TASK[] sPrmTaskArr)
        {
            // cFlag holds the per-statement result of tr_expert_sang_exists_check. Here only the
            // value 'Y' stops the fallback adjustment at the end of each row.
            char cFlag = 'N';			/// 해당 조건
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            // m_nHoldingDay receives the count from tr_Expert_ge_inoutday for the current
            // statement. It is the ceiling that the row total plus the prescription total is
            // tested against.
            int m_nHoldingDay = 0;
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호
            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호
            string szBeforeMprscGrantNo = string.Empty.PadLeft(5);		// 변수 : 이전 처방전 교부번호	
            string szMprscGrantNo;
            string szRuleNo;
            double nIltu = 0;
            double nMDCNExecFreq = 0;
            double dDdMqtyExecFreq = 0;

            string szToday = "";                  
                                  
            // Both lists are passed by reference to tr_expert_iltu_sum on every row. Whatever that
            // method keeps in them therefore carries across rows and statements for the whole
            // call.
            System.Collections.ArrayList arr_IltuList = new System.Collections.ArrayList();
            System.Collections.ArrayList arr_OverIltu = new System.Collections.ArrayList();

            nTaskArrIndex = 0;
            // Reading index 0 before anything else requires a non-empty array; an empty one throws
            // IndexOutOfRangeException here.
            Task = sPrmTaskArr[nTaskArrIndex];
            szRuleNo = TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            // The lookup key is the first six characters of the rule number plus a fixed suffix.
            // For rule 3222010001, MidX gives 322201, and appending 0001 gives 3222010001.
            szMprscGrantNo = TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001";
          
            // When cIsSort is 'Y', the shared sort is given this same array and the shared
            // nTaskCnt by reference. The first row is read again below in case the sort changed
            // the order.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                // Per-statement values are refreshed when the first ten rule-number characters
                // differ from szBeforeRuleNo or the five-character statement serial differs from
                // the last copied one. Rows in between reuse cFlag, szToday, m_nHoldingDay and
                // nMDCNExecFreq.
                if (TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0 ||
                    TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);

                    cFlag = tr_expert_sang_exists_check(Task, szMprscGrantNo, "I", "X");

                    // szToday is the end date for the statement. It is later compared as an
                    // eight-character string against a fixed cutoff, so lexical order decides
                    // which side it falls on.
                    szToday = tr_Expert_ge_get_from_end_date(Task.sItem);

                   
                    m_nHoldingDay = tr_Expert_ge_inoutday(Task.sItem.cSpecSeqNo);//입원일수 ,외래일수
                    // nMDCNExecFreq is the count for the sibling key ending in 0002. A zero here
                    // rules out the over-limit message below for every row of the statement.
                    nMDCNExecFreq = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "X", "T"); // 수행코드 + 청구구분
                }
                // The prescription total is refetched only when the eight-character prescription
                // grant number changes, so consecutive rows of one prescription reuse
                // dDdMqtyExecFreq.
                if (TrFuncs.StrNCmp(Task.sItem.cMprscGrantNo, szBeforeMprscGrantNo, 8) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeMprscGrantNo, Task.sItem.cMprscGrantNo, 8);
                    dDdMqtyExecFreq = tr_expert_precb_fetch(sPrmTaskArr, nTaskArrIndex,
                                                            szMprscGrantNo, "X", "T", TrFuncs.MidX(Task.sItem.cMprscGrantNo, 1, 8));
                }
  
                // tr_expert_iltu_sum runs on every row in mode '2'. Its result is used only in the
                // sum with the prescription total below.
                nIltu = tr_expert_iltu_sum(Task, ref arr_IltuList, ref arr_OverIltu, '2');
    

                // The over-limit message needs four things: the row total plus the prescription
                // total above the holding days, a positive prescription total, a positive count
                // for key 0002, and an end date before the cutoff. Example: nIltu 3 plus
                // dDdMqtyExecFreq 5 gives 8, which exceeds an m_nHoldingDay of 7, so the row gets
                // suffix 02.
                if (((nIltu + dDdMqtyExecFreq) > m_nHoldingDay) && (dDdMqtyExecFreq > 0) && nMDCNExecFreq > 0
                    && TrFuncs.StrNCmp(szToday, "20150701", 8) < 0)
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (cFlag != 'Y')
                {
                    // Rows that miss the over-limit test are recorded as an adjustment with the
                    // CONST_STR_PREC_01 suffix, unless their statement's cFlag is 'Y'.
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                nTaskArrIndex++;

                // The bound check comes before the read, so the last row never indexes past the
                // array. Otherwise the loop continues only while the next row's first ten
                // rule-number characters equal strRuleNum.
                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;                   

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }

        /// <summary>
        /// 설명 : 생년월일 비검사[영유아검사일3회초과인여부,2008.12.29.]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222030001(S_TASK[] sPrmTaskArr)
        {
            char cFlag = 'N';			/// 해당 조건
            
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호

            string szDiagFrDt = string.Empty;
            string szPatJuminNo = string.Empty;


            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            // Searches the first nSujinCnt entries of s_Mynae for the first task's statement
            // serial. The first match supplies the diagnosis start date (8 characters) and the
            // resident number (13 characters). These two values are taken once and reused for
            // every statement in the loop; if nothing matches, they stay empty.
            for (int i = 0; i < nSujinCnt; i++)
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref szDiagFrDt, s_Mynae[i].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref szPatJuminNo, s_Mynae[i].cPatJuminNo, 13);
                    break;
                }
            }
                
            do
            {
                // Flag recomputation happens on a change of statement serial or rule number, and
                // both are copied so the next rows of the same statement skip this block.
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 ||
                    TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    tr_Expert_gc_get_age(szDiagFrDt, szPatJuminNo);

                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Here a 'Y' flag is what raises the message. Rows of statements without it
                // produce nothing.
                if (cFlag == 'Y')
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 설명 : 마취료[7주이하인경우,2008.12.29.]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222040001(S_TASK[] sPrmTaskArr)
        {
            char cFlag = 'N';			/// 해당 조건
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            int nAge=0;
            double nExecFreq=0;
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호

           


            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 ||
                    TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");

                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "I", "X");

                    // The count uses the fixed key 3222040001 in mode 'Y' rather than a key built
                    // from the row's rule number. Any nonzero result blocks the message below.
                    nExecFreq = tr_expert_sunhaeng_exists(Task, "3222040001", "X", "Y");

                    // nAge comes from tr_Expert_gc_get_age for the statement's first row and is
                    // reused for its other rows.
                    nAge = tr_Expert_gc_get_age(Task);
                }
              
                // The message needs a flag other than 'Y', an age strictly between 15 and 65, and
                // a zero count. Example: age 40 with no flag and count 0 gives a message; ages 15
                // and 65 give none.
                if (cFlag != 'Y' && nAge > 15 && nAge < 65 && nExecFreq == 0)
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 설명 : 성인병 생활습관 교육료 (코드:85110)[만18세미만 급여내역,2008.12.29.]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222050001(S_TASK[] sPrmTaskArr)
        {
            char cFlag = 'N';			/// 해당 조건
            char cFlag2 = 'N';			/// 해당 조건
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호

         


            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 ||
                    TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    // Two flags are fetched per statement, for the keys ending in 0001 and 0002,
                    // and both stay fixed for the statement's rows.
                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");

                    cFlag2 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "I", "X");

                }

                // There are three outcomes per row. If neither flag is 'Y', an adjustment with the
                // CONST_STR_PREC_01 suffix is recorded. If cFlag2 is 'Y', a message with suffix 02
                // is recorded, and this wins when both flags are 'Y'. If only cFlag is 'Y', a
                // message with the CONST_STR_PREC_01 suffix is recorded.
                if (cFlag != 'Y' && cFlag2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cFlag2 == 'Y')
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "N", '1');
                }


                else
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 설명 : 1.영양상담 2단계 특수급여(자료생성일자가 10년 2월28일 이전인 경우)[급여진료비내역없음,2008.12.29.]
        /// 설명 : 2.영양상담 2단계 특수급여(자료생성일자가 10년 3월1일 이후인 경우)[급여진료비내역없음,2008.12.29.]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222200001(S_TASK[] sPrmTaskArr)
        {
            char cFlag_001 = 'N';			/// 해당 조건
            char cFlag_002 = 'N';			/// 해당 조건
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);			// 변수 : 이전 규칙번호

            string strEndDt = string.Empty;   


            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0 ||
                    TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
               
                    // strEndDt is read once per statement and consulted only in the branch where
                    // cFlag_002 alone is 'Y'.
                    strEndDt = tr_Expert_ge_get_from_end_date(Task.sItem);
                    cFlag_001 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cFlag_002 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "I", "X");

                }

                // Order matters here. A cFlag_001 of 'Y' takes the 02 adjustment even when
                // cFlag_002 is also 'Y', so the date and component checks below run only when
                // cFlag_002 alone is 'Y'.
                if (cFlag_001 != 'Y' && cFlag_002 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                else if (cFlag_001 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                else if (cFlag_002 == 'Y')
                {
                    // From the cutoff onward (compared as eight characters), rows whose
                    // nine-character main component code matches either listed code get the
                    // CONST_STR_PREC_01 message, and all other rows get the 02 message. Before the
                    // cutoff, every such row gets the 02 message.
                    if (TrFuncs.StrNCmp(strEndDt, "20150401", 8) >= 0)
                    {
                        if (TrFuncs.StrNCmp(Task.sItem.cMainCompnCd, "391800CSI", 9) == 0 ||
                            TrFuncs.StrNCmp(Task.sItem.cMainCompnCd, "453400CSI", 9) == 0)
                        {                           
                            tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                        }
                        else
                        {
                            tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "N", '1');// 주성분코드가 아닌것
                        }
                    }
                    else
                    {
                        tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "N", '1');
                    }                                        
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }

        /// <summary>
        /// 설명 : 소아야간근무가산(야간 22시부터 6시 이전에 전문국가시험합격자가 근무하고 있는 경우에 가산)[인턴,익명인경우,2008.12.29.]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222210001(S_TASK[] sPrmTaskArr)
        {
            char cFlag_001 = 'N';			/// 해당 조건
            char cFlag_002 = 'N';			/// 해당 조건

            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

          
            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                // Only the statement serial triggers recomputation here, because no rule number is
                // tracked. Rows of one statement keep their flags.
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
          
                    cFlag_001 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cFlag_002 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                if (cFlag_001 != 'Y' && cFlag_002 != 'Y')
                {
                    // The result code is the literal 32222101 rather than one built from the rule
                    // number. It stays the same whatever rule number the rows carry.
                    tr_expert_jrnae_jojung_insert(Task, "32222101", "B", "X");
                }
                else if (cFlag_001 == 'Y')
                {
                    // With cFlag_001 'Y', a row is flagged when fDdMqtyExecFreq exceeds 4 or
                    // dHwetu exceeds 2. For example, values of 4 and 2 pass, while 5 and 0 is
                    // flagged. Rows where only cFlag_002 is 'Y' produce nothing.
                    if (Task.sItem.fDdMqtyExecFreq > 4 || Task.sItem.dHwetu > 2)
                    {
                        tr_expert_jrnae_msg(Task, "32222101", "X", '1');
                    }
                }


                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 설명 : 방사선 치료(수술) 기준 초과 내역[10일/월 15회 초과 /투여기간:방사선치료]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222220001(S_TASK[] sPrmTaskArr)
        {
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            char cFlag = 'N';			/// 마취료 수행여부
            double nSunhangCnt = 0;
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호

           
            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 ||
                    TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    // nSunhangCnt is the count for the key ending in 0001 in mode 'E'. It is
                    // fetched once per statement and compared with each row's iDdExecFreq.
                    nSunhangCnt     = tr_expert_sunhaeng_exists(Task,TrFuncs.MidX(Task.cRuleNo,1,6) + "0001","X","E");
                    // cFlag here holds the character returned by tr_Expert_ge_clause_cls for the
                    // statement, and only the value '2' is tested below.
                    cFlag           = tr_Expert_ge_clause_cls(Task.sItem.cSpecSeqNo);
                }

                // Branches are tried in order. First, clause '2' with a count below the row's
                // iDdExecFreq gives the 02 adjustment. Next, a zero count gives a message of type
                // '2'. Last, clause '2' with lMdcnExecFreq above 1 gives the CONST_STR_PREC_01
                // adjustment. Example: clause '2', count 3 and iDdExecFreq 5 take the first
                // branch; clause '1' with count 0 takes the second.
                if (cFlag == '2' && nSunhangCnt < Task.sItem.iDdExecFreq)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (nSunhangCnt == 0)
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '2');
                }

                else if (cFlag == '2' && Task.sItem.lMdcnExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }


                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 설명 : 방사선 치료(포상) 기준 초과 내역[10일/월 15회 초과 /투여기간:방사선치료]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222240001(S_TASK[] sPrmTaskArr)
        {
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            int m_nHoldingDay = 0;
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호

            char cFlag_001 = 'N';			/// 국가프로토콜 코딩분류 값

            string szToday = string.Empty;
            string szAddDate = string.Empty;



            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 ||
                    TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {

                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    // m_nHoldingDay holds the result of tr_Expert_gc_get_age for the statement,
                    // and the thresholds 4 and 12 below apply to that value.
                    m_nHoldingDay = tr_Expert_gc_get_age(Task);
                    cFlag_001 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    // This overload fills szToday and szAddDate by reference, and only szToday is
                    // read below.
                    tr_Expert_ge_get_from_end_date(Task.sItem, ref szToday, ref szAddDate);
                  
                }
                
                // This chain gives suffix 03 for values up to 12 with the first listed component
                // code. Otherwise, for values below 4, it gives suffix 02 for either of two other
                // listed codes. A value of 3 with the first code takes only suffix 03, because the
                // else-if is then skipped.
                if (m_nHoldingDay <= 12 && TrFuncs.StrNCmp(Task.sItem.cMainCompnCd, "407300CSI", 9) == 0 )
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "03", "B", "X");
                }

                else if (m_nHoldingDay < 4)

                {
                    if (TrFuncs.StrNCmp(Task.sItem.cMainCompnCd, "334500CSI", 9) == 0 ||
                        TrFuncs.StrNCmp(Task.sItem.cMainCompnCd, "506400CSI", 9) == 0)
                    {
                        tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");

                    }
                }
              

                // This test is separate from the chain above, so one row can be recorded twice.
                // For example, a value of exactly 12 with the first code and an end date before
                // the cutoff gets suffix 03 and also the CONST_STR_PREC_01 adjustment.
                if ((m_nHoldingDay >= 12) && TrFuncs.StrNCmp(szToday, "20130129", 8) < 0)
                {
                    if (Task.sItem.cSpecClauseCd.Trim() == "U" && cFlag_001 != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 설명 : 방사선 치료기준초과(입력) [60일/월 40회 초과/투여기간:진단확정일부터21일  누적방사선치료기간][119]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222250001(S_TASK[] sPrmTaskArr)
        {
            char cFlag = 'N';			/// 해당 조건
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            int m_nHoldingDay = 0;
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호
            // This running total restarts for each statement. Example:
            // rows of 10, 8 and 5 give 23, which exceeds 21 on the third row.
            long nMDCNExecFreq = 0;

            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                // Only a change of statement serial refreshes the flag and the age value and
                // resets the running total.
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");

                    m_nHoldingDay = tr_Expert_gc_get_age(Task);
                    nMDCNExecFreq = 0;
                }

                nMDCNExecFreq += Task.sItem.lMdcnExecFreq;

                // Branch order makes the 02 adjustment win over every other branch on any row
                // where the running total is above 21.
                if (nMDCNExecFreq > 21)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                else if (cFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                else if (m_nHoldingDay < 6)
                {
                    if (Task.sItem.fDdMqtyExecFreq > 9)
                    {
                        tr_expert_jrnae_jojung_insert(Task, "32222503", "B", "X");
                    }
                }
                else if (m_nHoldingDay >= 6 && m_nHoldingDay < 12)
                {

                    if (Task.sItem.fDdMqtyExecFreq > 18)
                    {
                        tr_expert_jrnae_jojung_insert(Task, "32222504", "B", "X");
                    }
                }

                else if (Task.sItem.fDdMqtyExecFreq > 27)
                {
                    tr_expert_jrnae_jojung_insert(Task, "32222505", "B", "X");
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }
        /// <summary>
        /// 설명 : 방사선 치료가산(입력) [종합소독 사전 1회,기준초과 수술전 4회]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3222270001(S_TASK[] sPrmTaskArr)
        {
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	

            char cFlag = 'N';			/// 해당 조건

            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호
            string szToday = string.Empty;
            string szAddDate = string.Empty;


            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 || TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    tr_Expert_gc_get_age(Task);
                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    tr_Expert_ge_get_from_end_date(Task.sItem, ref szToday, ref szAddDate);
                }

                // Each row gets exactly one adjustment: the CONST_STR_PREC_01 suffix when the
                // statement's flag is not 'Y', and suffix 02 when it is.
                if (cFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 설명 : 정신치료(개인) 일 1회 투여기준 초과[1보험급여일에 1회 투여//35119019] 8215
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3229080001(S_TASK[] sPrmTaskArr)
        {
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	

            char cFlag  = 'N';			
            char cFlag2 = 'N';			
            
            string szBeforeSpecSeq = "".PadRight(5);		

            string szBeforeRuleNo = "".PadRight(10);		
            double ddMqtyCheck = 0;

            int nArrIndex2;

            nArrIndex2 = 0;

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];
            Task = sPrmTaskArr[nArrIndex2];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;
            nArrIndex2 = 0;

            Task = sPrmTaskArr[nTaskArrIndex];
            Task = sPrmTaskArr[nArrIndex2];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 || TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
                     cFlag2 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "I", "X");

                    // ddMqtyCheck is the count for the key ending in 0001 in mode 'Y', computed
                    // once per statement.
                    ddMqtyCheck = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "X", "Y") ;


                }

                // If neither flag is 'Y', the CONST_STR_PREC_01 adjustment is recorded. If cFlag
                // is 'Y', the CONST_STR_PREC_01 message is recorded whatever cFlag2 or the count
                // is. If cFlag2 alone is 'Y' with a zero count, the 02 message is recorded. If
                // cFlag2 alone is 'Y' with a nonzero count, nothing is recorded.
                if (cFlag != 'Y' && cFlag2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                else if (cFlag == 'Y' )
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');                
                }

                else if (cFlag != 'Y' && cFlag2 == 'Y' && ddMqtyCheck == 0 )
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "X", '1');
                }
                nTaskArrIndex++;

                // This loop has no rule-number test. It stops only when the index reaches the
                // array length, so every row through the last one is checked under this rule.
                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (true);

            return 0;
        }

        /// <summary>
        /// 설명 : 정신치료(개인) 월 30회 기준 초과[1보험급여월30회//35119019]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3231000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            char cFlag = 'N';			/// 해당 조건
            char cFlag2 = 'N';			/// 해당 조건
            double nSunhangCnt = 0;
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호
            long nMDCNExecFreq = 0;

            int nArrIndex2;

            nArrIndex2 = 0;

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];
            Task = sPrmTaskArr[nArrIndex2];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;
            nArrIndex2 = 0;

            Task = sPrmTaskArr[nTaskArrIndex];
            Task = sPrmTaskArr[nArrIndex2];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 || TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    // The running total restarts whenever the statement serial or the rule number
                    // changes, before the new flags and count are fetched.
                    nMDCNExecFreq = 0;

                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001",
                                                                   "I", "X");

                    cFlag2 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002",
                                                                    "I", "X");
                    nSunhangCnt = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001" ,
                                                                     "X", "Y");
                }

                // nMDCNExecFreq adds each row's lMdcnExecFreq, including the current row's, so the
                // test against 28 below sees the statement total so far.
                nMDCNExecFreq += Task.sItem.lMdcnExecFreq;

                // Branches are tried in order. A daily quantity above 1 gives the 02 adjustment
                // first. Then, if neither flag is 'Y', the CONST_STR_PREC_01 adjustment is
                // recorded. Then cFlag2 'Y' with a zero count gives the 03 message. Last, a
                // running total above 28 leads to a message.
                if (Task.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                else if (cFlag != 'Y' && cFlag2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                else if (cFlag2 == 'Y' && nSunhangCnt == 0)
                {
                    tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "03", "X", '1'); // 화면에 산정일수가 없음을 노티 하기 위함. 수행 노티
                }

                else if (nMDCNExecFreq > 28 && cFlag != 'Y')
                {
                     if (cFlag2 =='Y') // 입원산정과 외래산정 동시 존재
                    {
                        tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "X", '1');
                    }
                }

                nTaskArrIndex++;

                // As in the rule above, only the array length ends this loop, so rows with other
                // rule numbers are also checked here.
                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (true);

            return 0;

        }
        /// <summary>
        /// 설명 : 정신치료(개인) 월 30회 기준 초과[1보험급여월30회//35119019]
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3231010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            char cFlag = 'N';			/// 해당 조건
            char cFlag2 = 'N';			/// 해당 조건
            long nMDCNExecFreq = 0;
            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호

            double nSunhangCnt = 0;

            System.Collections.ArrayList arr_Mstuda = new System.Collections.ArrayList();

            // 특수성분에 대하여 규칙 제외
			if (strRule_Yak_Result == "N")
			   return 0;


            // When strRule_Yak_Result is "N", the early return above comes before this sort, so
            // the array is left as it was and nothing is recorded.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
      
            nTaskArrIndex = 0;

            // This is the first read of the array in this method, so an empty array throws here.
            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 || TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    // The running total restarts for each statement or rule-number change, and the
                    // flags and count are fetched again for the new group.
                    nMDCNExecFreq = 0;
                    cFlag =  tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001" ,
                                                                    "I", "X");

                    cFlag2 = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002",
                                                                     "I", "X");
                    nSunhangCnt = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001",  
                                                                  "X", "Y");
                }

                nMDCNExecFreq += Task.sItem.lMdcnExecFreq;

                // Branches are tried in order. If cFlag is not 'Y', the CONST_STR_PREC_01
                // adjustment is recorded. Otherwise a nonzero count with a running total above 28
                // gives 03. Failing that, a nonzero count with a daily quantity above 6 gives 04,
                // and cFlag2 'Y' with a daily quantity above 6 gives 05. Example: cFlag 'Y', count
                // 2 and total 30 record 03 even when the daily quantity is 8.
                if (cFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nSunhangCnt > 0 && nMDCNExecFreq > 28)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (nSunhangCnt > 0 && Task.sItem.fDdMqtyExecFreq > 6)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if (cFlag2 == 'Y' && Task.sItem.fDdMqtyExecFreq > 6)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "05", "B", "X");
                }

                nTaskArrIndex++;

                // At the end of the array, a default S_TASK is assigned instead of breaking, and
                // the while condition is then evaluated on it.
                if (nTaskArrIndex >= sPrmTaskArr.Length)
                {
                    Task = new S_TASK();
                }
                else
                {
                Task = sPrmTaskArr[nTaskArrIndex];
                }
                

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }

        /// <summary>
        /// 설명 : 중환자실입원료 기준 초과내역 (27일이상/30일/월[29일이상 안되도록 2011.09.21])
        /// </summary>
        /// <param name="sPrmTaskArr">전개된 자료배열</param>
        /// <returns>0 : 정상</returns>
        private int tr_expert_check_3232010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK Task;
            int nTaskArrIndex;			/// 에러테이블을 뒤지기 위하여 recordset 상에서 이동	
            char cFlag = 'N';
            char cFlag2 = 'N';			/// 해당 조건

            string szBeforeSpecSeq = "".PadRight(5);		// 변수 : 이전 명세서 일련번호

            string szBeforeRuleNo = "".PadRight(10);		// 변수 : 이전 규칙번호

            nTaskArrIndex = 0;
            Task = sPrmTaskArr[nTaskArrIndex];


            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nTaskArrIndex = 0;

            Task = sPrmTaskArr[nTaskArrIndex];

            do
            {
                if (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, szBeforeSpecSeq, 5) != 0 || TrFuncs.StrNCmp(Task.cRuleNo, szBeforeRuleNo, 10) != 0)               
                {
                    TrFuncs.StrNCpy(ref szBeforeSpecSeq, Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref szBeforeRuleNo, Task.cRuleNo, 10);

                    cFlag = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    // cFlag2 is the clause character from tr_Expert_ge_clause_cls for the
                    // statement, and only '1' is tested below.
                    cFlag2 = tr_Expert_ge_clause_cls(Task.sItem.cSpecSeqNo);

                }

                // A daily quantity above 3 gives the 02 adjustment whatever the flags are. For
                // example, 4 is caught and 3 falls through.
                if (Task.sItem.fDdMqtyExecFreq > 3)
                {
                    tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
             
                else  if (cFlag != 'Y')
                {

                    // Because && binds tighter than ||, this reads (clause not '1' and prefix
                    // 323201) or (prefix not 323201). Rows with prefix 323201 are skipped only
                    // when the clause is '1', while rows with any other prefix always get the
                    // adjustment once cFlag is not 'Y'.
                    if (cFlag2 != '1' && TrFuncs.MidX(Task.cRuleNo, 1, 6) == "323201" || TrFuncs.MidX(Task.cRuleNo, 1, 6) != "323201")
                    {
                        tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
   
                }

                nTaskArrIndex++;

                if (nTaskArrIndex >= sPrmTaskArr.Length)
                    break;

                Task = sPrmTaskArr[nTaskArrIndex];

            } while (TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
    }
}
