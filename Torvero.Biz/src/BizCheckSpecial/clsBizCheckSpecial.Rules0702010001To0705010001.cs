/*
 * Runs a set of claim-checking rules over a task array, one method per rule, each reading the
 * records whose cRuleNo matches strRuleNum. Most methods sort the array with
 * tr_expert_process_sort only when cIsSort is 'Y'; 0704030001 always sorts, and 0705010001 sorts
 * the first nTaskCnt entries with SortAscSort. Each method then walks consecutive records and
 * watches for a change in the five-character cSpecSeqNo, sometimes also in cDivCd or the rule
 * number. At each change it reloads lookups for the new group and reports through
 * tr_expert_jrnae_msg, tr_expert_jrnae_msg_all, tr_expert_jrnae_jojung_insert or
 * tr_expert_jrnae_apit_rtn. Report keys join the first six characters of cRuleNo with a suffix,
 * and the methods share instance state such as strRuleNum, cIsSort, nTaskCnt and sCheckDoctor.
 */
using System;
using TrFunction = Torvero.TrFuncs;
namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// clsBizCheckSpecial의 요약 설명입니다..
	/// </summary>
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// Groups records by cSpecSeqNo and, within each group, by cDivCd. When a division ends,
		/// its frequency total may be reported against nJunCnt. When a group ends, the group is
		/// reported with strAlnKey if naltncnt exceeds nMujinCnt, or otherwise with strjkey if
		/// nJunmoon is not positive. Each record also gets a jojung entry whose suffix is chosen
		/// from the group lookups and nWeekLimit.
		/// </summary>
		private int		tr_expert_check_0702010001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sSCT;
			int    ctskidx;
			char   cdocexist	= 'N';		// 진단검사 존재
			char   cdiagexist	= 'N';		// 진단
			char   cdocspexit   = 'N';		// 진단의 특례제한
			string strKeepcls   = "".PadRight(5);
			string strDiv		= "";
			int naltncnt    = 0;  //대체처방 카운트
			int	nal			= 0;
			ctskidx		= 0;
			sSCT		= sPrmTaskArr[ctskidx];
            
			string strAlnKey;
			string strjkey;
			string strJKey;

			int   nclscnt    = 0;  //동종 처방 카운트
			int   nJunmoon	= 0, nJunCnt = 0;	
			int   nChCnt	= 0;
			int   nMujinCnt	= 0;
			int   nWeekCnt	= 0;
			int   nWeekLimit	= 0;

			// strWweek collects the key of each finished group. Only slots 0 and 1 of inmlimit are
			// written here, and both arrays are passed to tr_expert_week_chk.
			int[]     inmlimit	= new int[31];
			string[]  strWweek	= new string[31];

			for(int a=0; a<31;a++)
			{
				inmlimit[a]  = 0;
				strWweek[a]		= "";
			}

			// strjkey (suffix 04) and strJKey (suffix 05) differ only in letter case. strJKey is
			// used for division totals and strjkey for the nJunmoon report.
			strAlnKey	= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "03";									//대체 처방 
			strjkey		= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "04";
			strJKey		= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "05";

			// Sorting must come before the first record is read again below, because the read
			// above came from the unsorted array and only supplied the rule prefix for the keys.
			if(this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);  //Key 순으로 정렬
		
			ctskidx				= 0;
			sSCT				= sPrmTaskArr[ctskidx];
		    naltncnt			= 0;  //대체처방 카운트

			nal					= ctskidx;

            nJunmoon			= nJunCnt		= 0;
			nclscnt				= nChCnt  = ctskidx;
			while(true)
			{
				// A break occurs when the rule number, the cSpecSeqNo or the cDivCd changes. The
				// finished division and group are reported before the new record's values are
				// loaded.
				if(TrFunction.StrNCmp(sSCT.cRuleNo,this.strRuleNum,10) != 0 || TrFunction.StrNCmp(sSCT.sItem.cSpecSeqNo, strKeepcls, 5) != 0 || 
					TrFunction.StrNCmp(sSCT.sItem.cDivCd, strDiv, 5) != 0)
				{
					// For example, if nJunCnt is 2 and the division's frequencies add up to 3, the
					// records starting at nChCnt are reported with strJKey, but only when
					// strKeepcls parses above 0 and sCheckDoctor is "Y".
					if(nJunCnt < nclscnt  && TrFunction.StrToInt(strKeepcls) > 0  && sCheckDoctor == "Y")				//□★◆개원의는 건너뜀
						tr_expert_jrnae_msg_all(sPrmTaskArr, nChCnt, strKeepcls, strDiv, strJKey, "N", '1');
					if(TrFunction.StrNCmp(sSCT.cRuleNo,this.strRuleNum,10) != 0 || TrFunction.StrNCmp(sSCT.sItem.cSpecSeqNo, strKeepcls, 5) != 0)
					{
						if(naltncnt > nMujinCnt && TrFunction.StrToInt(strKeepcls) > 0)
							tr_expert_jrnae_msg_all(sPrmTaskArr, nal, strKeepcls, "ALL", strAlnKey, "N", '1');
						else if (nJunmoon <= 0 && sCheckDoctor == "Y")						//□★◆개원의는 건너뜀
							tr_expert_jrnae_msg_all(sPrmTaskArr, nal, strKeepcls, "ALL", strjkey, "N", '1');
						// The loop has no other exit. After the last element, a new S_TASK stands
						// in for the next record, and this rule-number comparison is what stops
						// the loop, after the last group has been reported.
						if(TrFunction.StrNCmp(sSCT.cRuleNo,this.strRuleNum,10) != 0)
							break;
						// Each finished case key is appended to strWweek, and inmlimit[0] carries
						// the running count. The array starts with 31 entries and grows when
						// it is full.
						if(nWeekCnt >= strWweek.Length)
						{
							Array.Resize(ref strWweek, strWweek.Length * 2);
							for(int w = nWeekCnt; w < strWweek.Length; w++)
								strWweek[w] = "";
						}
						// The key appended here is still the finished group's key. On the first
						// break, strKeepcls still holds its initial five blanks, so that value
						// becomes the first entry.
						TrFunction.StrNCpy(ref strWweek[nWeekCnt++], strKeepcls, 5);
						inmlimit[0] = nWeekCnt;
						inmlimit[1] = 3;
						// The limit for the new group is computed from every key collected so far,
						// including the one just appended.
						nWeekLimit = tr_expert_week_chk(strWweek,inmlimit);
						naltncnt		= 0;
						nal				= ctskidx;
						TrFunction.StrNCpy(ref strKeepcls,sSCT.sItem.cSpecSeqNo, 5);
						// All per-group values come from the first record of the new group and
						// hold until the next cSpecSeqNo change. nJunCnt is filled by reference
						// along with the returned nJunmoon.
						cdocexist	= tr_expert_sang_exists_check(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "0001", "I", "X");
						cdiagexist	= tr_expert_sang_exists_check(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "0002", "I", "X");
						cdocspexit  = tr_expert_special_fetch(sSCT, "JX999", string.Empty, true);
						nJunmoon = tr_expert_junmoon_cnt(sSCT, TrFunction.StrToInt(CONST_STR_PIBU), ref nJunCnt);	// 전월처방분
						nMujinCnt = tr_Expert_ge_inoutday(strKeepcls);	// 입원일경우 동종 15일
					}
					// The division is reset on every break, including those caused by a cSpecSeqNo
					// change, so nclscnt counts only the current division.
					TrFunction.StrNCpy(ref strDiv, sSCT.sItem.cDivCd, 5);
					nChCnt = ctskidx;
					nclscnt	= 0;
				}
				// Frequencies are truncated to int. naltncnt spans the whole cSpecSeqNo group,
				// while nclscnt restarts with each division.
				naltncnt += (int)sSCT.sItem.lMdcnExecFreq;
				nclscnt += (int)sSCT.sItem.lMdcnExecFreq;

				// Only the first matching branch applies. For example, cdocexist 'N', cdiagexist
				// 'Y' and cdocspexit 'N' give suffix 03. Because nclscnt is a running total, once
				// it passes nWeekLimit (say 5 against 4), this record and every later record in
				// the division receive suffix 04.
				if(cdocexist != 'Y' && cdiagexist != 'Y')		//환축,비송축 다없을때 
				{
					tr_expert_jrnae_jojung_insert(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "02", "B", "X");	// BJ80
				}
				else if(cdocexist != 'Y' && cdiagexist == 'Y' && cdocspexit != 'Y')		//환축,비송축 다없을때 
				{
					tr_expert_jrnae_jojung_insert(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "03", "B", "X");	// BJ80
				}
				else if(nclscnt > nWeekLimit)
				{
					tr_expert_jrnae_jojung_insert(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "04", "B", "X");	// BJ80
				}

				ctskidx++;
				if ( ctskidx >= sPrmTaskArr.Length)
				{
					sSCT = new S_TASK(  );
				}
				else
				{
					sSCT = sPrmTaskArr[ctskidx];
				}
			}

			return 0;
		}
		/// <summary>
		/// Follows the same grouping and reporting as 0702010001 but loads fewer values per group.
		/// Each record gets a suffix-06 message while the group's cdocexist is 'N'.
		/// </summary>
		private int tr_expert_check_0702020001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sSCT;
			int    ctskidx;
			char   cdocexist = 'N';		// 환자상태
			string strKeepcls= "".PadRight(5);
			string strDiv	= "";
			ctskidx		= 0;
			sSCT		= sPrmTaskArr[ctskidx];
            
			string strAlnKey;
			string strKey;
			string strJKey;

			int   nclscnt    = 0;  //동종 처방 카운트
			int   naltncnt	= 0;
			int   nJunmoon	= 0, nJunCnt = 0;	
			int   nChCnt	= 0;
			int   nal		= 0;
			int   nMujinCnt	= 0;

			strAlnKey	= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "03";									//대체 처방 
			strKey		= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "04";
			strJKey		= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "05";

			if(this.cIsSort == 'Y')	tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);  //Key 순으로 정렬
		
			ctskidx				= 0;
			sSCT				= sPrmTaskArr[ctskidx];
		
			nJunmoon			= nJunCnt		= 0;
			nal					= nChCnt		= ctskidx;
			while(true)
			{
				if(TrFunction.StrNCmp(sSCT.cRuleNo,this.strRuleNum,10) != 0 || TrFunction.StrNCmp(sSCT.sItem.cSpecSeqNo, strKeepcls, 5) != 0 || 
					TrFunction.StrNCmp(sSCT.sItem.cDivCd, strDiv, 5) != 0)
				{
					// The division total is compared with the nJunCnt returned with nJunmoon for
					// the current group.
					if(nclscnt > nJunCnt  && TrFunction.StrToInt(strKeepcls) > 0  && sCheckDoctor == "Y")				//□★◆개원의는 건너뜀
						tr_expert_jrnae_msg_all(sPrmTaskArr, nChCnt, strKeepcls, strDiv, strJKey, "N", '1');
					if(TrFunction.StrNCmp(sSCT.cRuleNo,this.strRuleNum,10) != 0 || TrFunction.StrNCmp(sSCT.sItem.cSpecSeqNo, strKeepcls, 5) != 0)
					{

						if(naltncnt > nMujinCnt && TrFunction.StrToInt(strKeepcls) > 0)
							tr_expert_jrnae_msg_all(sPrmTaskArr, nal, strKeepcls, "ALL", strAlnKey, "N", '1');
						else if (nJunmoon <= 0 && sCheckDoctor == "Y")						//□★◆개원의는 건너뜀
							tr_expert_jrnae_msg_all(sPrmTaskArr, nal, strKeepcls, "ALL", strKey, "N", '1');
						if(TrFunction.StrNCmp(sSCT.cRuleNo,this.strRuleNum,10) != 0)
							break;
						TrFunction.StrNCpy(ref strKeepcls,sSCT.sItem.cSpecSeqNo, 5);
						nal = ctskidx;
						naltncnt		= 0;
						nJunmoon = tr_expert_junmoon_cnt(sSCT, TrFunction.StrToInt(CONST_STR_PIBU), ref nJunCnt);	// 전월처방분
						nMujinCnt = tr_Expert_ge_inoutday(strKeepcls);	// 입원일경우 동종 15일
						// cdocexist is loaded last, after nJunmoon and nMujinCnt. The per-record
						// test below uses the value for the group the record belongs to.
						cdocexist	= tr_expert_sang_exists_check(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "0001", "I", "X");
					}
					TrFunction.StrNCpy(ref strDiv, sSCT.sItem.cDivCd, 5);
					nChCnt		= ctskidx;
					nclscnt  = 0;
				}
					// This test runs once per record, not once per group, and before the record's
					// frequency is added to the counters.
					if(cdocexist == 'N')			//환축불일치할때 
					{
						tr_expert_jrnae_msg(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "06", "N",'1');
					}
				nclscnt += (int)sSCT.sItem.lMdcnExecFreq;
				naltncnt += (int)sSCT.sItem.lMdcnExecFreq;
				ctskidx++;
				if ( ctskidx >= sPrmTaskArr.Length)
				{
					sSCT = new S_TASK(  );
				}
				else
				{
					sSCT = sPrmTaskArr[ctskidx];
				}
			}

			return 0;

		}
		/// <summary>
		/// Looks up a date and an ID for the first record's cSpecSeqNo in the first nSujinCnt
		/// entries of s_Mynae. Every record in the rule whose suffix-0001 lookup is not 'Y' then
		/// receives a strExp01 message.
		/// </summary>
		private int tr_expert_check_0702030001(S_TASK[] sPrmTaskArr)
		{ //산정 체크
			char cyn  ='N'; //정상여부
			S_TASK sSCT;
			int    ctskidx;
			int nAge = 0;	// 나이
			string strKeepcls = "".PadRight(5);
			string strExp01;
			string strExp02;
			string strTmpNum = string.Empty;			//접수번호
			string strJuminNo = string.Empty;			//주민번호
			ctskidx = 0;
			sSCT = sPrmTaskArr[ctskidx];
			strExp01 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			strExp02 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "0001";
			if(this.cIsSort == 'Y')
				this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);	//정렬Key
			ctskidx = 0;
			sSCT = sPrmTaskArr[ctskidx];

			// Only the first record's cSpecSeqNo is searched for, and the search stops at the
			// first match. If nothing matches, strTmpNum and strJuminNo stay empty.
			for(int a = 0;a < this.nSujinCnt;a++)
			{
				if(TrFunction.StrNCmp(sSCT.sItem.cSpecSeqNo, s_Mynae[a].cSpecSeqNo, 5) == 0)
				{
					TrFunction.StrNCpy(ref strTmpNum, s_Mynae[a].cDiagFrDt, 8);
					TrFunction.StrNCpy(ref strJuminNo, s_Mynae[a].cPatJuminNo, 13);
					break;
				}
			}

			do
			{
				TrFunction.StrNCpy(ref strKeepcls, sSCT.sItem.cSpecSeqNo, 5);
				cyn = tr_expert_sang_exists_check(sSCT, strExp02, "I", "X");		//검색자료 Key 로 마스터 조회 및 취소자 조회
				// nAge is refetched on each outer pass only while it is still 0.
				if(nAge == 0)
				{
					nAge = tr_Expert_gc_get_age_7(strTmpNum, strJuminNo, 3);
				}
				// When the inner condition fails, the outer loop reloads strKeepcls and cyn from
				// the record now in sSCT, so that record is tested with its own lookup.
				do
				{
					if (cyn != 'Y')			//필수체크
						tr_expert_jrnae_msg(sSCT, strExp01, "N", '1');
					ctskidx++;
					if (ctskidx >= sPrmTaskArr.Length)
					{
						// Leaving the inner loop at the array end makes the outer condition
						// ctskidx < Length false as well.
						break;
					}
					sSCT = sPrmTaskArr[ctskidx];
				} while (TrFunction.StrNCmp(sSCT.cRuleNo, this.strRuleNum, 10) == 0 &&  TrFunction.StrNCmp(sSCT.sItem.cDivCd, strKeepcls, 5) == 0);
			}while(ctskidx < sPrmTaskArr.Length && TrFunction.StrNCmp(sSCT.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;

		}

		/// <summary>
		/// For each cSpecSeqNo and cDivCd group, caps the daily quantity at 1 under strOldKey and
		/// sums execution frequencies into nTrmtDay. Once the total reaches the allowed day count,
		/// the record that crosses it is trimmed and later records are zeroed, each reported under
		/// strNewKey.
		/// </summary>
		private int	tr_expert_check_0703010001(S_TASK[] sPrmTaskArr)
		{
			int				nTrmtDay	= 0;
			int				nDfcndInHsptlDayCnt	= 0;
			char			cDfcndInHsptlDayCntExist	= 'N';
			char			cDfcndValtPrscOcrrExist		= 'N';
			S_TASK			sTemp;
			int				nCopyTask = 0;
			string			strKeepcls	= "".PadRight(5);
			string			strKeepDiv	= "";

			nCopyTask			= 0;
			sTemp				= sPrmTaskArr[nCopyTask];
			string			strOldKey	= TrFunction.MidX(sTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01;										//기종약품 Key
			string			strNewKey	= TrFunction.MidX(sTemp.cRuleNo, 1, 6) + "02";															//신규약품 Key
			
			if(this.cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);	//정렬Key 
			nTrmtDay		= 0;		
			nCopyTask		= 0;
			sTemp			= sPrmTaskArr[nCopyTask];
			do
			{

				//Control Break Check			☆찾은 진료과와 다를 경우
				if(TrFunction.StrNCmp(sTemp.sItem.cSpecSeqNo, strKeepcls, 5) != 0 || TrFunction.StrNCmp(sTemp.sItem.cDivCd, strKeepDiv, 5) != 0)
				{
					// nTrmtDay and the exceeded flag reset on every division change. The allowed
					// count and the MT001 flag are refreshed only when cSpecSeqNo changes.
					nTrmtDay = 0;	
					cDfcndValtPrscOcrrExist = 'N';
					TrFunction.StrNCpy(ref strKeepDiv, sTemp.sItem.cDivCd, 5);								//진료과보관
					if(TrFunction.StrNCmp(sTemp.sItem.cSpecSeqNo, strKeepcls, 5) != 0)
					{	
						TrFunction.StrNCpy(ref strKeepcls, sTemp.sItem.cSpecSeqNo, 5);
						nDfcndInHsptlDayCnt = tr_Expert_ge_inoutday(strKeepcls);					//외래 진료일수계산
						cDfcndInHsptlDayCntExist	= tr_expert_special_fetch(sTemp, "MT001", "");		//접수번호를 가지고 상병코드를 찾아준다.
						// When tr_Expert_ge_inoutday returns 0, the allowed count is taken from
						// tr_Expert_ge_trt_day instead.
						if(nDfcndInHsptlDayCnt == 0)
							nDfcndInHsptlDayCnt = tr_Expert_ge_trt_day(strKeepcls);						//입원 재원일수 구하기
					}
				}
				//심사번호 예외처리
				if(sTemp.sItem.fDdMqtyExecFreq > 1)
				{
					sTemp.sItem.fDdMqtyExecFreq = 1;
					tr_expert_jrnae_jojung_insert(sTemp, strOldKey, "B", "N");
				}
				
				// The frequency is added after the quantity cap, so the cap does not change the
				// day total.
				nTrmtDay += (int)sTemp.sItem.lMdcnExecFreq;
				//특례제한 Check( 30일까지 인정되는 본인부담률에서 장기요양 보호기관, 거동불편KEY
				if(cDfcndValtPrscOcrrExist == 'Y')
				{
					if(cDfcndInHsptlDayCntExist != 'Y' || nDfcndInHsptlDayCnt > 0)
					{  
						sTemp.sItem.fDdMqtyExecFreq = 0;
						sTemp.sItem.lMdcnExecFreq = 0;
						tr_expert_jrnae_jojung_insert(sTemp, strNewKey, "B", "N");
					}
				}
				else
				{
					// Example with an allowed count of 10 and frequencies 4, 4, 4: the totals are
					// 4, 8 and 12. The third record becomes 4 - (12 - 10) = 2 and sets the flag,
					// and later records in the division are zeroed. A total of exactly 10 sets the
					// flag without changing that record.
					if(nTrmtDay == nDfcndInHsptlDayCnt)
					{
						cDfcndValtPrscOcrrExist = 'Y';
					}
					else if(nTrmtDay > nDfcndInHsptlDayCnt)
					{
						// When the MT001 flag is 'Y' and the allowed count is 0, nothing is
						// trimmed and the flag stays 'N'.
						if(cDfcndInHsptlDayCntExist != 'Y' || nDfcndInHsptlDayCnt > 0)
						{
							cDfcndValtPrscOcrrExist = 'Y';
							sTemp.sItem.lMdcnExecFreq = (long)(sTemp.sItem.lMdcnExecFreq - (nTrmtDay - nDfcndInHsptlDayCnt));
							tr_expert_jrnae_jojung_insert(sTemp, strNewKey, "B", "N");
						}
					}
				}
				nCopyTask++;
				if(nCopyTask >= sPrmTaskArr.Length)
					break;
				sTemp = sPrmTaskArr[nCopyTask];
			}while(TrFunction.StrNCmp(sTemp.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}
		/// <summary>
		/// Each cSpecSeqNo group gets a class code from tr_Expert_ge_clause_cls. Class '1' caps the
		/// daily quantity at 2 under strNewKey, class '2' caps it at 1 under strOldKey, and any
		/// other class leaves the records unchanged.
		/// </summary>
		private int tr_expert_check_0703020001(S_TASK[] sPrmTaskArr)
		{
			char			cDfcndInHsptlDayCntExist	= ' ';
			S_TASK			sTemp;
			int				nCopyTask = 0;
			string			strKeepcls	= "".PadRight(5);

			nCopyTask			= 0;
			sTemp				= sPrmTaskArr[nCopyTask];
			string			strOldKey	= TrFunction.MidX(sTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01;										//기종약품 Key
			string			strNewKey	= TrFunction.MidX(sTemp.cRuleNo, 1, 6) + "02";															//신규약품 Key

			if(this.cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);	//정렬Key 

			// The first element is read again after sorting.
			nCopyTask			= 0;
			sTemp				= sPrmTaskArr[nCopyTask];
			do
			{

					//Control Break Check			☆찾은 진료과와 다를 경우
					if(TrFunction.StrNCmp(sTemp.sItem.cSpecSeqNo, strKeepcls, 5) != 0)
					{	
						TrFunction.StrNCpy(ref strKeepcls, sTemp.sItem.cSpecSeqNo, 5);
						cDfcndInHsptlDayCntExist	= tr_Expert_ge_clause_cls(sTemp.sItem.cSpecSeqNo);
					}
					if(cDfcndInHsptlDayCntExist == '1' && sTemp.sItem.fDdMqtyExecFreq > 2)
					{
						sTemp.sItem.fDdMqtyExecFreq = 2;
						tr_expert_jrnae_jojung_insert(sTemp, strNewKey, "B", "N");
					}
					else if(cDfcndInHsptlDayCntExist == '2' && sTemp.sItem.fDdMqtyExecFreq > 1)
					{
						sTemp.sItem.fDdMqtyExecFreq = 1;
						tr_expert_jrnae_jojung_insert(sTemp, strOldKey, "B", "N");
					}
				nCopyTask++;
				if(nCopyTask >= sPrmTaskArr.Length)
					break;
				sTemp = sPrmTaskArr[nCopyTask];
			}while(TrFunction.StrNCmp(sTemp.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}
		/// <summary>
		/// For each cSpecSeqNo group, refreshes cCh and docex, plus diex for rules ending in "05".
		/// Each record then gets a jojung entry when diex is 'Y', the rule ends in "05" and cCh is
		/// '2'; otherwise, when docex is not 'Y', it gets a message.
		/// </summary>
		private int tr_expert_check_0704010001(S_TASK[] sPrmTaskArr)
		{
			int ctskidx = 0;
			char docex = 'N';	//예외 Check
			char diex  = 'N';	//병존 Check(임신부)
			char cCh   = 'N';
			S_TASK sSCT;			//S_ETO 구조체

			string strKeepcls = "".PadRight(5);
			string strNewkey;
			string strChkkey;
			ctskidx = 0;
			sSCT	= sPrmTaskArr[ctskidx];
			strNewkey	= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + CONST_STR_PREC_01;    //중복처방 Key
			strChkkey	= TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "00" + TrFunction.MidX(sSCT.cRuleNo, 9, 2);	//중복처방 Key
			if(this.cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);	//정렬Key

			ctskidx = 0;
			sSCT	= sPrmTaskArr[ctskidx];

			do
			{
				if(TrFunction.StrNCmp(sSCT.cRuleNo, this.strRuleNum, 10) != 0 || TrFunction.StrNCmp(sSCT.sItem.cSpecSeqNo, strKeepcls, 5) != 0)	
				{			// 조건을 만족하지 않거나 심사번호Key Control Break 발생
					// After a break, messages use the fixed eight-character key copied here rather
					// than the prefix-based key built before sorting.
					TrFunction.StrNCpy(ref strNewkey, "07040101", 8);
					TrFunction.StrNCpy(ref strChkkey, this.strRuleNum, 10);   
				    TrFunction.StrNCpy(ref strKeepcls, sSCT.sItem.cSpecSeqNo, 5);       //심사번호Key 변경됨
					cCh = (char)tr_Expert_ge_clause_cls(sSCT.sItem.cSpecSeqNo);             //예외처리Check
					// The key joins the six-character prefix, "00" and the last two characters of
					// the trimmed rule number. A rule ending in "05" therefore looks up prefix +
					// "0005".
					docex = tr_expert_sang_exists_check(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "00" + TrFunction.RMidX(sSCT.cRuleNo.Trim(), 1, 2), "I", "X");       //null, 비신부
                    // diex is refreshed only for rules ending in "05". The stale value left for
                    // other rules is never used, because the per-record test also requires "05".
                    if(TrFunction.RMidX(sSCT.cRuleNo.Trim(), 1, 2) == "05")
						diex  = tr_expert_sang_exists_check(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "00" + TrFunction.RMidX(sSCT.cRuleNo.Trim(), 1, 2), "O", "X");       //정기검사, 임신부
				}
				if(diex == 'Y' && TrFunction.RMidX(sSCT.cRuleNo.Trim(), 1, 2) == "05" && cCh == '2')			//임신부가 6세 아래 또는 병존이 아닐경우
					tr_expert_jrnae_jojung_insert(sSCT, TrFunction.MidX(sSCT.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				else if (docex != 'Y')										//필수체크
					tr_expert_jrnae_msg(sSCT, strNewkey, "N", '1');
				ctskidx++;
				if (ctskidx >= sPrmTaskArr.Length)
				{
					break;
				}
				sSCT = sPrmTaskArr[ctskidx];
			} while(TrFunction.StrNCmp(sSCT.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}
		/// <summary>
		/// Groups by cSpecSeqNo and rule number. Records whose cDivCd equals strDivCheck get the
		/// first matching message of four keys. Records in any other division get strExp02 whenever
		/// cyn is 'Y'.
		/// </summary>
		private int tr_expert_check_0704020001(S_TASK[] sPrmTaskArr)
		{                        
			//신경계용약 : 치매
			string strDivCheck = "MM020";		//진료과 정형외과
			char cyn = 'N';			//Cyn는 상병 or 약품 필수 Check 
			char cyn2 = 'N';			//상병 : 기존상병 예외 Check     약품 :	변경전 약품의 예외 Check
			char cyn3 = 'N';			//상병 : 기존상병 예외 Check     약품 :	변경후 약품의 예외 Check
			char cyn4 = 'N';
			int nmunchk = 0;
			S_TASK sSCT;
			int ctskidx;
			string strKeepcls = "".PadRight(5);
			string strExp01;
			string strExp02;
			string strExp03;
			string strExp04;
			string strExp05;
			string strExp06;
			string strExp07;
			string strKeepExec = string.Empty;

			ctskidx = 0;
			sSCT = sPrmTaskArr[ctskidx];
			strExp01 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			strExp02 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "02";
			strExp03 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "03";
			strExp04 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "04";
			strExp05 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "05";
			strExp06 = TrFunction.MidX(sSCT.cRuleNo, 1, 6) + "0001";
			strExp07 = string.Empty;
			if(this.cIsSort == 'Y')
				this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);	//정렬Key

			ctskidx = 0;
			sSCT = sPrmTaskArr[ctskidx];

			do
			{
				if(TrFunction.StrNCmp(sSCT.sItem.cSpecSeqNo, strKeepcls, 5) != 0 || TrFunction.StrNCmp(sSCT.cRuleNo, strKeepExec, 10) != 0)
				{
					TrFunction.StrNCpy(ref strKeepcls, sSCT.sItem.cSpecSeqNo, 5);
					TrFunction.StrNCpy(ref strKeepExec, sSCT.cRuleNo, 10);
					// strExp06 is overwritten with strRuleNum, so cyn is looked up with the
					// current rule number rather than the prefix + "0001" key built earlier.
					// strExp07 is a fixed key.
					TrFunction.StrNCpy(ref strExp06, this.strRuleNum, 10);
					TrFunction.StrNCpy(ref strExp07, "0704020006", 10);
					cyn = tr_expert_sang_exists_check(sSCT, strExp06, "B", "X");		//검색자료 Key 로 마스터 조회 및 취소자 조회
					// cyn2, cyn3, cyn4 and nmunchk are refreshed only for the CONST_STR_BI07_1
					// rule. In other groups they keep the previous group's values, or 'N' and 0 if
					// never set.
					if(sSCT.cRuleNo.Trim() == CONST_STR_BI07_1)
					{
						cyn2 = tr_expert_sang_exists_check(sSCT, strExp07, "B", "X");		//검색자료 Key 로 마스터 조회 및 취소자 조회
						cyn3 = tr_expert_sang_exists_check(sSCT, CONST_STR_BI07_1, "I", "X");		//검색자료 Key 로 마스터 조회 및 취소자 조회
						cyn4 = tr_expert_sang_exists_check(sSCT, CONST_STR_BI07_2, "I", "X");		//검색자료 Key 로 마스터 조회 및 취소자 조회
						nmunchk = tr_Expert_gc_get_age(sSCT);
					}
				}
				if(TrFunction.StrNCmp(sSCT.sItem.cDivCd, strDivCheck, 5) == 0)
				{
					// The order decides the outcome. For example, with the first two tests false,
					// cyn3 'Y' and nmunchk 14 give strExp05. nmunchk 11 with cyn4 'Y' and cyn3 not
					// 'Y' gives strExp04.
					if(cyn == 'Y' && cyn2 != 'Y')			//정혈류치료제
						tr_expert_jrnae_msg(sSCT, strExp01, "N", '1');
					else if(cyn3 != 'Y' && cyn != 'Y' && cyn2 == 'Y')
						tr_expert_jrnae_msg(sSCT, strExp03, "N", '1');
					else if(cyn3 == 'Y' && nmunchk < 15)
						tr_expert_jrnae_msg(sSCT, strExp05, "N", '1');
					else if(nmunchk < 12 && cyn4 == 'Y' && cyn3 != 'Y')
						tr_expert_jrnae_msg(sSCT, strExp04, "N", '1');
				}
				else
				{
					if(cyn == 'Y')
						tr_expert_jrnae_msg(sSCT, strExp02, "N", '1');
				}

				ctskidx++;
				if ( ctskidx >= sPrmTaskArr.Length)
				{
					break;
				}
				sSCT = sPrmTaskArr[ctskidx];
			}while(TrFunction.StrNCmp(sSCT.cRuleNo, this.strRuleNum, 10) == 0);
			return 0;
		}
		/// <summary>
		/// Always sorts, then processes runs of records that share cDivCd and the clause class of
		/// the run's first record. Each run's frequencies are summed into nEtcbefcnt. Afterwards
		/// the run is either reported or passed to tr_expert_jrnae_apit_rtn with a limit of 28 or
		/// CONST_LEN_KWA_SPDC.
		/// </summary>
		private int tr_expert_check_0704030001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sSPR;					//S_ETO 구조체
			char cproc, cproc2;			//항목별 기준참조값 존재여부
			char cCk = ' ';		//예외처리 체크
			char cCkCur = ' ';
			char ctable01;		//참조정보체크
			char icnt;

			double dSunhaeng = 0;

			int ctskidx;
			string strKeepcls = "".PadRight(5);		//심사번호를 보관한다.
			string strKeepDiv = "";

            
			int nEtcbefcnt    = 0;  //기타전 카운트

			ctskidx = 0;
			sSPR = sPrmTaskArr[ctskidx];
			cproc = ' ';
			cproc2 = ' ';
            
			
			string strkey;
			string strOldKey;			//기존 상병/약품 키
			string strNewKey;				//신규 상병/약품키 
			string strAlnKey;
			string strOldKey2;			//기존 상병/약품 키

			// strkey and strNewKey hold the same text, as do strOldKey and strAlnKey, and
			// strOldKey2 and strExp08.
			strkey		= TrFunction.MidX(sSPR.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			strOldKey	= TrFunction.MidX(sSPR.cRuleNo, 1, 6) + "02";									//기존 상병/약품 키
			strNewKey	= TrFunction.MidX(sSPR.cRuleNo, 1, 6) + CONST_STR_PREC_01;									//신규 상병/약품 키 
			strAlnKey	= TrFunction.MidX(sSPR.cRuleNo, 1, 6) + "02";									//대체 처방 
			strOldKey2	= TrFunction.MidX(sSPR.cRuleNo, 1, 6) + "0001";								//기타검체존재 

			string strExp08;
			string strExp09;							//요충당질 부검사

			strExp08	= TrFunction.MidX(sSPR.cRuleNo, 1, 6) + "0001";
			strExp09	= TrFunction.MidX(sSPR.cRuleNo, 1, 6) + "0002";

			this.tr_expert_process_sort( sPrmTaskArr, ref this.nTaskCnt, 1);  //Key 순으로 정렬
			ctskidx	= 0;
			sSPR	= sPrmTaskArr[ctskidx];

			while(true)
			{
				nEtcbefcnt = 0;
				// cCk stays fixed for the whole run, while cCkCur follows the class of the record
				// currently being read.
				cCkCur = tr_Expert_ge_clause_cls(sSPR.sItem.cSpecSeqNo);
				cCk = cCkCur;
	
				ctable01 = tr_expert_sang_exists_check(sSPR, sSPR.cRuleNo.Trim(), "B", "X");
				cproc	 = tr_expert_sang_exists_check(sSPR, strExp08, "I", "X");    
				
				cproc2	 = tr_expert_sang_exists_check(sSPR, strExp09, "I", "X");     //요충당		
				
				// icnt is passed on later as icnt.ToString(), a one-character string.
				icnt = tr_expert_task_seq_count(sPrmTaskArr, ctskidx, "ALL", cCk == '1' ? "1" : "2");				//기타C


				if(cCk == '2')		//6세이하와 65 세이상도 사용여부 따로 체크
				{
					dSunhaeng = tr_expert_sunhaeng_exists(sSPR, strOldKey2, "2", "Y");
				}
				else
					dSunhaeng = 0;

				nEtcbefcnt = 0;
				int nchk = ctskidx;		//카운트 저장
				TrFunction.StrNCpy(ref strKeepDiv, sSPR.sItem.cDivCd, 5);
				do
				{
					// The record that ends a run is not advanced past. The next outer pass starts
					// on it, so it opens the next run.
					if(TrFunction.StrNCmp(sSPR.sItem.cSpecSeqNo, strKeepcls, 5) != 0)
					{	
						TrFunction.StrNCpy(ref strKeepcls, sSPR.sItem.cSpecSeqNo, 5);
						cCkCur		= tr_Expert_ge_clause_cls(sSPR.sItem.cSpecSeqNo);
					}
					if(TrFunction.StrNCmp(strKeepDiv, sSPR.sItem.cDivCd, 5) != 0 || cCkCur != cCk) break;
	
					nEtcbefcnt += (int)sSPR.sItem.lMdcnExecFreq;

					ctskidx++;
					if (ctskidx >= sPrmTaskArr.Length)
					{
						break;
					}
					sSPR = sPrmTaskArr[ctskidx];
				} while(TrFunction.StrNCmp(sSPR.cRuleNo, this.strRuleNum, 10) == 0);
				// && binds tighter than ||, so the second test reads as (MM051 and cproc not 'Y')
				// or (MM052 and cproc2 not 'Y').
				if(ctable01 == 'Y' && cproc != 'Y' && cproc2 != 'Y' )			//검사가 존재하고 65세 이상이 존재하지 않는 건이 있다면 해당건에 대해Check
					tr_expert_jrnae_msg_all(sPrmTaskArr, nchk, cCk == '1' ? "1" : "2", strKeepDiv, strNewKey, icnt.ToString(), '1');
				else if(TrFunction.StrNCmp(strKeepDiv,"MM051",5) == 0 && cproc != 'Y' || TrFunction.StrNCmp(strKeepDiv,"MM052",5) == 0 && cproc2 != 'Y')
					tr_expert_jrnae_msg_all(sPrmTaskArr, nchk, cCk == '1' ? "1" : "2", strKeepDiv, strAlnKey, icnt.ToString(), '1');
				else
				{

					// For example, with class '1' and a run total of 30, the run is recalculated
					// with a limit of 28 under strkey. Class '2' uses 28 only when dSunhaeng is
					// positive, and otherwise uses CONST_LEN_KWA_SPDC under strOldKey.
					if(cCk != '2')
					{
					if(nEtcbefcnt > 28)						//nch보다 클 경우 
						tr_expert_jrnae_apit_rtn(sPrmTaskArr, nchk, (cCk == '1' ? "1" : "2"), strKeepDiv, "T", 28, 
							strkey, "B", "X");		//재계산 Parameter(청구= “T”), SETO Array  Pointer
					}
					else
					{
						if(dSunhaeng > 0)
						{	
							if(nEtcbefcnt > 28)						//nch보다 클 경우 
								tr_expert_jrnae_apit_rtn(sPrmTaskArr, nchk, (cCk == '1' ? "1" : "2"), strKeepDiv, "T", 28, 
									strkey, "B", "X");		//재계산 Parameter(청구 = “T”), SETO Array  Pointer
						}
						else
						{
							if(nEtcbefcnt > CONST_LEN_KWA_SPDC)						//nch보다 클 경우 
								tr_expert_jrnae_apit_rtn(sPrmTaskArr, nchk, (cCk == '1' ? "1" : "2"), strKeepDiv, "T", CONST_LEN_KWA_SPDC, 
									strOldKey, "B", "X");		//재계산 Parameter(청구 = “T”), SETO Array  Pointer
						}
					}
				}
				// This exit covers both the array end and a change of rule number left by the
				// inner loop.
				if(ctskidx >= sPrmTaskArr.Length || TrFunction.StrNCmp(sSPR.cRuleNo, this.strRuleNum, 10) != 0) break;
			}
			return 0;
		}
		/// <summary>
		/// For each cSpecSeqNo group, gets n011 and a code list from tr_expert_get_prec_code. A
		/// look-ahead scan sums the group's frequencies into ntime and gathers its division codes,
		/// from which nOnceDose is computed. If ntime plus a nonzero n011 exceeds nOnceDose, the
		/// group is recalculated once and its remaining records are skipped.
		/// </summary>
		private int tr_expert_check_0705010001(S_TASK[] sPrmTaskArr)
		{
			double n011,ntime;
			int nOnceDose;
			string strtmp2;
			string strtmp3;
			S_TASK sTSK,sTMP_SEQ;
			int ctskidx;
			string strtmp1 = "".PadRight(5);
			string strKey,strKey2;
			SortAscSort oAscSort = new SortAscSort( );

			ctskidx = 0;
			sTSK		= sPrmTaskArr[ctskidx];
			strtmp2     = "";
			strtmp3     = "";
			ntime = n011 = 0;
			nOnceDose		= 0;

			strKey  = TrFunction.MidX(sTSK.cRuleNo, 1, 6) + "04";
			strKey2 = TrFunction.MidX(sTSK.cRuleNo, 1, 6) + "0001";

			// Only indices 0 to nTaskCnt - 1 are sorted. Any later elements keep their order.
			Array.Sort(sPrmTaskArr, 0, this.nTaskCnt ,	oAscSort);
			ctskidx = 0;
			sTSK	= sPrmTaskArr[ctskidx];
			sTMP_SEQ = sTSK;
			int n = ctskidx;

			do
			{
				if(TrFunction.StrNCmp(sTSK.sItem.cSpecSeqNo, strtmp1, 5) != 0)
				{
					sTMP_SEQ = sTSK;
					n        = ctskidx;
					ntime    = 0;		// 1틀분 투여량
					strtmp2  = "";		// 약품코드1
					TrFunction.StrNCpy(ref strtmp1, sTSK.sItem.cSpecSeqNo, 5);
					n011 = tr_expert_get_prec_code(sTSK.sItem.cSpecSeqNo, strKey2, "T", ref strtmp2);
					// The look-ahead uses its own cursor, n and sTMP_SEQ, so ctskidx does not
					// move. Both are then reset to the group's first record, which is the start
					// index passed to tr_expert_jrnae_apit_rtn.
					while(TrFunction.StrNCmp(this.strRuleNum, sTMP_SEQ.cRuleNo, 10) == 0 && TrFunction.StrNCmp(strtmp1, sTMP_SEQ.sItem.cSpecSeqNo, 5) == 0)
					{	
						ntime += (double)sTMP_SEQ.sItem.lMdcnExecFreq;//  덮어쓸때 주의

						// Codes are stored "|"-terminated, and the IndexOf check skips duplicates:
						// divisions MM051, MM051, MM052 add "MM051|MM052|". strtmp3 is never
						// cleared, so it collects codes from every group.
						if(strtmp2.IndexOf(sTMP_SEQ.sItem.cDivCd) == -1)
						{	
							TrFunction.StrCat(ref strtmp2, sTMP_SEQ.sItem.cDivCd);
							TrFunction.StrCat(ref strtmp2, "|");
						}
						if(strtmp3.IndexOf(sTMP_SEQ.sItem.cDivCd) == -1)
						{   
							TrFunction.StrCat(ref strtmp3, sTMP_SEQ.sItem.cDivCd);
							TrFunction.StrCat(ref strtmp3, "|");
						}
						n++;
						if (n >= sPrmTaskArr.Length)
						{
							break;
						}
						sTMP_SEQ = sPrmTaskArr[n];
					} 
					nOnceDose = tr_Expert_lm_adm_exclusive_cnt(sTSK, strtmp2);//Cnt	1회 투약량
							tr_Expert_lm_adm_exclusive_cnt(sTSK, strtmp3);//Cnt	1회 투약량
					sTMP_SEQ = sTSK;
					n = ctskidx;
				}
				// Example: ntime 3, n011 2 and nOnceDose 4 give 5 > 4, so the group is
				// recalculated. When n011 is 0, no recalculation happens.
				if (ntime + n011 > nOnceDose && n011 != 0)		// 실제투약량 + 본검사약품량 > 1회 투약량
				{
					tr_expert_jrnae_apit_rtn(sPrmTaskArr, n, strtmp1, "ALL","A", 0,
						strKey, "B", "X");		// 재계산 Parameter(청구 = “T”), SETO Array  Pointer
					// After the recalculation, the remaining records of the group are skipped.
					// continue then jumps to the do-while condition, which ends the loop if the
					// record reached belongs to another rule.
					while(TrFunction.StrNCmp(this.strRuleNum, sTSK.cRuleNo, 10) == 0 && TrFunction.StrNCmp(strtmp1, sTSK.sItem.cSpecSeqNo, 5) == 0)
					{	
						ctskidx++;
						if ( ctskidx >= sPrmTaskArr.Length)
						{
							break;
						}
						sTSK = sPrmTaskArr[ctskidx];
					} 
					if( ctskidx >= sPrmTaskArr.Length)
					{
						break;
					}
					continue;
				}
				ctskidx++;
				if(ctskidx >= sPrmTaskArr.Length)
				{
					break;
				}
				sTSK = sPrmTaskArr[ctskidx];
			}while(TrFunction.StrNCmp(sTSK.cRuleNo, this.strRuleNum, 10) == 0);

			return 0;
		}
	}
}
