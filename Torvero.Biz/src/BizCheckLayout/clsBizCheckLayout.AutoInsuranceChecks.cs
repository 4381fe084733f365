/*
 * Auto-insurance checks added to clsBizCheckLayout. Jabo_not_Gumsa and SextabooYak_Check are plain
 * code-list lookups. SamFileCheckChungGu_ReadJabo first points the shared gifp_ delegate fields at
 * the tr_auto_ lookups. It then settles the statement's start date and patient age, and passes
 * every line of cZJinList through Check_JInryo before setting the line's cJH and mGasanAmt.
 * CheckKeumAekJabo compares the claim header with totals held in class fields and writes one error
 * per mismatch.
 */
using System;
using BizLoadBase;
using Torvero.BizSamLoad;
using BizMasterObject;

namespace Torvero.BizCheckLayout
{
	public partial class clsBizCheckLayout
	{
		/// <summary>
		/// Returns true when the code's leading five, four or three characters are in the lists
		/// below. C42, C43, C48, C75, C748 and HC34 cover whole prefix families, but C4801, C4802,
		/// C4811 and C4812 are cut out of the C48 family. For example, "C4850" matches through C48,
		/// "C4811" does not match, and "C7512" matches through C75.
		/// </summary>
		private bool Jabo_not_Gumsa(string cCode)
		{
			string c5 = TrFuncs.MidX(cCode, 1, 5);
			string c4 = TrFuncs.MidX(cCode, 1, 4);
			string c3 = TrFuncs.MidX(cCode, 1, 3);
			
			//-----------------------------------------------------------
			//  의뢰검사 : 수가코드5, 수가코드4
			//-----------------------------------------------------------
			if (c5 == "C2243" || 
				c5 == "C2302" || 
				c5 == "C2420" || 
				c5 == "C2430" || 
				c5 == "C2443" || 
				c5 == "C2490" || 
				c5 == "C2500" || 
				c5 == "C2510" || 
				c5 == "B2590" || 
				c5 == "B2601" || 
				c5 == "B2640" || 
				c5 == "C3290" || 
				c5 == "C3330" || 
				c5 == "C3340" || 
				c5 == "C3350" || 
				c5 == "C3360" || 
				c5 == "C3400" || 
				c5 == "C3410" || 
				c5 == "C3430" || 
				c5 == "C3710" || 
				c5 == "C3825" || 
				c5 == "C3842" || 
				c5 == "C3870" || 
				c5 == "C3942" || 
				c5 == "C3720" || 
				c5 == "C3721" || 
				c3 == "C42"   || 
				c3 == "C43"   || 
				c5 == "CX321" || 
				c5 == "CY321" || 
				c5 == "CY322" || 
				c5 == "CY323" || 
				(c3 == "C48" && c5 != "C4801" && c5 != "C4802" && c5 != "C4811" && c5 != "C4812") || 
				c4 == "C748"  || 
				c3 == "C75"   || 
				c5 == "CX425" || 
				c5 == "CX421" || 
				c5 == "CX742" || 
				c5 == "CY431" || 
				c5 == "CY432" || 
				c5 == "CY423" || 
				c5 == "CX743" || 
				c5 == "CY424" || 
				c5 == "CY425" || 
				c5 == "C4424" || 
				c5 == "E7611" || 
				c5 == "E7660" || 
				c5 == "E7670" || 
				c5 == "E7680" || 
				c4 == "HC34"   || 
				c5 == "M0045")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 성별 주의급
		/// </summary>
		private bool SextabooYak_Check(string strSex, string strScode, string strEffect)
		{
			// strSex picks a table of (strEffect, strScode) pairs, one for "M" and one for "F",
			// and any listed pair returns true. For example, ("M", "247", "155001ATB") is true,
			// but ("F", "247", "155001ATB") is false because the female "247" list holds only two
			// codes. Matching is exact, so padded or lower-case values never match.
			if (strSex == "M")	//남성
			{
				if ((( strEffect == "246" ) && ( strScode == "195001ACS" ))||
					( ( strEffect == "247" ) && ( strScode == "136201ATB" ||
					strScode == "150501ATB" || 
					strScode == "154901ATB" || 
					strScode == "154902CCM" || 
					strScode == "154903ATB" || 
					strScode == "155001ATB" || 
					strScode == "155002ATB" || 
					strScode == "155501ATB" || 
					strScode == "155502ATB" || 
					strScode == "183401CIM" || 
					strScode == "188903ATB" || 
					strScode == "188904ATB" || 
					strScode == "188906ATB" || 
					strScode == "203201ATB" || 
					strScode == "239001ATB" || 
					strScode == "297000ATB" || 
					strScode == "297100ATB" || 
					strScode == "297400ATB" || 
					strScode == "297600ATB" || 
					strScode == "298200ATB" || 
					strScode == "398400ATB" || 
					strScode == "433700ATB" || 
					strScode == "433800ATB" || 
					strScode == "433900ATB" || 
					strScode == "434000ATB" || 
					strScode == "434100ATB" || 
					strScode == "441800ATB" || 
					strScode == "490400ATB" || 
					strScode == "507600ATB" || 
					strScode == "615701ATB" ))||
					( ( strEffect == "249" ) && ( strScode == "136201ATB" || 
					strScode == "146304CTR" || 
					strScode == "162702BIJ" || 
					strScode == "162706BIJ" || 
					strScode == "162707BIJ" || 
					strScode == "162708BIJ" ||
					strScode == "233501BIJ" ||
					strScode == "465001BIJ" ))||
					( ( strEffect == "252" ) && ( strScode == "192901ATB" || 
					strScode == "207501BIJ" ||
					strScode == "207502BIJ" ))||
					( ( strEffect == "255" ) && ( strScode == "507700CTB" ||
					strScode == "336400CCS" || 
					strScode == "336100CTB" || 
					strScode == "219001CCS" || 
					strScode == "219001CCM" ||
					strScode == "216203CSP" || 
					strScode == "206402CTB" || 
					strScode == "177901CTB" || 
					strScode == "155202CSP" || 
					strScode == "137403CTB" || 
					strScode == "137401CTB" || 
					strScode == "135604CCM" ))||
					( ( strEffect == "259" ) && ( strScode == "224302BIJ" || 
					strScode == "224303ACR" || 
					strScode == "473401BIJ" ||
					strScode == "473402BIJ" ))||
					( ( strEffect == "265" ) && ( strScode == "226902CTB" ))||
					( ( strEffect == "269" ) && ( strScode == "155402CCM" || 
					strScode == "194103CCM" ))||				
					( ( strEffect == "399" ) && ( strScode == "358001ATB" || 
					strScode == "442302ATE" || 
					strScode == "442303ATB" || 
					strScode == "500901ATB" ||
					strScode == "518400ATB" ||
					strScode == "617101ATB" ))||
					( ( strEffect == "421" ) && ( strScode == "109001ATB" || 
					strScode == "182201ATB" || 
					strScode == "228101BIJ" || 
					strScode == "242101ATB" || 
					strScode == "358301ACH" ||
					strScode == "358401ATB" )))
				{
					return true;
				}
			}
			else if (strSex == "F")					//여성
			{
				if ((( strEffect == "246" ) && ( strScode == "236104BIJ" || 
					strScode == "236301ACS" ))||
					( ( strEffect == "247" ) && ( strScode == "131402ATR" || 
					strScode == "139401ATB" ))||
					( ( strEffect == "249" ) && ( strScode == "162101ATB" ))||
					( ( strEffect == "255" ) && ( strScode == "221101ACH" || 
					strScode == "226702ACS" ))||
					( ( strEffect == "259" ) && ( strScode == "504202ACH" || 
					strScode == "614201ATB" || 
					strScode == "614202ATB" || 
					strScode == "614203ATB" ))||				
					( ( strEffect == "421" ) && ( strScode == "117201ATB" || 
					strScode == "117202ATB" || 
					strScode == "155101ACH" || 
					strScode == "167201BIJ" || 
					strScode == "182605BIJ" || 
					strScode == "182606BIJ" || 
					strScode == "182607BIJ" || 
					strScode == "182608BIJ" || 
					strScode == "182609BIJ" || 
					strScode == "182610BIJ" )))
				{
					return true;
				}
			}
			// Reached for any strSex other than "M" or "F", or when no listed pair matched.
			return false;
		}


		/// <summary>
		/// Returns bExistError, a class field this method reads but never assigns. When
		/// Check_JInryo returns -1 for a line, the remaining lines are skipped. The local bResult
		/// stays false and is only handed on to Check_JInryo.
		/// </summary>
		public bool SamFileCheckChungGu_ReadJabo(clsLayout cSL, clsLoadBase clsPBT)
		{
			//명세서 내용을 체크하는 곳이다.

			cChungnum = cSL.cZChung.cChungnum;	//청구번호

			clsZChung		cZC = cSL.cZChung;
			// Only the first statement of cZMyungList is checked, so that list must hold at least
			// one entry.
			clsZMyung		cZM = cSL.cZMyungList[0];
			clsZSangList	cZSL = cSL.cZSangList;
			clsZJinList		cZJL = cSL.cZJinList;
			clsZSpecialList cZSpL = cSL.cZSpecialList;
			
			bool	bResult = false;//업무체크결과
			
			string cdUseDay	= "";
			string cReadJNumMyung = "";

			int nYear = 0;
			int k = 0;

			// These delegates are rebound on every call, before any line is checked, so anything
			// reading them during this pass gets the tbjbd10 and tbjbd40 variants.
			gifp_check_std_fee = new tr_delegate_check_std_fee(tr_auto_check_tbjbd10);
			gifp_get_pay_type_std_fee = new tr_delegate_get_pay_type_std_fee(tr_auto_get_pay_type_tbjbd10);
			gifp_get_master_un_cost_std_fee = new tr_delegate_get_master_un_cost_std_fee(tr_auto_get_master_un_cost_tbjbd10);

			gifp_check_medc	= new tr_delegate_check_medc(tr_auto_check_tbjbd40);
			gifp_get_pay_type_medc = new tr_delegate_get_pay_type_medc(tr_auto_get_pay_type_tbjbd40);
			gifp_get_master_un_cost_medc = new tr_delegate_get_master_un_cost_medc(tr_auto_get_master_un_cost_tbjbd40);

			gifp_get_sang_sex = new tr_delegate_get_sang_sex(tr_auto_get_sang_sex);

			//요양개시일이 없으면 진료년월 1일로 한다.
			cZM.cdGesiil	= cZM.cdGesiil.Trim() == "" ? cZC.cJinyymm + "01" : cZM.cdGesiil;
			// The flag starts at 'N' and becomes 'Y' only when cdGesiil is eight characters long
			// and a valid date. This test runs after a blank cdGesiil has been replaced by
			// cJinyymm plus "01".
			lc_valid_yn_recu_fr_dt = 'N';

			if (TrFuncs.LenX(cZM.cdGesiil.ToString()) == 8 && TrFuncs.IsValidDateTime(cZM.cdGesiil.ToString()))
				lc_valid_yn_recu_fr_dt = 'Y';

			// Keeps the earliest start date among the cZSangList entries. The first entry is taken
			// as it is, and a blank result falls back to the statement start date. A later entry
			// replaces it only when that entry is a valid date with a smaller numeric value, which
			// orders correctly for fixed-width digit dates. With no entries, cdUseDay stays "".
			for(int m = 0; m < cZSL.Count; m++)
			{
				clsZSang cList	= cZSL[m];

				if (cdUseDay == "")
				{
					cdUseDay = cList.cdGesiil;

					if (cZC.cJinGu == "5" && cdUseDay.Trim() == "")
					{
						cdUseDay = cZM.cdGesiil;
					}
				}
				else
				{					
					//가장 이른 요양개시일을 취한다.
					if (TrFuncs.IsValidDateTime(cList.cdGesiil))
					{
						if (TrFuncs.StrToLong(cList.cdGesiil, true) < TrFuncs.StrToLong(cdUseDay, true))
						{
							cdUseDay = cList.cdGesiil;						
						}	
					}
				}

				if (cdUseDay == "")
				{
					cdUseDay = cZM.cdGesiil;
				}
			}

			// If "20" plus the first six characters of the number forms a valid date,
			// GetAgeJuminNum uses the number unchanged and writes the age into nYear. Otherwise,
			// when characters 8–9 are "00", cBohoJonggu is "4", or the third character is "3" or
			// "4", a substitute is built. It is the first two characters, then "0101", then
			// characters 7–13. Any other number gets a fixed age of 30.
			if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(cZM.cJumin, 1, 6)))
			{
				TrFuncs.GetAgeJuminNum(ref cZM.cJumin, ref cdUseDay, ref nYear);
			}
			else if ((TrFuncs.MidX(cZM.cJumin, 8, 2) == "00") 
				|| (cZM.cBohoJonggu == "4") 
				|| (TrFuncs.MidX(cZM.cJumin, 3, 1) == "3" || TrFuncs.MidX(cZM.cJumin, 3, 1) == "4"))
			{
				cReadJNumMyung = TrFuncs.MidX(cZM.cJumin, 1, 2) + "0101" + TrFuncs.MidX(cZM.cJumin, 7, 7);

				TrFuncs.GetAgeJuminNum(ref cReadJNumMyung, ref cdUseDay, ref nYear);
			}
			else
			{
				nYear = 30;
			}
			cZM.nAge = nYear;
			
			for(int n = 0; n < cZJL.Count; n++)
			{
				clsZJin cList	= cZJL[n];

				bool bSpecY		= false;
				bool bJINRY		= false;

				bool bSex100Y	= false;

				// cdUseDay is reset for each line. A non-blank cdChangeday for which IsNumeric
				// returns 0 is used. If cdChangeday is blank, or cdUseDay is blank, the statement
				// start date is used. Otherwise the previous line's value carries over.
				int nArraymany = 0;
				
				//요양개시일 재설정한다.
				if (cList.cdChangeday.Trim() != "" && TrFuncs.IsNumeric(cList.cdChangeday.Trim()) == 0)
					cdUseDay = cList.cdChangeday;
				else if (cList.cdChangeday.Trim() == "" || cdUseDay == "")
					cdUseDay = cZM.cdGesiil;

				//================================================ 특정기호 체크

				for(k = 0; k < cZSpL.Count; k++)
				{
					clsZSpecial cTmpCode = cZSpL[k];

					// A special entry belongs to this line when both cIlyun and nLine match. Any
					// of JS005–JS008 sets bJINRY, which later stops st_BSuga from overriding cJH.
					if (cTmpCode.cIlyun == cList.cIlyun && cTmpCode.nLine == cList.nLine)
					{
						if (cTmpCode.cCode == "JS005" || cTmpCode.cCode == "JS006" || cTmpCode.cCode == "JS007" || cTmpCode.cCode == "JS008")
						{
							if (cTmpCode.cCode == "JS005")
							{
								string vcSpecialTmp = cTmpCode.vcSpecial.Trim();
							}
							else if (cTmpCode.cCode == "JS008")
							{
								string vcSpecialTmp = cTmpCode.vcSpecial.Trim();
							}
							else if (cTmpCode.cCode == "JS006")
							{
								string vcSpecialTmp = cTmpCode.vcSpecial.Trim();
							}
							else if (cTmpCode.cCode == "JS007")
							{
								string vcSpecialTmp = cTmpCode.vcSpecial.Trim();
							}

							bJINRY = true;
						}
					}
				}

				//===============================================

				if (Check_JInryo(clsPBT, ref cList, cZM, cZC, bResult, dtComCD, bSex100Y) == -1)
					return bExistError;

				// Check_JInryo takes cList by ref and may leave it pointing somewhere other than
				// cZJL[n], so each change here is written to both. For cGubun "1", cJH starts at
				// "1". When st_BSuga is non-null and bJINRY is false, cJH is copied from the first
				// st_BSuga entry. A trimmed cSusul of "9" in that entry sets cSusul to "9" on the
				// line and the statement.
				switch( cList.cGubun.Trim() )
				{
					case "1":
						{
							cList.cJH="1";
							cZJL[n].cJH="1";

							if (st_BSuga != null)
							{
								if (bJINRY == true )
								{
									cList.cJH="1";
									cZJL[n].cJH="1";
								}
								else
								{
									if (st_BSuga.Count > 0)
									{
										cList.cJH=st_BSuga[0].cJH;                 
										cZJL[n].cJH=st_BSuga[0].cJH;                 
									}
								}

								if (st_BSuga.Count > 0)
								{
									bSpecY = st_BSuga[0].cSusul.Trim().Equals("9");
									nArraymany = TrFuncs.StrToInt(st_BSuga[0].cJH, true);

									if (bSpecY == true )
									{
										cZM.cSusul = "9";
										cList.cSusul = "9";
										cSL.cZMyungList[0].cSusul = "9";
									}
								}
							}
						}
						break;
					// These cGubun values always get cJH "1". Any other value keeps the cJH the
					// line had after Check_JInryo.
					case "2":
					case "7":
					case "8":
					case "3":
					case "4":
						cList.cJH = "1";
						cZJL[n].cJH="1";
						break;
					default:
						break;
				}

				//구간연산 = 실소요비용 * 할증률
				if(cList.cJH == "2")
				{
					// Only lines with cJH "2" get a surcharge: mAmount times (1 + nGasanyul %),
					// passed to RoundUp with 3. For example, mAmount 10,000 with nGasanyul 20
					// gives 12,000 before RoundUp.
					cList.mGasanAmt = TrFuncs.RoundUp(cList.mAmount * (1 + (cZM.nGasanyul * 0.01)), 3);
				}
				else
				{
					cList.mGasanAmt = cList.mAmount;
				}

				cZJL[n].mGasanAmt = cList.mGasanAmt;	//Update
			}

			return bExistError;
		}

		/// <summary>
		/// Compares cZChung with tmpSerial (the count) and the app_ totals. The comparisons are
		/// independent, so one call can write several of ER0001–ER0011, each showing both values
		/// with commas. When iUseGubun is 6, every comparison is skipped. sdSujinDouble is cleared
		/// on both exits.
		/// </summary>
		public void CheckKeumAekJabo(clsZChung cZChung)
		{
			//기관은 심사하지 않는다.
			if (TrPublic.loginInfo.iUseGubun == 6)
			{
				sdSujinDouble.Clear();
				return;
			}

			//건수가 불일치하면
			if (cZChung.nGunsu != tmpSerial)
			{
				WriteError(
					FORM_ADJUST  , "ER0001",  "" ,			1,  "", "", "청구서와 명세서의 건수가 불일치합니다.", 
					"(청구서 건수 : " + TrFuncs.InsertComma(cZChung.nGunsu.ToString()) + "  명세세 건수 : " + TrFuncs.InsertComma(tmpSerial.ToString()) + ")" );
			}

			//총금액이 불일치하면
			if (cZChung.mChong != app_total_amt)
			{
				WriteError(
					FORM_ADJUST  , "ER0002",  "",			1,  "", "", "청구서와 명세서의 총진료비가 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mChong.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_total_amt.ToString()) + ")" );
			}

			//본인일부부담금액이 불일치하면
			if (cZChung.mBonin != app_himself_amt)
			{
				WriteError(
					FORM_ADJUST  , "ER0003",  "",			1,  "", "", "청구서와 명세서의 본인일부부담금이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBonin.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_himself_amt.ToString()) + ")" );
			}

			//장애인기금액이 불일치하면
			if (cZChung.mJangae != app_caped_amt)
			{
				WriteError(
					FORM_ADJUST  , "ER0004",  "",			1,  "", "", "청구서와 명세서의 장애인기금이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mJangae.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_caped_amt.ToString()) + ")" );
			}

			//청구액이 불일치하면
			if (cZChung.mChung != app_amt)
			{
				WriteError(
					FORM_ADJUST  , "ER0005",  "",			1,  "", "", "청구서와 명세서의 청구액이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mChung.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_amt.ToString()) + ")" );
			}

			//상한초과금액이 불일치하면
			if (app_himself_amt_max != cZChung.mSelfOver)
			{
				WriteError(
					FORM_ADJUST  , "ER0006",  "",			1,  "", "", "청구서와 명세서의 본인부담 상한액 초과금이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mSelfOver.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_himself_amt_max.ToString()) + ")" );
			}

			//보훈청구액이 불일치하면
			if (app_bohoon != cZChung.mBohoonChung)
			{
				WriteError(
					FORM_ADJUST  , "ER0007",  "",			1,  "", "", "청구서와 명세서의 보훈청구액이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBohoonChung.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_bohoon.ToString()) + ")" );
			}

			//진료비청구액이 불일치하면
			if (app_jinryo != cZChung.mJinChong)
			{
				WriteError(
					FORM_ADJUST  , "ER0008",  ""	,		1,  "", "", "청구서와 명세서의 진료비 청구액이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mJinChong.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_jinryo.ToString()) + ")" );
			}

			//지원금이 불일치하면
			if ((app_support != cZChung.mSupport) && (cZChung.cJinGu != "9") && TrFuncs.StrNCmp(cZChung.cVersion, "080", 3) >= 0)
			{
				// The version gates use StrNCmp over three characters. ER0009 also needs cJinGu
				// other than "9" and a non-negative result against "080". ER0010 needs a
				// non-negative result against "083", or zero against "074". ER0011 needs a
				// non-negative result against "085".
				WriteError(
					FORM_ADJUST  , "ER0009",  ""	,		1,  "", "", "청구서와 명세서의 지원금이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mSupport.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_support.ToString()) + ")" );
			}

			//100/100 본인부담금이 불일치하면
			if (app_100bonin != cZChung.mBaekBoninChong)
			{
				// When this version test fails, a 100/100 mismatch writes no error.
				if (TrFuncs.StrNCmp(cZChung.cVersion, "083", 3) >= 0 || TrFuncs.StrNCmp(cZChung.cVersion, "074", 3) == 0)
				{
					WriteError(
						FORM_ADJUST  , "ER0010",  ""	,1,  "", "", "청구서와 명세서의 100/100 본인부담금이 불일치합니다.", 
						"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBaekBoninChong.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_100bonin.ToString()) + ")" );
				}
			}

			//보훈 본인일부부담금이 불일치하면
			if (app_bohoonbonin != cZChung.mBohoonBonin && TrFuncs.StrNCmp(cZChung.cVersion, "085", 3) >= 0)
			{
				WriteError(
					FORM_ADJUST  , "ER0011",  "",		1,  "", "", "청구서와 명세서의 보훈 본인일부부담금이 불일치합니다.", 
					"(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBohoonBonin.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(app_bohoonbonin.ToString()) + ")" );
			}

            sdSujinDouble.Clear();
        }
	}
}
