/*
 * Applies a set of claim-review rules, one method per rule number, to an array of tasks for the
 * current rule. Each method can first sort the array through tr_expert_process_sort when cIsSort
 * is 'Y'. It then walks the array from index 0 for as long as the first ten characters of each
 * task's cRuleNo match strRuleNum, or until the array ends. When the five-character cSpecSeqNo
 * changes, it reruns the lookups for that prescription (diagnosis, prior procedure and clause).
 * Each task is then judged against those cached results, and a "B","X" entry is recorded through
 * tr_expert_jrnae_jojung_insert or an "N",'1' entry through tr_expert_jrnae_msg. Most result codes
 * append a suffix to MidX(cRuleNo, 1, 6), and every method returns 0, so results reach the caller
 * only through those two calls.
 */
using System;
using System.Collections;
using System.Windows.Forms;



namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /*******************************************************************************
	    규칙번호 : 0242030001
	    규칙명   : 기간
	    규칙설명 : 일시적인 백내장(HO)(외과별외모든약품) 조글
	    처방조건 : 기간은 6개월로 한정하며 백내장은 반드시 기재되어야 한다(V001 )
		           단, Tropicamide(외용)은 연속투여 가능시 3개월까지 조글 후 인정
		           1개월당 소아포도당, 베라포타민은1통다초과불인정, 피로카르핀,무스카린은 1병(4통)초과불인정
		           잔탁쿠누콜은 퐁고라민투여환자에 한하여 초과인정
	     HIRA룰 코드 = stm0017
	    *******************************************************************************/
        private int tr_expert_check_0242030001(S_TASK[] sPrmTaskArr)
        {
            // Set once per prescription from the 0001 diagnosis lookup. 'Y' means a matching
            // diagnosis is recorded; any other value sends every task of that prescription to the
            // 02420302 adjustment below.
            char YN_CheckHo = 'N';
            // Clause class for the prescription from tr_Expert_ge_clause_cls. Only the value '2'
            // is tested, and only together with a K21 diagnosis in the PREC_01 sub-rule.
            char YN_CheckDivCd = 'N';
            // Result of the second diagnosis lookup (suffix 0002). In the non-PREC_01 branch a 'Y'
            // here suppresses the 02420302 message even when the main diagnosis is present.
            char YN_Check_Je = 'N';
            char YN_SickSymExist = 'N';
            S_TASK v_Check_Task;
            int i, j;

            // Five spaces, so the first task's cSpecSeqNo compares unequal unless it is itself
            // blank, and the lookups run on entry.
            string strOld_g_item_spec_no = "".PadRight(5);

            // Gate set outside this method. "N" skips the whole rule and records nothing for any
            // task.
            if (this.strRule_Exam_OK == "N") return 0;

            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            // nTaskCnt is passed by ref, so the sort can update the shared task count as well as
            // the array order.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            // Index 0 is read again after the sort, so the loop begins with whatever element now
            // sits first. The array must hold at least one element, or this indexing throws
            // IndexOutOfRangeException.
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            do
            {
                // The lookups rerun only when the first five characters of cSpecSeqNo change. This
                // relies on tasks of one prescription being adjacent, which the sort above is
                // expected to provide. A number that reappears after a different one simply
                // triggers the lookups again.
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    // The new number is stored before the lookups, so the next task with the same
                    // number skips this block and reuses the cached flags.
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);
                    //처방기재내역중 백내장(안과모든 약품)에 해당하는 상병코드가 있는지 검사한다.
                    YN_CheckHo = tr_expert_sang_exists_check(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "I", "X");

                    //2005.07.06 NSC 검사 예외 추가
                    //필수처방 체크-992(NSC 심전도) 처방전 체크
                    //NSC의 심전도 검사가 처방되어 있으면 백내장(H26.1) CHECK-2 문제가 되지 않게 예외처리
                    YN_Check_Je = tr_expert_sang_exists_check(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0002", "I", "X");

                    //Tropicamide(외용)은 연속투혀 가능시 3개월, ACTAZ필수처방과 연계됨 (NSC의 심전도 검사가 병용 인정약품 처방)
                    tr_expert_sunhaeng_exists(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    // The clause class is fetched before the K21 scan, but it is used only in the
                    // decisions further down, not in the scan itself.
                    YN_CheckDivCd = tr_Expert_ge_clause_cls(v_Check_Task.sItem.cSpecSeqNo);

                    //병상구분 "K"는 개인 진료기록이 없으므로 CHECK평가 절대 불가(Hira권고)
                    YN_SickSymExist = 'N';
                    // The K21 scan runs only when exactly one diagnosis row is loaded (nSangCnt ==
                    // 1), so the loop only ever inspects s_SANG[0]. With zero or several rows,
                    // YN_SickSymExist stays 'N' for this prescription.
                    if (nSangCnt == 1)
                    {
                        for (int K = 0; K < nSangCnt; K++)
                        {
                            // A row qualifies only if it belongs to this prescription (same
                            // five-character number), its trimmed cSickSym is K21 and its cSangGbn
                            // is "1".
                            if ((TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, s_SANG[K].cSpecSeqNo, 5) == 0)
                              && (s_SANG[K].cSickSym.Trim() == "K21")
                              && (s_SANG[K].cSangGbn == "1"))
                            {
                                YN_SickSymExist = 'Y';
                                break;
                            }

                        }
                    }
                }


                // Chooses between two sub-rules by comparing RMidX(cRuleNo.Trim(), 1, 2) with
                // CONST_STR_PREC_01. Both sub-rules reuse the same cached lookups but apply
                // different outcomes.
                if (TrFuncs.RMidX(v_Check_Task.cRuleNo.Trim(), 1, 2) == CONST_STR_PREC_01)
                {
                    // The K21 adjustment needs clause '2' and a cDivCd starting with B4151, B4152,
                    // B4153 or B4156. It is an independent test, so one item can receive both this
                    // adjustment and the 02420302 adjustment that follows.
                    if (YN_SickSymExist == 'Y' && YN_CheckDivCd == '2')
                    {
                        if (TrFuncs.StrNCmp(v_Check_Task.sItem.cDivCd, "B4151", 5) == 0 ||
                            TrFuncs.StrNCmp(v_Check_Task.sItem.cDivCd, "B4152", 5) == 0 ||
                            TrFuncs.StrNCmp(v_Check_Task.sItem.cDivCd, "B4153", 5) == 0 ||
                            TrFuncs.StrNCmp(v_Check_Task.sItem.cDivCd, "B4156", 5) == 0)

                            tr_expert_jrnae_jojung_insert(
                               v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }

                    //기간제한 처리
                    if (YN_CheckHo != 'Y')
                        tr_expert_jrnae_jojung_insert(
                          v_Check_Task, "02420302", "B", "X");
                    else
                    {
                        // With the diagnosis present, only B4156 items are reported here. They
                        // receive two notices, 02420303 then 02420304; all other items of the
                        // prescription pass without a record.
                        if (TrFuncs.StrNCmp(v_Check_Task.sItem.cDivCd, "B4156", 5) == 0)
                        {
                            tr_expert_jrnae_msg(
                               v_Check_Task, "02420303", "N", '1');
                            tr_expert_jrnae_msg(
                               v_Check_Task, "02420304", "N", '1');
                        }
                    }
                }
                else
                {
                    // Outside the PREC_01 sub-rule, a missing diagnosis gives the 02420302
                    // adjustment. A present diagnosis gives the same code as a message, unless the
                    // 0002 lookup also matched, in which case nothing is recorded.
                    if (YN_CheckHo != 'Y')
                        tr_expert_jrnae_jojung_insert(
                            v_Check_Task, "02420302", "B", "X");
                    else
                    {
                        //2005.07.06 NSC 예외 추가 12-242-0302 Check-1, 2
                        if (YN_Check_Je != 'Y')
                            tr_expert_jrnae_msg(
                                v_Check_Task, "02420302", "N", '1');
                    }
                }
                // Advance to the next task. The loop ends at the array end or at the first task
                // whose first ten cRuleNo characters differ from strRuleNum, so only the
                // contiguous run for this rule is examined.
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);

            // The return value is constant. Callers see the outcome only through the adjustment
            // and message entries recorded above.
            return 0;
        }

        /*******************************************************************************
	    규칙번호 : 0241550001
	    규칙명   : 수상관련(응급실)
	    규칙설명 : 손상후유증 응급처치（응급실이용시） 11.23.9999 
	    처방조건 : 붕대료는 한번만 인정(V001)하며, 드레싱은 10회까지만 인정.
		           혈전제거술시(S575,S565 ) 혈관조영술 산정시 인정하고 Heparin제제는 2일을 초과하여 인정불가
	    HIRA룰 코드 = stm0210
	    *******************************************************************************/
        private int tr_expert_check_0241550001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            // Clause class for the prescription. The value '2' produces one 02415501 message per
            // prescription, issued inside the per-prescription block rather than once per item.
            char YN_ChkGe = '0';
            // Reassigned for every task below, so the limits compare a single item's daily
            // quantity, not a running total.
            double lCheckNumber = (double)0;
            // Prior-procedure count from the 0001 lookup. Zero means none was found, and only then
            // can the 02415503 limit fire.
            double Sunhaeng_Freq = 0d;
            S_TASK v_Check_Task;
            int i, j;
            string strOld_g_item_spec_no = "".PadRight(5);
            // Buffer passed by ref to each special fetch. Its contents are not read in this
            // method.
            string strAdd_Data = string.Empty;

            if (this.strRule_Exam_OK == "N") return 0;

            lCheckNumber = (double)0;
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);

                    //처방기재내역중 손상후유증에 해당하는 상병코드가 있는지 검사한다
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "O", "X");

                    //혈관조영술체크
                    Sunhaeng_Freq = tr_expert_sunhaeng_exists(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "X", "Y");

                    //혈전제거술체크
                    tr_expert_sunhaeng_exists(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0002", "X", "Y");

                    YN_ChkGe = tr_Expert_ge_clause_cls(v_Check_Task.sItem.cSpecSeqNo);
                    if (YN_ChkGe == '2')
                    {
                        tr_expert_jrnae_msg(v_Check_Task, "02415501", "N", '1');
                    }
                }

                //2005.07.01 급여기준변경사항 반영 
                if ((tr_expert_special_fetch(v_Check_Task, "JS005", 'L', ref strAdd_Data) == 'Y') ||
                   (tr_expert_special_fetch(v_Check_Task, "JS006", 'L', ref strAdd_Data) == 'Y') ||
                   (tr_expert_special_fetch(v_Check_Task, "JS007", 'L', ref strAdd_Data) == 'Y') ||
                   (tr_expert_special_fetch(v_Check_Task, "JS008", 'L', ref strAdd_Data) == 'Y') ||
                  ((TrPublic.loginInfo.iUseGubun == 3) && (v_Check_Task.sItem.cDivTypeCd == "1")))
                {
                    // The quantity goes through RoundTrunc before the limits when any JS005–JS008
                    // fetch returns 'Y', or when iUseGubun is 3 and the item's cDivTypeCd is "1".
                    // Otherwise the raw fDdMqtyExecFreq is compared. The || chain stops at the
                    // first fetch returning 'Y', so the later codes are then not fetched.
                    lCheckNumber = TrFuncs.RoundTrunc(v_Check_Task.sItem.fDdMqtyExecFreq);
                }
                else
                    lCheckNumber = v_Check_Task.sItem.fDdMqtyExecFreq;

                // Checks run in priority order. A matching diagnosis gives the 02415501 adjustment
                // and skips the limits. Otherwise a quantity above 10 gives 02415502, and a
                // quantity above 2 with no prior procedure gives 02415503. Example: quantity 3
                // with Sunhaeng_Freq 0 yields 02415503, the same quantity with Sunhaeng_Freq 1
                // yields nothing, and 11 yields 02415502 whatever the procedures.
                if (YN_CheckSangbyeong == 'Y')
                    tr_expert_jrnae_jojung_insert(v_Check_Task, "02415501", "B", "X");
                else if (lCheckNumber > 10)
                    tr_expert_jrnae_msg(
                       v_Check_Task, "02415502", "N", '1');
                else if (lCheckNumber > (double)2
                 && (Sunhaeng_Freq == (double)0))
                    tr_expert_jrnae_msg(
                       v_Check_Task, "02415503", "N", '1');
                // Same stop rule as the other methods: array end, or a task whose first ten rule
                // characters differ from strRuleNum.
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0241560001
	    규칙명   : 수상관련(응급전문)
	    규칙설명 : 복합골절시
	    처방조건 : 기간은 10일까지 인정(V001),
		           "DEXTRO-GLUCOSE"(소아포도당약물) 이외 마약성진통제는 17일초과불인정
	     HIRA룰 코드 = stm0240
	    *******************************************************************************/
        private int tr_expert_check_0241560001(S_TASK[] sPrmTaskArr)
        {
            	    // Cached diagnosis result. While the running total is still at most 1, any
            	    // value other than 'Y' sends the item to the PREC_01 adjustment.
            	    char YN_CheckDivCd;
	                S_TASK v_Check_Task;
	                int i;
	                string strOld_g_item_spec_no = "".PadRight(5);
                    // Starts empty, so the first task's rule number compares unequal and forces
                    // the lookup together with the prescription number.
                    string strOld_RuleNo = string.Empty;
                    string strAdd_Data = string.Empty;
                    // Running total for the whole run. It is not reset when the prescription
                    // changes, so quantities from earlier prescriptions of this rule keep counting
                    // toward the limit.
                    double lCheckNumber = (double)0;

	                if( this.strRule_Exam_OK == "N"  ) return 0;

	                YN_CheckDivCd = 'N'  ;
	                i = 0             ;
	                v_Check_Task = sPrmTaskArr[i];
	                if (cIsSort == 'Y')
		                tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
	                i = 0                          ;
	                v_Check_Task = sPrmTaskArr[i];
	                do
		                {
		                // The grouping key here is the prescription number plus the ten-character
		                // rule number, so a change in either one reruns the diagnosis lookup.
		                if(   TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo,strOld_g_item_spec_no,5)  != 0
		                   || TrFuncs.StrNCmp(v_Check_Task.cRuleNo,strOld_RuleNo,10) != 0 ) 
			                {
			                TrFuncs.StrNCpy(ref strOld_g_item_spec_no , v_Check_Task.sItem.cSpecSeqNo,5);
			                TrFuncs.StrNCpy(ref strOld_RuleNo , v_Check_Task.cRuleNo,10);
			                YN_CheckDivCd = tr_expert_sang_exists_check(v_Check_Task,TrFuncs.MidX(v_Check_Task.cRuleNo,1,6) + "0001", "I", "X", '0');
			                }

                        //2005.07.05 급여기준변경사항 반영 
                        if ((tr_expert_special_fetch(v_Check_Task, "JS005", 'L', ref strAdd_Data) == 'Y') ||
                            (tr_expert_special_fetch(v_Check_Task, "JS006", 'L', ref strAdd_Data) == 'Y') ||
                            (tr_expert_special_fetch(v_Check_Task, "JS007", 'L', ref strAdd_Data) == 'Y') ||
                            (tr_expert_special_fetch(v_Check_Task, "JS008", 'L', ref strAdd_Data) == 'Y') ||
                           ((TrPublic.loginInfo.iUseGubun == 3) && (v_Check_Task.sItem.cDivTypeCd == "1")))
                        {
                            // Adds daily quantity times execution count. In the rounded branch the
                            // whole product goes through RoundTrunc; in the other branch the raw
                            // product is added. Example: 0.5 times 2 adds 1.0 in the raw branch.
                            lCheckNumber += (double)TrFuncs.RoundTrunc(v_Check_Task.sItem.fDdMqtyExecFreq * v_Check_Task.sItem.lMdcnExecFreq);
                        }
                        else
                            lCheckNumber += (v_Check_Task.sItem.fDdMqtyExecFreq * (double)v_Check_Task.sItem.lMdcnExecFreq);

			                // Once the total passes 1, every later task in the run gets the "02"
			                // adjustment, which takes precedence over the diagnosis adjustment.
			                // Example: a first item of 0.5 × 1 leaves the total at 0.5, so only
			                // the missing-diagnosis check can fire. A second item of 1 × 1 brings
			                // it to 1.5 and receives "02".
			                if (lCheckNumber > 1)
				                tr_expert_jrnae_jojung_insert(
					                 v_Check_Task,TrFuncs.MidX(v_Check_Task.cRuleNo,1,6) + "02","B","X");
			                 
			                else if (YN_CheckDivCd != 'Y') 
				                tr_expert_jrnae_jojung_insert(
					                 v_Check_Task,TrFuncs.MidX(v_Check_Task.cRuleNo,1,6) + CONST_STR_PREC_01,"B","X");
		                    // Advances with i alone. The stop rule is the same as elsewhere: array
		                    // end, or a rule number outside strRuleNum.
		                    i++;
		                    if (i >= sPrmTaskArr.Length) break;
		                    v_Check_Task = sPrmTaskArr[i];
		                } while ( TrFuncs.StrNCmp(v_Check_Task.cRuleNo,strRuleNum,10) == 0 );

	                return 0 ;
        }
        /*******************************************************************************
	    규칙번호 : 0241230001
	    규칙명   : 마약성진통제
	    규칙설명 : A04에서 코레라예방백신투여후 면역율 확실 - 11.23.9999
	    처방조건 : 마약성 진통제(Ketamine,Pentazocine,Pethidine,Remifentanil,Sufentanyl)
		           D85.9, C96.9 Check - Y
	     HIRA룰 코드 = stm0246
	    *******************************************************************************/
        private int tr_expert_check_0241230001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckDivCd = 'N';
            char YN_CheckSangbyeong = 'N';
            char YN_CheckNotOperation = 'N';
            char YN_CheckNotANSAYK = 'N';
            double Sunhaeng_Freq = 0d;
            S_TASK v_Check_Task;
            int i, j;
            string strOld_g_item_spec_no = "".PadRight(5);

            if (this.strRule_Exam_OK == "N") return 0;

            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            // The result code and lookup keys are built from the task at index 0 before the
            // optional sort, and are then used unchanged for every task in the loop.
            string strResult_Code = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strResult_Code02 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "02";
            // The key ending in 0001 serves both the first diagnosis lookup and the
            // prior-procedure lookup. The key ending in 0002 serves the second diagnosis lookup.
            string YN_HODevide = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001";
            string YN_V001 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0002";
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);

                    //처방기재내역중 암에 해당하는 상병코드가 있는지 검사한다.(신경계 질환 제외 코드)
                    YN_CheckDivCd = tr_expert_sang_exists_check(v_Check_Task, YN_HODevide, "I", "X");

                    //처방기재내역 중 암수술에 해당하는 생병코드가 있는지 검사
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Check_Task, YN_V001, "I", "X");
                    //수술 및 혈관조영술 체크
                    Sunhaeng_Freq = tr_expert_sunhaeng_exists(v_Check_Task, YN_HODevide, "X", "Y");

                    //[산과]을 체크한다
                    YN_CheckNotANSAYK = tr_expert_special_fetch(v_Check_Task, "MT002", CONST_STR_V001, false);
                    //[내과/신경과]을 체크한다
                    YN_CheckNotOperation = tr_expert_special_fetch(v_Check_Task, "MT002", CONST_STR_V003, false);
                }
                // An item is adjusted only when all five exemptions fail: no 0001 diagnosis, no
                // 0002 diagnosis, no prior procedure, and neither MT002 fetch returned 'Y'. Any
                // single exemption keeps every item of that prescription unreported.
                if ((YN_CheckDivCd != 'Y') && (YN_CheckSangbyeong != 'Y') && (Sunhaeng_Freq == 0)
                    && (YN_CheckNotANSAYK != 'Y') && (YN_CheckNotOperation != 'Y'))
                {
                    tr_expert_jrnae_jojung_insert(v_Check_Task, strResult_Code, "B", "X");

                }
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0241030001
	    규칙명   : 선천성장애-7세미만어린이
	    규칙설명 : 선천성심질환(C128,D133,D135,H122,H120,H124) 
	               기형치료은 1일1회에 한하여 1주3회까지 인정 조글(V001)
	    처방조건 : 외과계인 기형치료(Z507,Z509,Z504,Z505)는 세치료이며 기간이 3세미만은 2일 편곡 6세미만은3일 이상불인정
		           7세초과 어린이는 8세부터 인정
		           기간은 60일아지만 7세미만은 상관없음
	    HIRA룰 코드 = stm0272
	    *******************************************************************************/
        private int tr_expert_check_0241030001(S_TASK[] sPrmTaskArr)
        {
            // Per-item value from tr_expert_iltu_sum. It is reassigned for each task and compared
            // with the limit chosen below.
            double ltmpCheckNumber = 0d;
            // Number of distinct prescriptions seen so far, which is also the next free slot in
            // iTempSugaCode. It only grows during the run.
            int iSunhaiFlag = 0;
            // Limit returned by tr_expert_week_chk. It is used only for prescriptions that have a
            // prior procedure.
            int iDongiNumber = 0;
            int iWeekCheck = 0;
            // Slot [0] holds the count of prescription numbers gathered and [1] the weekly limit
            // factor passed to tr_expert_week_chk. The arrays start at 31 entries, and
            // iTempSugaCode grows when more distinct prescriptions arrive.
            int[] ai051_item_init = new int[31];
            int[] ai060_day_week = new int[31];
            string[] iTempSugaCode = new string[31];
            for (int Reset = 0; Reset < 31; Reset++)
            {
                ai051_item_init[Reset] = 0;
                ai060_day_week[Reset] = 0;
                iTempSugaCode[Reset] = "";
            }
            S_TASK v_Check_Task;
            int i, j;
            string strOld_g_item_spec_no = "".PadRight(5);
            string strResult_Code, strResult_Code02, YN_HODevide;
            double Sunhaeng_Freq = 0D;
            // Both lists are passed by ref to tr_expert_iltu_sum on every call, so whatever that
            // method stores in them carries over between tasks of the run.
            System.Collections.ArrayList HangMok_No_Data_1 = new System.Collections.ArrayList();
            System.Collections.ArrayList GubunCharger_Data_1 = new System.Collections.ArrayList();

            if (this.strRule_Exam_OK == "N") return 0;

            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            // Result codes and the lookup key come from the task at index 0 before the optional
            // sort.
            strResult_Code = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            strResult_Code02 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "02";
            YN_HODevide = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001";
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);
                    //야간진료환자
                    Sunhaeng_Freq = tr_expert_sunhaeng_exists(v_Check_Task, YN_HODevide, "X", "Y");
                    // When all 31 starting slots are full, the array grows by one. The new slot is
                    // null after Array.Resize, so it is set to an empty string before StrNCpy
                    // writes into it by ref. Example: the 32nd prescription arrives with
                    // iSunhaiFlag 31, the array grows to 32 and slot 31 takes its number.
                    if (iSunhaiFlag >= iTempSugaCode.Length)
                    {
                        Array.Resize(ref iTempSugaCode, iTempSugaCode.Length + 1);
                        iTempSugaCode[iSunhaiFlag] = "";
                    }
                    // Stores the five-character number, then post-increments. After this line,
                    // iSunhaiFlag equals the count of stored numbers.
                    TrFuncs.StrNCpy(ref iTempSugaCode[iSunhaiFlag++], strOld_g_item_spec_no, 5);
                    tr_Expert_ge_clause_cls(v_Check_Task.sItem.cSpecSeqNo);
                }
                // Computed for every task, not only when the prescription changes, so each item is
                // judged on its own sum.
                ltmpCheckNumber = tr_expert_iltu_sum(v_Check_Task, ref HangMok_No_Data_1
                                                                 , ref GubunCharger_Data_1
                                                                 , '3');

                // Without a prior procedure a fixed limit of 1 applies, and a value above it gives
                // the PREC_01 message. With a prior procedure, the limit comes from
                // tr_expert_week_chk, and a value above it gives the "02" message. Example: a
                // value of 2 and no procedure is reported as PREC_01; with a procedure and a
                // weekly limit of 3 it passes.
                if (Sunhaeng_Freq == 0)
                {
                    if (ltmpCheckNumber > 1)
                    {
                        tr_expert_jrnae_msg(v_Check_Task, strResult_Code, "N", '1');
                    }
                }
                else
                {
                    // Recomputed on every task in this branch, so the weekly limit reflects only
                    // the prescription numbers collected up to the current one, with slot [1] set
                    // to 3.
                    ai051_item_init[0] = iSunhaiFlag;
                    ai051_item_init[1] = 3;
                    iDongiNumber = tr_expert_week_chk(iTempSugaCode, ai051_item_init);
                    if (ltmpCheckNumber > iDongiNumber)
                    {
                        tr_expert_jrnae_msg(v_Check_Task, strResult_Code02, "N", '1');
                    }
                }
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);
            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0241040001
	    규칙명   : 선천성장애-약품조글
	    규칙설명 : 기형치료 1일 1회에 한하여 1주3회 인정조글
	    처방조건 : 3천원초과약품은 1주2회까지 조글인정
		           약품별 - A-2Z-Cinnarizine,A09-Metoclopramide,B0-Heparin제제,
		           C01CA03-Norepinephrine,C08-항협심증약품,J01-항생제 
	    HIRA룰 코드 = stm0279
	    *******************************************************************************/
        private int tr_expert_check_0241040001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            // iSunhaiFlag counts the distinct prescriptions stored in strTempSugaCode.
            // iDongiNumber holds the weekly limit, recomputed per prescription.
            int iSunhaiFlag = 0, iDongiNumber = 0;
            int[] ai051_item_init = new int[31];
            int[] ai060_day_week = new int[31];
            char YN_CheckDivCd = 'N';
            S_TASK v_Check_Task;
            int i, j;
            // Running total over the whole run. It is not reset between prescriptions, so earlier
            // quantities keep counting against each new limit.
            double lCheckNumber = (double)0;
            string strOld_g_item_spec_no = "".PadRight(5);

            if (this.strRule_Exam_OK == "N") return 0;

            // Allocated after the gate, so nothing is built when the rule is disabled.
            string[] strTempSugaCode = new string[31];
            for (int Reset = 0; Reset < 31; Reset++)
            {
                ai051_item_init[Reset] = 0;
                ai060_day_week[Reset] = 0;
                strTempSugaCode[Reset] = "";
            }
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            // Result code and lookup key come from the task at index 0 before the optional sort.
            string strResult01 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string YN_CheckHODevide = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001";
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);
                    // Same growth as in the rule above. The slot added by Array.Resize starts null
                    // and is set to an empty string before StrNCpy fills it by ref.
                    if (iSunhaiFlag >= strTempSugaCode.Length)
                    {
                        Array.Resize(ref strTempSugaCode, strTempSugaCode.Length + 1);
                        strTempSugaCode[iSunhaiFlag] = "";
                    }
                    TrFuncs.StrNCpy(ref strTempSugaCode[iSunhaiFlag++], strOld_g_item_spec_no, 5);

                    // The diagnosis key combines the six-character prefix, "00" and the two
                    // characters RMidX takes from the trimmed rule number, so each sub-rule looks
                    // up its own diagnosis list.
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "00"
                                                                            + TrFuncs.RMidX(v_Check_Task.cRuleNo.Trim(), 1, 2), "O", "X");
                    YN_CheckDivCd = tr_Expert_ge_clause_cls(v_Check_Task.sItem.cSpecSeqNo);

                    // The limit is computed once per prescription, over the numbers gathered so
                    // far and with factor 1, then reused for every item of that prescription.
                    ai051_item_init[0] = iSunhaiFlag;
                    ai051_item_init[1] = 1;
                    iDongiNumber = tr_expert_week_chk(strTempSugaCode, ai051_item_init);
                }

                //① JS005:건강보험 항암제 투여 후 예방적 사용에 대한 요양급여 시행기준
                //② JS006:건강보험 진통제 투여 후 예방적 투여에 대한 요양급여 적용 시행기준
                //③ JS007:응급의료관리료 가감지표 시행
                //④ JS008:질병군별 상대가치점수 한시적 인정 등에 대한 보완지침 

                if ((tr_expert_special_fetch(v_Check_Task, "JS005", "", true) == 'N') &&
                    (tr_expert_special_fetch(v_Check_Task, "JS006", "", true) == 'N') &&
                    (tr_expert_special_fetch(v_Check_Task, "JS007", "", true) == 'N') &&
                    (tr_expert_special_fetch(v_Check_Task, "JS008", "", true) == 'N') &&
                    ((v_Check_Task.sItem.cDivTypeCd != "1") || ((TrPublic.loginInfo.iUseGubun != 3) && 
                      (v_Check_Task.sItem.cDivTypeCd == "1"))))
                {
                    // The enclosing test adds the raw product only when all four JS005–JS008
                    // fetches return 'N' and the item is not a type "1" item under iUseGubun 3. In
                    // every other case the outer else adds RoundTrunc of the daily quantity times
                    // the execution count. The && chain stops at the first fetch that is not 'N'.
                    if ((TrPublic.loginInfo.iUseGubun == 3) && (v_Check_Task.sItem.cDivTypeCd == "1"))
                    {
                        lCheckNumber += (double)TrFuncs.RoundTrunc(v_Check_Task.sItem.fDdMqtyExecFreq) * (double)v_Check_Task.sItem.lMdcnExecFreq;
                    }
                    else
                        lCheckNumber += ((double)v_Check_Task.sItem.fDdMqtyExecFreq) * (double)v_Check_Task.sItem.lMdcnExecFreq;
                }
                else
                {
                    //약품
                    lCheckNumber += (double)(TrFuncs.RoundTrunc(v_Check_Task.sItem.fDdMqtyExecFreq)) * (double)v_Check_Task.sItem.lMdcnExecFreq;
                }

                // A diagnosis together with clause '2' gives the PREC_01 adjustment and skips the
                // quantity check. Otherwise a running total above iDongiNumber gives the PREC_01
                // message. Example: with a limit of 2, items of 1×1 and then 1×2 bring the total
                // to 1 and then 3, so only the second item is reported.
                if ((YN_CheckSangbyeong == 'Y') && (YN_CheckDivCd == '2'))
                {
                    tr_expert_jrnae_jojung_insert(v_Check_Task,
                     TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (lCheckNumber > iDongiNumber)
                {

                    tr_expert_jrnae_msg(
                      v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }

        /*******************************************************************************
	    규칙번호 : 0240250001
	    규칙명   : 콜레라
	    규칙설명 : 어린이 콜레라 예방접종
	    처방조건 : 콜레라예방백신(V001)를 재투약시 4주이내는 투여 불가, 6-7세 2회기재, 8세 이상은 1회 기재
		           4주후 재투여시 HIA코드후 HIC1코드 혹은 HICC*, 혹은 비처방 생략
		           V001 체크되어 있고, R0051이 체크(미설로인정)되면 안됨
		           콜레라 유행지역 여행전이래 -> 적용 - 좋음
	     HIRA룰 코드 = stm0291
	    *******************************************************************************/
        private int tr_expert_check_0240250001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            char YN_CheckDivCd = 'N';
            // Prior-procedure count from the lookup keyed by YN_RO051. A value above zero counts
            // as found.
            double lCheckPeriod = (double)0;
            S_TASK v_Check_Task;
            int i, j;
            string strOld_g_item_spec_no = "".PadRight(5);

            if (this.strRule_Exam_OK == "N")
                return 0;

            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];

            // Result codes and keys are taken from the task at index 0 before the optional sort.
            string strResult_Code01 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strResult_Code02 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "02";
            string YN_V001 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001";
            string YN_RO051 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001";
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);
                    //처방기재내역 중에 어린이 콜레라에 해당하는 상병코드가 있는지 검사
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Check_Task, YN_V001, "I", "X");
                    //처방기재내역 중 치료의 목적이 인정되지 않는 상병코드가 있는지 검사
                    lCheckPeriod = tr_expert_sunhaeng_exists(v_Check_Task, YN_RO051, "X", "Y");
                    // Clause class for the prescription. It matters only when the diagnosis is
                    // missing and no prior procedure was found.
                    YN_CheckDivCd = tr_Expert_ge_clause_cls(v_Check_Task.sItem.cSpecSeqNo);
                }

                // Only prescriptions without the diagnosis are judged. A prior procedure gives the
                // PREC_01 message; otherwise clause '2' gives the PREC_01 adjustment. The message
                // branch wins when both conditions hold, and a prescription with the diagnosis
                // records nothing.
                if ((YN_CheckSangbyeong != 'Y') && (lCheckPeriod > 0))
                {
                    tr_expert_jrnae_msg(
                     v_Check_Task, strResult_Code01, "N", '1');
                }
                else if ((YN_CheckSangbyeong != 'Y') && (YN_CheckDivCd == '2'))
                {
                    tr_expert_jrnae_jojung_insert(v_Check_Task,
                     TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);
            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0241830001
	    규칙명   : 대사성희귀질환
	    규칙설명 : 성장호르몬제제 기준강화
	    처방조건 : 연속투여물론이고 16세까지 뇌종양 투여가능하고 성인은
		           특발성 성장 장애의 상위/우선상용은 특수질환에 해당 어린이(V001)
		           16세이상 성인은 수납확인서(V002)가 있는 경우만 인정
		           성장호르몬제제 인정상병 - E232, E230 상위 불인정
	    HIRA룰 코드 = stm0355
	    *******************************************************************************/
        private int tr_expert_check_0241830001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            char YN_Clause_Check = 'N';
            // Carries the skip decision across all items of one prescription. It is recomputed at
            // every change of prescription number.
            bool bClauseSkip = false;
            S_TASK v_Check_Task;
            int i, j;
            string strOld_g_item_spec_no = "".PadRight(5);

            if (this.strRule_Exam_OK == "N")
                return 0;

            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];

            // Built from index 0 before the sort. The diagnosis lookup uses the key ending in
            // 0002, held in YN_V001.
            string strResult_Code = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strResult_Code02 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "02";
            string strResult_Code03 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "03";
            string YN_HoDevide = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001";
            string YN_V001 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0002";
            string YN_V002 = TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001";

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            v_Check_Task = sPrmTaskArr[i];
            v_Check_Task = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);
                    //처방기재내역 중에 해당하는 상병코드가 있는지 검사
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Check_Task, YN_V001, "I", "X");
                    YN_Clause_Check = tr_Expert_ge_clause_cls(v_Check_Task.sItem.cSpecSeqNo);
                    // Clause '1' with no department 14 or 15 found from position j leaves out
                    // this prescription. Later items are still checked.
                    bClauseSkip = (YN_Clause_Check == '1') && (tr_expert_existkwamok_kwamokcnt(sPrmTaskArr,
                                                                   j, "14|15", "X", "A") == 0);
                }
                // Only items whose cDivCd begins with C4601 are tested, and a missing diagnosis
                // gives the "02" message. Items with other codes, and all items of a skipped
                // prescription, record nothing.
                if (!bClauseSkip && TrFuncs.StrNCmp(v_Check_Task.sItem.cDivCd, "C4601", 5) == 0)
                {
                    if (YN_CheckSangbyeong != 'Y')
                        tr_expert_jrnae_msg(
                          v_Check_Task, strResult_Code02, "N", '1');
                }
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0240690001
	    규칙명   : 프로락틴기능이상과관련된불임증
	    규칙설명 : 주사용브로모크리텐(V001)는 남/여 구분하여 투여일수 최대 120일 24통까지만 개별 심사
		           복용용은 180일(360통) 까지만 인정.  
		           불임검사함목(Clomiphene citrate에 있는 H1896,H1911,H1873이 일치하여야함
	     HIRA룰 코드 = stm0541
	    *******************************************************************************/
        private int tr_expert_check_0240690001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            char YN_CheckDivCd = 'N';
            char YN_CheckSick = 'N';
            double lCheckPeriod = (double)0;
            S_TASK v_Check_Task;
            int i;
            string strOld_g_item_spec_no = "".PadRight(5);
            // Starts empty, so the first task's rule number compares unequal and forces the
            // lookups.
            string strOld_RuleNo = string.Empty;
            System.Collections.ArrayList HangMok_No_Data_1 = new System.Collections.ArrayList();
            System.Collections.ArrayList GubunCharger_Data_1 = new System.Collections.ArrayList();

            i = 0;
            v_Check_Task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0;
            v_Check_Task = sPrmTaskArr[i];
            do
            {
                // The grouping key is the prescription number plus the ten-character rule number.
                // A change in either one reruns all lookups and the K21 scan.
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0
                   || TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strOld_RuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strOld_RuleNo, v_Check_Task.cRuleNo, 10);
                    // The clause class is fetched first because the K21 scan below runs only for
                    // clause '2'.
                    YN_CheckDivCd = tr_Expert_ge_clause_cls(v_Check_Task.sItem.cSpecSeqNo);
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001"
                                                            , "I", "X");
                    // Prior-procedure count using the same 0001 suffix as the diagnosis lookup. A
                    // value above zero is required for the K21 adjustment.
                    lCheckPeriod = tr_expert_sunhaeng_exists(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "X", "Y");

                    YN_CheckSick = 'N';
                    // The scan runs only with exactly one diagnosis row and clause '2', so it
                    // inspects s_SANG[0] alone. In every other case YN_CheckSick stays 'N'.
                    if ((nSangCnt == 1) && (YN_CheckDivCd == '2'))
                    {
                        for (int K = 0; K < nSangCnt; K++)
                        {
                            if ((TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, s_SANG[K].cSpecSeqNo, 5) == 0)
                              && (s_SANG[K].cSickSym.Trim() == "K21")
                              && (s_SANG[K].cSangGbn == "1"))
                            {
                                YN_CheckSick = 'Y';
                                break;
                            }
                        }
                    }
                }
                // YN_CheckSick is reset for each prescription, so a K21 match applies only to
                // its own prescription. It only counts together with clause '2' and a prior procedure.
                if ((YN_CheckSick == 'Y') && (lCheckPeriod > 0) && (YN_CheckDivCd == '2'))
                {
                    // The K21 adjustment PREC_01 takes precedence. Otherwise a missing diagnosis
                    // gives the "02" adjustment. Example: K21 with clause '2' but no prior
                    // procedure falls through to the diagnosis check and is adjusted only if that
                    // diagnosis is missing.
                    tr_expert_jrnae_jojung_insert(v_Check_Task,
                       TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (YN_CheckSangbyeong != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(v_Check_Task,
                      TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                // Same stop rule: array end, or a rule number whose first ten characters differ
                // from strRuleNum.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[i];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0240900001
	    규칙명   : 암치료시예방약투여
	    규칙설명 : 식욕증진제 조글(V001 기간한정) - 09.06.9999
	    처방조건 : 암환자에 대하여 신장기능저하환자와 장폐쇄 및 삼키는 장애화자에 한하여 2개월 투약시 인정
		     HIRA룰 코드 = stm0691
	    *******************************************************************************/
        private int tr_expert_check_0240900001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            S_TASK v_Chk_Task;
            int i;
            string strOld_g_item_spec_no = "".PadRight(5);
            string strOld_RuleNo = string.Empty;
            string strADD_Data = string.Empty;
            // Running total over the whole run. It is not reset between prescriptions, so the
            // limit of 2 applies to the rule's items as a whole.
            double lCheckNumber = (double)0;

            if (this.strRule_Exam_OK == "N") return 0;

            i = 0;
            v_Chk_Task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0;
            v_Chk_Task = sPrmTaskArr[i];
            do
            {
                // Lookups rerun when either the prescription number or the ten-character rule
                // number changes.
                if (TrFuncs.StrNCmp(v_Chk_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0
                   || TrFuncs.StrNCmp(v_Chk_Task.cRuleNo, strOld_RuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Chk_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strOld_RuleNo, v_Chk_Task.cRuleNo, 10);
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Chk_Task, TrFuncs.MidX(v_Chk_Task.cRuleNo, 1, 6) + "0001"
                                                            , "O", "X");
                }
                // The rounded daily quantity is used when any JS005–JS008 fetch returns 'Y' or
                // when iUseGubun is 3 with a type "1" item. In both branches it is multiplied by
                // the execution count before being added.
                if ((tr_expert_special_fetch(v_Chk_Task, "JS005", 'L', ref strADD_Data) == 'Y') ||
                   (tr_expert_special_fetch(v_Chk_Task, "JS006", 'L', ref strADD_Data) == 'Y') ||
                   (tr_expert_special_fetch(v_Chk_Task, "JS007", 'L', ref strADD_Data) == 'Y') ||
                   (tr_expert_special_fetch(v_Chk_Task, "JS008", 'L', ref strADD_Data) == 'Y') ||
                  ((TrPublic.loginInfo.iUseGubun == 3) && (v_Chk_Task.sItem.cDivTypeCd == "1")))
                {
                    lCheckNumber += (double)TrFuncs.RoundTrunc(v_Chk_Task.sItem.fDdMqtyExecFreq) * (double)v_Chk_Task.sItem.lMdcnExecFreq;
                }
                else
                    lCheckNumber += v_Chk_Task.sItem.fDdMqtyExecFreq * v_Chk_Task.sItem.lMdcnExecFreq;

	       	// With the diagnosis present, every item gets the PREC_01 adjustment. Without it, only
	       	// a total above 2 gives the PREC_01 message. Example: items of 1×1 and then 1×2 bring
	       	// the total to 1 and then 3, so only the second item is reported.
	       	if (YN_CheckSangbyeong == 'Y')
	            	tr_expert_jrnae_jojung_insert(v_Chk_Task,
                     TrFuncs.MidX(v_Chk_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
	            else
		    if (lCheckNumber > 2)
		        tr_expert_jrnae_msg(
                  v_Chk_Task, TrFuncs.MidX(v_Chk_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                i++;
                if (i >= sPrmTaskArr.Length) break;
                v_Chk_Task = sPrmTaskArr[i];
            } while ((TrFuncs.StrNCmp(v_Chk_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0242430001
	    규칙명   : 인공심폐장치
	    규칙설명 : 인공심폐장치
	    처방조건 : 재료대(151하위)는 IMPLANT CHAMBER 재료에 대하여 소생술시는 체크하지 않음.
	               IMPLANT 재료 B99999숫자5자리 =>B만 정상,미설정,이외변경
		       적용상병 -I469,R570,R580,T759
	     HIRA룰 코드 = stm0752
	    *******************************************************************************/
        private int tr_expert_check_0242430001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            // Second lookup with the same 0001 key but flag "B". Its 'Y' combined with a missing
            // "I" match triggers the first adjustment.
            char YN_SuhangStateCheck = 'N';
            // Integer result of tr_Expert_ge_inoutday for the prescription. It is the ceiling that
            // the accumulated count is compared with.
            int lCheckNumber = 0;
            S_TASK v_Check_Task;
            int i;
            string strOld_g_item_spec_no = "".PadRight(5);
            double Sunhaeng_Freq = 0d;
            double Sunhaeng_Freq02 = 0d;

            i = 0;
            v_Check_Task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0;
            v_Check_Task = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(v_Check_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Check_Task.sItem.cSpecSeqNo, 5);

                    Sunhaeng_Freq = 0;
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "I", "X", '0');
                    YN_SuhangStateCheck = tr_expert_sang_exists_check(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "B", "X");
                    // The prior-procedure lookup with flag "T" seeds the per-prescription counter
                    // that grows item by item below.
                    Sunhaeng_Freq = tr_expert_sunhaeng_exists(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0001", "X", "T");
                    Sunhaeng_Freq02 = tr_expert_sunhaeng_exists(v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + "0002", "X", "Y");

                    // Cached until the prescription changes. Every item of the prescription is
                    // compared with this one value.
                    lCheckNumber = tr_Expert_ge_inoutday(v_Check_Task.sItem.cSpecSeqNo);
                }

                // Once positive, the counter grows by each item's lMdcnExecFreq, including the
                // first item of the prescription, and is replaced by the next prescription's
                // lookup. A zero result stays zero, so the "02" branch cannot fire then.
                if (Sunhaeng_Freq > 0)
                {
                    Sunhaeng_Freq += v_Check_Task.sItem.lMdcnExecFreq;
                }
                // Priority order: no "I" match with a "B" match gives the PREC_01 adjustment.
                // Otherwise an accumulated count above the ceiling with no 0002 procedure gives
                // "02". Otherwise a present diagnosis with no 0002 procedure gives the PREC_01
                // message. Example: lookup 2, ceiling 3, item execution count 2 gives 4 > 3, so
                // "02".
                if (YN_CheckSangbyeong != 'Y' && YN_SuhangStateCheck == 'Y')
                {
		            tr_expert_jrnae_jojung_insert(
			            v_Check_Task,TrFuncs.MidX(v_Check_Task.cRuleNo,1,6) + CONST_STR_PREC_01,"B","X");
                }
	             
	            //A02418-HEART-LUNG MACHINE => 입원기간
                else if (Sunhaeng_Freq > lCheckNumber && Sunhaeng_Freq02 == 0)
                {
		            tr_expert_jrnae_jojung_insert(
			            v_Check_Task,TrFuncs.MidX(v_Check_Task.cRuleNo,1,6) + "02","B","X");
		        }
               
                else if (YN_CheckSangbyeong == 'Y' && Sunhaeng_Freq02 == 0)
                {
		            tr_expert_jrnae_msg(
                       v_Check_Task, TrFuncs.MidX(v_Check_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                // Advances with i. The same stop rule applies: array end, or a rule number outside
                // strRuleNum.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                v_Check_Task = sPrmTaskArr[i];
            } while ((TrFuncs.StrNCmp(v_Check_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }
        /*******************************************************************************
	    규칙번호 : 0242450001
	    규칙명   : 사지절단수술
	    규칙설명 : 보상보조로 처방된 치료재료는 인정불가
	    처방조건 : 급여 적용 여부 검사:급여명세서에 의한 과다 금약품 산정 여부 
		    지침문언      Check                  에러코드
		    재료대 하위   재료 매핑코드 = 급여명세서   체크안함    5/31 변경
		    재료대 하위   재료 매핑코드 = K0205        체크안함    6/14 
		    재료대 하위   화대                         Y           005
		    재료대 하위   화장품                       Y           006
		    재료대 하위   종교적목적                   Y           007
		    재료대 하위   OTC                          Y           008, 7/6
		    재료대 하위   미용목적용                   Y           009
		이전 Check ↓
		    재료대 하위   약품 매핑코드 = K0001        Y
		    재료대 하위   비보험 약품8225코드          Y 
		    영양공급제(H59700010)                      Y
		적용상병 - H590Y,H591,H592Y,H595Y
		인정상병 - I739
	     HIRA룰 코드 = stm0752
	    *******************************************************************************/
        private int tr_expert_check_0242450001(S_TASK[] sPrmTaskArr)
        {
            char YN_CheckSangbyeong = 'N';
            int j, i;
            S_TASK v_Chk_Task;
            string strOld_g_item_spec_no = "".PadRight(5);

            if (this.strRule_Exam_OK == "N") return 0;

            string strResult_Code01;
            string strResult_Code02;
            string YN_HoDevide;
            // Per-item sum from tr_expert_iltu_sum. It is reassigned for every task and compared
            // with 2.
            double Sunhaeng_Freq = 0d;
            System.Collections.ArrayList HangMok_No_Data_1 = new System.Collections.ArrayList();
            System.Collections.ArrayList GubunCharger_Data_1 = new System.Collections.ArrayList();

            j = i = 0;
            v_Chk_Task = sPrmTaskArr[i];
            v_Chk_Task = sPrmTaskArr[j];
            strResult_Code01 = TrFuncs.MidX(v_Chk_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            strResult_Code02 = TrFuncs.MidX(v_Chk_Task.cRuleNo, 1, 6) + "02";
            // Result codes and the diagnosis key come from the task at index 0 before the optional
            // sort.
            YN_HoDevide = TrFuncs.MidX(v_Chk_Task.cRuleNo, 1, 6) + "0001";

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            j = i = 0;
            v_Chk_Task = sPrmTaskArr[i];
            v_Chk_Task = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(v_Chk_Task.sItem.cSpecSeqNo, strOld_g_item_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOld_g_item_spec_no, v_Chk_Task.sItem.cSpecSeqNo, 5);

                    // The diagnosis flag is cached per prescription. It is one of two lookups that
                    // can clear an item from the PREC_01 message.
                    YN_CheckSangbyeong = tr_expert_sang_exists_check(v_Chk_Task, YN_HoDevide, "I", "X");

                    tr_Expert_ge_clause_cls(v_Chk_Task.sItem.cSpecSeqNo);
                }
                // Recomputed on every task. Both lists are passed by ref, so whatever the method
                // keeps in them persists across the run.
                Sunhaeng_Freq = tr_expert_iltu_sum(v_Chk_Task, ref HangMok_No_Data_1
                                                             , ref GubunCharger_Data_1
                                                             , '3');
                // The second lookup uses the fixed key 0105010001 and runs on every task, not once
                // per prescription. The PREC_01 message is recorded only when both lookups fail.
                // Otherwise an item whose quantity × count is positive and whose sum exceeds 2
                // gets "02". Example: quantity 1, count 3 and sum 3 give "02"; quantity 0 gives
                // nothing.
                if (YN_CheckSangbyeong != 'Y' && ((tr_expert_sang_exists_check(v_Chk_Task, "0105010001", "I", "X")) != 'Y'))
                {
                    tr_expert_jrnae_msg(v_Chk_Task, strResult_Code01, "N", '1');
		        }
                else
                {
                    if ((v_Chk_Task.sItem.fDdMqtyExecFreq * v_Chk_Task.sItem.lMdcnExecFreq) > 0 && Sunhaeng_Freq > 2)
                    {
                        tr_expert_jrnae_msg(v_Chk_Task, strResult_Code02, "N", '1');
                    }
                }
                // Same stop rule as the other methods: array end, or a task whose first ten rule
                // characters differ from strRuleNum.
                j++;
                if (j >= sPrmTaskArr.Length) break;
                v_Chk_Task = sPrmTaskArr[j];
            } while ((TrFuncs.StrNCmp(v_Chk_Task.cRuleNo, strRuleNum, 10)) == 0);

            return 0;
        }
    }
}
