using System;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// 특정내역 조회처리를 담당하는 Class이다.
	/// </summary>
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// 33910102 / 33910101 : 애드원정기투여 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3391010001(S_TASK[] sPrmTaskArr)
		{
			// 상병유무
			char cHasSang_250 = 'N';
			char cHasSang_410_499 = 'N';
			S_TASK sCurTask;
			int i;				// loop
			int j = 0;			// loop
			int iAge = 0;
			// Starting from five spaces makes the first real sequence number differ, so the first
			// item always triggers the per-claim lookups.
			string strPrev_SpecSeq = "".PadRight(5);		// 특정내역순번
			string strPrev_GrantNo = String.Empty;			// 허가번호
			string cRule1, cRule2, cRule3, cRule4, cRule5, cRule6;
			string cMyView3 = "";		// 경과일자
			string cMyView4 = "";
			double iCnt = 0;
			double iCnt1 = 0;
			double iCnt2 = 0;
			double iCnt3 = 0;

			i = j = 0;	                                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";			// 상병코드
			cRule2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002";			// 상병코드
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";			// 오더코드
			cRule4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002";			// 오더코드
			cRule5 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0003";			// 오더코드
			cRule6 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0004";			// 오더코드

			// The sort runs after sCurTask was first read from index 0, so the rule prefix used
			// for cRule1 to cRule6 comes from the unsorted first element; sCurTask is re-read
			// afterwards.
			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			i = j = 0;	                                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			do
			{
				// Claim-level values (diagnosis flags, prior-prescription count, elapsed date) are
				// fetched once per new 5-character claim sequence and reused for every item in
				// that claim until the sequence changes.
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strPrev_SpecSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strPrev_SpecSeq, sCurTask.sItem.cSpecSeqNo, 5);			// 특정내역순번

					// Rule codes are the first six characters of the rule number plus a four-digit
					// suffix, e.g. "339101" + "0001" gives "3391010001"; cRule1 and cRule3 share
					// the same code but are used once as a diagnosis rule and once as an order
					// rule.
					cHasSang_250 = tr_expert_sang_exists_check(sCurTask, cRule1, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_410_499 = tr_expert_sang_exists_check(sCurTask, cRule2, "I", "X");
					iCnt3 = tr_expert_sunhaeng_exists(sCurTask, cRule6, "X", "Y");

					// 경과일자
					tr_Expert_ge_get_from_end_date(sCurTask.sItem, ref cMyView3, ref cMyView4);
				}

				// Permit-level counts and age are refreshed whenever the 8-character permit number
				// changes, even within the same claim, because the prior-order lookups depend on
				// the current item.
				if (TrFuncs.StrNCmp(sCurTask.sItem.cMprscGrantNo, strPrev_GrantNo, 8) != 0)
				{	               // MPRS_GRANT_NO
					TrFuncs.StrNCpy(ref strPrev_GrantNo, sCurTask.sItem.cMprscGrantNo, 8);	// 허가번호

					iCnt = tr_expert_sunhaeng_exists(sCurTask, cRule3, "X", "Y");	// mNAE_oRDER_CD X, cASTR_space Y
					iCnt1 = tr_expert_sunhaeng_exists(sCurTask, cRule4, "X", "Y");	// mNAE_oRDER X, cASTR_space Y
					iCnt2 = tr_expert_sunhaeng_exists(sCurTask, cRule5, "X", "Y");	// mNAE_oRDER_CD X, cASTR_space Y
					iAge = tr_Expert_gc_get_age(sCurTask);
				}

				// With neither diagnosis group present, only the base adjustment is recorded and
				// none of the dose, prior-order or message checks below are run.
				if (cHasSang_250 != 'Y' && cHasSang_410_499 != 'Y')				// 규칙조건의 상병코드가 없으면
				{
					tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else
				{
					/****** 20120501일짜부로 주사제의 경우만 투여 조건이 아닌 주사제별 투여조건으로 변경 ******/
					if (TrFuncs.StrNCmp(sCurTask.sItem.cMainCompnCd, "180901ATB", 9) == 0 && sCurTask.sItem.fDdMqtyExecFreq > 1)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02", "B", "X");
					}
					else if (TrFuncs.StrNCmp(sCurTask.sItem.cMainCompnCd, "180901ASY", 9) == 0 && sCurTask.sItem.fDdMqtyExecFreq > 20)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "06", "B", "X");
					}

					// The three prior-order checks are exclusive: the first nonzero count decides
					// which adjustment is recorded, so their order sets precedence.
					if (iCnt > 0)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "03", "B", "X");
					}
					else if (iCnt1 > 0)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "05", "B", "X");
					}
					else if (iCnt2 > 0 && TrFuncs.StrNCmp(cMyView3, "20130101", 8) < 0)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "04", "B", "X");
					}

					// Exactly one informational message is recorded per item; the second diagnosis
					// group takes precedence over the age and date test.
					if (cHasSang_410_499 == 'Y')
					{
						tr_expert_jrnae_msg(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
					}
					else if ((TrFuncs.StrNCmp(cMyView3, "20141201", 8) < 0 && iCnt3 > 0)
						|| (TrFuncs.StrNCmp(cMyView3, "20141201", 8) >= 0 && iCnt3 > 0 && iAge > 12))
					{
						tr_expert_jrnae_msg(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "03", "N", '1');
					}
					else
					{
						tr_expert_jrnae_msg(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02", "N", '1');
					}
				}

				i++;
				// The array end ends the loop before indexing past it; otherwise the loop stops at
				// the first item whose rule number differs from this.strRuleNum.
				if (i >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[i];
			}	while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			// Every path returns 0; the outcome is conveyed only through the recorded adjustments
			// and messages.
			return 0;
		}

		/// <summary>
		/// 33910201 : 외과정기투여 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3391020001(S_TASK[] sPrmTaskArr)
		{
			char cHasSang_398 = 'N';
			S_TASK sCurTask;
			int i, ii;				// loop
			int iAge = 0;
			int iMaxCnt = 0;				// 투약허용횟수
			long iCnt = 0;				// 금일 투약수
			string hash_Key = String.Empty;
			string eta_gsH_Key = String.Empty;
			string cCurSeq = "".PadRight(5);
			string cCurGrant = "".PadRight(8);
			double iCnt3 = 0;
			double iCnt4 = 0;

			i = ii = 0;
			sCurTask = sPrmTaskArr[i];

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			i = ii = 0;
			sCurTask = sPrmTaskArr[i];

			do
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, cCurSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref cCurSeq, sCurTask.sItem.cSpecSeqNo, 5);			// 특정내역순번

					cHasSang_398 = tr_expert_sang_exists_check(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001", "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					// Finds this claim's visit record to obtain the diagnosis start date and
					// resident number for the age lookup; if none matches, both keys stay empty.
					hash_Key = String.Empty;
					eta_gsH_Key = String.Empty;
					for (int s = 0; s < this.nSujinCnt; s++)
					{
						if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, this.s_Mynae[s].cSpecSeqNo, 5) == 0)
						{
							TrFuncs.StrNCpy(ref hash_Key, this.s_Mynae[s].cDiagFrDt, 8);
							TrFuncs.StrNCpy(ref eta_gsH_Key, this.s_Mynae[s].cPatJuminNo, 13);
							break;
						}
					}
					iAge = tr_Expert_gc_get_age(hash_Key, eta_gsH_Key);
					iMaxCnt = tr_Expert_ge_trt_day(cCurSeq);
					iCnt = 0;
				}

				// divided by cGrant_No
				if (TrFuncs.StrNCmp(sCurTask.sItem.cMprscGrantNo, cCurGrant, 8) != 0)
				{          // MPRS_GRANT_NO
					TrFuncs.StrNCpy(ref cCurGrant, sCurTask.sItem.cMprscGrantNo, 8);			// 허가번호

					iCnt3 = tr_expert_sunhaeng_exists(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001", "X", "T");	// 투여가능투약수
					iCnt4 = tr_expert_sunhaeng_exists(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002", "X", "T");
				}

				// iCnt accumulates dispensing counts across the items of a claim and restarts at
				// each new claim, e.g. items of 30 and 28 give 58 on the second item.
				iCnt += sCurTask.sItem.lMdcnExecFreq;

				if (cHasSang_398 != 'Y')				// 규칙조건의 상병코드가 없으면
				{
					tr_expert_jrnae_jojung_insert(sCurTask, "33910201", "B", "X");
				}
				else if (iAge < 16)
				{
					tr_expert_jrnae_jojung_insert(sCurTask, "33910204", "B", "X");
				}
				else if (sCurTask.sItem.cPrscAdmType == "1")
				{
					// For admission type "1" an adjustment is recorded only when the running count
					// plus the allowed prior count exceeds the permitted total; for other types
					// any prior count is enough.
					if (iCnt3 > 0 && iCnt + iCnt3 > iMaxCnt)			    // 호폭신청일수보다 처방횟수 + 정기투여가능투약수 > 투약허용횟수
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "12060102", "B", "X");
					}
					else if (iCnt4 > 0 && iCnt + iCnt4 > iMaxCnt)			// 호폭신청일수보다 처방횟수 + 정기투여가능투약수 > 투약허용횟수
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "12060103", "B", "X");
					}
				}
				else
				{
					if (iCnt3 > 0)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "12060102", "B", "X");
					}
					else if (iCnt4 > 0)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "12060103", "B", "X");
					}
				}

				// 	정보 : SET
				tr_expert_jrnae_msg(sCurTask, "12060102", "N", '1');

				ii++;
				if (ii >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[ii];
			} while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			return 0;
		}

		/// <summary>
		/// 33910401 : 비뇨기과정기투여 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3391040001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sCurTask;
			int ii = 0;				// loop
			int iAge = 0;
			int iMaxCnt1 = 0;				// 투약허용횟수
			long iCnt = 0;				// 금일 투약수
			string cCurSeq = "".PadRight(5);
			string cCurGrant = "".PadRight(8);
			double iCnt1 = 0;				// 투여가능투약수
			double iCnt2 = 0;

			ii = 0;
			sCurTask = sPrmTaskArr[ii];

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			ii = 0;
			sCurTask = sPrmTaskArr[ii];

			do
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, cCurSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref cCurSeq, sCurTask.sItem.cSpecSeqNo, 5);			// 특정내역순번

					iAge = tr_Expert_gc_get_age(sCurTask);
					iMaxCnt1 = tr_Expert_ge_trt_day(cCurSeq);
					iCnt = 0;
					// Items of a claim whose patient is 18 or older are not checked below.
				}

				// divided by cGrant_No
				if (TrFuncs.StrNCmp(sCurTask.sItem.cMprscGrantNo, cCurGrant, 8) != 0)
				{          // MPRS_GRANT_NO
					TrFuncs.StrNCpy(ref cCurGrant, sCurTask.sItem.cMprscGrantNo, 8);			// 허가번호

					iCnt1 = tr_expert_sunhaeng_exists(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001", "X", "T");
					iCnt2 = tr_expert_sunhaeng_exists(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002", "X", "T");
				}

				// Running total across the items of a claim, reset when the claim changes.
				iCnt += sCurTask.sItem.lMdcnExecFreq;

				if (iAge < 18 && sCurTask.sItem.cPrscAdmType == "1")
				{
					if (iCnt1 > 0 && iCnt + iCnt1 > iMaxCnt1)			// 호폭신청일수보다 처방횟수 + 정기투여가능투약수 > 투약허용횟수
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "33910401", "B", "X");
					}
					else if (iCnt2 > 0 && iCnt + iCnt2 > iMaxCnt1)	// 호폭신청일수보다 처방횟수 + 정기투여가능투약수 > 투약허용횟수
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "33910402", "B", "X");
					}
				}
				else if (iAge < 18)
				{
					if (iCnt1 > 0)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "33910401", "B", "X");
					}
					else if (iCnt2 > 0)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, "33910402", "B", "X");
					}
				}

				ii++;
				if (ii >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[ii];
			} while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			return 0;
		}

		/// <summary>
		/// 32590401 : 원무과비급여 구분 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3259040001(S_TASK[] sPrmTaskArr)
		{
			char cHasSang = 'N';		// 상병유무
			S_TASK sCurTask;
			int i, ii;				// loop
			string strPrev_SpecSeq = "".PadRight(5);		// 특정내역순번
			string cRule1, cRule2, cRule3, cRule4;
			double iCnt = 0;

			ii = i = 0;	                                // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			// 전체 규칙 적용시
			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			cRule2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02";
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";          // 상병
			cRule4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			i = ii = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			do
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strPrev_SpecSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strPrev_SpecSeq, sCurTask.sItem.cSpecSeqNo, 5);	// 특정내역순번

					cHasSang = tr_expert_sang_exists_check(sCurTask, cRule3, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					iCnt = tr_expert_sunhaeng_exists(sCurTask, cRule4, "X", "Y");
				}

				// Messages only: a missing diagnosis gives message 01, and with the diagnosis
				// present but no prior order message 02.
				if (cHasSang != 'Y')
				{
					tr_expert_jrnae_msg(sCurTask, cRule1, "N", '1');
				}
				else if (iCnt == 0)
				{
					tr_expert_jrnae_msg(sCurTask, cRule2, "N", '1');
				}

				ii++;
				if (ii >= sPrmTaskArr.Length)	break;		// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[ii];
			}	while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			return 0;
		}

		/// <summary>
		/// 32490001 : 스테로이드 경구제 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3249000001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sCurTask;
			int i, ii;				// loop
			char cHasSang_603 = 'N';
			char cHasSang_604 = 'N';
			string cPre_Seq = "".PadRight(5); 		// 특정내역순번
			string cRule1, cRule2, cRule3;
			string cRule4;
			string cRule5;
			string cRule6;
			double iCnt1 = 0;

			ii = i = 0;	                                // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			cRule2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02";
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "03";
			cRule4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";
			cRule5 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002";
			cRule6 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			i = ii = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			// This loop has no rule-number condition, so it walks to the end of the array and
			// checks items that belong to later rule numbers too.
			while (true)
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, cPre_Seq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref cPre_Seq, sCurTask.sItem.cSpecSeqNo, 5);	// 특정내역순번

					cHasSang_603 = tr_expert_sang_exists_check(sCurTask, cRule4, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_604 = tr_expert_sang_exists_check(sCurTask, cRule5, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					iCnt1 = tr_expert_sunhaeng_exists(sCurTask, cRule6, "X", "Y");

					// Both claim-level adjustments are independent and can both be recorded for
					// the same claim, once per claim sequence.
					if ((cHasSang_603 != 'Y') && (cHasSang_604 != 'Y'))
					{
						tr_expert_jrnae_jojung_insert(sCurTask, cRule1, "B", "X");
					}
					if (iCnt1 == 0 && cHasSang_604 == 'Y')
					{
						tr_expert_jrnae_jojung_insert(sCurTask, cRule2, "B", "X");
					}
				}

				// The product is positive only when both daily quantity and dispensing count are
				// positive, so zero or negative entries skip the dose limit.
				if ((sCurTask.sItem.fDdMqtyExecFreq * sCurTask.sItem.lMdcnExecFreq) > 0)
				{
					if (TrFuncs.StrNCmp(sCurTask.sItem.cMainCompnCd, "140301ACH", 9) == 0)
					{
						if (sCurTask.sItem.fDdMqtyExecFreq > 8)
						{
							tr_expert_jrnae_jojung_insert(sCurTask, cRule3, "B", "X");
						}
					}
					else if (sCurTask.sItem.fDdMqtyExecFreq * 2 > 8)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, cRule3, "B", "X");
					}
				}

				ii++;
				if (ii >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[ii];
			}

			return 0;
		}

		/// <summary>
		/// 32490201 : 스테로이드(MS) 주사제 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그 외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3249020001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sCurTask;
			int ii;				// loop
			char cHasSang_599 = 'N';
			string cPre_Seq = "".PadRight(5);   // 특정내역순번
			string cRule1, cRule2, cRule3;
			string cRule4;
			long iCnt1 = 0;

			ii = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[ii];	                                // sPrmTaskArr[0];

			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			cRule2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02";
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "03";
			cRule4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			ii = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[ii];	                                // sPrmTaskArr[0];

			while (true)
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, cPre_Seq, 5) != 0)
				{
					// The dispensing total restarts at each new claim sequence, so the limit of 5
					// applies per claim, e.g. items of 3 and 3 give 6 and trigger rule 02 on the
					// second item.
					iCnt1 = 0;
					TrFuncs.StrNCpy(ref cPre_Seq, sCurTask.sItem.cSpecSeqNo, 5);	// 특정내역순번

					cHasSang_599 = tr_expert_sang_exists_check(sCurTask, cRule4, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
				}

				iCnt1 += sCurTask.sItem.lMdcnExecFreq;

				// Only the first matching condition records an adjustment: missing diagnosis, then
				// daily quantity above 2, then the cumulative count.
				if (cHasSang_599 != 'Y')
					tr_expert_jrnae_jojung_insert(sCurTask, cRule1, "B", "X");
				else if (sCurTask.sItem.fDdMqtyExecFreq > 2)
					tr_expert_jrnae_jojung_insert(sCurTask, cRule3, "B", "X");
				else if (iCnt1 > 5)
				{
					tr_expert_jrnae_jojung_insert(sCurTask, cRule2, "B", "X");
				}

				ii++;
				if (ii >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[ii];
			}

			return 0;
		}

		/// <summary>
		/// 32490301 : 스테로이드(MS) 외용제[피부연고(FAC)] 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3249030001(S_TASK[] sPrmTaskArr)
		{
			char cHasSang = 'N';
			char cHasSang_599 = 'N';
			char cHasSang_604 = 'N';
			S_TASK sCurTask;
			int i;				// loop
			string strPrev_RuleCode = "".PadRight(10);	// 규칙번호
			string strPrev_SpecSeq = "".PadRight(5);		// 특정내역순번

			// Here the sort runs before anything is read from the array, so every value comes from
			// the sorted order.
			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			i = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			do
			{
				// divided by Specseq
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strPrev_SpecSeq, 5) != 0
					|| TrFuncs.StrNCmp(sCurTask.cRuleNo, strPrev_RuleCode, 10) != 0)
				{
					TrFuncs.StrNCpy(ref strPrev_SpecSeq, sCurTask.sItem.cSpecSeqNo, 5);	// 특정내역순번
					TrFuncs.StrNCpy(ref strPrev_RuleCode, sCurTask.cRuleNo, 10);

					cHasSang = tr_expert_sang_exists_check(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001", "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_599 = tr_expert_sang_exists_check(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002", "I", "X");
					// The same rule code is checked with a "B" mode instead of "I"; this result
					// only picks which adjustment is recorded when the main diagnosis is absent.
					cHasSang_604 = tr_expert_sang_exists_check(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001", "B", "X");
				}

				if (cHasSang != 'Y')
				{
					if (cHasSang_604 == 'Y')
						tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02", "B", "X");
					else
						tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if (cHasSang_599 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sCurTask, TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "03", "B", "X");
				}

				i++;
				if (i >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[i];
			}	while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			return 0;
		}

		/// <summary>
		/// 31140501 : 영양제 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3114050001(S_TASK[] sPrmTaskArr)
		{
			char cHasSang_398 = 'N';		// 상병유무
			S_TASK sCurTask;
			int i;				// loop
			int iAge = 0;
			string strPrev_SpecSeq = "".PadRight(5);		// 특정내역순번
			string cRule1, cRule2, cRule3, cRule4;

			i = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			cRule2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02";			// 영양제 1회 3팩이상     처방 Check
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "03";			// 영양제 처방 18세 미만 or 65세 초과
			cRule4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			i = 0;	                                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			do
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strPrev_SpecSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strPrev_SpecSeq, sCurTask.sItem.cSpecSeqNo, 5);	// 특정내역순번

					cHasSang_398 = tr_expert_sang_exists_check(sCurTask, cRule4, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					// Diagnosis and age adjustments are recorded once per claim; the dose check
					// below is applied to every item.
					if (cHasSang_398 != 'Y')
					{
						tr_expert_jrnae_jojung_insert(sCurTask, cRule1, "B", "X");
					}

					iAge = tr_Expert_gc_get_age(sCurTask);
					// Ages 18 to 65 inclusive pass; 17 or 66 record rule 03.
					if (iAge < 18 || iAge > 65)
					{
						tr_expert_jrnae_jojung_insert(sCurTask, cRule3, "B", "X");
					}
				}

				if (sCurTask.sItem.fDdMqtyExecFreq > 2)
				{
					tr_expert_jrnae_jojung_insert(sCurTask, cRule2, "B", "X");
				}

				i++;
				if (i >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[i];
			}	while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			return 0;
		}

		/// <summary>
		/// 31420101 : 이리듐 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그 외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3142010001(S_TASK[] sPrmTaskArr)
		{
			char cHasSang_362 = 'N'; 	// 상병유무
			char cHasSang_365 = 'N'; 	// 상병유무
			char cHasSang_420 = 'N'; 	// special
			S_TASK sCurTask;
			int i, ii;
			string strPrev_SpecSeq = "".PadRight(5);
			string cRule1, cRule2, cRule3, cRule4, cRule5;
			double iCnt4 = 0;

			ii = i = 0;
			sCurTask = sPrmTaskArr[i];

			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			cRule2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02";
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";
			cRule4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002";
			cRule5 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";

			if (this.cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

			ii = i = 0;
			sCurTask = sPrmTaskArr[i];

			do
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strPrev_SpecSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strPrev_SpecSeq, sCurTask.sItem.cSpecSeqNo, 5);

					cHasSang_362 = tr_expert_sang_exists_check(sCurTask, cRule3, "I", "X"); // cASTR_space X , mNAE_oRDER_CD I
					cHasSang_365 = tr_expert_sang_exists_check(sCurTask, cRule4, "I", "X"); // cASTR_space X , mNAE_oRDER_CD I
					iCnt4 = tr_expert_sunhaeng_exists(sCurTask, cRule5, "X", "Y");
					// A special-code match counts as a qualifying condition alongside the two
					// diagnosis groups.
					cHasSang_420 = tr_expert_special_fetch(sCurTask, "MT002", "V175", false);
				}

				if (cHasSang_362 != 'Y'
					&& cHasSang_365 != 'Y'
					&& cHasSang_420 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sCurTask, cRule1, "B", "X");
				}
				else if (iCnt4 == 0 && cHasSang_365 == 'Y')
				{
					tr_expert_jrnae_jojung_insert(sCurTask, cRule2, "B", "X");
				}

				ii++;
				if (ii >= sPrmTaskArr.Length) break;
				sCurTask = sPrmTaskArr[ii];
			}
			while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// 12170101 : 종합건강진단 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_1217010001(S_TASK[] sPrmTaskArr)
		{
			char cHasSang_986 = 'N';		// 상병유무
			S_TASK sCurTask;
			int i, ii;				// loop
			string strPrev_SpecSeq = "".PadRight(5);		// 특정내역순번
			string cRule1, cRule2, cRule3;

			ii = i = 0;	                         // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			cRule2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "02";
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";			//986 [종합건강진료] Check

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		//Sorting

			i = ii = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			do
			{
				// 	divided by Specseq
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strPrev_SpecSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strPrev_SpecSeq, sCurTask.sItem.cSpecSeqNo, 5);	// 특정내역순번

					cHasSang_986 = tr_expert_sang_exists_check(sCurTask, cRule3, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
				}

				if (cHasSang_986 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sCurTask, cRule1, "B", "X");
				}

				// Independent of the diagnosis check, so one item can record both adjustments.
				if (sCurTask.sItem.fDdMqtyExecFreq > 3)
				{
					tr_expert_jrnae_jojung_insert(sCurTask, cRule2, "B", "X");
				}

				ii++;
				if (ii >= sPrmTaskArr.Length)	break;							// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[ii];
			}	while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			return 0;
		}

		/// <summary>
		/// 33220201 : 타목시펜 조건 Check
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns>
		/// 1 : 정상
		/// 그 이외 : 원하는 조건이 아님
		/// </returns>
		private int tr_expert_check_3322020001(S_TASK[] sPrmTaskArr)
		{
			// 상병유무
			char cHasSang_198 = 'N';
			char cHasSang_215 = 'N';
			char cHasSang_231 = 'N';
			char cHasSang_203 = 'N';
			char cHasSang_204 = 'N';
			char cHasSang_205 = 'N';
			char cHasSang_206 = 'N';
			S_TASK sCurTask;
			int i, ii;				// loop
			int iAge = 0;
			double iCnt1 = 0;
			string strPrev_SpecSeq = "".PadRight(5);		// 특정내역순번
			string cRule1, cRule3, cRule4;
			string cRuleg, cRuleg1, cRuleg2, cRuleg3, cRuleg4, cRuleg5, cRuleg6;
			string cRule8, cRule9;
			string hash_Key = String.Empty;
			string eta_gsHKey = String.Empty;

			ii = i = 0;	                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			cRule1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			cRule3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "03";
			cRule4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "04";
			cRuleg = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";
			cRuleg1 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002";
			cRuleg2 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0003";
			cRuleg3 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0004";
			cRuleg4 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0005";
			cRuleg5 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0006";
			cRuleg6 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0007";
			cRule8 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0001";	//mNAE_CD
			cRule9 = TrFuncs.MidX(sCurTask.cRuleNo, 1, 6) + "0002";	//mNAE_CD

			if (this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);		// Sorting

			ii = i = 0;	                                            // 초기화
			sCurTask = sPrmTaskArr[i];	                                // sPrmTaskArr[0];

			do
			{
				if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strPrev_SpecSeq, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strPrev_SpecSeq, sCurTask.sItem.cSpecSeqNo, 5);		   // 특정내역순번

					cHasSang_198 = tr_expert_sang_exists_check(sCurTask, cRuleg,  "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_215 = tr_expert_sang_exists_check(sCurTask, cRuleg1, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_231 = tr_expert_sang_exists_check(sCurTask, cRuleg2, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_203 = tr_expert_sang_exists_check(sCurTask, cRuleg3, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_204 = tr_expert_sang_exists_check(sCurTask, cRuleg4, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_205 = tr_expert_sang_exists_check(sCurTask, cRuleg5, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I
					cHasSang_206 = tr_expert_sang_exists_check(sCurTask, cRuleg6, "I", "X");  // cASTR_space X   , mNAE_oRDER_CD I

					// The result of this lookup is discarded; only the second prior-order count is
					// kept.
					tr_expert_sunhaeng_exists(sCurTask, cRule8, "X", "Y");	// mNAE_oRDER X, cASTR_space Y
					iCnt1 = tr_expert_sunhaeng_exists(sCurTask, cRule9, "X", "Y");	// mNAE_oRDER X, cASTR_space Y
					// Same lookup as above: keys for the age calculation come from this claim's
					// visit record.
					hash_Key = String.Empty;
					eta_gsHKey = String.Empty;
					for (int s = 0; s < this.nSujinCnt; s++)
					{	                               // found  mj_date, pno
						if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, this.s_Mynae[s].cSpecSeqNo, 5) == 0)
						{
							TrFuncs.StrNCpy(ref hash_Key, this.s_Mynae[s].cDiagFrDt, 8);
							TrFuncs.StrNCpy(ref eta_gsHKey, this.s_Mynae[s].cPatJuminNo, 13);
							break;
						}
					} // endfor
					// The extra '2' argument selects a different age calculation mode from the
					// two-argument call used elsewhere.
					iAge = tr_Expert_gc_get_age(hash_Key, eta_gsHKey, '2');
				}

				// The check for group 0004 is left out of this list, so that group alone does not
				// satisfy the diagnosis requirement.
				if (cHasSang_198 != 'Y' && cHasSang_215 != 'Y' && cHasSang_231 != 'Y'
					&& cHasSang_204 != 'Y' && cHasSang_205 != 'Y' && cHasSang_206 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sCurTask, cRule1, "B", "X");
				}
				else if (cHasSang_203 != 'Y' && iAge >= 8)
				{
					tr_expert_jrnae_msg(sCurTask, cRule3, "N", '1');
				}
				else if (cHasSang_231 == 'Y' || cHasSang_204 == 'Y')
				{
					if (iAge >= 8 || cHasSang_206 != 'Y')
					{
						tr_expert_jrnae_msg(sCurTask, cRule4, "N", '1');
					}
				}
				else if (TrFuncs.RMidX(sCurTask.cRuleNo.Trim(), 1, 2) != "02" || iAge >= 8)
				{
					if (iAge >= 8 || cHasSang_206 != 'Y')
					{
						tr_expert_jrnae_msg(sCurTask, cRule1, "N", '1');
					}
				}

				ii++;
				if (ii >= sPrmTaskArr.Length)	break;			// 배열의 건수 초과시 Loop Out
				sCurTask = sPrmTaskArr[ii];
			}	while (TrFuncs.StrNCmp(sCurTask.cRuleNo, this.strRuleNum, 10) == 0);		// 규칙번호가 다르면

			return 0;
		}
	}
}
