/*
 * Runs a set of prescription rule checks over an array of S_TASK entries and records an alert for
 * each task that fails, plus three lookups over the shared s_JRNAE list. Each tr_expert_check
 * method re-sorts the array through tr_expert_process_sort when cIsSort is 'Y', then walks it from
 * index 0, stopping at the array end and, in most methods, when the rule number no longer matches
 * the strRuleNum field. When a task opens a new group, keyed on the prescription sequence and
 * often the rule number too, the method refreshes flags through tr_expert_sang_exists_check or
 * tr_expert_sunhaeng_exists and reuses them for the later tasks of that group. Results go out
 * through tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg, with a code made from the MidX
 * prefix of the rule number plus a suffix, and every check method returns 0.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;


using TankSecurity;
using TankDTS;


namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// 특별조제 수, 투약량
	/// </summary>
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// 탕제처방(01종 2제 이상)처방시 사유코드입력확
		/// </summary>
		private int tr_expert_check_1402960001(S_TASK[] sPrmTaskArr)
		{
			char		cIsDrug = 'N';
			S_TASK		sTaskTmp;
			int			i;
			// The "old" keys start as blanks of the compared width and are overwritten each time a
			// task opens a new group, so they only remember the previous group's key.
			String		strOldSpecChk = "".PadRight(5);
			String		strOldRuleNo = "".PadRight(10);
			String		strOldSpecNo = "".PadRight(13);
			long		lMdcnQty	 = 0;
			double		fTakeDayCnt	 = 0;
			int			nHanCount	 = 0;
			// Holds the tr_Expert_ge_inoutday value for the current prescription sequence; it is
			// compared below with fTakeDayCnt plus the running quantity.
			int			nInOutDt	 = 0;

			
			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			// The sort works on the same array, so the task at index 0 is read again after the
			// call and the walk starts from whatever the sort left there; nTaskCnt is passed by
			// reference.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			do
			{
				// A new group starts when the first five characters of the prescription sequence
				// or of the rule number differ from the stored ones; cIsDrug, nInOutDt and the
				// running quantity are then refreshed together.
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strOldRuleNo,sTaskTmp.cRuleNo,10);
					// The 'I'/'X' lookup on the rule prefix plus "0001" fills cIsDrug; any value
					// other than 'Y' triggers the PREC_01 message later, once the quantity check
					// has passed.
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"I", "X");
					nInOutDt = tr_Expert_ge_inoutday(sTaskTmp.sItem.cSpecSeqNo);
					lMdcnQty = 0;
				}
				// fTakeDayCnt is keyed separately on the 13-character grant number, so it can
				// change inside a group whose sequence and rule number stay the same.
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cMprscGrantNo, strOldSpecNo,13) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecNo,sTaskTmp.sItem.cMprscGrantNo,13);
					fTakeDayCnt = tr_expert_sunhaeng_exists(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"X", "T");
				}
				// lMdcnQty is reset when the prescription sequence changes, so it accumulates over
				// the tasks of one prescription. The comparison with nInOutDt below uses this
				// running total.
				lMdcnQty = lMdcnQty + sTaskTmp.sItem.lMdcnExecFreq;
				// A task whose component code matches no case is weighed with a factor of 0.
				switch(sTaskTmp.sItem.cMainCompnCd.Trim())
				{
					case "250901ATH" :
					case "250901ATB" :
						nHanCount = 200;
						break;
					case "250903ATB" :
						nHanCount = 300;
						break;
					case "250902ATH" :
						nHanCount = 600;
						break;
					default :
						nHanCount = 0;
						break;
				}
				// The checks run in priority order. An excessive daily quantity records code 02
				// and skips the other tests for this task; a missing cIsDrug is reported only when
				// the quantity is within the limit; the day-count test is reached only when
				// cIsDrug is 'Y'. Example: 250901ATB at fDdMqtyExecFreq 4 gives 4 × 200 = 800 >
				// 600, so 02 is recorded; 250902ATH at 1 gives exactly 600, which passes.
				if (sTaskTmp.sItem.fDdMqtyExecFreq * nHanCount > 600)
				{
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
						"B", "X");
				}
				// 0B/60
				else if (cIsDrug != 'Y')
				{
					// 	2-[수가각종(01)]을 처방시 [약품부가코드(0B/60/72/86/88)]  또는[일반환자부담모듈(99)]을 동시처방했는지 확인
					tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"N", '1');
				}
				// 12/20,38/ 5점수가,약
				else if ((sTaskTmp.sItem.cPrscAdmType == "2" && fTakeDayCnt > 0 ||
					fTakeDayCnt > 0 && sTaskTmp.sItem.cPrscAdmType == "1" && fTakeDayCnt + lMdcnQty > nInOutDt))
				{
					// This branch is reached only when cIsDrug is 'Y'. Admission type "2" fails
					// whenever fTakeDayCnt is positive. Type "1" fails only when fTakeDayCnt plus
					// the group's running lMdcnQty exceeds nInOutDt: 3 + 5 = 8 > 7 records code
					// 03, while 3 + 4 = 7 does not.
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "03",
						"B", "X");
				}
				// The loop moves to the next task and stops at the end of the array or when the
				// next task's first ten rule-number characters differ from strRuleNum, so only the
				// contiguous run for the current rule is checked.
				i++;	if (i >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[i];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 영, 유아등 신생물질밀조제품(04종)처방시 사유코드입력확인
		/// </summary>
		private int tr_expert_check_1403010001(S_TASK[] sPrmTaskArr)
		{
			char		cIsDrug = 'N';
			S_TASK		sTaskTmp;
			int			i;
			int			nHanCount = 0;
			String		strOldSpecChk = "".PadRight(5);

			
			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			do
			{
				// Only the prescription sequence defines a group here, so cIsDrug is looked up
				// once per sequence whatever the rule number.
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp,TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"I", "X");
				}

				// As above, an unmatched component code sets nHanCount to 0.
				switch(sTaskTmp.sItem.cMainCompnCd.Trim())
				{
					case "357101ATB":
						nHanCount = 1;
						break;
					case "357102ATB":
					case "357102ACR":
						nHanCount = 2;
						break;
					case "357103ACR":
					case "357103ATR":
						nHanCount = 4;
						break;
					default:
						nHanCount = 0;
						break;
				}

				// Example: 357103ACR at fDdMqtyExecFreq 1.5 gives 1.5 × 4 = 6 > 4 and records 02;
				// 357101ATB at 4 gives exactly 4 and passes. Because an unknown code makes the
				// product 0, such a task can only fail the cIsDrug test.
				if (sTaskTmp.sItem.fDdMqtyExecFreq * nHanCount > 4)
				{
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
						"B", "X");
				}
				else if (cIsDrug != 'Y')
				{
					// 	1-[1일량]을 처방시 [-1가산특례(22),-2가산특례((24),-3가산특례(25),0B/60/71/76/88(약품부가코드)]을 
					//	동시처방했는지 여부
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
				i++;	if (i >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[i];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 조제내역에 소아진료료가산금(C008/C009/C012)을 처방하는경우 [일1투여량]제한(키금기)
		/// </summary>
		private int tr_expert_check_1403020001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskTmp;
			int i;
			int nHanCount = 0;
			int nHanCount2 = 0;
			String strJuminNo = string.Empty;
			String strDiagDate = string.Empty;
			String strOldSpecChk = "".PadRight(5);

			
			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					// Diagnosis date and resident number are taken for each prescription
					// sequence. If nothing matches, both stay empty.
					strDiagDate = string.Empty;
					strJuminNo = string.Empty;
					// This is a linear search over the first nSujinCnt entries of s_Mynae for the
					// same five-character sequence. The first match supplies an 8-character
					// diagnosis date and a 13-character resident number.
					for (int k = 0; k < nSujinCnt; k++)
					{
						if(TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo, s_Mynae[k].cSpecSeqNo, 5)==0)
						{
							TrFuncs.StrNCpy(ref strDiagDate, s_Mynae[k].cDiagFrDt, 8);
							TrFuncs.StrNCpy(ref strJuminNo, s_Mynae[k].cPatJuminNo, 13);
							break;
						}
					}
					// The age values are recomputed per prescription from that
					// prescription's strDiagDate/strJuminNo.
					nHanCount = tr_Expert_gc_get_age_7(strDiagDate, strJuminNo, 1);
					// tr_Expert_gc_get_age_7 is called twice on the same inputs, once in mode 1
					// and once in mode 2. Both results are kept for every task of the sequence.
					nHanCount2 = tr_Expert_gc_get_age_7(strDiagDate, strJuminNo, 2);
				}

				// A value out of range in either mode gives the PREC_01 message without looking at
				// the dose. Otherwise the limit follows nHanCount: 7 to 11 allows up to 36, 3 to 6
				// up to 30, and 2 or less up to 7.5, recording 04, 03 or 02. Example: nHanCount 5
				// with a daily quantity of 32 records 03. Since the first test already handled
				// nHanCount2 below 9, the last branch is taken for every nHanCount of 2 or less.
				if(nHanCount > 11 || nHanCount2 < 9)
				{
					tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"N", '1');
				}		
				else if(nHanCount >= 7)
				{
					if (sTaskTmp.sItem.fDdMqtyExecFreq > 36) 
					{
						tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "04",
							"N", '1');
					}
				}
				else if(nHanCount >= 3 && nHanCount <= 6)
				{
					if (sTaskTmp.sItem.fDdMqtyExecFreq > 30) 
					{
						tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "03",
							"N", '1');
					}
				}
				else if(nHanCount2 >= 9 && nHanCount <= 2)
				{
					if(sTaskTmp.sItem.fDdMqtyExecFreq > 7.5) 
					{
						tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
							"N", '1');
					}
				}
				
				i++;	if (i >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[i];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 조제내역에 소아인지기능촉진약물(37035180 / 3327))이 처방되고
		///				일 투여량이 20/20mg(15명) 이상 인경우 올러트를 냄
		/// </summary>
		private int tr_expert_check_1403030001(S_TASK[] sPrmTaskArr)
		{
			char cIsDrug = 'N';
			S_TASK sTaskTmp;
			int i;
			String strOldSpecChk = "".PadRight(5);
			String strOldRuleNo = "".PadRight(10);

			
			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			i = 0;	sTaskTmp = sPrmTaskArr[i];	/* 현 처방 */
			do
			{
				// The group key uses ten characters of the rule number here, so cIsDrug is looked
				// up again whenever either the sequence or the rule number changes.
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,10) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strOldRuleNo,sTaskTmp.cRuleNo,10);
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"I", "X");
				}

				// A daily quantity above 20 records 02 whatever cIsDrug is; a missing cIsDrug is
				// reported only for doses of 20 or less.
				if (sTaskTmp.sItem.fDdMqtyExecFreq > 20)
				{
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
						"B", "X");
				}
				else if (cIsDrug != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
				
				i++;	if (i >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[i];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 조제내역에 테스토스테론(3227)/메틸테스토스테론(3248)/
		///				양성에스탄니트롤(수입)(3243)이 처방되고
		///				1일량인 경우 남자 환자성별 요주의
		/// </summary>
		private int tr_expert_check_1403070001(S_TASK[] sPrmTaskArr)
		{
			int j, k;
			char cIsDrug = 'N', cIsSex = 'N';
			S_TASK sTaskTmp, sTaskTmp2;
			String strOldSpecChk = "".PadRight(5);
			String strOldRuleNo = "".PadRight(10);

			j=k=0;	sTaskTmp = sPrmTaskArr[j];	sTaskTmp2 = sPrmTaskArr[k];
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j=k=0;	sTaskTmp = sPrmTaskArr[j];	sTaskTmp2 = sPrmTaskArr[k];
			// Unlike the do-while checks, this loop ends only at the end of the array, so tasks
			// after the current rule's run are checked as well.
			while(true)
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,10) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strOldRuleNo,sTaskTmp.cRuleNo,10);
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"I", "X");
					// The sex is fetched once per group. 'W' takes priority over every dose test,
					// so such a task always records 03; otherwise a daily quantity above 1 records
					// 02, and only after that is a missing cIsDrug reported.
					cIsSex = tr_Expert_gc_get_sex(sTaskTmp);
				}
				if(cIsSex == 'W')
				{
					//여자환자는 테스토스테론 제제를 투여할 수 없습니다. 
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "03",
						"B", "X");
				}
				else if (sTaskTmp.sItem.fDdMqtyExecFreq > 1)
				{
					//테스토스테론 제제는 과량(일 1회 용량 1회)을 초과하여 처방되어 있습니다
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
						"B", "X");
				}
				else if (cIsDrug != 'Y')
				{
					// 	1-[1일량]을 처방시
					//	2-[-1가산특례(22),-2가산특례((24),-3가산특례(25),0B/60/71/76/88(약품부가코드)]을 
					//	동시처방했는지 여부
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
				
				j++;	if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			}
			return(0);
		}

		/// <summary>
		/// 조제내역에 모사프리드(2545)가 처방되고
		///				1일량이 60mg을 초과한 경우 경고
		/// </summary>
		private int tr_expert_check_1403080001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskTmp;
			int j, k;
			char cIsDrug = 'N', cIsDrug2 = 'N';
			String strOldSpecChk = "".PadRight(5);
			String strOldRuleNo = "".PadRight(10);

			j=k=0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j=k=0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			// As in the previous check, only the end of the array stops this loop.
			while(true)
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,10) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strOldRuleNo,sTaskTmp.cRuleNo,10);
					// There are two lookups per group. cIsDrug ("0001") gates everything, and
					// cIsDrug2 ("0002") must also be 'Y' before the limit of 60 applies.
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"I", "X");
					cIsDrug2 = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0002",
						"I", "X");
				}

				// A missing cIsDrug records PREC_01 and the dose is not examined. A quantity above
				// 60 records 02 only when both flags are 'Y', so 75 with cIsDrug2 'N' records
				// nothing.
				if (cIsDrug != 'Y')
				{
					// 	1-[1일량/1회량]을 처방시
					//	2-[-1가산특례(22),-2가산특례((24),-3가산특례(25),0B/60/71/76/88(약품부가코드)]을 
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
				else if (cIsDrug2 == 'Y' && sTaskTmp.sItem.fDdMqtyExecFreq > 60)
				{
					tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
						"B", "X");
				}
				
				j++;	if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			}
			return(0);
		}

		/// <summary>
		/// 조제내역에 아조로(아조로필)(6484/6485/6486)가 처방되고
		///				최초처방일 변경신청 정보를 사용하지 않는 경우
		///				(20140201 이전 처방건에 대한 내용)
		/// </summary>
		private int tr_expert_check_1403090001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskTmp;
			int j;
			char cIsDrug = 'N', cIsDrug2 = 'N', cIsDrug3 = 'N', cIsDrug4 = 'N';
			String strOldRuleNo = "".PadRight(10);
			String strOldSpecChk = "".PadRight(5);
			String date = string.Empty;
			String strOutput = string.Empty;

			j=0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j=0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,10) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strOldRuleNo,sTaskTmp.cRuleNo,10);
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
					"I", "X");
					cIsDrug2 = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0002",
						"I", "X");
					cIsDrug3 = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0003",
						"I", "X");
					// cIsDrug4 uses the 'O' lookup type, where the other three use 'I'.
					cIsDrug4 = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0004",
						"O", "X");
					// date and strOutput are filled by reference only when a group opens, so every
					// task of the group is judged against the same date.
					tr_Expert_ge_get_from_end_date(sTaskTmp.sItem, ref date, ref strOutput);
				}

				// Only tasks whose date compares lower than the fixed cutoff in the first eight
				// characters are checked. PREC_01 needs all of cIsDrug to cIsDrug3 to be missing;
				// 02 is recorded when at least one of them is present and cIsDrug4 is 'Y'.
				if (TrFuncs.StrNCmp(date, "20140201", 8) < 0)
				{	// 20140201 이전처방 에 대해서만 체크

					if (cIsDrug != 'Y' && cIsDrug2 != 'Y' && cIsDrug3 != 'Y')
					{
						// 1-[수가각종(01)]을 처방시
						// 2-[-1가산특례(22),-2가산특례((24),-3가산특례(25),아조로(반포괄),0B/60/71/76/88(약품부가코드)]을 
						tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
							"B", "X");
					}
					else if (cIsDrug4 == 'Y')
					{
						tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
												"B", "X");
					}
				}

				j++;	if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 조제내역에 일반처방약제 구분코드 확인
		/// 01종 2제 이상 처방시 사유코드입력여부 확인
		/// </summary>
		private int tr_expert_check_1601020001(S_TASK[] sPrmTaskArr)
		{
			char cIsDrug = 'N';
			S_TASK sTaskTmp;
			int j, k;
			String strOldSpecChk = "".PadRight(5);
			String strOldRuleNo = "".PadRight(10);

			// 진료비징수비고 1[비급여처방 사유코드](1602020001과 동일)
			// 진료비징수비고 3[지역별 가감지급사유코드](1602030001과 동일)
			// 진료비징수비고 4[해외교포]
			String s_ResultCode_1 = string.Empty;
			String s_ResultCode_2 = string.Empty;		

			bool rscode_flag = true;

			System.Collections.ArrayList arr = new System.Collections.ArrayList();
				
			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			// The result codes are built from the task at index 0 as read before the sort, and are
			// reused for every task in the walk.
			s_ResultCode_1 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "04";
			s_ResultCode_2 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0002";

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,10) != 0)
				{
					// arr keeps the div code of every group opened so far. If the new group's
					// cDivCd was already seen, rscode_flag is cleared so that the message is held
					// back.
					foreach( string code in arr )
					{
						if( code == sTaskTmp.sItem.cDivCd )
							rscode_flag = false;
					}
					arr.Add( sTaskTmp.sItem.cDivCd );

					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					// cIsDrug comes from the 'B' lookup on the "0002" code; here a 'Y' result is
					// what produces message 04.
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, s_ResultCode_2,
						"B", "X");
				}
				if (cIsDrug == 'Y' )
				{
					if( rscode_flag )
					tr_expert_jrnae_msg(sTaskTmp, s_ResultCode_1,
						"N", '1');
				}
				// The flag is set back to true after every task, so a repeated div code holds back
				// the message only for the task that opened its group.
				rscode_flag = true;
				
				j++;	if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 조제내역에 임신부에 허용되지않는 약물(01종 2제 이상) 처방시 사유코드입력여부 확인
		/// </summary>
		private int tr_expert_check_1601030001(S_TASK[] sPrmTaskArr)
		{
			char cIsDrug = 'N';
			double fTakeDayCnt = 0;
			S_TASK sTaskTmp;
			int j, k;
			String strOldSpecChk = "".PadRight(5);

			// 진료비징수비고 1[비급여처방 사유코드](1602020001과 동일)
			// 진료비징수비고 3[지역별 가감지급사유코드](1602030001과 동일)
			// 진료비징수비고 4[해외교포]
			String s_ResultCode_1 = string.Empty;
			String s_ResultCode_2 = string.Empty;		

			bool rscode_flag = true;

			System.Collections.ArrayList arr = new System.Collections.ArrayList();

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			// Both lookups use the same "0002" code, one through tr_expert_sang_exists_check and
			// one through tr_expert_sunhaeng_exists.
			s_ResultCode_1 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0002";
			s_ResultCode_2 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0002";

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0)
				{
					foreach( string code in arr )
					{
						if( code == sTaskTmp.sItem.cDivCd )
							rscode_flag = false;
					}
					arr.Add( sTaskTmp.sItem.cDivCd );

					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, s_ResultCode_1,
						"B", "X");
					fTakeDayCnt = tr_expert_sunhaeng_exists(sTaskTmp, s_ResultCode_2,
						"X", "Y" );
				}
				// A return of exactly 89 from tr_expert_sunhaeng_exists and a 'Y' cIsDrug are
				// separate triggers. When both hold, a task that is not a repeat records 05 and
				// then 04.
				if (cIsDrug == 'Y' || fTakeDayCnt == 89)
				{
					if( rscode_flag )
					{
						if (fTakeDayCnt == 89)
							tr_expert_jrnae_msg(sTaskTmp, 
								TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "05",
								"N", '1');

						if (cIsDrug == 'Y' )
							tr_expert_jrnae_msg(sTaskTmp, 
								TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "04",
								"N", '1');
					}
				}
				rscode_flag = true;

				j++;	if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 조제내역에 내복용적외선진단제(01종 2제 이상) 처방시 사유코드입력여부 확인
		/// </summary>
		private int tr_expert_check_1601040001(S_TASK[] sPrmTaskArr)
		{
			double fTakeDayCnt = 1;
			S_TASK sTaskTmp;
			int j, k;

			bool rscode_flag = true;

			System.Collections.ArrayList arr = new System.Collections.ArrayList();
			String strOldRuleNo = "".PadRight(10);
			String strOldSpecChk = "".PadRight(5);

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,10) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strOldRuleNo,sTaskTmp.cRuleNo,10);

					// The day count is recomputed whenever the prescription sequence or the
					// ten-character rule number changes.
					fTakeDayCnt = tr_expert_sunhaeng_exists(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"X", "Y");
				}
				
				// Unlike the other arr-based checks, the div code is tested and added for every
				// task, not only on a group change. Any later task that repeats an earlier task's
				// cDivCd is therefore skipped.
				foreach( string code in arr )
				{
					if( code == sTaskTmp.sItem.cDivCd )
						rscode_flag = false;
				}
				arr.Add( sTaskTmp.sItem.cDivCd );

				// The message fires when tr_expert_sunhaeng_exists returned 0 for the group.
				if (fTakeDayCnt == 0)
				{
					if( rscode_flag )
					tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"N", '1');
				}
				rscode_flag = true;

				j++;	if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}
		
		/// <summary>
		/// 조제내역에 시력윤리코드가 보잉면서 투약일수 3일 이상 처방시 올러트를 냄
		/// </summary>
		private int tr_expert_check_1601060001(S_TASK[] sPrmTaskArr)
		{
			double fTakeDayCnt = 1;
			char cIsDrug = 'N';
			S_TASK sTaskTmp;
			int j, k;
			String strOldSpecChk = "".PadRight(5);

			bool rscode_flag = true;

			System.Collections.ArrayList arr = new System.Collections.ArrayList();

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			// s_ResultCode_1 ("0002") feeds the 'B' drug lookup and s_ResultCode_2 ("0001") feeds
			// the day-count lookup.
			String s_ResultCode_1 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0002";
			String s_ResultCode_2 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001";

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 )
				{
					foreach( string code in arr )
					{
						if( code == sTaskTmp.sItem.cDivCd )
							rscode_flag = false;
					}
					arr.Add( sTaskTmp.sItem.cDivCd );

					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					fTakeDayCnt = tr_expert_sunhaeng_exists(sTaskTmp, s_ResultCode_2,
						"X", "Y");
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, s_ResultCode_1,
						"B", "X");
				}

				// These are two independent tests: a 'Y' from the "0002" lookup records 04, and a
				// positive day count from the "0001" lookup records 02, so one task can produce
				// both.
				if (cIsDrug == 'Y' )
				{
					if( rscode_flag )
					tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "04",
						"N", '1');
				}
				if (fTakeDayCnt > 0)
				{
					if( rscode_flag )
					tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "02",
						"N", '1');
				}
				rscode_flag = true;

				j++;	if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strRuleNum,10) == 0);
			return(0);
		}

		/// <summary>
		/// 조제내역에 메가스 투약일수 30일 이상 처방시 사유코드입력여부 확인
		/// </summary>
		private int tr_expert_check_1601080001(S_TASK[] sPrmTaskArr)
		{
			char cIsDrug = 'N';
			S_TASK sTaskTmp;
			int j, k;
			String strOldRuleNo = "".PadRight(10);
			String strOldSpecChk = "".PadRight(5);

			bool rscode_flag = true;

			StringDictionary dic = new StringDictionary();

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0 || TrFuncs.StrNCmp(sTaskTmp.cRuleNo,strOldRuleNo,10) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strOldRuleNo,sTaskTmp.cRuleNo,10);
					// tr_Expert_ge_clause_cls is called for each new group before the exclusion
					// tests.
					tr_Expert_ge_clause_cls( sTaskTmp.sItem.cSpecSeqNo );

					// Either exclusion below ends the whole check at once, not just this group, so
					// no later task is examined. The first excludes a main component code starting
					// with "228704CIS"; the second excludes rule 1642160001 when check_effect_num
					// finds an entry in 610 to 629 with admission type '1'.
					dic.Clear();
					// 비급여제외 규칙
					if( TrFuncs.StrNCmp( sTaskTmp.sItem.cMainCompnCd, "228704CIS", 9 ) == 0 )
						return(0);
					// 비급여제외 규칙
					else if(sTaskTmp.cRuleNo.Trim() == "1642160001" && 
						check_effect_num( sPrmTaskArr, 610, 629, '1' ) )
					{
						return(0);
					}
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001",
						"I", "X");
				}
				rscode_flag = true;

				// dic holds the div codes of the current group only and is cleared at each group
				// change, so a repeat is detected only within a group. StringDictionary compares
				// its keys without regard to case.
				if (!dic.ContainsKey(sTaskTmp.sItem.cDivCd))
				{
					dic.Add( sTaskTmp.sItem.cDivCd, string.Empty );
				}
				else rscode_flag = false;

				// Rules whose number starts with "32370100" are routed to the insert branch below,
				// and all others get the PREC_01 message. A repeated div code produces neither,
				// since the second branch also requires rscode_flag.
				if (cIsDrug != 'Y' && rscode_flag != false && TrFuncs.StrNCmp(sTaskTmp.cRuleNo, "32370100", 8) != 0)
				{
					// 	1-[약품금액(I)]을 처방시
					//	2-[스트롱 비급여 처방사유코드(3035 or 3036)]을 동시처방했는지 여부
					tr_expert_jrnae_msg(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
						"N", '1');
				}
				else if(cIsDrug != 'Y')
				{
					// 	1-[약품금액(I)]을 처방시
					//	2-[OLETTE - 수가부가코드(B)]을 동시처방했는지 여부
					if(rscode_flag && TrFuncs.StrNCmp(sTaskTmp.cRuleNo, "32370100", 8) == 0)
						tr_expert_jrnae_jojung_insert(sTaskTmp, TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01,
							"B", "X");
				}
				j++;	
				if (j >= sPrmTaskArr.Length) {break;}	sTaskTmp = sPrmTaskArr[j];
			} while( TrFuncs.StrNCmp(sTaskTmp.cRuleNo, strRuleNum, 10) == 0 );
			return(0);
		}

		/// <summary>
		/// 조건확인용코드
		/// 조제내역(JARNAE)에 해당 입력코드가 있는지 Check
		/// 상병코드 확인은 제외
		/// </summary>
		private bool check_effect_num(S_TASK[] sPrmTaskArr, int nFromEffect, int nToEffect, char cGubun)
		{
			int i, j;

			// Mode '0' narrows the range to nFromEffect alone; '1' and any other value keep the
			// given range.
			switch( cGubun )
			{
				case '0' :
					nToEffect = nFromEffect;
					break;
				case '1' :
					break;
			}
			
			// Each of the first nSujinCnt_2 entries of s_JRNAE is tested against every number in
			// the range.
			for(i=0; i<nSujinCnt_2; i++)
			{
				for(j=nFromEffect; j<=nToEffect; j++)
				{
					// An entry is skipped as soon as its efficacy number is blank or, outside mode
					// '3', its admission type differs from cGubun. Because && binds tighter than
					// ||, mode '3' ignores the type but still skips blank entries.
					if( cGubun != '3' && s_JRNAE[i].cPrscAdmType.Trim() != cGubun.ToString() || s_JRNAE[i].cMedcEftDivNo.Trim() == "")
						break;
					
					// Each candidate is formatted to three digits before the comparison, so 7
					// becomes "007" and 615 stays "615". The first matching entry returns true.
					if(s_JRNAE[i].cMedcEftDivNo.Trim() == j.ToString("000"))
						return true;
				}
			}

			return false;
		}	

		/// <summary>
		/// 조건확인2용코드
		/// 조제내역(JARNAE)에 해당 입력코드가 있는지 Check
		/// 상병코드 확인은 제외
		/// </summary>
		private bool Jusa_Find(S_TASK[] sPrmTaskArr)
		{
			// The method walks every s_JRNAE entry and returns true at the first one that passes
			// three tests. Its efficacy number is 245, 399 or 114, its main component code has a
			// listed four-character prefix for that number, and its MidX(…,7,1) character is "B".
			for(int i=0; i<s_JRNAE.Count; i++)
			{
				switch(s_JRNAE[i].cMedcEftDivNo.Trim())
				{
					case "245" :	// 인정키상병처방에대한 은하고 처방여부
						if( TrFuncs.StrNCmp( s_JRNAE[i].cMainCompnCd, "1165", 4 ) == 0 || 
							TrFuncs.StrNCmp( s_JRNAE[i].cMainCompnCd, "1422", 4 ) == 0 || 
							TrFuncs.StrNCmp( s_JRNAE[i].cMainCompnCd, "2433", 4 ) == 0 || 
							TrFuncs.StrNCmp( s_JRNAE[i].cMainCompnCd, "1935", 4 ) == 0 )
						{
							if (TrFuncs.MidX(s_JRNAE[i].cMainCompnCd, 7, 1 ) == "B" ) return true;
						}
						break;

					case "399" :	// 인정키상병처방에대한 은하고 처방여부
						if( TrFuncs.StrNCmp( s_JRNAE[i].cMainCompnCd, "2292", 4 ) != 0 
							|| TrFuncs.MidX( s_JRNAE[i].cMainCompnCd, 7, 1 ) != "B" ) continue;
						return true;

					case "114" :	// 인정키상병처방에대한 은하고 처방여부
						if( TrFuncs.StrNCmp( s_JRNAE[i].cMainCompnCd, "1420", 4 ) != 0
							|| TrFuncs.MidX( s_JRNAE[i].cMainCompnCd, 7, 1 ) != "B" ) continue;
						return true;
				}
			}

			return false;
		}	


		/// <summary>
		/// Returns 'Y' as soon as one of the first nSujinCnt_2 s_JRNAE entries matches cCode, and
		/// 'N' otherwise. With bSubCode true, the trimmed div code only has to begin with cCode, so
		/// "AB" matches "AB12"; with false, the two trimmed codes must be equal.
		/// </summary>
		private char Code_Find(S_TASK[] sPrmTaskArr, string cCode, bool bSubCode)
		{
			char IsFind = 'N';
			
			for(int i=0; i<nSujinCnt_2; i++)
			{
				if(bSubCode)
				{
					if(TrFuncs.StrNCmp(s_JRNAE[i].cDivCd.Trim(), cCode, cCode.Length) != 0)
						continue;
					IsFind = 'Y';
					break;
				}
				else
				{
					if(s_JRNAE[i].cDivCd.Trim() == cCode.Trim())
					{
						IsFind = 'Y';
						break;
					}
				}
			}

			return IsFind;
		}
		
		/// <summary>
		/// 조제내역에 락서머러신(01종 2제 이상) 정보가 없을 경우
		///				락서머러신 투약사유 등록 필요 메시지 표시
		/// </summary>
		private int tr_expert_check_1601100001(S_TASK[] sPrmTaskArr)
		{
			char cIsDrug = 'N', cIsMsg = 'N';
			S_TASK sTaskTmp;
			int j, k;
			String strOldSpecChk = "".PadRight(5);

			bool rscode_flag = true;
			String s_ResultCode_1, s_ResultCode_2, s_ResultCode_3, s_ResultCode_4;

			System.Collections.ArrayList arr = new System.Collections.ArrayList();

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			// All four result codes come from the task at index 0 as read before the sort.
			s_ResultCode_1 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + CONST_STR_PREC_01;
			s_ResultCode_2 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "04";
			s_ResultCode_3 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0001";
			s_ResultCode_4 = TrFuncs.MidX(sTaskTmp.cRuleNo,1,6) + "0002";

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = k = 0;	sTaskTmp = sPrmTaskArr[j];	/* 현 처방 */
			do
			{
				if (TrFuncs.StrNCmp(sTaskTmp.sItem.cSpecSeqNo,strOldSpecChk,5) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSpecChk,sTaskTmp.sItem.cSpecSeqNo,5);
					foreach( string code in arr )
					{
						if( code == sTaskTmp.sItem.cDivCd )
							rscode_flag = false;
					}
					arr.Add( sTaskTmp.sItem.cDivCd );

					// cIsDrug ("0001", 'I') decides whether anything is reported. cIsMsg ("0002",
					// 'B') chooses the code: 04 when it is 'Y', PREC_01 otherwise.
					cIsDrug = tr_expert_sang_exists_check(sTaskTmp, s_ResultCode_3,
						"I", "X");
					cIsMsg = tr_expert_sang_exists_check(sTaskTmp, s_ResultCode_4,
						"B", "X");
				}
				if (cIsDrug != 'Y')
				{
					if( rscode_flag )
					{
						if (cIsMsg == 'Y')
						{
						tr_expert_jrnae_msg(sTaskTmp, s_ResultCode_2, "N", '1');
					}
						else 
							tr_expert_jrnae_msg(sTaskTmp, s_ResultCode_1, "N", '1');
					}
				}
				rscode_flag = true;

				j++; if (j >= sPrmTaskArr.Length) {break;} sTaskTmp = sPrmTaskArr[j];
			} while(TrFuncs.StrNCmp(sTaskTmp.cRuleNo, strRuleNum, 10) == 0);
			return(0);
		}
	}
}
