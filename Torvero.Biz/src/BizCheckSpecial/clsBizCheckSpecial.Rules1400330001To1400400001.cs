/*
 * Runs five claim-checking rules over a shared task array. Each rule walks the leading run of
 * tasks whose rule number matches strRuleNum and records findings per task through
 * tr_expert_jrnae_jojung_insert (adjustments) or tr_expert_jrnae_msg (messages). Each rule may
 * first sort the array in place when the shared cIsSort flag is 'Y', then caches lookups such as
 * tr_expert_sang_exists_check and tr_expert_sunhaeng_exists for each run of tasks sharing a key.
 * Result codes are built from the first six characters of the task's rule number plus a suffix.
 * The first two rules also parse a slash-separated special record and test its values and dates
 * against fixed ranges and day limits. Every rule returns 0, so findings leave only through the
 * insert and message calls.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BizLoadBase;

using clsReference;
using TankDTS;

namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// 요양기관번호에 해당하는 진료형태를 가지고 온다.
	/// 파라미터를 전역으로 잡는다.
	/// </summary>
	public partial class clsBizCheckSpecial  
	{

#region 규칙별로 나누어 질 부분들, 그 외의 부분이 없어진다.

		

		/// <summary>
		/// Tests each task of the current rule in a fixed order, and the first failing test records
		/// its finding. No sang match gives suffix 04. A listed cMainCompnCd over its daily ceiling
		/// gives CONST_STR_PREC_01. A non-zero fSunhaeng with cFromYmd before 20141001 gives 02.
		/// After that come the JT007 special-record checks. The array must not be empty, because
		/// element 0 is read before any length test.
		/// </summary>
		private int tr_expert_check_1400330001(S_TASK[] sPrmTaskArr)
		{
			char		cExistsSang			= 'N';
			double		fSunhaeng			= 0	;
			S_TASK		sTaks				;
			int			nRet				=-1	;
			int			i					=	0;
			string		cIsSpclYn			= string.Empty;
			string [] cSpclFields;

			// Starts as five spaces so that the first real key differs and forces the group
			// lookups on the first pass. Only five characters are ever compared or copied.
			string		cNextSpecSeqNo		= "".PadRight(5);
			// Padded to 13 but compared and copied on five characters only, so tasks whose
			// cMprscGrantNo shares its first five characters reuse the same fSunhaeng.
			string		cNextMprscGrantNo	= "".PadRight(13);

			long		iAgreeAge			= 0;
			long		iCalAge				= 0;
			double		fAgreeHgt			= 0;
			string		cAgreeYmd			= string.Empty;

			string		cFromYmd			= string.Empty;
			string		cToYmd				= string.Empty;
			string		cDosageFromYmd		= string.Empty;

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			// Sorting runs in place before the loop, so the element read above may no longer
			// be the first task. It is read again below.
			if ( cIsSort == 'Y' )
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,  1 );
			}

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			// Element 0 is processed unconditionally; after that the loop advances while the next
			// task's first ten cRuleNo characters equal strRuleNum. The first mismatch ends the
			// rule, so this rule's tasks must lead the array. A continue jumps straight to that
			// condition and moves on to the next task.
			do 
			{
				// 처방그룹키
				if( TrFuncs.StrNCmp( sTaks.sItem.cSpecSeqNo, cNextSpecSeqNo, 5) != 0)
				{
					// The lookups below run once per consecutive run of equal keys. They rely on
					// equal cSpecSeqNo values being adjacent; a key that comes back later is
					// simply looked up again.
					TrFuncs.StrNCpy( ref cNextSpecSeqNo, sTaks.sItem.cSpecSeqNo, 5);
					// The sub-rule code is the six-character family plus 0001, e.g. cRuleNo
					// 1400330001 gives 140033 + 0001. The char result is tested only against 'Y'.
					cExistsSang = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "I", "X" );
					// Fills cFromYmd and cToYmd for the group. cFromYmd drives the 20141001
					// cut-offs and is the fallback dosage start date.
					tr_Expert_ge_get_from_end_date(sTaks.sItem, ref cFromYmd, ref cToYmd);
				}

				// Set per task, not per group: a valid cUnCostChgDt replaces the group's cFromYmd
				// as the date that the special-record day limits are measured against.
				cDosageFromYmd = TrFuncs.IsValidDateTime(sTaks.sItem.cUnCostChgDt) ? sTaks.sItem.cUnCostChgDt : cFromYmd;

				// 약품그룹키
				if( TrFuncs.StrNCmp( sTaks.sItem.cMprscGrantNo, cNextMprscGrantNo, 5) != 0)
				{
					TrFuncs.StrNCpy( ref cNextMprscGrantNo, sTaks.sItem.cMprscGrantNo, 5);
					// Every later test treats only an exact 0 as absent, so any non-zero fSunhaeng
					// suppresses the special-record findings that require 0.
					fSunhaeng = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "C" );
				}
				if(cExistsSang != 'Y')
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"04", "B", "X");
					continue;
				}
				else if (
							// 약품코드 상이 20160121
							(sTaks.sItem.cMainCompnCd.Trim()=="385203ACR" && sTaks.sItem.fDdMqtyExecFreq > 1)		//인슈린r , 퀵펜주(3ml),	레벨릿,노어텝		단위1개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385203ATR" && sTaks.sItem.fDdMqtyExecFreq > 1)	//인슈린r , 퀵펜주(3ml),	레벨릿,노어텝		단위1개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385204ACR" && sTaks.sItem.fDdMqtyExecFreq > 3)	//인슈린룸리,휴리온펜라이트	단위3개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385204ATR" && sTaks.sItem.fDdMqtyExecFreq > 3)	//인슈린룸리,휴리온펜라이트	단위3개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385205ACR" && sTaks.sItem.fDdMqtyExecFreq > 1.5)	//인슈린뮨리,노어텝,휴물린	단위1.5개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385205ATR" && sTaks.sItem.fDdMqtyExecFreq > 1.5)	//인슈린뮨리,노어텝,휴물린	단위1.5개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224501ACH" && sTaks.sItem.fDdMqtyExecFreq > 8)		//트라젠타정			단위8개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224503ACH" && sTaks.sItem.fDdMqtyExecFreq > 4)		//트라젠타듀오정		단위4개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224504ACH" && sTaks.sItem.fDdMqtyExecFreq > 2)		//트윈스타정			단위2개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224505ACH" && sTaks.sItem.fDdMqtyExecFreq > 2)		//자누비아정,자누메트정

							)
				{
					// Each listed code has its own ceiling on fDdMqtyExecFreq, and only a value
					// strictly above it is flagged. For 224503ACH a quantity of 5 is flagged while
					// 4 passes. Unlisted codes never match here, and cMainCompnCd is trimmed
					// before comparing.
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "B", "X");
					continue;
				}
				else if(fSunhaeng > 0 && TrFuncs.StrNCmp(cFromYmd, "20141001", 8) < 0) //14.08 신규처방제거
				{
					// With a non-zero fSunhaeng, start dates before 20141001 get suffix 02, and
					// later dates fall through to the special-record checks. The eight-character
					// string compare orders yyyyMMdd dates correctly.
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"02", "B", "X");
					continue;
				}
				else if (TrFuncs.MidX(strYkiho, 4, 1) == "8" || (TrFuncs.MidX(strYkiho, 4, 1) != "8" && TrFuncs.StrNCmp(System.DateTime.Now.ToString("yyyyMMdd"), "20111001", 8) >= 0))
				{
					// The enclosing branch is taken when the fourth slice of strYkiho is "8", or
					// otherwise when today's system date is on or after 20111001, so it depends on
					// the run date rather than the claim date. The reset stops the previous task's
					// record from carrying over.
					cIsSpclYn = string.Empty ;
					// The else branch runs when the JT007 record is found or when fSunhaeng is
					// non-zero. In the second case cIsSpclYn may hold too few fields, and the task
					// then ends with no finding.
					if( tr_expert_special_fetch( sTaks, "JT007", 'L', ref cIsSpclYn ) != 'Y' && fSunhaeng == 0)
					{
						// Without a record and with fSunhaeng at 0, the task gets a message rather
						// than an adjustment. Codes whose RMidX slice is CPC get it only when
						// cFromYmd is before 20141001.
						if((TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) == "CPC" && TrFuncs.StrNCmp(cFromYmd, "20141001", 8) < 0) || TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) != "CPC")//14.08 만성B
							tr_expert_jrnae_msg( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "N", '1');
					}
					else
					{
						// Field positions: 0 is read as a long here and as an int in the 10..26
						// test, 1 is a date, 2 is read as a double, 3 and 5 are optional dates,
						// and 4 is read as a long. A blank field 2 or 4 becomes 0.
						cSpclFields = cIsSpclYn.Split("/".ToCharArray());
						// A record with fewer than six fields produces no finding for this task.
						if(cSpclFields.Length >= 6)
						{
							iAgreeAge		= TrFuncs.StrToLong(cSpclFields[0], true);
							fAgreeHgt		= (cSpclFields[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(cSpclFields[2], true));
							iCalAge			= (cSpclFields[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(cSpclFields[4], true) );
							cAgreeYmd		= cSpclFields[1].Trim();

							// This runs after fAgreeHgt is parsed, so a lone "." affects only the
							// emptiness tests below and makes field 2 count as not supplied.
							if(cSpclFields[2] == ".") cSpclFields[2] = string.Empty;

							// Families other than 140033 take the else branch, which repeats these
							// checks behind the CPC date gate.
							if(TrFuncs.StrNCmp(sTaks.cRuleNo, "140033", 6) == 0)  //당뇨병치료제
							{
								//135575ACH - 헤모글로빈A1c 10이상 26이하, 체중 1-2% 증가, 11-15세/6개월이상,16-18세/3개월이상,19-21세/1개월이상
								if(TrFuncs.StrToInt(cSpclFields[0], true) < 10 || TrFuncs.StrToInt(cSpclFields[0], true) > 26)
								{
									// A field 0 value outside 10..26, such as 9 or 27, gives
									// suffix 03, while 10 and 26 pass. With a non-zero fSunhaeng,
									// this test and the next two are skipped and the task goes on.
									if( fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
										continue;
									}
								}

								if(fAgreeHgt < 1 || fAgreeHgt > 2) 
								{
									// The 1..2 range applies only when field 2 was supplied. A
									// blank field yields fAgreeHgt 0 but is not flagged here.
									if(cSpclFields[2].Trim() != string.Empty && fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
										continue;
									}
								}

								if(iCalAge < 3 || iCalAge > 5)
								{
									// Same rule for field 4 with range 3..5: a supplied value of 6
									// is flagged when fSunhaeng is 0.
									if(cSpclFields[4].Trim() != string.Empty && fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
										continue;
									}
								}

								// 세가지 의결주요항목의 값이 하나도 들어있지 않은경우
								if (cSpclFields[2].Trim() == string.Empty && cSpclFields[4].Trim() == string.Empty && fSunhaeng == 0)
								{
									// Missing both optional values is itself a finding when
									// fSunhaeng is 0. No continue is needed because this is the
									// task's last statement in the loop body.
									tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6) + "03", "B", "X");
								}
								else
								{
									//만10세 미만이고 체중1~2% 증가에 해당 하는 경우
									if(iAgreeAge < 10 && ( fAgreeHgt == 3 || (iCalAge >= 6 && iCalAge <= 7 ) ) )
									{
										//증량기준일<=1095
										if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) <= 1095
											//원료의결일
											&& (!TrFuncs.IsValidDateTime(cSpclFields[3]) || TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) <= 1095 )
											//완제의결일
											&& (!TrFuncs.IsValidDateTime(cSpclFields[5]) || TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) <= 1095 )
											)
										{
												// An iCalAge of 6 or 7 requires a filled field 4,
												// which the range test above flags when fSunhaeng is
												// 0, so that case reaches this branch only with a
												// non-zero fSunhaeng. The task passes with no
												// finding when the field 1 date and each valid field
												// 3 and 5 date are within 1095 days of
												// cDosageFromYmd by GetDayCnt. Invalid optional
												// dates are ignored.
												continue;
										}
										else
										{
											// Any date beyond 1095 days gives the literal code
											// 14003305, which is not built from cRuleNo.
											tr_expert_jrnae_jojung_insert(sTaks, "14003305", "B", "X");
											continue;
										}

									}

									//증량기준일 or 원료의결일 or 완제의결일
									if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) > 365
										|| (TrFuncs.IsValidDateTime(cSpclFields[3]) && TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) > 365 )
										|| (TrFuncs.IsValidDateTime(cSpclFields[5]) && TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) > 365 )
										)
									{
										// Outside the under-10 branch the limit is 365 days. A
										// GetDayCnt of 400 for any supplied date gives 14003304
										// here, although it would pass the 1095 limit above.
										// Within 365 days the task ends with no finding.
										tr_expert_jrnae_jojung_insert(sTaks, "14003304", "B", "X");
										continue;
									}

								}

							}
							else
							{
								// Same checks as the 140033 branch, run only for codes not ending
								// in CPC, or ending in CPC with cFromYmd before 20141001. Other
								// CPC tasks get no finding from this part.
								if((TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) == "CPC" && TrFuncs.StrNCmp(cFromYmd, "20141001", 8) < 0) || TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) != "CPC")
								{//14.08 만성B

									//135575ACH - 헤모글로빈A1c 10이상 26이하, 체중 1-2% 증가, 11-15세/6개월이상,16-18세/3개월이상,19-21세/1개월이상

									if(TrFuncs.StrToInt(cSpclFields[0], true) < 10 || TrFuncs.StrToInt(cSpclFields[0], true) > 26)
									{
										if( fSunhaeng == 0)
										{
											tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
											continue;
										}
									}

									if(fAgreeHgt < 1 || fAgreeHgt > 2) 
									{
										if(cSpclFields[2].Trim() != string.Empty && fSunhaeng == 0)
										{
											tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
											continue;
										}
									}

									if(iCalAge < 3 || iCalAge > 5)
									{
										if(cSpclFields[4].Trim() != string.Empty && fSunhaeng == 0)
										{
											tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
											continue;
										}
									}

									// 세가지 의결주요항목의 값이 하나도 들어있지 않은경우
									if (cSpclFields[2].Trim() == string.Empty && cSpclFields[4].Trim() == string.Empty && fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6) + "03", "B", "X");
									}
									else
									{
										//만10세 미만이고 체중1~2% 증가에 해당 하는 경우
										if(iAgreeAge < 10 && ( fAgreeHgt == 3 || (iCalAge >= 6 && iCalAge <= 7 ) ) )
										{
											//증량기준일<=1095
											if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) <= 1095
												//원료의결일
												&& (!TrFuncs.IsValidDateTime(cSpclFields[3]) || TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) <= 1095 )
												//완제의결일
												&& (!TrFuncs.IsValidDateTime(cSpclFields[5]) || TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) <= 1095 )
												)
											{
													continue;
											}
											else
											{
												// Literal 14003305 again, so tasks in this branch
												// also report under 140033 codes.
												tr_expert_jrnae_jojung_insert(sTaks, "14003305", "B", "X");
												continue;
											}

										}

										//증량기준일 or 원료의결일 or 완제의결일
										if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) > 365
											|| (TrFuncs.IsValidDateTime(cSpclFields[3]) && TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) > 365 )
											|| (TrFuncs.IsValidDateTime(cSpclFields[5]) && TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) > 365 )
											)
										{
											tr_expert_jrnae_jojung_insert(sTaks, "14003304", "B", "X");
											continue;
										}
									}
								}
							}
						}
					}
				}
			} while(++i < sPrmTaskArr.Length && ( nRet = TrFuncs.StrNCmp( ( sTaks = sPrmTaskArr[i] ).cRuleNo, strRuleNum, 10) ) == 0);

			return 0;
		}

		//1400340001
		private int tr_expert_check_1400340001(S_TASK[] sPrmTaskArr)
		{
			// Same flow as tr_expert_check_1400330001, plus a second sang check on sub-rule 0002
			// per cSpecSeqNo group. A match on either sub-rule lets the task go on, and its fixed
			// fallback codes are 14003404 and 14003405.
			char		cExistsSang			= 'N';
			char		cExistsSunhaeng		= 'N';
			double		fSunhaeng			= 0	;
			S_TASK		sTaks				;
			int			nRet				=-1	;
			int			i					=	0;
			string		cIsSpclYn			= string.Empty;
			string [] cSpclFields;

			string		cNextSpecSeqNo		= "".PadRight(5);
			string		cNextMprscGrantNo	= "".PadRight(13);

			long		iAgreeAge			= 0;
			long		iCalAge				= 0;
			double		fAgreeHgt			= 0;
			string		cAgreeYmd			= string.Empty;

			string		cFromYmd			= string.Empty;
			string		cToYmd				= string.Empty;
			string		cDosageFromYmd		= string.Empty;

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			if ( cIsSort == 'Y' )
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,  1 );
			}

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			do 
			{
				// 처방그룹키
				if( TrFuncs.StrNCmp( sTaks.sItem.cSpecSeqNo, cNextSpecSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy( ref cNextSpecSeqNo, sTaks.sItem.cSpecSeqNo, 5);
					cExistsSang = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "I", "X" );
					// Stored in cExistsSunhaeng, which is separate from fSunhaeng; fSunhaeng still
					// comes from tr_expert_sunhaeng_exists on 0001.
					cExistsSunhaeng = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "I", "X" );
					tr_Expert_ge_get_from_end_date(sTaks.sItem, ref cFromYmd, ref cToYmd);
				}

				cDosageFromYmd = TrFuncs.IsValidDateTime(sTaks.sItem.cUnCostChgDt) ? sTaks.sItem.cUnCostChgDt : cFromYmd;

				// 약품그룹키
				if( TrFuncs.StrNCmp( sTaks.sItem.cMprscGrantNo, cNextMprscGrantNo, 5) != 0)
				{
					TrFuncs.StrNCpy( ref cNextMprscGrantNo, sTaks.sItem.cMprscGrantNo, 5);
					// fSunhaeng here comes only from the 0001 lookup and is refreshed per
					// five-character cMprscGrantNo key.
					fSunhaeng = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "C" );
				}
				if(cExistsSang != 'Y' && cExistsSunhaeng != 'Y' )
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"04", "B", "X");
					continue;
				}
				if(cExistsSang != 'Y' && cExistsSunhaeng == 'Y' && sTaks.sItem.cSpecClauseCd.Trim() != "U")
				{
					// A 0002-only match ends with message 03, except when cSpecClauseCd trims to
					// "U"; such a task goes on to the quantity test with no 0001 match. Suffix 03
					// is a message here but an adjustment in the checks below.
					tr_expert_jrnae_msg(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"03", "N", '1');
					continue;
				}
				else if (
							// 약품코드 상이 20160121
							(sTaks.sItem.cMainCompnCd.Trim()=="385203ACR" && sTaks.sItem.fDdMqtyExecFreq > 1)		//인슈린r , 퀵펜주(3ml),	레벨릿,노어텝		단위1개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385203ATR" && sTaks.sItem.fDdMqtyExecFreq > 1)	//인슈린r , 퀵펜주(3ml),	레벨릿,노어텝		단위1개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385204ACR" && sTaks.sItem.fDdMqtyExecFreq > 3)	//인슈린룸리,휴리온펜라이트	단위3개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385204ATR" && sTaks.sItem.fDdMqtyExecFreq > 3)	//인슈린룸리,휴리온펜라이트	단위3개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385205ACR" && sTaks.sItem.fDdMqtyExecFreq > 1.5)	//인슈린뮨리,노어텝,휴물린	단위1.5개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="385205ATR" && sTaks.sItem.fDdMqtyExecFreq > 1.5)	//인슈린뮨리,노어텝,휴물린	단위1.5개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224501ACH" && sTaks.sItem.fDdMqtyExecFreq > 8)		//트라젠타정			단위8개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224503ACH" && sTaks.sItem.fDdMqtyExecFreq > 4)		//트라젠타듀오정		단위4개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224504ACH" && sTaks.sItem.fDdMqtyExecFreq > 2)		//트윈스타정			단위2개
							||	(sTaks.sItem.cMainCompnCd.Trim()=="224505ACH" && sTaks.sItem.fDdMqtyExecFreq > 2)		//자누비아정,자누메트정

							)
				{
					// This list repeats the one in tr_expert_check_1400330001 literally, so a
					// change to one list does not reach the other.
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "B", "X");
					continue;
				}

				else if(fSunhaeng > 0 && TrFuncs.StrNCmp(cFromYmd, "20141001", 8) < 0) //14.08 신규처방제거
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"02", "B", "X");
					continue;
				}
				else if (TrFuncs.MidX(strYkiho, 4, 1) == "8" || (TrFuncs.MidX(strYkiho, 4, 1) != "8" && TrFuncs.StrNCmp(System.DateTime.Now.ToString("yyyyMMdd"), "20111001", 8) >= 0))
				{
					cIsSpclYn = string.Empty ;
					if( tr_expert_special_fetch( sTaks, "JT007", 'L', ref cIsSpclYn ) != 'Y' && fSunhaeng == 0)
					{
						if((TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) == "CPC" && TrFuncs.StrNCmp(cFromYmd, "20141001", 8) < 0) || TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) != "CPC")//14.08 만성B
							tr_expert_jrnae_msg( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "N", '1');
					}
					else
					{
						cSpclFields = cIsSpclYn.Split("/".ToCharArray());
						if(cSpclFields.Length >= 6)
						{
							iAgreeAge		= TrFuncs.StrToLong(cSpclFields[0], true);
							fAgreeHgt		= (cSpclFields[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(cSpclFields[2], true));
							iCalAge			= (cSpclFields[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(cSpclFields[4], true) );
							cAgreeYmd		= cSpclFields[1].Trim();

							if(cSpclFields[2] == ".") cSpclFields[2] = string.Empty;

							// Tasks whose rule number starts with 140034 take the else branch
							// below, behind the CPC date gate.
							if(TrFuncs.StrNCmp(sTaks.cRuleNo, "140033", 6) == 0)  //당뇨병치료제
							{
								//135575ACH - 헤모글로빈A1c 10이상 26이하, 체중 1-2% 증가, 11-15세/6개월이상,16-18세/3개월이상,19-21세/1개월이상
								if(TrFuncs.StrToInt(cSpclFields[0], true) < 10 || TrFuncs.StrToInt(cSpclFields[0], true) > 26)
								{
									if( fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
										continue;
									}
								}

								if(fAgreeHgt < 1 || fAgreeHgt > 2) 
								{
									if(cSpclFields[2].Trim() != string.Empty && fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
										continue;
									}
								}

								if(iCalAge < 3 || iCalAge > 5)
								{
									if(cSpclFields[4].Trim() != string.Empty && fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
										continue;
									}
								}

								// 세가지 의결주요항목의 값이 하나도 들어있지 않은경우
								if (cSpclFields[2].Trim() == string.Empty && cSpclFields[4].Trim() == string.Empty && fSunhaeng == 0)
								{
									tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6) + "03", "B", "X");
								}
								else
								{
									//만10세 미만이고 체중1~2% 증가에 해당 하는 경우
									if(iAgreeAge < 10 && ( fAgreeHgt == 3 || (iCalAge >= 6 && iCalAge <= 7 ) ) )
									{
										//증량기준일<=1095
										if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) <= 1095
											//원료의결일
											&& (!TrFuncs.IsValidDateTime(cSpclFields[3]) || TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) <= 1095 )
											//완제의결일
											&& (!TrFuncs.IsValidDateTime(cSpclFields[5]) || TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) <= 1095 )
											)
										{
												continue;
										}
										else
										{
											// Fixed literal 14003405, used in both branches of
											// this method.
											tr_expert_jrnae_jojung_insert(sTaks, "14003405", "B", "X");
											continue;
										}

									}

									//증량기준일 or 원료의결일 or 완제의결일
									if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) > 365
										|| (TrFuncs.IsValidDateTime(cSpclFields[3]) && TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) > 365 )
										|| (TrFuncs.IsValidDateTime(cSpclFields[5]) && TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) > 365 )
										)
									{
										tr_expert_jrnae_jojung_insert(sTaks, "14003404", "B", "X");
										continue;
									}

								}

							}
							else
							{
								if((TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) == "CPC" && TrFuncs.StrNCmp(cFromYmd, "20141001", 8) < 0) || TrFuncs.RMidX(sTaks.sItem.cMainCompnCd, 1, 3) != "CPC")
								{//14.08 만성B

									//135575ACH - 헤모글로빈A1c 10이상 26이하, 체중 1-2% 증가, 11-15세/6개월이상,16-18세/3개월이상,19-21세/1개월이상

									if(TrFuncs.StrToInt(cSpclFields[0], true) < 10 || TrFuncs.StrToInt(cSpclFields[0], true) > 26)
									{
										if( fSunhaeng == 0)
										{
											tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
											continue;
										}
									}

									if(fAgreeHgt < 1 || fAgreeHgt > 2) 
									{
										if(cSpclFields[2].Trim() != string.Empty && fSunhaeng == 0)
										{
											tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
											continue;
										}
									}

									if(iCalAge < 3 || iCalAge > 5)
									{
										if(cSpclFields[4].Trim() != string.Empty && fSunhaeng == 0)
										{
											tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
											continue;
										}
									}

									// 세가지 의결주요항목의 값이 하나도 들어있지 않은경우
									if (cSpclFields[2].Trim() == string.Empty && cSpclFields[4].Trim() == string.Empty && fSunhaeng == 0)
									{
										tr_expert_jrnae_jojung_insert(sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6) + "03", "B", "X");
									}
									else
									{
										//만10세 미만이고 체중1~2% 증가에 해당 하는 경우
										if(iAgreeAge < 10 && ( fAgreeHgt == 3 || (iCalAge >= 6 && iCalAge <= 7 ) ) )
										{
											//증량기준일<=1095
											if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) <= 1095
												//원료의결일
												&& (!TrFuncs.IsValidDateTime(cSpclFields[3]) || TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) <= 1095 )
												//완제의결일
												&& (!TrFuncs.IsValidDateTime(cSpclFields[5]) || TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) <= 1095 )
												)
											{
													continue;
											}
											else
											{
												tr_expert_jrnae_jojung_insert(sTaks, "14003405", "B", "X");
												continue;
											}

										}

										//증량기준일 or 원료의결일 or 완제의결일
										if(TrFuncs.GetDayCnt(cAgreeYmd, cDosageFromYmd) > 365
											|| (TrFuncs.IsValidDateTime(cSpclFields[3]) && TrFuncs.GetDayCnt( cSpclFields[3], cDosageFromYmd) > 365 )
											|| (TrFuncs.IsValidDateTime(cSpclFields[5]) && TrFuncs.GetDayCnt( cSpclFields[5], cDosageFromYmd) > 365 )
											)
										{
											tr_expert_jrnae_jojung_insert(sTaks, "14003404", "B", "X");
											continue;
										}
									}
								}
							}
						}
					}
				}
			} while(++i < sPrmTaskArr.Length && ( nRet = TrFuncs.StrNCmp( ( sTaks = sPrmTaskArr[i] ).cRuleNo, strRuleNum, 10) ) == 0);

			return 0;
		}

		/// <summary>
		/// Records at most one finding per task, chosen by the first matching test. No sang match
		/// gives CONST_STR_PREC_01. A daily quantity above 1 on any code except 190101ACS gives 02.
		/// A non-zero 0002 lookup gives 03, a non-zero 0001 lookup gives 04, and otherwise nothing
		/// is recorded. The else-if chain alone limits each task to one finding, since no continue
		/// is used.
		/// </summary>
		private int tr_expert_check_1400370001(S_TASK[] sPrmTaskArr)
		{
			char		cExistsSang			= 'N';
			double		fSunhaeng			= 0	;
			double		fHaindasense		= 0	;
			S_TASK		sTaks				;
			int			nRet				=-1	;
			int			i					=	0;

			string		cNextSpecSeqNo		= "".PadRight(5);

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			if ( cIsSort == 'Y' )
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,  1 );
			}

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			do 
			{
				// 처방그룹키
				if( TrFuncs.StrNCmp( sTaks.sItem.cSpecSeqNo, cNextSpecSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy( ref cNextSpecSeqNo, sTaks.sItem.cSpecSeqNo, 5);
					cExistsSang = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "I", "X" );
					fSunhaeng = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "Y" );
					fHaindasense = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "X", "Y" );

					tr_Expert_gc_get_sex(sTaks);

					// Runs only when the 0001 lookup returns 0: tr_expert_precb_fetch searches the
					// array from the current index i using the first eight characters of
					// cMprscGrantNo. fHaindasense gets no such fallback.
					if(fSunhaeng == 0)
						fSunhaeng = tr_expert_precb_fetch( sPrmTaskArr, i, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "Y" , TrFuncs.MidX(sTaks.sItem.cMprscGrantNo, 1, 8));

				}

				if(cExistsSang != 'Y')
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "B", "X");
				}
				else if( sTaks.sItem.cMainCompnCd != "190101ACS" && sTaks.sItem.fDdMqtyExecFreq > 1)
				{
					// cMainCompnCd is compared untrimmed here, so a padded value differs from
					// 190101ACS. For example, quantity 2 on any other code gives 02, while 1
					// passes.
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"02", "B", "X");
				}
				else if(fHaindasense > 0 )
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "B", "X");
				}
				else if(fSunhaeng > 0 )
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"04", "B", "X");
				}
			} while(++i < sPrmTaskArr.Length && (nRet = TrFuncs.StrNCmp( ( sTaks = sPrmTaskArr[i] ).cRuleNo, strRuleNum, 10) ) == 0);

			return 0;
		
		}

		/// <summary>
		/// Gives every task exactly one result. No sang match gives an adjustment with
		/// CONST_STR_PREC_01. Otherwise a message is written: CONST_STR_PREC_01 for a non-zero 0002
		/// value, 02 for a non-zero 0001 value, or 03 when both are 0. Both values are fetched per
		/// cSpecSeqNo group and fetched again whenever cPrscAdmType changes.
		/// </summary>
		private int tr_expert_check_1400380001(S_TASK[] sPrmTaskArr)
		{
			char		cExistsSang			= 'N';
			double		fSunhaeng			= 0	;
			double		fHaindasense		= 0	;

			// Starts as one space, so the first task with any other cPrscAdmType triggers the
			// refresh below, straight after the group lookups.
			string		cPrscAdmType		= "".PadRight(1)		;
			S_TASK		sTaks				;
			int			nRet				=-1	;
			int			i					=	0;

			string		cNextSpecSeqNo		= "".PadRight(5);

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			if ( cIsSort == 'Y' )
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,  1 );
			}

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			do 
			{
				// 처방그룹키
				if( TrFuncs.StrNCmp( sTaks.sItem.cSpecSeqNo, cNextSpecSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy( ref cNextSpecSeqNo, sTaks.sItem.cSpecSeqNo, 5);
					cExistsSang = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "I", "X" );
					fSunhaeng = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "Y" );
					fHaindasense = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "X", "Y" );
				}

				if ( TrFuncs.StrNCmp( sTaks.sItem.cPrscAdmType, cPrscAdmType,  1) != 0)
				{
					TrFuncs.StrNCpy( ref cPrscAdmType, sTaks.sItem.cPrscAdmType, 1);
					
					// Type "1" uses tr_expert_sunhaeng_exists, and any other type uses
					// tr_expert_precb_fetch from index i. This block runs only on a type change,
					// so a new cSpecSeqNo group with an unchanged non-"1" type keeps the
					// tr_expert_sunhaeng_exists values set above.
					if(cPrscAdmType == "1")
					{
						fSunhaeng = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "Y" );
						fHaindasense = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "X", "Y" );
					}
					else
					{
						fSunhaeng = tr_expert_precb_fetch( sPrmTaskArr, i, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "Y" , TrFuncs.MidX(sTaks.sItem.cMprscGrantNo, 1, 8));
						fHaindasense = tr_expert_precb_fetch( sPrmTaskArr, i, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "X", "Y" , TrFuncs.MidX(sTaks.sItem.cMprscGrantNo, 1, 8));

					}

				}

				if(cExistsSang != 'Y')
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "B", "X");
				}
				else if( fHaindasense > 0)
				{
					// 0002 takes precedence: when both values are non-zero, only this message is
					// written.
					tr_expert_jrnae_msg( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "N" , '1');
				}
				else if( fSunhaeng > 0)
				{
					tr_expert_jrnae_msg( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"02", "N" , '1');
				}
				else
				{
					tr_expert_jrnae_msg( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "N", '1');
				}
			} while(++i < sPrmTaskArr.Length &&  ( nRet = TrFuncs.StrNCmp( ( sTaks = sPrmTaskArr[i] ).cRuleNo, strRuleNum, 10) ) == 0);

			return 0;
		
		}

		/// <summary>
		/// Checks three sang sub-rules per cSpecSeqNo group and emits at most one result per task.
		/// None matching gives an adjustment with CONST_STR_PREC_01. A 0002 match with a 0004 value
		/// of 0 and an MT002 fetch other than 'Y' gives message 04. Otherwise a 0001 match gives
		/// message 03, and anything else gets nothing.
		/// </summary>
		private int tr_expert_check_1400400001(S_TASK[] sPrmTaskArr)
		{
			char		cExistsSang			= 'N';
			char		cExistsSang2		= 'N';
			char		cExistsSang3		= 'N';
			// A char here, set from the tr_expert_special_fetch overload that returns the flag
			// directly, unlike the string record used by the first two rules.
			char		cIsSpclYn			= 'N';

			double		fSunhaeng			= 0	;
			string		cPrscAdmType		= ""	;
			long		iDayCnt				= 0 ;
			S_TASK		sTaks				;
			int			nRet				=-1	;
			int			i					=	0;

			string		cNextSpecSeqNo		= "".PadRight(5);

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			if ( cIsSort == 'Y' )
			{
				this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,  1 );
			}

			nRet = 0;
			sTaks = sPrmTaskArr[nRet];

			do 
			{
				// 처방그룹키
				if( TrFuncs.StrNCmp( sTaks.sItem.cSpecSeqNo, cNextSpecSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy( ref cNextSpecSeqNo, sTaks.sItem.cSpecSeqNo, 5);
					cExistsSang = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "I", "X" );
					cExistsSang2 = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "I", "X" );
					cExistsSang3 = tr_expert_sang_exists_check(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0003" , "I", "X" );
					// The 0003 lookup runs per group, but only the 0004 value is kept, in
					// fSunhaeng.
					tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0003" , "X", "Y" );
					fSunhaeng = tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0004" , "X", "Y" );
					tr_Expert_ge_inoutday(sTaks.sItem.cSpecSeqNo);
					cIsSpclYn = tr_expert_special_fetch(sTaks, "MT002", "V001|V003", false);
				}
				//원내원외 투여량 계산
				iDayCnt += sTaks.sItem.lMdcnExecFreq ;

				//원내여부가 바뀌면 초기화
				if ( TrFuncs.StrNCmp( sTaks.sItem.cPrscAdmType, cPrscAdmType,  1) != 0)
				{
					// The add above runs before this reset, so a task that starts a new
					// cPrscAdmType leaves iDayCnt at 0. For example, with type 1 at a total of 4,
					// a type 2 task with count 5 first makes 9, which is then reset to 0.
					iDayCnt = 0;
					TrFuncs.StrNCpy( ref cPrscAdmType, sTaks.sItem.cPrscAdmType, 1);
					
					if(cPrscAdmType == "1")
					{
						tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "Y" );
						tr_expert_sunhaeng_exists(sTaks, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "X", "T" );
					}
					else
					{
						tr_expert_precb_fetch( sPrmTaskArr, i, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0001" , "X", "Y" , TrFuncs.MidX(sTaks.sItem.cMprscGrantNo,1, 8));
						tr_expert_precb_fetch( sPrmTaskArr, i, TrFuncs.MidX(sTaks.cRuleNo,1, 6)+"0002" , "X", "T" , TrFuncs.MidX(sTaks.sItem.cMprscGrantNo,1, 8));
					}

				}
				

				if(cExistsSang != 'Y' && cExistsSang2 != 'Y' && cExistsSang3 != 'Y' )
				{
					tr_expert_jrnae_jojung_insert( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+CONST_STR_PREC_01, "B", "X");
				}
				else if(cExistsSang2 == 'Y' && fSunhaeng == 0 && cIsSpclYn != 'Y')
				{
					// Tested before the 0001 match, so a group matching both 0001 and 0002 gets 04
					// when the 0004 value is 0 and the MT002 flag is not 'Y'.
					tr_expert_jrnae_msg( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"04", "N", '1');
				}
				else if(cExistsSang == 'Y')
				{
					// Only a 0001 match reaches this message. A group matching only 0003, or 0002
					// without the conditions for 04, gets no result.
					tr_expert_jrnae_msg( sTaks, TrFuncs.MidX(sTaks.cRuleNo, 1, 6)+"03", "N", '1');
				}
			} while(++i < sPrmTaskArr.Length && ( nRet = TrFuncs.StrNCmp( ( sTaks = sPrmTaskArr[i] ).cRuleNo, strRuleNum, 10) ) == 0);

			return 0;
		}

#endregion //개별 규칙
	}
}
