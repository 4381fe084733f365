/*
 * Holds special-review rules for claim items. Each method walks an S_TASK array and spots a new
 * claim when the first five characters of the item's sequence number change. On a new claim it
 * runs its per-claim lookups: diagnosis checks through tr_expert_sang_exists_check and performance
 * amounts through tr_expert_sunhaeng_exists. For each item it then records a finding through
 * tr_expert_jrnae_msg or tr_expert_jrnae_jojung_insert. Most methods first return when
 * strRule_Exam_OK is "N" and, when cIsSort is 'Y', sort the array together with the shared
 * nTaskCnt. Every method returns 0; its results exist only in the entries the helpers write.
 */
using System;

namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// clsBizCheckSpecial에 대한 요약 설명입니다.
	/// </summary>
	public partial class clsBizCheckSpecial
	{
		// 진료과목별 특수심사를 처리하는 부분

		#region 진료과목별 특수심사 처리 - tr_expert_check_02405

		/// <summary>
		/// 광팩시스템 영상판독비-심사기준에 의거하여 영상판독비는 1회 산정후 2,3일 1회 산정여부 
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns></returns>
		private int tr_expert_check_0242530001(S_TASK[] sPrmTaskArr)
		{
			int nPos		= 0,
				nLoc		= 0;
			S_TASK	sTask	= null;
			// Five spaces, so the first item is treated as a new claim and runs the per-claim
			// lookups unless its own sequence number is blank.
			string strSpecSeqNoTmp = "".PadRight(5);
			double fInChong = 0.0;
			// Both lists go by reference to tr_expert_iltu_sum on every item and are not reset
			// between claims in this method.
			System.Collections.ArrayList arrInChong = new System.Collections.ArrayList();
			System.Collections.ArrayList arrOutChong = new System.Collections.ArrayList();
			//검사심사 여부
			if(this.strRule_Exam_OK == "N")
			{
				return 0;
			}

			nLoc = nPos = 0;
			sTask = sPrmTaskArr[nPos];

			// MidX counts from 1, so this takes the first six characters of the rule number and
			// adds a suffix; rule 0242530001 gives 02425302 for strKey02 and 0242530001 for
			// strKey03.
			string strKey01 = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "01",
				strKey02	= TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "02",
				strKey03	= TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "0001";
		
			if(this.cIsSort == 'Y') 
			{
				tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}

			// The item is read again after the optional sort, because the item fetched before it
			// may have moved.
			nLoc = nPos = 0;
			sTask = sPrmTaskArr[nPos];
			
			do
			{
				if(0 != TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNoTmp, 5))
				{
					TrFuncs.StrNCpy(ref strSpecSeqNoTmp, sTask.sItem.cSpecSeqNo, 5);
					tr_expert_sang_exists_check(sTask, strKey03, "I", "X");
				}
				//0242530001 영상의학과 특정내용
				fInChong = this.tr_expert_iltu_sum(sTask, ref arrInChong, ref arrOutChong, '3');		
				//처방총기간(영상1~3일, 영상4일~) 형태
				if(sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && fInChong > 3)
				{
					// An item is flagged when its quantity (daily quantity × execution frequency)
					// is positive and the returned sum exceeds 3; 1 × 2 = 2 with a sum of 4 is
					// flagged, a sum of exactly 3 is not.
					tr_expert_jrnae_msg(sTask, strKey02, "N", '1');
				}					

				nPos += 1;
				if(nPos >= sPrmTaskArr.Length) break; sTask = sPrmTaskArr[nPos];
				
				// The first item is never compared with strRuleNum. From the second item on, the
				// scan stops at the first item whose 10-character rule number differs, so only the
				// leading run of matching items is processed.
				if(0 != TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10)) break;
			}
			while(true);
			
			return 0;
		}
		
		/// <summary>
		/// For each claim this checks the strKey05 diagnosis in modes 'I' and 'B' and whether
		/// strKey05 items were performed. Each item then gets at most one message: strKey01 or
		/// strKey02.
		/// </summary>
		private int tr_expert_check_0240140001(S_TASK[] sPrmTaskArr)
		{
			char cOutChong = 'N';
			char cOutJugang = 'N';
			double fMaki = 0.0;
			
			S_TASK	sTask;
			
			int nPos = 0;
			int nLoc = 0;
			
			string strSpecSeqNoTmp = "".PadRight(5);
	
			if(this.strRule_Exam_OK == "N")
			{
				return 0;
			}
      
			//nPrmPos = 0 : 검사 심사여부
			
			nLoc = nPos = 0;
			sTask	= sPrmTaskArr[nPos];
			
			string strRuleTmp, strKey01, strKey02, strKey03, strKey04, strKey05;
			strRuleTmp = TrFuncs.MidX(sPrmTaskArr[nLoc].cRuleNo, 1, 6) + CONST_STR_PREC_01;	// 마약류 진단명 
			strKey02   = TrFuncs.MidX(sPrmTaskArr[nLoc].cRuleNo, 1, 6) + "04";			    // 외래주사의 경우 진단명청구 오류
			strKey01   = TrFuncs.MidX(sPrmTaskArr[nLoc].cRuleNo, 1, 6) + "03";				// 주사가 아닌건은 청구 되었는지..
			strKey03   = TrFuncs.MidX(sPrmTaskArr[nLoc].cRuleNo, 1, 6) + "0001";			// 처방약보다 많이 청구된경우
			strKey04   = TrFuncs.MidX(sPrmTaskArr[nLoc].cRuleNo, 1, 6) + "0002";			// 주사만 산정여부
			// strKey03 and strKey05 hold the same string.
			strKey05   = TrFuncs.MidX(sPrmTaskArr[nLoc].cRuleNo, 1, 6) + "0001";			// 주사만 산정여부
	
			
			// 기존의 CLAUSE 에서 주사(25) 와 주사(21)을 제외시켜준다.
			if(this.cIsSort == 'Y') 
			{
				tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}
			
			nLoc = nPos = 0;
			sTask	= sPrmTaskArr[nPos];
			
			do
			{
				if(0 != TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNoTmp, 5))
				{
					TrFuncs.StrNCpy(ref strSpecSeqNoTmp, sTask.sItem.cSpecSeqNo, 5);
					
					// When nSangCnt is above 1 the 'B' check is not run and counts as 'N'.
					cOutChong = tr_expert_sang_exists_check(sTask, strKey05, "I", "X");
					//병원관리자 - 중복처방 검사

					if( this.nSangCnt > 1 )
					{
						cOutJugang = 'N';
					}
					else
					{
						cOutJugang = tr_expert_sang_exists_check(sTask, strKey05, "B", "X");
					}
					
					//0240140001 전체건강보험에서제외되는비급여항목적용심사
					//	- 전체 건강보험에서 제외되는 품목 00000076, 00034353
					
						fMaki = this.tr_expert_sunhaeng_exists(sTask, strKey05, "X", "Y");
						//처방해당 수행여부
				}
				
				// The flags and fMaki change only on a new claim, so every item of a claim meets
				// the same test. The strKey02 message is reached only when the first condition
				// fails.
				if(cOutChong != 'Y' && fMaki == 0.00)
				{
					tr_expert_jrnae_msg(sTask, strKey01, "N", '1');
				}
				else if(cOutJugang == 'Y')
				{
					tr_expert_jrnae_msg(sTask, strKey02, "N", '1');
				}
				
				nLoc++;
				// This loop advances with nLoc, while nPos stays 0.
				if(nLoc >= sPrmTaskArr.Length) break; sTask = sPrmTaskArr[nLoc];
				
				if(0 != TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10)) break;
			} 
			while(true);
			
			return 0;
		}
		
		/// <summary>
		/// Follows the per-claim scheme of the rule above, but writes entries through
		/// tr_expert_jrnae_jojung_insert with 'B' and 'X'. It adds a third outcome, driven by
		/// whether strKey06 items were performed.
		/// </summary>
		private int tr_expert_check_0240150001(S_TASK[] sPrmTaskArr)
		{
			char cOutChong1 = 'N';
			char cOutJugang1 = 'N';
			double fMaki1 = 0.0, fMaki2 = 0.0;
			
			S_TASK		sTask;
			int nPos = 0, nLoc = 0;
			
			string strSpecSeqNoTmp = "".PadRight(5);
			
			//nPrmPos = 0 : 검사 심사여부
			if(this.strRule_Exam_OK == "N")
			{
				return 0;
			}

			nLoc = nPos = 0;
			sTask = sPrmTaskArr[nPos];
			
			string strRuleTmp, strKey02, strKey03, strKey04, strKey05, strKey06, strKey07;
			strRuleTmp = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;	// 마약류 진단명 

			strKey02   = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";              //신판단비중복청구가능
			strKey03   = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";				// 외래 2, 3색션산정안됨
			strKey04   = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05";              //7032, 3003 차감7020
			strKey05   = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";			// 2, 3색션 존재여부 
			strKey06   = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";			// 7032, 3003 존재여부
			strKey07   = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";			// 복부초음영영영상 있는지			
			
			// 기존의 CLAUSE 에서 주사(25) 와 주사(21)을 제외시켜준다.
			if(this.cIsSort == 'Y') 
			{
				tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}
			
			nLoc = nPos = 0;
			sTask	= sPrmTaskArr[nPos];
			
			do
			{
				if(0 != TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNoTmp, 5))
				{
					TrFuncs.StrNCpy(ref strSpecSeqNoTmp, sTask.sItem.cSpecSeqNo, 5);
					
					cOutChong1 = tr_expert_sang_exists_check(sTask, strKey05, "I", "X");

					if( this.nSangCnt > 1 )
					{
						cOutJugang1 = 'N';
					}
					else
					{
						cOutJugang1 = tr_expert_sang_exists_check(sTask, strKey05, "B", "X");
					}
					
					//0240150001 A347  외과 검사/영상의학검사 성분명판독료
					fMaki1 = this.tr_expert_sunhaeng_exists(sTask, strKey07, "X", "Y");
					//처방해당 수행여부
					
					fMaki2 = this.tr_expert_sunhaeng_exists(sTask, strKey06, "X", "Y");
					//처방해당 수행여부
				}

				// At most one entry per item, in this priority. No 'I' diagnosis and no strKey07
				// performance gives strKey03. Otherwise a 'B' hit gives strKey02. Otherwise any
				// strKey06 performance gives strKey04. For example, 'I' = 'Y', 'B' = 'N' and
				// fMaki2 = 1 gives strKey04.
				if(cOutChong1 != 'Y' && fMaki1 == 0.00)
				{
					tr_expert_jrnae_jojung_insert(sTask, strKey03, "B", "X");
				}
				else if(cOutJugang1 == 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, strKey02, "B", "X");
				}
				else if(fMaki2 > 0.00)
				{
					tr_expert_jrnae_jojung_insert(sTask, strKey04, "B", "X");
				}
				
				nLoc++;
				if(nLoc >= sPrmTaskArr.Length) break; sTask = sPrmTaskArr[nLoc];
				
				if(0 != TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10)) break;
			}
			while(true);
			
			return 0;
		}
		//**********************************************
		//  1. clause-id : 한방병원 심사지원 - 산정코드 오류
		//  2. where     : 해당 처방코드가 있을때
		private int tr_expert_check_0250000001(S_TASK[] sPrmTaskArr)
		{
          
			double fMaki = 0.0;
			
			S_TASK sTask;
			int nLoc;
			int nPos;
			
			string strSpecSeqNoTmp = "".PadRight(5);
			
			nPos = nLoc = 0;
			sTask	= sPrmTaskArr[nPos];
			
			string  strRuleTmp, strKey02, strKey03;
			strRuleTmp  = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;	// 마약류 진단명 
			strKey02    = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";			// 외과처방
			strKey03    = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";			// 검체 및 기능검사료
			
			
			// 기존의 CLAUSE 에서 주사(25) 와 주사(21)을 제외시켜준다.
			if(this.cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}
			
			nLoc = nPos = 0;
			sTask	= sPrmTaskArr[nPos];
			
			do
			{
				if(0 != TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNoTmp, 5))
				{
					TrFuncs.StrNCpy(ref strSpecSeqNoTmp, sTask.sItem.cSpecSeqNo, 5);
					
					//0250000001 처방상관없이 코드 리스트는 산정 안됨
					fMaki = this.tr_expert_sunhaeng_exists(sTask, strKey03, "X", "Y");
					//처방해당 수행여부
				}

				
				// This rule has no strRule_Exam_OK check. fMaki is set once per claim, so when it
				// is 0 every item of that claim gets the strKey02 entry.
				if(fMaki == 0.00)
				{
					tr_expert_jrnae_jojung_insert(sTask, strKey02, "B", "X");
				}
				
				nLoc++;
				if(nLoc >= sPrmTaskArr.Length) break; sTask = sPrmTaskArr[nLoc];
				
				if(0 != TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10)) break;
			}
			while(true);
			
			return 0;
		}
		
		//**********************************************
		/// <summary>
		/// 대한소아과학회 검사실시기준
		/// </summary>
		/// <param name="sPrmTaskArr"></param>
		/// <returns></returns>
		private int tr_expert_check_0242640001(S_TASK[] sPrmTaskArr)
		{
			// This rule checks neither strRule_Exam_OK nor cIsSort. The diagnosis counts and
			// patient values below come only from the claim of the first item after sorting.
			int nPos = 0, nLoc = 0;
			int[]       nLabo = new int[31];
			int[]       nLaboO = new int[31];
			
			string[] strDmrMae = new string[31];
			for(int t3 = 0; t3 < 31; t3++)
			{
				nLabo[t3] = 0; nLaboO[t3] = 0; strDmrMae[t3] = "";
			}
			
			S_TASK      sTask;
			S_TASK      mTask;
			
			string      strSpecSeqNoTmp = "".PadRight(5);
			char        cInChong = 'N';
			int[]       nSang = new int[3];

			for(int t = 0; t < nSang.Length; t++) nSang[t] = 0;
			
			int         nOut = 0;
			char        cOutChong = 'N';
			int         nGigan = 0;
			char        cOutJugang = 'N';
			string      strFetchVal = "";
			string      strMatchCodes = "";
			string      strJaJuminNo = "";
			double[]    f_Labo = new double[CONST_LEN_KWA_SPDC];	// 과별 : 14개
			for(int t = 0; t < f_Labo.Length; t++) f_Labo[t] = 0.00;
			string      strPatDiagFrDt = "";

			// The mode-2 sort gets a copy of nTaskCnt through nLoc. Only the mode-1 sort that
			// follows can change the shared count.
			nLoc = this.nTaskCnt;
					
			// 기존의 CLAUSE 에서 주사(25) 와 주사(21)을 제외시켜준다.
			tr_expert_process_sort(sPrmTaskArr, ref nLoc, 2);
			
			nLoc = nPos = 0;
			sTask = sPrmTaskArr[nPos];
			mTask = null;

			tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			sTask = sPrmTaskArr[nPos];

			// 해당 청구과목의 상병수 만큼 쌓는 과정
			// 과목별 상병수를 배열에 쌓는다.
			// nSang[0] : 외래 | nSang[1] : 응급 | nSang[2] : 입원

			//0242640001 소아처방간검사
			// 전자청구 파일에서 상병처방전에 대한 상병코드 확인.
			cInChong = 'N';
			// Counts the first item's diagnoses whose symbol starts with "C", grouped by cSangGbn.
			// "1" and any unlisted value go to nSang[0], "2" to nSang[1] and "3" to nSang[2].
			// cInChong becomes 'Y' for a symbol starting with "C56" whose cSangGbn is not "3".
			for(int t3 = 0; t3 < this.nSangCnt; t3++)
			{
				if(0 == TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_SANG[t3].cSpecSeqNo, 5))
				{
					if(0 == TrFuncs.StrNCmp(s_SANG[t3].cSickSym, "C",   1))
					{
						// 입원,응급,외래에 대한 상병정보 확인
						if(s_SANG[t3].cSangGbn.Trim() != "3" && cInChong == 'N' && 0 == TrFuncs.StrNCmp(s_SANG[t3].cSickSym, "C56", 3))
						{
							cInChong = 'Y';
						}
						switch(s_SANG[t3].cSangGbn.Trim())
						{
							case "1":
								nSang[0] += 1;
								break;
							case "2":
								nSang[1] += 1;
								break;
							case "3":
								nSang[2] += 1;
								break;
							default:
								nSang[0] += 1;
								break;
						}
					}
				}
			}

			// 청구하는 상병건수를 확인한다.
			for(int t2 = 0; t2 < this.nSujinCnt; t2++)
			{
				// Uses the first matching s_Mynae entry. Both strings stay empty when no entry
				// matches.
				if(0 == TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[t2].cSpecSeqNo, 5))
				{
					TrFuncs.StrNCpy(ref strPatDiagFrDt, s_Mynae[t2].cDiagFrDt, 8);
					//대상자 상병개시일
					TrFuncs.StrNCpy(ref strJaJuminNo, s_Mynae[t2].cPatJuminNo, 13);
					break;
				}
			}

			// The first pass visits every item to the end of the array, with no rule-number stop.
			// It gathers nOut, nGigan and cOutJugang for the second pass; cOutJugang keeps the
			// value from the last claim.
			do
			{
				if(0 != TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNoTmp, 5))
				{
					TrFuncs.StrNCpy(ref strSpecSeqNoTmp, sTask.sItem.cSpecSeqNo, 5);
					// nGigan is recomputed on each new claim, but always from the date and number
					// found above for the first claim.
					nGigan = this.tr_Expert_gc_get_age_7(strPatDiagFrDt, strJaJuminNo, 1);
					
					this.tr_Expert_ge_clause_cls(strSpecSeqNoTmp);
					
					cOutJugang = this.tr_expert_sang_exists_check(sTask, "0242640008", "I", "X");
					//해당내진단명존재여부
				}
				
				// 검체 검사 부분
				// 과별 청구셋 갯수
				// (1~14)
				for(int t4 = 1; t4 <= CONST_LEN_KWA_SPDC; t4++)
				{
					// Keys run from 0242640001, one per t4 up to CONST_LEN_KWA_SPDC. nOut counts
					// distinct three-character fragments: characters 3-5 for codes starting "C7",
					// characters 2-4 for the rest, so C4211 and C7421 both give "421" and count
					// once. A fragment is stored on the first matching key, so later keys for the
					// same item do not add it again.
					if(this.tr_expert_sunhaeng_exists(sTask, "02426400" + t4.ToString("00"),        "X", "Y") > 0)
					{
						// 검체검사 종류의 수를 센다.
						// 같은 코드가 있는 경우는 무시한다.
						if(strMatchCodes == string.Empty)
						{
							// 처음 처방에서 검체 검사에 대한 열코드가 발견되기 전
							nOut += 1;
							
							if(0 == TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C74", 2))
							{
								strMatchCodes += TrFuncs.MidX(sTask.sItem.cDivCd, 3, 3);
							}
							else
							{
								strMatchCodes += TrFuncs.MidX(sTask.sItem.cDivCd, 2, 3);
							}
						}
						else
						{
							// 이후 처방중 검체 검사에 대한 열코드가 발견된 경우
							if(0 == TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C7", 2))
							{
								// The test is a substring search in the '|'-joined list; "421|300"
								// already contains "300".
								if(strMatchCodes.IndexOf(TrFuncs.MidX(sTask.sItem.cDivCd, 3, 3)) < 0)
								{
									nOut += 1;
									strMatchCodes += "|" + TrFuncs.MidX(sTask.sItem.cDivCd, 3, 3);
								}
							}
							else
							{
								if(strMatchCodes.IndexOf(TrFuncs.MidX(sTask.sItem.cDivCd, 2, 3)) < 0)
								{
									nOut += 1;
									strMatchCodes += "|" + TrFuncs.MidX(sTask.sItem.cDivCd, 2, 3);
								}
							}
						}
					}
					
				}
				
				// The base offset is 0 for codes starting "C42" or "C74" (the second test compares
				// only three characters) and 10 for every other code.
				if(0 == TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C42", 3) || 0 == TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C742", 3))
				{
					nLabo[0] = 0;
				}
				else
				{
					nLabo[0] = 10;
				}

				// 외부의뢰 검체 검사가 아니면서 일반/전자/외래
				if(this.tr_expert_special_fetch(sTask, "JS005", 'L', ref strFetchVal) != 'Y' && 
					this.tr_expert_special_fetch(sTask, "JS006", 'L', ref strFetchVal) != 'Y' && 
					this.tr_expert_special_fetch(sTask, "JS007", 'L', ref strFetchVal) != 'Y' && 
					this.tr_expert_special_fetch(sTask, "JS008", 'L', ref strFetchVal) != 'Y' && 
					(sTask.sItem.cDivTypeCd != "1" || TrPublic.loginInfo.iUseGubun != 3 && sTask.sItem.cDivTypeCd == "1"))
				{
					// This branch runs when none of JS005-JS008 is 'Y' and the item is not
					// iUseGubun 3 with cDivTypeCd "1". That is the exact opposite of the tests
					// that switch to RoundTrunc elsewhere. Here a daily quantity above 1 adds the
					// 02426409 entry.
					if(sTask.sItem.fDdMqtyExecFreq > 1)
					{
						tr_expert_jrnae_jojung_insert(sTask, "02426409", "B", "X");
						//의사표시 1일 1회 수행가능한 코드 1회이상의 청구건 모호의 경우 건 코드변경 필요소아과
					}
					
					if(0 == TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C74", 2))
					{
						// The index is the base plus one digit of the code: character 5 for "C7"
						// codes, character 4 for the rest. C4211 gives 0 + 1 = 1, C4300 gives 10 +
						// 0 = 10 and C7430 gives 0 + 0 = 0.
						f_Labo[nLabo[0] + TrFuncs.StrToInt(TrFuncs.MidX(sTask.sItem.cDivCd, 5, 1), true)] 
							+= sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
					}
					else
					{
						f_Labo[nLabo[0] + TrFuncs.StrToInt(TrFuncs.MidX(sTask.sItem.cDivCd, 4, 1), true)] 
							+= sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
					}
				}
				else
				{
					if(0 == TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C74", 2))
					{
						// Same sum, but the daily quantity goes through TrFuncs.RoundTrunc first.
						f_Labo[nLabo[0] + TrFuncs.StrToInt(TrFuncs.MidX(sTask.sItem.cDivCd, 5, 1), true)] 
							+= TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq) * sTask.sItem.lMdcnExecFreq;
					}
					else
					{
						f_Labo[nLabo[0] + TrFuncs.StrToInt(TrFuncs.MidX(sTask.sItem.cDivCd, 4, 1), true)] 
							+= TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq) * sTask.sItem.lMdcnExecFreq;
					}
				}
				// end-if
				
				nLoc++;
				nPos = nLoc;
				if(nLoc >= sPrmTaskArr.Length) break; sTask = sPrmTaskArr[nLoc];

			}
			while(true);

			// 여기서 부터는 잡은 심사건에 대해서 검사분야별로 구분하여 오류를 반환한다.
			nLoc = nPos = 0;
			// The second pass starts again at the first item. nSang and cOutJugang do not change
			// inside it, so every item takes the same branch.
			sTask = sPrmTaskArr[0];

			do
			{
				//천식/소화호흡기만 체크함
				if( (
					nSang[0] == 0 &&           // out_flag
					nSang[1] == 0 &&           // emrg_flag
					nSang[2] == 0 &&           // inp_flag
					cOutJugang == 'N'           // non_disease_flag
					)
					)
				{
					// Only when no diagnosis was counted and cOutJugang is 'N' is each item's code
					// group checked for its own diagnosis key. Several groups also write 02426410
					// when that diagnosis is missing.
					switch(TrFuncs.MidX(sTask.sItem.cDivCd, 1, 5))
					{
						case "C4201":	// 천식
						case "C4202":
						case "C7420":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640001", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
							}
							
							break;
						}
						case "C4211":
						case "C4212":
						case "C7421":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640002", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
								// '소화기계질환(부모 동반)'
								this.tr_expert_jrnae_jojung_insert(sTask, "02426410", "B", "X");
							}
							
							break;
						}
						case "C4290":
						case "C7429":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640005", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
							}
							
							break;
						}
						case "C4300":	// 소화기질환
						case "C7430":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640006", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
							}
							
							break;
						}
						case "C4240":
						case "C7424":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640007", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
								// '소화기계질환(부모 동반)'
								this.tr_expert_jrnae_jojung_insert(sTask, "02426410", "B", "X");
							}
							
							break;
						}
						case "C4220":
						case "C4230":
						case "C4250":
						case "C4260":
						case "C4270":
						case "C4310":
						case "C4320":
						case "C4330":
						case "C7422":
						case "C7423":
						case "C7425":
						case "C7426":
						case "C7427":
						case "C7431":
						case "C7432":
						case "C7433":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640008", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
								// '소화기계질환(부모 동반)'
								this.tr_expert_jrnae_jojung_insert(sTask, "02426410", "B", "X");
							}
							
							break;
						}
					}
					//End select
				}
				else
				{
					// 검체검사실적
					// 특정 처방 항목을 특정 횟수이상 청구하였을 때 진단명의 유무등을 결정하는 부분
					switch(TrFuncs.MidX(sTask.sItem.cDivCd, 1, 5))
					{
						case "C4201":	// 천식
						case "C4202":
						case "C7420":
						{
							break;
						}
						case "C4211":
						case "C4212":
						case "C7421":
						{
							if(
								this.tr_expert_special_fetch(sTask, "JS005", 'L', ref strFetchVal) == 'Y' || 
								this.tr_expert_special_fetch(sTask, "JS006", 'L', ref strFetchVal) == 'Y' || 
								this.tr_expert_special_fetch(sTask, "JS007", 'L', ref strFetchVal) == 'Y' || 
								this.tr_expert_special_fetch(sTask, "JS008", 'L', ref strFetchVal) == 'Y' || 
								(TrPublic.loginInfo.iUseGubun == 3 && sTask.sItem.cDivTypeCd == "1")
								)
							{
								// Uses the rounded quantity under the JS005-JS008 or iUseGubun 3
								// condition and the raw quantity otherwise. Anything above 1, such
								// as 1 × 2 = 2, adds 02426411.
								if(TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq) * sTask.sItem.lMdcnExecFreq > 1)
								{
									// Over Freq Err
									this.tr_expert_jrnae_jojung_insert(sTask, "02426411", "B", "X");
								}
							}
							else
							{
								if(sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 1)
								{
									// Over Freq Err
									this.tr_expert_jrnae_jojung_insert(sTask, "02426411", "B", "X");
								}							
							}

							break;
						}
						case "C4280":	// 대장조영검사
						case "C7428":
						{
							// nGigan comes from tr_Expert_gc_get_age_7 in the first pass; a value
							// below 40 adds 02426405.
							if(nGigan < 40)
							{
								// Over Gigan Err
								cOutChong = 'Y';
								this.tr_expert_jrnae_jojung_insert(sTask, "02426405", "B", "X");
							}
							break;
						}
						case "C4300":
						case "C7430":
						case "C4220":
						case "C7422":
						{
							if(
								this.tr_expert_special_fetch(sTask, "JS005", 'L', ref strFetchVal) == 'Y' || 
								this.tr_expert_special_fetch(sTask, "JS006", 'L', ref strFetchVal) == 'Y' || 
								this.tr_expert_special_fetch(sTask, "JS007", 'L', ref strFetchVal) == 'Y' || 
								this.tr_expert_special_fetch(sTask, "JS008", 'L', ref strFetchVal) == 'Y' || 
								(TrPublic.loginInfo.iUseGubun == 3 && sTask.sItem.cDivTypeCd == "1")
								)
							{
								if(TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq) * sTask.sItem.lMdcnExecFreq > 1)
								{
									// Over Freq Err
									this.tr_expert_jrnae_jojung_insert(sTask, "02426411", "B", "X");
								}
							}
							else
							{
								if(sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 1)
								{
									// Over Freq Err
									this.tr_expert_jrnae_jojung_insert(sTask, "02426411", "B", "X");
								}							
							}
							break;
						}
						case "C4240":
						case "C7424":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640007", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
								this.tr_expert_jrnae_jojung_insert(sTask, "02426410", "B", "X");
							}
							break;
						}
						case "C4230":
						case "C4250":
						case "C4260":
						case "C4270":
						case "C4310":
						case "C4320":
						case "C4330":
						case "C7423":
						case "C7425":
						case "C7426":
						case "C7427":
						case "C7431":
						case "C7432":
						case "C7433":
						{
							if(this.tr_expert_sang_exists_check(sTask, "0242640008", "I", "X") == 'N')
							{
								// Missing Err
								cOutChong = 'Y';
								mTask = sTask;
								this.tr_expert_jrnae_jojung_insert(sTask, "02426410", "B", "X");
							}
							break;
						}
					}//End select

					// This branch walks the items through nPos. continue jumps to the while(true)
					// test, so the scoring block below is skipped until the last item.
					if(nPos + 1 < sPrmTaskArr.Length)
					{
						nPos++;
						sTask = sPrmTaskArr[nPos];
						continue;
					}

					// After the last item, scoring runs once against the first item, since nLoc is
					// still 0. Setting nLoc to the last index makes the nLoc++ below end the loop.
					nPos = nLoc;
					sTask = sPrmTaskArr[nLoc];
					nLoc = sPrmTaskArr.Length - 1;
				}
			
				// In the no-diagnosis branch every nSang is 0 and cInChong is 'N'. There, any nOut
				// of 2 or more writes 02426412 on the current item and returns, and a lower nOut
				// moves on to the next item.
				cOutChong = 'N';
			
				// More than five fragments always write one entry and return. The entry is
				// 02426404 when a C56 diagnosis was seen; otherwise nSang decides, so {1,0,1} sums
				// to 2 and gives 02426403.
				if(nOut > 5)
				{
					if(cInChong == 'Y')
					{
						// "소아과검체0242640004"
						this.tr_expert_jrnae_jojung_insert(sTask, "02426404", "B", "X");
					}
					else if(nSang[2] > 0 && nSang[0] == 0 && nSang[1] == 0)
					{
						// "처방전0242640002"
						this.tr_expert_jrnae_jojung_insert(sTask, "02426402", "B", "X");
					}
					else if(nSang[2] + nSang[0] + nSang[1] >= 2)
					{
						// "상병검체0242640003"
						this.tr_expert_jrnae_jojung_insert(sTask, "02426403", "B", "X");
					}
					else if(nSang[2] + nSang[0] + nSang[1] >= 1)
					{
						// "상병검체0242640001"
						this.tr_expert_jrnae_jojung_insert(sTask, "02426401", "B", "X");
					}
					else if(nSang[0] == 0 && nSang[1] == 0 && nSang[2] == 0)
					{
						this.tr_expert_jrnae_jojung_insert(sTask, "02426412", "B", "X");
					}
					else
					{
						this.tr_expert_jrnae_jojung_insert(sTask, "02426403", "B", "X");
					}
				
					return 0;
				}
				else if(nOut > 3)
				{
					// Four or five fragments are scored only when no C56 diagnosis was seen; with
					// one present, nothing is written.
					if(cInChong == 'N')
					{
						if(nSang[2] > 0 && nSang[0] == 0 && nSang[1] == 0)
						{
							this.tr_expert_jrnae_jojung_insert(sTask, "02426402", "B", "X");
						}
						else if(nSang[2] + nSang[0] + nSang[1] >= 2)
						{
							this.tr_expert_jrnae_jojung_insert(sTask, "02426403", "B", "X");
						}
						else if(nSang[2] + nSang[0] + nSang[1] >= 1)
						{
							this.tr_expert_jrnae_jojung_insert(sTask, "02426401", "B", "X");
						}
						else if(nSang[0] == 0 && nSang[1] == 0 && nSang[2] == 0)
						{
							this.tr_expert_jrnae_jojung_insert(sTask, "02426412", "B", "X");
						}
						else
						{
							cOutChong = 'Y';
						}
					
						if(cOutChong == 'N')
						{
							return 0;
						}
					}
				}
				else if(nOut > 2)
				{
					// Three fragments write an entry only for inpatient-only diagnoses or for none
					// at all. Otherwise cOutChong becomes 'Y' and no entry is written.
					if(nSang[2] > 0 && nSang[0] == 0 && nSang[1] == 0)
					{
						this.tr_expert_jrnae_jojung_insert(sTask, "02426402", "B", "X");
					}
					else if(nSang[0] == 0 && nSang[1] == 0 && nSang[2] == 0)
					{
						this.tr_expert_jrnae_jojung_insert(sTask, "02426412", "B", "X");
					}
					else
					{
						cOutChong = 'Y';
					}
				
					if(cOutChong == 'N')
					{
						return 0;
					}
				}
				else if(nOut == 2)
				{
					// Two fragments write 02426412 for no diagnoses or 02426402 for inpatient-only
					// diagnoses; other mixes write nothing.
					if((nSang[0] + nSang[1] + nSang[2]) == 0)
					{
						this.tr_expert_jrnae_jojung_insert(sTask, "02426412", "B", "X");
					}
					else if( (nSang[2] > 0 && (nSang[0] + nSang[1]) == 0) )
					{
						this.tr_expert_jrnae_jojung_insert(sTask, "02426402", "B", "X");
					}
					else
					{
						cOutChong = 'Y';
					}
				
					if(cOutChong == 'N')
					{
						return 0;
					}
				}

				nLoc++;
				nPos = nLoc;
				if(nLoc >= sPrmTaskArr.Length) break; sTask = sPrmTaskArr[nLoc];
			}
			while(true);
			return 0;
		}
		
		//**********************************************
		private int tr_expert_check_0242650001(S_TASK[] sPrmTaskArr)
		{
			// Four diagnosis checks per claim decide each item's outcome. With none found the item
			// gets 02426501. Otherwise 0242650001 caps the running quantity plus fMaki1 at 12, or
			// else 0242650002 caps it at 4. A hit on only 0242650003 or 0242650004 just prevents
			// 02426501.
			char cOutChong1 = 'N', cOutChong2 = 'N', cOutChong3 = 'N', cOutChong4 = 'N';
			double fMaki1 = 0.0;
			S_TASK sTask;
			int nPos = 0, nLoc = 0;
			// The total is reset per claim, so it accumulates over the items of one claim, and
			// fMaki1 is added on top.
			double fTotInt = 0.0;
			string strChk6508 = string.Empty;

			string strSpecSeqNoTmp = "".PadRight(5);

			//nPrmPos = 0 : 검사 심사여부
			//내시경조직절개술(1일 1회의 1건에 한함)
			if(this.strRule_Exam_OK == "N")
			{
				return 0;
			}


			nLoc = nPos = 0;
			sTask	= sPrmTaskArr[nPos];

			if(this.cIsSort == 'Y')
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
			}

			nLoc = nPos = 0;
			sTask	= sPrmTaskArr[nPos];

			do
			{
				if(0 != TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNoTmp, 5))
				{
					TrFuncs.StrNCpy(ref strSpecSeqNoTmp, sTask.sItem.cSpecSeqNo, 5);

					fTotInt = 0.0;
					cOutChong1 = this.tr_expert_sang_exists_check(sTask, "0242650001", "I", "X");
					cOutChong2 = this.tr_expert_sang_exists_check(sTask, "0242650002", "I", "X");
					cOutChong3 = this.tr_expert_sang_exists_check(sTask, "0242650003", "I", "X");
					cOutChong4 = this.tr_expert_sang_exists_check(sTask, "0242650004", "I", "X");

					//처방해당 수행여부
					fMaki1 = this.tr_expert_sunhaeng_exists(sTask, "0242650001", "X", "A");

					this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);

				}

				if( (this.tr_expert_special_fetch(sTask, "JS005", 'L', ref strChk6508) == 'Y' || 
					this.tr_expert_special_fetch(sTask, "JS006", 'L', ref strChk6508) == 'Y' || 
					this.tr_expert_special_fetch(sTask, "JS007", 'L', ref strChk6508) == 'Y' || 
					this.tr_expert_special_fetch(sTask, "JS008", 'L', ref strChk6508) == 'Y' || 
					(TrPublic.loginInfo.iUseGubun == 3 && sTask.sItem.cDivTypeCd == "1")))
				{
					// Adds the rounded daily quantity under the JS005-JS008 or iUseGubun 3
					// condition and the raw quantity otherwise. The test below therefore sees the
					// claim's items up to and including this one.
					fTotInt += TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq) * sTask.sItem.lMdcnExecFreq;
				}
				else
				{
					fTotInt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
				}

				if(cOutChong1 != 'Y' && cOutChong2 != 'Y' && cOutChong3 != 'Y' && cOutChong4 != 'Y')
				{
					this.tr_expert_jrnae_jojung_insert(sTask, "02426501", "B", "X");
				}
				else if(cOutChong1 == 'Y')
				{
					// Take fMaki1 = 2 with items of 3 × 2 = 6 and then 1 × 5 = 5. The first item
					// gives 8 and passes; the second gives 13, exceeds 12 and is flagged.
					if(fTotInt + fMaki1 > 12)
					{
						this.tr_expert_jrnae_msg(sTask, "02426502", "N", '1');
					}
				}
				else if(cOutChong2 == 'Y')
				{
					if(fTotInt + fMaki1 > 4)
					{
						this.tr_expert_jrnae_msg(sTask, "02426503", "N", '1');
						//진단명비일치
					}
				}

			
				nLoc += 1;
				if(nLoc >= sPrmTaskArr.Length) break; sTask = sPrmTaskArr[nLoc];

				// As in the other rules, the scan stops at the first later item whose 10-character
				// rule number differs from strRuleNum.
				if(0 != TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10)) break;

			}
			while(true);
			
			return 0;
		}
		

		//////////////////////////////////////////////////////////
		#endregion
	}
}
