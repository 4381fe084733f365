/*
 * Each method runs one claim-check rule over the entries of sPrmTaskArr that carry the current
 * rule number strRuleNum. For each entry it queues either a hold entry through
 * tr_expert_jrnae_jojung_insert or a message through tr_expert_jrnae_msg. The code it passes is
 * the first six characters of the rule number plus a two-character suffix. Lookups that depend
 * only on the statement key (cSpecSeqNo), and in most methods also the rule number, are cached and
 * redone only when that key changes. Most methods sort with mode 1 only when the class flag
 * cIsSort is 'Y'; 3113110001 and 3114020001 always sort with mode 6 first and sort back with mode
 * 1 before returning. Every method returns 0.
 */
using System;
using System.Collections;

namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// BizCheckSpecial에 대한 요약 설명입니다.
	/// </summary>
	public partial class clsBizCheckSpecial
	{				
		/// <summary>
		/// [11]원외,원내 중복청구 - 택일 항목 원내 처방인 경우 중복으로 회송분 보류코드(QCS설명 (11))
		/// [9],[16]원외,원내 중복청구 - 택일 항목 원외 처방인 경우 중복으로 회송분 보류코드(QCS설명 (9))
		/// </summary>		
		private int tr_expert_check_3141030001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			int nPainLen = 0;
			
			S_TASK sTask;
			int i;
			
			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			i = 0;			
			// Element 0 is read here and again after the optional sort, so an empty array throws
			// before any check runs.
			sTask = sPrmTaskArr[i];

			// 다중 수행에 대한 소트 여부
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;
			sTask = sPrmTaskArr[i];

			// The do-while processes element 0 unconditionally, so the caller must pass an array
			// whose first entry belongs to strRuleNum; later entries are processed only while
			// their rule number still matches.
			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"I", "X");

					// Only the "I" lookup result is kept in cSangFlag; the "B" lookup result is
					// discarded.
					tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"B", "X");

					tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);

					// The age from tr_Expert_gc_get_age is cached per statement/rule group, like
					// cSangFlag, and reused for every entry in that group.
					nPainLen = tr_Expert_gc_get_age(sTask);
				}

				// Example with a condition found: nPainLen 12 and daily frequency 3 gives suffix
				// "02"; nPainLen 8 and frequency 2 gives CONST_STR_PREC_01; nPainLen 5, or any
				// negative value, gives "03" whatever the frequency.
				if (cSangFlag != 'Y') {
					// 상병이 없는 경우

					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", "I");

				} else {

					// 상병이 있는 경우

					if (nPainLen >= 12) {

						// 7분
						if (sTask.sItem.fDdMqtyExecFreq > 2)
							tr_expert_jrnae_msg(sTask,
								TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');

					} else if (nPainLen >= 6 && nPainLen <= 11) {

						// 6분
						if (sTask.sItem.fDdMqtyExecFreq > 1)
							tr_expert_jrnae_msg(sTask,
								TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
					} else {

						// 5분
						tr_expert_jrnae_msg(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "N", '1');

					}					
				}

				
				// The loop ends either past the last element or, at the while test, on the first
				// entry whose first 10 rule characters differ from strRuleNum.
				if((++i)>=sPrmTaskArr.Length)
					break;
				
				sTask = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
		/// <summary>
		/// 처방일에 해당 검사 실반일자가 있으면 보류(QCS설명(19))
		/// </summary>
		private int tr_expert_check_3113050001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			
			S_TASK sTask;
			int i,j;

			int nCount = 0;			

			// 처방 코드
			string cRuleCode = "".PadRight(10);

			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			i = j = 0;			
			sTask = sPrmTaskArr[i];
			// sTmp and j are set here but the loop below reads only sTask and i.
			S_TASK sTmp = sPrmTaskArr[j];

			// 다중 수행에 대한 소트 여부
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = j = 0;
			sTask = sPrmTaskArr[i];
			sTmp = sPrmTaskArr[j];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					// The condition key is the first six rule characters, "00", and a
					// two-character piece that RMidX takes from the trimmed rule number.
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");					
					
					// 항목코드의 갯수
					nCount = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "03", "X", "A");
				}

				// The hold needs both lookups to come back empty: no condition flag 'Y' and a
				// count of 0 from tr_expert_existkwamok_kwamokcnt. Both values are taken at the
				// first entry of the group, using that entry's index i.
				if (cSangFlag != 'Y' && nCount == 0 ) {
					// 상병이 없는 경우
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				} 

				if((++i)>=sPrmTaskArr.Length)
					break;

				sTask = sPrmTaskArr[i];				

			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
		/// <summary>
		/// 처방일에 해당 검사 결과 값이 있으면(판독문이 없으면) 보류(QCS설명(20))
		/// </summary>
		private int tr_expert_check_3113090001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			
			S_TASK sTask;
			int i,j;

			// 처방 코드
			string cJinryoGubun = "".PadRight(5);
			string cRuleCode = "".PadRight(10);

			i = j = 0;
			sTask = sPrmTaskArr[i];
			S_TASK sTmp = sPrmTaskArr[j];

			// 다중 수행에 대한 소트 여부
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = j = 0;
			sTask = sPrmTaskArr[i];
			sTmp = sPrmTaskArr[j];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref  cRuleCode, sTask.cRuleNo, 10);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");					
					
				}

				// Frequency is tested first, so more than 8 gives "02" even when the condition
				// exists. With frequency 8 or less, a missing condition gives a CONST_STR_PREC_01
				// hold, and a present condition gives a CONST_STR_PREC_01 message instead of a
				// hold.
				if (sTask.sItem.fDdMqtyExecFreq > 8) {
					// 장위식
					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");				

				} else if (cSangFlag != 'Y') {
					// 상병이 없는 경우
					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");				

				} else {

					// 상병이 있는 경우
						tr_expert_jrnae_msg(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				}

				if((++i)>=sPrmTaskArr.Length)
					break;

				sTask = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
		/// <summary>
		/// (22)결과특정 단일 청구 : 8으르 초과하여 청구된 건 보류(QCS설명 (22))
		/// </summary>
		private int tr_expert_check_3113110001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			
			S_TASK sTask;
			int i,j;
			
			// 처방 코드
			string cJinryoGubun = "".PadRight(5);
			string cRuleCode = "".PadRight(10);
			string cMprscGrantNo = "".PadRight(13);
			
			// Collects the distinct cDivCd values of the current group as keys only; the values
			// are unused empty strings.
			System.Collections.Specialized.StringDictionary htTmpList = new System.Collections.Specialized.StringDictionary();
			
			// 소트 대상 테이블
			// 1. 진료구분, 2. 처방코드
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

			i = j = 0;				
			sTask = sPrmTaskArr[i];
			S_TASK sTmp = sPrmTaskArr[j];

			while(true) {
				
				if (TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0 || 
					TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cMprscGrantNo, 8) != 0) {
				
					// The group that just ended is evaluated before the buffers move on. On the
					// first pass the list is empty, so nothing fires.
					if(htTmpList.Count > 0)
					{
						// Example: with the condition flag 'Y`, 5 distinct division codes trigger
						// tr_expert_jrnae_apit_rtn and 4 do not. Without the flag, 2 or more
						// distinct codes trigger tr_expert_jrnae_msg_all from index 0.
						if(cSangFlag == 'Y')
						{
							if (htTmpList.Count > 4)
							{
								tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, cJinryoGubun, "ALL", "A", 0, "31131102", "B", "X");
							}
						}
						else
						{
							if (htTmpList.Count > 1)
							{
								tr_expert_jrnae_msg_all(sPrmTaskArr, 0, cJinryoGubun, "ALL", "31131101", "X", '1');
							}
						}
					}

					// This is the only exit from the while(true). It is checked after the pending
					// group is evaluated, so the last group of the rule is still judged.
					if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) {
						break;
					}
					// Clearing here keeps distinct-code counting per group; without it, codes from
					// earlier groups would push later groups over the limits.
					htTmpList.Clear();				
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
					TrFuncs.StrNCpy(ref cMprscGrantNo, sTask.sItem.cMprscGrantNo, 13);

					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2),
						"I", "X");				
				}

				if (!htTmpList.ContainsKey(sTask.sItem.cDivCd)) {
					htTmpList.Add(sTask.sItem.cDivCd, string.Empty);
				}
			
				// Past the end, sTask becomes new S_TASK(), and the next pass compares that
				// entry's keys against the buffers.
				if((++i)>=sPrmTaskArr.Length)
					sTask = new S_TASK();
				else
					sTask = sPrmTaskArr[i];
			}			

			// Mode 1 sorting is restored because this method reordered the shared array with mode
			// 6.
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			return 0;
		}
		/// <summary>
		/// (30) (4개월이상) 1일8회 초과 투여 보류(QCS설명(30))
		/// </summary>
		private int tr_expert_check_3114010001(S_TASK [] sPrmTaskArr)
		{
			int nPainLen = 0;
			char cSangFlag = 'N';
			
			S_TASK sTask;
			int i;

			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			// 약품 코드
			string cDrugItem = "".PadRight(8);

			// 다중 수행에 대한 소트 여부
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"I", "X");

					// 4개월미만 체크
					nPainLen = tr_Expert_gc_get_age(sTask);
				}				

				// The branches are exclusive in order: no condition gives a CONST_STR_PREC_01
				// hold, and nPainLen under 15 gives "02" whatever the frequency. Otherwise a
				// frequency above 2 gives "03"; for example nPainLen 20 with frequency 3 holds,
				// and with frequency 2 it does not.
				if (cSangFlag != 'Y') {

					// 상병이 없는 경우

					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

				} else if (nPainLen < 15) {

					// 4개월미만 인 경우
					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");

				} 
				else if (sTask.sItem.fDdMqtyExecFreq > 2) {

					// 상병이 있는 경우					
					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
				} 

				if((++i)>=sPrmTaskArr.Length)
					break;

				sTask = sPrmTaskArr[i];

			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);

			return 0;
		}

		/// <summary>
		/// (31)(4개월이상) 1회 2개이상 항목코드 처방시 보류(QCS설명(31))
		/// </summary>
		private int tr_expert_check_3114020001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			
			S_TASK sTask;
			int i, j = 0;

			// 처방일 종료시점과 내원일 시작시점의 차이
			int nDiff = 0;

			// 만료 여부
			bool bPass = false;

			// 약품 코드
			long nDrugItem = 0;

			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			// 약품 코드
			string cDrugItem = string.Empty;

			// 약품코드
			string cDrugItemCode = "".PadRight(17);

			i = 0;			
			sTask = sPrmTaskArr[i];

			System.Collections.ArrayList alDiviCodeList = new System.Collections.ArrayList();

			// 4개월미만 체크
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);
			i = 0;				
			sTask = sPrmTaskArr[i];

			while(true) {

				if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
					TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cJinryoGubun, 5) != 0) {
					
					// With flag '2', more than one distinct division code is enough. With flag
					// '1', the summed execution frequency must also exceed nDiff; for example 2
					// codes, nDrugItem 10 and nDiff 7 hold, while nDrugItem 5 does not.
					if ((cSangFlag == '2' && alDiviCodeList.Count > 1) ||
						(cSangFlag == '1' && alDiviCodeList.Count > 1 && 
						   nDrugItem > nDiff)) {
						tr_expert_jrnae_jojung_insert(sPrmTaskArr[j], "31140201", "B", "X");
					}

					if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) {
						break;
					}
					cDrugItemCode = "".PadRight(17);					

					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
				
					// nDiff and cSangFlag come from statement-level helpers and stay fixed for
					// every prescription group of this statement.
					nDiff = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
				
					// 진료내용이 Subset에 존재하는가?
					tr_expert_sunhaeng_exists(sTask, 
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
						"X", "Y");
					
					// Resetting the counters means the prescription-change branch below, if it
					// fires on this same entry, finds an empty list and inserts nothing a second
					// time.
					nDrugItem = 0;
					alDiviCodeList = new ArrayList();
					j = 0;
					cDrugItemCode = "".PadRight(17);					
				}
				
				// The first comparison covers only cMprscGrantNo.Length characters of the padded
				// number. The second, 13-character comparison then decides whether the "0002"
				// lookup runs.
				if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13),
					cDrugItem, sTask.sItem.cMprscGrantNo.Length) != 0) {					

					TrFuncs.StrNCpy(ref cDrugItem, sTask.sItem.cMprscGrantNo.PadRight(13),
						sTask.sItem.cMprscGrantNo.Length);
					if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13),
						cDrugItem, 13) != 0) {
						TrFuncs.StrNCpy(ref cDrugItem, sTask.sItem.cMprscGrantNo, 13);

						tr_expert_sunhaeng_exists(sTask, 
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
							"X", "C");
					}
					if ((cSangFlag == '2' && alDiviCodeList.Count > 1) ||
						(cSangFlag == '1' && alDiviCodeList.Count > 1 && 
						   nDrugItem > nDiff)) {
						tr_expert_jrnae_jojung_insert(sPrmTaskArr[j], "31140201", "B", "X");
					}

					nDrugItem = 0;
					alDiviCodeList = new ArrayList();
					j = 0;
					cDrugItemCode = "".PadRight(17);
				}

				// 시작시점이 중복 체크 되는지조사
				bPass = false;
				// Every entry adds its lMdcnExecFreq to the group total, including entries whose
				// division code was already seen.
				nDrugItem += sTask.sItem.lMdcnExecFreq;

				// The linear search compares trimmed division codes, so codes differing only by
				// padding count once.
				for (int ii = 0; ii < alDiviCodeList.Count; ii++) {
					if ((string)alDiviCodeList[ii] == sTask.sItem.cDivCd.Trim()) {						
						
						bPass = true;

						break;
					}
				}

				if (!bPass) {
					if (TrFuncs.StrNCmp(cDrugItemCode, 
						sTask.sItem.cMprscGrantNo + sTask.sItem.lLnNo.ToString("0000"), 17) < 0) {
						cDrugItemCode = sTask.sItem.cMprscGrantNo + sTask.sItem.lLnNo.ToString("0000");
						j = i;
					}
					alDiviCodeList.Add(sTask.sItem.cDivCd.Trim());
				}
				if((++i)>=sPrmTaskArr.Length)
					sTask = new S_TASK();
				else
					sTask = sPrmTaskArr[i];
			}

			// Restores mode 1 order on the shared array after the mode 6 pass.
			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
							
			return 0;
		}



		/// <summary>
		/// 단일주사제 1일20개 초과청구 보류(QCS설명(33))
		/// </summary>
		private int tr_expert_check_3114110001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			char cWageFlag = 'N';			
			
			S_TASK sTask;
			int i;

			int nCount = 0;	

			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"I", "X");					
					
					// 진료내용이 Subset에 존재하는가?
					cWageFlag = tr_expert_sang_exists_check(sTask, 
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"O", "X");
					
				}

				// 체크
				switch(sTask.sItem.cMainCompnCd) {
					case "172801ATB":
						nCount = 100;
					break;
					case "172802ACH":
					case "172802ACS":
					case "172802ATB":
						nCount = 200;
					break;
					case "172804ASY":
						nCount = CONST_LEN_KWA_DENT;
					break;
					case "172806ATB":
						nCount = 400;
					break;
					case "172807ATB":
					case "172807ATR":
						nCount = 600;
					break;
					case "172811ASY":
						nCount = 40;
					break;
					default:
						nCount = 0;
					break;
				}
			
				// Example: "172802ACH" weighs 200, so daily frequency 17 gives 3400 and a "03"
				// hold. Frequency 16 gives exactly 3200, which does not pass and falls through to
				// the condition checks.
				if (sTask.sItem.fDdMqtyExecFreq * nCount > 3200) {
					
					// 어느 경우라도 3200을 초과시 보류
					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

				} else if (cSangFlag != 'Y') {

					if (cWageFlag == 'Y') {
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
					} else {
						// 상병이 없는 경우(장위식 찜질 체크)
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
					}
				
				}

				if((++i)>=sPrmTaskArr.Length)
					break;
				sTask = sPrmTaskArr[i];

			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
		
		/// <summary>
		/// 전기자극요법 다중이상 1200/1일 보류(QCS설명(34))
		/// </summary>
		private int tr_expert_check_3114140001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			char cWageFlag = 'N';			
			char cSeringFlag = 'N';
			
			S_TASK sTask;
			int i;

			int nMachineNo = 0;

			// 단위 금액
			double dPrice = 0.0;

			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			// 약품 코드
			string cDrugItem = "".PadRight(8);

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				
					cWageFlag = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);

					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"I", "X");					
					
					// 진료내용이 Subset에 존재하는가?
					cSeringFlag = tr_expert_sang_exists_check(sTask, 
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"B", "X");
					
				}

				// dPrice resets whenever the first 8 characters of the prescription number change.
				// A statement change alone does not reset it.
				if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cDrugItem, 8) != 0) {
					TrFuncs.StrNCpy(ref cDrugItem, sTask.sItem.cMprscGrantNo, 8);
					dPrice = 0.0;
				}

				// Unless the statement's clause class is '1', the total is cleared on every entry,
				// so each entry is judged alone. With '1', entries under one prescription add up.
				if (cWageFlag != '1') {
					dPrice = 0.0;
				}

				// 체크
				switch(sTask.sItem.cMainCompnCd.Trim()) {
					case "142302ATB":
						nMachineNo = CONST_LEN_ARRAY;
					break;
					case "142301ACS":
					case "142301ATR":
					case "142301ATB":
						nMachineNo = 300;
					break;
					case "142303ATB":
						nMachineNo = 400;
					break;
					// An unlisted code weighs -1, which lowers the running total rather than
					// leaving it unchanged.
					default:
						nMachineNo = -1;
						break;
				}

				// Example with clause class '1': two entries of "142303ATB" under one
				// prescription, each with frequency 2, reach 800 and then 1600. The second entry
				// gets the "03" hold.
				dPrice += sTask.sItem.fDdMqtyExecFreq * nMachineNo;
				if (dPrice > 1200) {

					// 어느 경우라도 1200을 초과시 보류
					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

				} else if (cSangFlag != 'Y') {

					if (cSeringFlag == 'Y') {
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
					} else {
						// 상병이 없는 경우(장위식 찜질 체크)
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
					}
				
				}

				if((++i)>=sPrmTaskArr.Length)
					break;
				
				sTask = sPrmTaskArr[i];

			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
		
		/// <summary>
		/// 미부족 장기 이식 의료기관 보류(QCS설명(36))
		/// </summary>
		private int tr_expert_check_3114160001(S_TASK [] sPrmTaskArr)
		{
			// 환자나이
			int nPainLen = 0;
			
			S_TASK sTask;
			int i;
			
			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);
			

			i = 0;			
			sTask = sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);

					nPainLen = tr_Expert_gc_get_age(sTask);
				}

				// An age of exactly 12 falls in the first band with the limit of 4; only ages
				// above 12 use the limit of 8. Ages under 6 produce nothing.
				if (nPainLen >= 6 && nPainLen <= 12) {

					// 7분
					if (sTask.sItem.fDdMqtyExecFreq > 4)
						tr_expert_jrnae_msg(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

				} else if (nPainLen > 12) {

					// 6분
					if (sTask.sItem.fDdMqtyExecFreq > 8)
						tr_expert_jrnae_msg(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
					
				}
				
				if((++i)>=sPrmTaskArr.Length)
					break;

				sTask = sPrmTaskArr[i];

			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
		/// <summary>
		/// 작업치료(일상생활활동 치료등) 20분 초과 보류(QCS설명(37))
		/// </summary>
		private int tr_expert_check_3114170001(S_TASK [] sPrmTaskArr)
		{		
			char cSangFlag = 'N';
			
			S_TASK sTask;
			int i;
			
			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			i = 0;			
			sTask = sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"I", "X");					
					
				}

				// A missing condition gives a CONST_STR_PREC_01 hold. With the condition, a
				// frequency above 14 gives a message with the same code instead of a hold.
				if (cSangFlag != 'Y') {

					// 상병이 없는 경우

					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

				}  else if (sTask.sItem.fDdMqtyExecFreq > 14) {

					// 상병이 있는 경우					
					tr_expert_jrnae_msg(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				} 

				if((++i)>=sPrmTaskArr.Length)
					break;
				
				sTask = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}

		/// <summary>
		/// 6개월 미만 외상 환자에 대해 초음파 치료 보류(QCS설명(38))
		/// </summary>
		private int tr_expert_check_3114240001(S_TASK [] sPrmTaskArr)
		{
			char cSangFlag = 'N';
			
			S_TASK sTask;
			int i;
			
			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			i = 0;			
			sTask = sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				
					// 통합상병이 존재하는가?
					cSangFlag = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"I", "X");					
					
				}	
			
				
				// A missing condition gives a CONST_STR_PREC_01 hold. With the condition, a daily
				// frequency above 3 gives a "02" hold.
				if (cSangFlag != 'Y') {

					// 상병이 없는 경우

					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

				}  else if (sTask.sItem.fDdMqtyExecFreq > 3) {

					// 상병이 있는 경우										
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
				}					
				
				if((++i)>=sPrmTaskArr.Length)
					break;
				
				sTask = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}

		/// <summary>
		/// 증간근육병 발병후 6개월 이전에 근전도 시행 보류(QCS설명(39))
		/// </summary>
		private int tr_expert_check_3114250001(S_TASK [] sPrmTaskArr)
		{		
			S_TASK sTask;
			int i;
			
			long nPower = 0;
			
			string cMprsc13 = string.Empty;

			// 처방 코드
			string cRuleCode = "".PadRight(10);
			
			// 진료 구분값
			string cJinryoGubun = "".PadRight(5);

			i = 0;			
			sTask = sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0 || 
					TrFuncs.StrNCmp(sTask.cRuleNo, cRuleCode, 10) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					TrFuncs.StrNCpy(ref cRuleCode, sTask.cRuleNo, 10);
				}

				// nPower restarts at 0 for each new 13-character prescription number. cMprsc13
				// starts empty, so the first entry always resets it.
				if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cMprsc13, 13) != 0) {
					nPower = 0;
					TrFuncs.StrNCpy(ref cMprsc13, sTask.sItem.cMprscGrantNo, 13);
				}

				// Example: three entries under one prescription, each with lMdcnExecFreq 6 and
				// daily frequency 1, reach 6, 12 and 18. Only the third gets the "02" hold.
				nPower += sTask.sItem.lMdcnExecFreq;
			
				// A daily frequency above 2 takes precedence and gives CONST_STR_PREC_01 even when
				// the running total is also over 15.
				if (sTask.sItem.fDdMqtyExecFreq > 2) {

					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

				}  else if (nPower > 15) {

					tr_expert_jrnae_jojung_insert(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
				} 

				if((++i)>=sPrmTaskArr.Length)
					break;
				
				sTask = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
		
		/// <summary>
		/// 경피적 전기 신경차단시 1~4회 초과 시행 보류(QCS설명(42))
		/// </summary>
		private int tr_expert_check_3114260001(S_TASK [] sPrmTaskArr)
		{
			S_TASK sTask;
			int i;
			
			// The buffer holds the statement key. Flags are looked up again
			// only when the statement changes, not when the rule changes.
			string cPrevSpecSeqNo = "".PadRight(5);

			char cSangExistsI = 'N';
			char cSangExistsO = 'N';
			
			i = 0;			
			sTask = sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cPrevSpecSeqNo, 5) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);					
					// Both lookup keys use the rule number of the entry where the statement
					// changed, and that key is kept for the rest of that statement.
					cSangExistsI = tr_expert_sang_exists_check(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"I", "X");					
					
					cSangExistsO = tr_expert_sang_exists_check(sTask, 
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"O", "X");
				}
	
				// The "O" result is tested before the "I" result. Rule "0242390001" gets a message
				// with flag "X" where other rules get a hold; the suffix is the same in either
				// case.
				if (cSangExistsO == 'Y') {
					if (TrFuncs.StrNCmp(sTask.cRuleNo, "0242390001", 10) == 0) {
						tr_expert_jrnae_msg(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "X", '1');
					} else {
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
					}
				} else if (cSangExistsI != 'Y') {
					if (TrFuncs.StrNCmp(sTask.cRuleNo, "0242390001", 10) == 0) {
						tr_expert_jrnae_msg(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
					} else {
						tr_expert_jrnae_jojung_insert(sTask,
							TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
					}				
				} 

				if((++i)>=sPrmTaskArr.Length)
					break;
				
				sTask = sPrmTaskArr[i];
			}while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);
			return 0;
		}

		/// <summary>
		/// 영유아 검진비용을 산정Subset에서 검사료서브셋으로 이동 보류(QCS설명(38))
		/// </summary>
		private int tr_expert_check_3114380001(S_TASK [] sPrmTaskArr)
		{
			S_TASK sTask;
			int i;
			string cJinryoGubun = "".PadRight(5);
			char cSeringFlag = 'N';
			
			i = 0;			
			sTask = sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			i = 0;			
			sTask = sPrmTaskArr[i];

			do {
				// 청구내역 서고형태			
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,cJinryoGubun, 5) != 0) {
				
					// 버퍼 셋팅
					TrFuncs.StrNCpy(ref cJinryoGubun, sTask.sItem.cSpecSeqNo, 5);					
					
					// 진료내용이 Subset에 존재하는가?
					cSeringFlag = tr_expert_sang_exists_check(sTask, 
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",	"O", "X");
				}
				
				// A hit gives a message with the literal suffix "01" rather than
				// CONST_STR_PREC_01; a miss queues nothing.
				if (cSeringFlag == 'Y') {
					// 성장이상.발육지류
					tr_expert_jrnae_msg(sTask,
						TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
				} 

				if((++i)>=sPrmTaskArr.Length)
					break;
				
				sTask = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10)==0);			

			return 0;
		}
	}
}
