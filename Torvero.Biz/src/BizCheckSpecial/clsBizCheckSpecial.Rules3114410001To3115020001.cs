/*
 * Checks each entry of a task array against per-rule limits and records findings through
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg, mostly with a code made of
 * MidX(cRuleNo,1,6) plus a two-character suffix. Every method re-sorts the array when cIsSort is
 * 'Y', then walks it from index 0 in a do-while loop that stops at the array end or when an
 * entry's cRuleNo no longer matches the shared strRuleNum under StrNCmp over 10 characters. Most
 * methods cache per-key values (lookup flags, ages, dates, quantities) and recompute them only
 * when cSpecSeqNo or cRuleNo differs from the previous entry's, so entries of one key share them.
 * In every method the findings for one entry come from a single if/else-if chain, so at most one
 * is recorded per entry and branch order decides which code wins. Every method returns 0.
 */
namespace Torvero.BizCheckSpecial
{
using Torvero;

	using System;












	using clsReference;

	/// <summary>
	/// 용법처방 검사기
	/// </summary>
	public partial class clsBizCheckSpecial
	{
		#region "헤더 추가와 증명 삭제 입력 오류"
		/// <summary>
		/// 헤더 추가와 증명 삭제 입력 오류
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114410001( S_TASK[] sPrmTaskArr )
		{
			// Both flags are replaced by the two lookups whenever a new key is seen, and only
			// their being 'Y' or not is tested below.
			char cSangExist = 'Y';
			char cSangNotExist = 'Y';

			S_TASK z;

			int ix;

			// Running sum of lMdcnExecFreq over consecutive entries of one key, reset to 0 on each
			// key change, so the over-14 test sees the total up to and including the current
			// entry.
			System.Int64 nMdcnExecFreq = 0;

			// Result of tr_expert_susul_exists for the current key; only whether it is 0 matters,
			// in the last branch.
			System.Int64 nMdcnExecFreqOthr =0;

			// Taken from tr_Expert_ge_get_from_end_date on each key change; its first 8 characters
			// are compared with a fixed cutoff string to pick the per-entry threshold.
			string sFromDate = string.Empty;

			// In this method cSpecSeqNoTmp caches the 10-character cRuleNo and cRuleNoTmp the
			// 5-character sItem.cSpecSeqNo; the compare and the copy use them the same way.
			string cSpecSeqNoTmp = "".PadRight(10);

			string cRuleNoTmp = "".PadRight(5);

			ix = 0;

			// Index 0 is read before anything else, so an empty array throws
			// IndexOutOfRangeException here.
			z = sPrmTaskArr[ix];
			
			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				// The key cache compares each entry only with the previous one, so entries of one
				// key share totals and lookups only where the order produced by
				// tr_expert_process_sort keeps them adjacent.
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			// Index 0 is read again after the possible sort, since the sort can change which task
			// sits first.
			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			// The first entry is evaluated before the strRuleNum test; each later entry is
			// evaluated only while its cRuleNo still matches strRuleNum.
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cRuleNoTmp, 5) != 0
					|| TrFuncs.StrNCmp( z.cRuleNo, cSpecSeqNoTmp, 10) != 0)
				{
					// Resetting here keeps one key's total from carrying into the next.
					nMdcnExecFreq = 0;

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.cRuleNo, 10 );

					// Passes cRuleNoTmp, which in this method holds the 5-character cSpecSeqNo
					// key.
					nMdcnExecFreqOthr = tr_expert_susul_exists( cRuleNoTmp,"");

					sFromDate = tr_Expert_ge_get_from_end_date(z.sItem);
					
					// 상병코드표에 존재하는지 체크
						cSangExist = tr_expert_sang_exists_check( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X");

						// 'Y' from this 0002 lookup enables the two per-entry quantity branches
						// below; the last branch needs 'Y' from neither lookup.
						cSangNotExist = tr_expert_sang_exists_check( z,
							TrFuncs.MidX(z.cRuleNo,1,6)+"0002","I","X" );
				}
				
				// 행위 횟수 = 행위 * 횟수
				nMdcnExecFreq = nMdcnExecFreq+z.sItem.lMdcnExecFreq;

				// 주병 - 부병
				if ( cSangNotExist == 'Y' && z.sItem.fDdMqtyExecFreq > 4 && TrFuncs.StrNCmp(sFromDate,"20150917",8) < 0)
				{ // 헤더 추가와 증명 삭제 경고 - 4발이상 경고
					// Before the cutoff the limit is more than 4: fDdMqtyExecFreq 5 gives
					// 31144101, while 4 falls through to the running-total test.
					tr_expert_jrnae_jojung_insert( z,"31144101","B","X" );
				}
				else if ( cSangNotExist == 'Y' && z.sItem.fDdMqtyExecFreq > 2 && TrFuncs.StrNCmp(sFromDate,"20150917",8) >= 0)
				{ // 헤더 추가와 증명 삭제 오류 - 2발이상 에러
					// On or after the cutoff the limit drops to more than 2, so 3 already gives
					// 31144104.
					tr_expert_jrnae_jojung_insert( z,"31144104","B","X" );
				}
				// 14cc 초과인 경우
				else if ( nMdcnExecFreq > 14)
				{ // 헤더 추가와 증명 삭제 입력 오류
					// Reached only when neither 0002 branch fired. Example: three entries of one
					// key with lMdcnExecFreq 6, 5 and 4 give totals 6, 11 and 15, so only the
					// third is flagged.
					tr_expert_jrnae_jojung_insert( z,"31144102","B","X" );
				}
				else if ( cSangExist != 'Y' && cSangNotExist != 'Y' && nMdcnExecFreqOthr == 0 )
				{
					// Fires when both lookups returned something other than 'Y' and
					// tr_expert_susul_exists gave 0 for the key.
					tr_expert_jrnae_jojung_insert( z,"31144103","B","X" );
				}
				
				ix++;

				// Leaving here avoids reading past the end, since the while condition tests the
				// entry loaded from the next slot.
				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "Solincoat주사(솔린코트주사제) 초과 에러"
		/// <summary>
		/// Solincoat주사(솔린코트주사제) 초과 에러
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114490001( S_TASK[] sPrmTaskArr )
		{
			// Set on each key change, either to 'Y' directly when tr_expert_susul_exists reports a
			// positive count, or to the result of the 0001 lookup.
			char cSangExist = 'N';

			S_TASK z;

			int ix;

			int nAllowQty = 0;

			int nAllowCc = 0;

			// Cache of the last key, 5 characters of cSpecSeqNo and 10 of cRuleNo, starting blank;
			// a mismatch in either starts a new key.
			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			string sJepNo = string.Empty;

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );
					
					// 처방코드에 증명 코드가 비급여 인지 확인한다.
					if ( tr_expert_susul_exists(cSpecSeqNoTmp,"") > 0 )
					{
						// A positive count counts as a match without calling the 0001 lookup.
						cSangExist = 'Y';
					}
					else
					{
						cSangExist = tr_expert_sang_exists_check( z, 
						TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X" );	
					}
				}

				// An ingredient code that is not listed sets both limits to 0, so the quantity check
				// cannot fire.
				switch (z.sItem.cMainCompnCd)
				{
					case "363602ATB" :
						// nAllowQty is the per-unit amount and nAllowCc the cap on fDdMqtyExecFreq
						// times it; for this code 8 units give 3200, within the cap, and 9 give
						// 3600, flagged.
						nAllowQty = 400;
						nAllowCc = 3200;
						break;
					case "363601ATB" : 
						nAllowQty = 200;
						nAllowCc = 3200;
						break;
					case "143501ATR" : 
						// Per-unit amount and cap are equal, so any fDdMqtyExecFreq above 1 is
						// flagged.
						nAllowQty = 100;
						nAllowCc = 100;
						break;
					case "156601ATB" :
						nAllowQty = 100;
						nAllowCc = 1200;
						break;
					case "156602ACH" :
					case "156602ATB" : 
						nAllowQty = 200;
						nAllowCc = 1200;
						break;
					case "156603ATB" : 
						nAllowQty = 400;
						nAllowCc = 1200;
						break;
					case "156604ATR" : 
						nAllowQty = 600;
						nAllowCc = 1200;
						break;
					case "186101ATB" :
						nAllowQty = 60;
						nAllowCc = 180;
						break;
					case "143504ATB" :
						nAllowQty = 25;
						nAllowCc = 100;
						break;
					case "143506ATB" :
						// The per-unit amount for this code is the constant CONST_LEN_HWAKIN,
						// checked against a cap of 100.
						nAllowQty = CONST_LEN_HWAKIN;
						nAllowCc = 100;
						break;
					case "143502ACH" :
						nAllowQty = 1;
						nAllowCc = 1;
						break;
					default :
						nAllowQty = 0;
						nAllowCc = 0;
						break;
				}

				// The limits are picked again for every entry, since the ingredient can differ
				// within one key. The quantity test comes first, so an over-limit entry gets the
				// CONST_STR_PREC_01 code even when the lookup also failed.
				if (z.sItem.fDdMqtyExecFreq*nAllowQty > nAllowCc)
				{
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else if ( cSangExist != 'Y')
				{
					// Suffix 02 is recorded only for entries within their limit whose key had no
					// match.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}

				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
				break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "[프라임]카액식콩주사제"
		/// <summary>
		/// [프라임]카액식콩주사제
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114530001( S_TASK[] sPrmTaskArr )
		{
			char cSangExist = 'N';

			S_TASK z;

			int ix;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			string sJepNo = string.Empty;

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					// Looked up once per key from the 0001 list only; tr_expert_susul_exists is
					// not consulted in this method.
					cSangExist = tr_expert_sang_exists_check( z, 
						TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X" );	
				
				}

				// A per-entry fDdMqtyExecFreq above 2 gives suffix 02 ahead of any other test.
				if ( z.sItem.fDdMqtyExecFreq > 2 )
				{ // Septodrill 주사액(세프트리엑손주사제)에러
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}
				else if ( z.sItem.dHwetu > 1 )
				{ // Septodrill 주사액(세프트리엑손주사제)에러
					// dHwetu above 1 gives 03 only when the quantity was within 2.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"03","B","X");
				}
				else if ( cSangExist != 'Y')
				{ // Septodrill주사액에 대한 증명을 누락하였습니다.
					// A missing match is reported last, with CONST_STR_PREC_01, and only for
					// entries within both limits.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				
				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "Septodrill 주사액(세프트리엑손주사제)"
		/// <summary>
		/// Septodrill 주사액(세프트리엑손주사제)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114600001( S_TASK[] sPrmTaskArr )
		{
			char cSangExist = 'N';

			S_TASK z;

			int ix;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			string sJepNo = string.Empty;

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					// When tr_Expert_ge_form_no returns 'Y' for the key with "04|05", the method
					// returns at once: no entry of this key or of any later key in the walk is
					// checked, while findings already recorded for earlier keys remain.
					if (tr_Expert_ge_form_no(cSpecSeqNoTmp, "04|05")== 'Y')
					{
						return 0;
					}

					// 처방코드에 증명 코드가 비급여 인지 확인한다.
					if ( tr_expert_susul_exists(cSpecSeqNoTmp,"") > 0 )
					{
						// A positive count counts as a match without calling the 0001 lookup.
						cSangExist = 'Y';
					}
					else
					{
						cSangExist = tr_expert_sang_exists_check( z, 
							TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X" );	
					}

				}

				// The only check here: each entry of a key without a match gets the
				// CONST_STR_PREC_01 code.
				if ( cSangExist != 'Y')
				{ // Septodrill주사액에 대한 증명을 누락하였습니다.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				
				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "세프티컴주(75군)"
		/// <summary>
		/// 세프티컴주(75군)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114670001( S_TASK[] sPrmTaskArr )
		{
			S_TASK z;

			int ix;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			string sJepNo = string.Empty;

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			// This method keeps no per-key state, so each entry is judged on its own.
			do
			{
				// Branches on the two characters RMidX takes from cRuleNo: the CONST_STR_PREC_01
				// variant allows up to 8 and the 02 variant up to 4, so a value of 6 is flagged
				// only under 02. Any other suffix is never flagged.
				if (TrFuncs.RMidX(z.cRuleNo, 1,2) == CONST_STR_PREC_01 && z.sItem.fDdMqtyExecFreq > 8)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else if ( TrFuncs.RMidX(z.cRuleNo, 1,2) == "02" && z.sItem.fDdMqtyExecFreq > 4)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}
				
				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "세프티컴주(12세 이상 1~11군도매)"
		/// <summary>
		/// 세프티컴주(12세 이상 1~11군도매)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114680001( S_TASK[] sPrmTaskArr )
		{
			S_TASK z;

			int ix,nPatAge;

			nPatAge = 0;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					// The age comes from tr_Expert_gc_get_age on the first entry of each key and
					// is reused for the rest of that key.
					nPatAge = tr_Expert_gc_get_age(z);

				}

				// The over-16 quantity test wins over age, so a patient under 12 with 20 gets only
				// the CONST_STR_PREC_01 code.
				if (z.sItem.fDdMqtyExecFreq > 16)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else if ( nPatAge < 12)
				{ // 세프티컴주 경고
					// Any entry within the quantity limit is flagged here when the age for its key
					// is below 12.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}
				
				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "세프티컴주(도매)"
		/// <summary>
		/// 세프티컴주(도매)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114700001( S_TASK[] sPrmTaskArr )
		{
			S_TASK z;

			int ix,nPatAge;

			nPatAge = 0;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					nPatAge = tr_Expert_gc_get_age(z);

				}

				// Any age over 12 is flagged with CONST_STR_PREC_01 regardless of dHwetu. Ages
				// below 2 match no branch and are never flagged.
				if (nPatAge > 12)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else if ( nPatAge >= 2 && nPatAge <= 3 && z.sItem.dHwetu > 1)
				{ // 세프티컴주 경고
					// The age bands set the dHwetu limit: ages 2–3 allow 1, 4–8 allow 2 and 9–11
					// allow 3. For example, age 5 with dHwetu 3 gives suffix 03.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}
				else if ( nPatAge >= 4 && nPatAge <= 8 && z.sItem.dHwetu > 2)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"03","B","X");
				}
				else if ( nPatAge >= 9 && nPatAge <= 11 && z.sItem.dHwetu > 3)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"04","B","X");
				}
				else if ( nPatAge >= 12 && z.sItem.dHwetu > 4)
				{ // 세프티컴주 경고
					// Ages above 12 were taken by the first branch, so this branch is reached only
					// at age 12, with a limit of 4.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"05","B","X");
				}
				
				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "세프티컴주무통(48군)"
		/// <summary>
		/// 세프티컴주무통(48군)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114710001( S_TASK[] sPrmTaskArr )
		{
			S_TASK z;

			// nAge7 holds the tr_Expert_gc_get_age_7 result for the current key and is read only
			// by the last two branches.
			int ix,nPatAge,nAge7;

			nPatAge = 0;

			nAge7 = 0;
			
			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);
			
			string sPatJuminNoTmp = string.Empty;
			
			string sDiagFrDtTmp = string.Empty;

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];

			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					nPatAge = tr_Expert_gc_get_age(z);

					// The diagnosis start date and resident number come from the first patient
					// record matching this statement. If nothing matches, both stay empty and are
					// passed on that way.
					sDiagFrDtTmp = string.Empty;
					sPatJuminNoTmp = string.Empty;
					for ( int j=0 ; j<nSujinCnt ; j++ ) 
					{
						if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5 ) == 0 ) 
						{
							// Copies at most 8 characters of the date and 13 of the number into
							// the temps passed on below.
							TrFuncs.StrNCpy( ref sDiagFrDtTmp, s_Mynae[j].cDiagFrDt, 8 );
							TrFuncs.StrNCpy( ref sPatJuminNoTmp, s_Mynae[j].cPatJuminNo, 13 );
							break;
						}
					}
					
					// Computed once per key, with 2 as the third argument.
					nAge7 = tr_Expert_gc_get_age_7( sDiagFrDtTmp, sPatJuminNoTmp, 2 );
				}
				
				// An age of 13 or more is flagged first, regardless of dHwetu.
				if (nPatAge >= 13)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else if ( nPatAge >= 4 && nPatAge <= 6 && z.sItem.dHwetu > 3)
				{ // 세프티컴주 경고
					// The nPatAge bands set the dHwetu limit: 4–6 allow 3, 7–8 allow 4, 9–10 allow
					// 5, 11 allows 6 and 12 allows 8. For example, age 9 with dHwetu 6 gives 06.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"04","B","X");
				}
				else if ( nPatAge >= 7 && nPatAge <= 8 && z.sItem.dHwetu > 4)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"05","B","X");
				}
				else if ( nPatAge >= 9 && nPatAge <= 10 && z.sItem.dHwetu > 5)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"06","B","X");
				}
				else if ( nPatAge == 11 && z.sItem.dHwetu > 6)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"07","B","X");
				}
				else if ( nPatAge == 12 && z.sItem.dHwetu > 8)
				{ // 세프티컴주 경고
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"08","B","X");
				}
				else if ( nAge7 >= 4 && nAge7 <= 6 && z.sItem.dHwetu > 1)
				{
					// The nAge7 branches are reached only when no nPatAge branch fired. That
					// covers ages 0–3 and ages 4–12 within their dHwetu limits.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}
				else if ( nAge7 >= 7 && nPatAge <= 3 && z.sItem.dHwetu > 2)
				{
					// Needs nAge7 of 7 or more and nPatAge of at most 3; dHwetu above 2 gives 03.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"03","B","X");
				}
				
				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "세프티컴디(75군)"
		/// <summary>
		/// 세프티컴디(75군)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3114810001( S_TASK[] sPrmTaskArr )
		{
			char cSangExist = 'N';

			S_TASK z;

			int ix, nPatAge = 0;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			double nJeogMaxQty = 0, nCurrMaxQty = 0;

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					nPatAge = tr_Expert_gc_get_age(z);

					
					cSangExist = tr_expert_sang_exists_check( z,
					TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X");

					// nJeogMaxQty and nCurrMaxQty are the values tr_expert_sunhaeng_exists returns
					// for the 0001 and 0002 lists; only whether each is 0 or positive is tested.
					nJeogMaxQty = tr_expert_sunhaeng_exists(
						z,TrFuncs.MidX(z.cRuleNo,1,6)+"0001","X", "Y");

					nCurrMaxQty = tr_expert_sunhaeng_exists(
						z,TrFuncs.MidX(z.cRuleNo,1,6)+"0002","X", "Y");

				}
				// A key without a 0001 match stops all further checks for its entries.
				if ( cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else if ( z.sItem.fDdMqtyExecFreq > 1 )
				{
					// Any fDdMqtyExecFreq above 1 gives suffix 02.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}
				else if ( nPatAge < 60 && nJeogMaxQty == 0)
				{
					// The last two branches call tr_expert_jrnae_msg with "N" and '1' instead of
					// the insert call. This one needs an age under 60 and a 0001 value of 0.
					tr_expert_jrnae_msg( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"N",'1');
				}
				else if ( nCurrMaxQty > 0)
				{
					// Reached when the age is 60 or over or the 0001 value is nonzero, and needs a
					// positive 0002 value.
					tr_expert_jrnae_msg( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","N",'1');
				}
				
				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "싸이레이스주사액(1군)(20mg)"
		/// <summary>
		/// 싸이레이스주사액(1군)(20mg)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3115000001( S_TASK[] sPrmTaskArr )
		{
			char cSangExist = 'N';

			char cInsurFlag = 'N';

			int nPatAge = 0;

			S_TASK z;

			int ix;

			int nAllowQty = 0;

			// As in the first method, cSpecSeqNoTmp caches the 10-character cRuleNo and cRuleNoTmp
			// the 5-character cSpecSeqNo.
			string cSpecSeqNoTmp = "".PadRight(10);

			string cRuleNoTmp = "".PadRight(5);

			
			
			ix = 0;

			// Index 0 is read before the sort as well, so an empty array throws
			// IndexOutOfRangeException here.
			z = sPrmTaskArr[ix];
			

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];

			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cRuleNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cSpecSeqNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.cRuleNo, 10 );
					
					cSangExist = tr_expert_sang_exists_check( z, 
						TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X" );	
				
					// cInsurFlag is the 0002 lookup result; 'Y' opens the age and quantity checks
					// below.
					cInsurFlag = tr_expert_sang_exists_check( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"0002","I","X");
					
					nPatAge = tr_Expert_gc_get_age(z);
				}

				// Matched on the trimmed code, and the per-unit amount is set again for every
				// entry.
				switch (z.sItem.cMainCompnCd.Trim())
				{
					case "193203ATR" :
						nAllowQty = 18;
						break;
					case "193206ATR" :
						nAllowQty = 27;
						break;
					case "193204ATR" :
						nAllowQty = 36;
						break;
					case "193201ACR" :
						nAllowQty = 10;
						break;
					case "193201ATB" :
						nAllowQty = 10;
						break;
					case "193202ATB" :
						nAllowQty = 5;
						break;
					case "657200270" :
						// The per-unit amount for this code is the constant CONST_LEN_KWA_DENT.
						nAllowQty = CONST_LEN_KWA_DENT;
						break;
					case "193207ACR" :
						nAllowQty = 30;
						break;
					case "193202ACR" :
						nAllowQty = 5;
						break;
					case "193208ACR" :
						nAllowQty = 40;
						break;
					default :
						nAllowQty = 0;
						break;
				}

				// By C# precedence this fires when cInsurFlag is not 'Y' and either the 0001 match
				// is missing or the trimmed code ends in ACR or ATR. With cInsurFlag 'Y' it never
				// fires. With cInsurFlag not 'Y', a 0001 match and any other ending, nothing is
				// recorded.
				if (((cSangExist != 'Y' && cInsurFlag != 'Y')
					|| (TrFuncs.RMidX(z.sItem.cMainCompnCd.Trim(),1,3) == "ACR" 
					|| TrFuncs.RMidX(z.sItem.cMainCompnCd.Trim(),1,3) == "ATR") 
					&& cInsurFlag != 'Y'))
				{
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
				}
				else if (cInsurFlag == 'Y')
				{
					// These three codes use age-dependent caps on fDdMqtyExecFreq times nAllowQty.
					if (TrFuncs.StrNCmp(z.sItem.cMainCompnCd, "193203ATR", 9) == 0
						|| TrFuncs.StrNCmp(z.sItem.cMainCompnCd, "193206ATR", 9) == 0 
						|| TrFuncs.StrNCmp(z.sItem.cMainCompnCd, "193204ATR", 9) == 0 )
					{
						// 193203ATR has 18 per unit: at age 8, 3 units give 54, within the cap,
						// and 4 give 72, flagged 04.
						if (nPatAge >= 6 && nPatAge <= 12 && z.sItem.fDdMqtyExecFreq*nAllowQty > 54)
						{
							tr_expert_jrnae_jojung_insert( z,
								TrFuncs.MidX(z.cRuleNo,1,6)+"04","B","X");
						}
						else if (nPatAge >= 13 && z.sItem.fDdMqtyExecFreq*nAllowQty > 72)
						{
							// From age 13 the cap is 72, so 193204ATR at 36 per unit is flagged
							// above 2 units.
							tr_expert_jrnae_jojung_insert( z,
								TrFuncs.MidX(z.cRuleNo,1,6)+"05","B","X");
						}
						else if ( nPatAge < 6 || nPatAge > 18)
						{
							// Within the caps, ages under 6 or over 18 get CONST_STR_PREC_01; an
							// age over 18 that exceeds 72 gets 05 instead.
							tr_expert_jrnae_jojung_insert( z,
								TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
						}
					}
					else if (z.sItem.fDdMqtyExecFreq*nAllowQty > 60)
					{
						// Other codes share a cap of 60: 193201ATB at 10 per unit is flagged from
						// 7 units (70). A code missing from the switch has 0 per unit and never
						// exceeds the cap.
						tr_expert_jrnae_jojung_insert( z,
							TrFuncs.MidX(z.cRuleNo,1,6)+"03","B","X");
					}
					else if ( nPatAge < 6 || nPatAge > 18)
					{
						// The same age range applies here as for the three codes above.
						tr_expert_jrnae_jojung_insert( z,
							TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
					}
				}

				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "싸이레이스주사액(1군)(100mg)"
		/// <summary>
		/// 싸이레이스주사액(1군)(100mg)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3115010001( S_TASK[] sPrmTaskArr )
		{
			char cSangExist = 'N';

			S_TASK z;

			int ix;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);

			
			
			int nAge = 0;

			ix =0;

			z = sPrmTaskArr[ix];
			

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];

			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					nAge = tr_Expert_gc_get_age(z);

					cSangExist = tr_expert_sang_exists_check( z, 
						TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X" );	
				
				}
				
				// Uses the trimmed code: 439501ATB allows 4 and 439502ATB allows 2. Exceeding
				// either gives 03 before the match test.
				if ((z.sItem.cMainCompnCd.Trim() == "439501ATB" && z.sItem.fDdMqtyExecFreq > 4) 
					||(z.sItem.cMainCompnCd.Trim() == "439502ATB" && z.sItem.fDdMqtyExecFreq > 2))
				{
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"03","B","X");
				}
				else if (cSangExist != 'Y')
				{
					// A key without a 0001 match gets CONST_STR_PREC_01 for entries within the
					// quantity limits.
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else if (nAge < 18)
				{
					// Under 18 with a match produces a tr_expert_jrnae_msg note instead of an
					// insert.
					tr_expert_jrnae_msg( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"N",'1');
				}

				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion

		#region "싸이레이스주사액(2군)"
		/// <summary>
		/// 싸이레이스주사액(2군)
		/// </summary>
		/// <param name="sPrmTaskArr">sPrmTaskArr</param>
		/// <returns>0=정상 외에는 비정상</returns>
		private int tr_expert_check_3115020001( S_TASK[] sPrmTaskArr )
		{
			char cSangExist = 'N';

			char cInsurFlag = 'N';

			S_TASK z;

			int ix;

			int nAllowQty = 0;

			string cSpecSeqNoTmp = "".PadRight(5);

			string cRuleNoTmp = "".PadRight(10);
			
			int nAge = 0;

			ix =0;

			z = sPrmTaskArr[ix];
			

			// 0표시가 아닌 경우 다시 소팅한다.
			if ( cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			ix =0;

			// 첫번째 배열로 세팅한다.
			z = sPrmTaskArr[ix];
			
			do
			{
				// 처방키가 변경되면 증명여부와 행위횟수를 체크한다.
				if ( TrFuncs.StrNCmp( z.sItem.cSpecSeqNo, cSpecSeqNoTmp, 5) != 0 
					|| TrFuncs.StrNCmp( z.cRuleNo, cRuleNoTmp, 10) != 0)
				{

					TrFuncs.StrNCpy( ref cSpecSeqNoTmp, z.sItem.cSpecSeqNo, 5 );

					TrFuncs.StrNCpy( ref cRuleNoTmp, z.cRuleNo, 10 );

					nAge = tr_Expert_gc_get_age(z);

					cSangExist = tr_expert_sang_exists_check( z, 
						TrFuncs.MidX(z.cRuleNo,1,6)+"0001","I","X" );	

					// 'Y' from this 0002 lookup can stand in for a missing 0001 match, within an
					// age range.
					cInsurFlag = tr_expert_sang_exists_check( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+"0002","I","X");
				}
				
				// An ingredient code that is not listed gets a per-unit amount of 0.
				switch (z.sItem.cMainCompnCd)
				{
					case "193201ATB" :
						nAllowQty = 10;
						break;
					case "193202ATB" :
						nAllowQty = 5;
						break;
					default :
						nAllowQty = 0;
						break;
				}

				// Both lookups failing gives CONST_STR_PREC_01; passing either leads to the inner
				// tests.
				if ((cSangExist != 'Y' && cInsurFlag != 'Y'))
				{
					tr_expert_jrnae_jojung_insert( z,
						TrFuncs.MidX(z.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X");
				}
				else 
				{
					// Only an entry matched by the 0002 list alone is limited to ages 6–18; a 0001
					// match goes straight to the quantity test.
					if (cSangExist != 'Y' && cInsurFlag == 'Y' && (nAge < 6 || nAge > 18))
					{
						tr_expert_jrnae_jojung_insert( z,
							TrFuncs.MidX(z.cRuleNo,1,6)+"02","B","X");
					}
					else if (nAllowQty*z.sItem.fDdMqtyExecFreq > 60)
					{
						// 193202ATB has 5 per unit: 12 units give 60, within the cap, and 13 give
						// 65, flagged 03.
						tr_expert_jrnae_jojung_insert( z,
							TrFuncs.MidX(z.cRuleNo,1,6)+"03","B","X");
					}
				}

				ix++;

				if( ix >= sPrmTaskArr.Length )
				{
					break;
				}

				z = sPrmTaskArr[ix];
			} while( TrFuncs.StrNCmp(z.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		}
		#endregion
	}
}
