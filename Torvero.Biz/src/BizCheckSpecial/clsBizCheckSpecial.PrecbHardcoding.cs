/*
 * Adds fixed ID strings to the item's cPrecBId collection, chosen from its code fields, and raises
 * iPrmPrecBCnt once for every ID added, so the caller can read the new count. Control first splits
 * on the first character of cPrscAdmType: '2' runs one rule set and returns early, and any other
 * value runs a second rule set below it. Within each set, the first character of cDivTypeCd picks
 * a cMdcCors-driven block for '3' or a cDivCd switch for '4'; other values add nothing. The rules
 * compare cMedcEftDivNo, cMainCompnCd, cSpecClauseCd, cUnitCd and lStanQtty against fixed code
 * lists written into the method.
 */
using System;

namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// Summary description for BizCheckSpecial.
	/// </summary>
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// Gem_PrecOrder()의 내부 함수
		/// </summary>
		/// <param name="sPrmItmt">항목정보 배열</param>
		/// <param name="iPrmPrecBCnt">항목정보 배열 크기 변수</param>
		private void tr_expert_gem_prcb_hrdcding(CLS_JG_JRNAE sPrmItmt,ref int iPrmPrecBCnt)
		{
			// Each of these tests reads only the first character, so a value such as "2X" also
			// counts as '2'. An empty value has no element 0, and reading it throws before any ID
			// is added.
			if(sPrmItmt.cPrscAdmType[0]=='2')
			{
				// Only '3' and '4' in cDivTypeCd add anything in this rule set; any other value
				// goes straight to the return.
				if(sPrmItmt.cDivTypeCd[0]=='3')
				{
					// The A, C and B tests form one if/else-if chain, so at most one of them adds
					// IDs. The 396/241 block after the chain runs whichever branch matched, and so
					// does the later A block for A items.
					if(sPrmItmt.cMdcCors[0]=='A')
					{
						// Every A item gets 0403010002 first. The 222 test below can then add a
						// second ID.
						sPrmItmt.cPrecBId.Add("0403010002","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;

						// 3222010001 is added only when cMedcEftDivNo matches 222 and cMainCompnCd
						// is none of the three listed codes; e.g. 222 with 153101ATB adds nothing
						// more.
						if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"222",3)==0 &&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"153101ACH",9)!=0 &&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"153101ATB",9)!=0 &&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"153102ASY",9)!=0)
						{
							sPrmItmt.cPrecBId.Add("3222010001","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
					}
					else if(sPrmItmt.cMdcCors[0]=='C')
					{
						// C items add only 0403010003 here, and cSpecClauseCd is not checked,
						// unlike the C branch in the other rule set.
						sPrmItmt.cPrecBId.Add("0403010003","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
					else if(sPrmItmt.cMdcCors[0]=='B'&&
						TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("341")!=0&&
						TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("349")!=0&&
						TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("721")!=0&&
						TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("729")!=0)
					{
						// Reached by B items whose MidX value of cMedcEftDivNo is not 341, 349,
						// 721 or 729. A quantity under 100, or a unit containing IU or I.U, adds
						// CONST_LEN_JUSA1; e.g. lStanQtty 50 in mg takes it, and so does 800 in
						// IU.
						if(sPrmItmt.lStanQtty<100||
							sPrmItmt.cUnitCd.IndexOf("IU")>=0||
							sPrmItmt.cUnitCd.IndexOf("I.U")>=0)
						{
							sPrmItmt.cPrecBId.Add(CONST_LEN_JUSA1,"");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
						else if(TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")!=0&&
							TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")!=0)
						{
							// Reached only when the quantity is at least 100 and the unit holds
							// neither IU nor I.U. A cSpecClauseCd value of 06 or 08 adds nothing.
							// Otherwise the split is at 501: e.g. 501 adds 0502020001, while 100
							// or 500 adds 0502020002.
							if(sPrmItmt.lStanQtty>=501)
							{
								sPrmItmt.cPrecBId.Add("0502020001","");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
							else
							{
								sPrmItmt.cPrecBId.Add("0502020002","");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
						}
					}

					// This block does not look at cMdcCors, so its IDs come on top of whatever the
					// A, C or B branch added.
					if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"396",3)==0)
					{
						// The three checks below each stand alone, so a code in one exclusion list
						// still gets the IDs of the other two; e.g. 488800ATB skips 1402400001 but
						// still adds 1402810001 and one of the 33960200xx IDs.
						if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"488800ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"488900ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"489000ATB",9)!=0)
						{
							sPrmItmt.cPrecBId.Add("1402400001","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
						if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"379501ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"379502ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"379503ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191501ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191502ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191503ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191504ATB",9)!=0)
						{
							sPrmItmt.cPrecBId.Add("1402810001","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
						if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"431901ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"431902ATB",9)!=0)
						{
							// The last ID depends on cMdcCors: B gets 3396020002, and every other
							// value, including A and C, gets 3396020001.
							if(sPrmItmt.cMdcCors[0]=='B')
							{
								sPrmItmt.cPrecBId.Add("3396020002","");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
							else
							{
								sPrmItmt.cPrecBId.Add("3396020001","");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
						}
					}
					else if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"241",3)==0 &&
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"348412BIJ",9)==0)
					{
						// A 241 item with main code 348412BIJ gets the same three IDs that a 396
						// item with no excluded code and cMdcCors B would get. Here they are added
						// whatever cMdcCors holds.
						sPrmItmt.cPrecBId.Add("1402400001","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("1402810001","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("3396020002","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}

					// This second A check can give an A item several IDs; e.g. cMedcEftDivNo 611
					// with an unlisted main code ends with 0403010002 from above, 3234020030 from
					// the switch and 3234010001 from the range test.
					if(sPrmItmt.cMdcCors[0]=='A')
					{			//	usage-matter := "외용제"
						// The switch matches the trimmed cMedcEftDivNo. Values that match no case
						// fall to default and get nothing from the switch.
						switch(sPrmItmt.cMedcEftDivNo.Trim())
						{
							// For these codes, 3234020030 is added unless the main code is
							// 232801ATE.
							case "611":case "612":case "613":case "614":case "615":case "618":case "619":case "621":
								if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"232801ATE",9)!=0)
								{
									sPrmItmt.cPrecBId.Add("3234020030","");
									iPrmPrecBCnt = iPrmPrecBCnt + 1;
								}
								break;
							case "625":case "629":
								// This list works the other way round: 625 and 629 add 3234020030
								// only when cMainCompnCd is one of the listed codes.
								if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134103ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134105ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134105ATR",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134108ATR",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134109ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"152001ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"159401ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"183201ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"183202ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"183203ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"184903ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"184904ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203301ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203302ACH",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203303ACH",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203303ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203901ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203904ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"209501ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"230701ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"242201ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"380301ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"428901ATB",9)==0||
									TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"442901ATB",9)==0)
								{
									sPrmItmt.cPrecBId.Add("3234020030","");
									iPrmPrecBCnt = iPrmPrecBCnt + 1;
								}
								break;
							case "641":
								// 641 adds 3234020030 for any main code except 194101ATB.
								if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"194101ATB",9)!=0)
								{
									sPrmItmt.cPrecBId.Add("3234020030","");
									iPrmPrecBCnt = iPrmPrecBCnt + 1;
								}
								break;
							default:break;
						}
						// 3234020031 needs cMedcEftDivNo equal to 114 and a main code outside the
						// list. The 2423 entry is compared with a length of 4 rather than 9, so it
						// is tested against a shorter prefix than the other entries.
						if(sPrmItmt.cMedcEftDivNo=="114"&&
							sPrmItmt.cMdcCors=="A"&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101302CSP",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101303ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101304AEL",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101305ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101402ATR",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101403ASS",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101404ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101405ATR",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101406ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"166201ACH",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"233801ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"233802ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"233803ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"251800ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"2423",4)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"348201ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"430600ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"415501ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"415601ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"416601ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"480600ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101401ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"499401ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"509501ATB",9)!=0&&
							TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"513000ATB",9)!=0)
						{
							sPrmItmt.cPrecBId.Add("3234020031","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
						// && binds tighter than ||, so this reads as a code from 611 to 619 by
						// StrNCmp ordering, or a code equal to 629; e.g. 615 and 629 both add
						// 3234010001, but 621 does not, because it sorts after 619.
						if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"611",3)>=0 &&		// 귀점비제(611~619까지)
							TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"619",3)<=0 ||
							sPrmItmt.cMedcEftDivNo=="629")
						{						// 기타이과용제
							sPrmItmt.cPrecBId.Add("3234010001","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
						// 0244210001 goes to codes matching 133 or 622. No switch case matches
						// 622, so within this rule set a 622 item ends with just this ID and
						// 0403010002.
						if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"133",3)==0 ||		// 귀눈용제
							TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"622",3)==0)
						{			// 귀눈점비제
							sPrmItmt.cPrecBId.Add("0244210001","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
					}
				}
				else if(sPrmItmt.cDivTypeCd[0]=='4')
				{
					// The first character of cDivCd picks the IDs. D, G, H and K share 0403010002,
					// F, J and M share 0403010003, and letters not listed add nothing.
					switch(sPrmItmt.cDivCd[0])
					{
						case 'D':
						case 'G':
						case 'H':
						case 'K':
							sPrmItmt.cPrecBId.Add("0403010002","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
							break;
						case 'F':
						case 'J':
						case 'M':
							sPrmItmt.cPrecBId.Add("0403010003","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
							break;
						case 'E':
							// E skips CONST_LEN_JUSA1 when the MidX code is 341, 349 or 721, or
							// when the quantity is at least 100 and the unit has neither IU nor
							// I.U. Otherwise it is added; e.g. 50 in mg adds it and 200 in mg does
							// not.
							if(TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("341")==0||
								TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("349")==0||
								TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("721")==0||
								(!(sPrmItmt.lStanQtty<100)&&
								sPrmItmt.cUnitCd.IndexOf("IU")<0&&
								sPrmItmt.cUnitCd.IndexOf("I.U")<0))
								break;
							sPrmItmt.cPrecBId.Add(CONST_LEN_JUSA1,"");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
							break;
						case 'I':
						case 'L':
							if(TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("341")==0 ||
								TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("349")==0 ||
								TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("721")==0 ||
								TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("729")==0)
								break;

							if(sPrmItmt.lStanQtty<100||
								sPrmItmt.cUnitCd.IndexOf("IU")>=0||
								sPrmItmt.cUnitCd.IndexOf("I.U")>=0)
							{
								sPrmItmt.cPrecBId.Add(CONST_LEN_JUSA1,"");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
							else if(TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")!=0&&
								TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")!=0)
							{
								if(sPrmItmt.lStanQtty>=501)
								{
									sPrmItmt.cPrecBId.Add("0502020001","");
									iPrmPrecBCnt = iPrmPrecBCnt + 1;
								}
								else
								{
									sPrmItmt.cPrecBId.Add("0502020002","");
									iPrmPrecBCnt = iPrmPrecBCnt + 1;
								}
							}
							break;
						default:break;
					}
				}
				// Items with cPrscAdmType '2' stop here, so none of them reaches the rule set
				// below.
				return;
			}

			// This rule set serves every cPrscAdmType other than '2'. It adds extra 0401/0402 IDs
			// and uses different quantity bands from the set above.
			if(sPrmItmt.cDivTypeCd[0]=='3')
			{
				if(sPrmItmt.cMdcCors[0]=='A')
				{				
					// A items here get 0402010001 and 0403010002 before the 222 check, one ID more
					// than the A branch of the '2' rule set.
					sPrmItmt.cPrecBId.Add("0402010001","");
					iPrmPrecBCnt = iPrmPrecBCnt + 1;			
					sPrmItmt.cPrecBId.Add("0403010002","");
					iPrmPrecBCnt = iPrmPrecBCnt + 1;

					if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"222",3)==0 &&		// op2222
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"153101ACH",9)!=0 &&		//op153101(정제)ACH
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"153101ATB",9)!=0 &&		//op153101(정제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"153102ASY",9)!=0)	
					{		//op153102(당의정)ASY
						sPrmItmt.cPrecBId.Add("3222010001","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
				}
				else if(sPrmItmt.cMdcCors[0]=='C'&&
					TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")!=0&&
					TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")!=0)
				{
					// C items add 0402020001 and 0403010003 only when the cSpecClauseCd MidX value
					// is neither 06 nor 08. With 06 or 08, a C item adds nothing in this chain.
					sPrmItmt.cPrecBId.Add("0402020001","");
					iPrmPrecBCnt = iPrmPrecBCnt + 1;
					sPrmItmt.cPrecBId.Add("0403010003","");
					iPrmPrecBCnt = iPrmPrecBCnt + 1;
				}
				else if(sPrmItmt.cMdcCors[0]=='B'&&
					TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("341")!=0&&
					TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("349")!=0&&
					TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("721")!=0&&
					TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("729")!=0)
				{
					// B items outside codes 341, 349, 721 and 729, with a cSpecClauseCd value
					// other than 06 or 08, are banded by quantity: 501 or more adds 0502020001,
					// and above 100 up to 500 adds 0502020002; e.g. 300 adds 0502020002.
					if(TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")!=0&&
						TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")!=0)
					{
						if(sPrmItmt.lStanQtty>=501)
						{
							sPrmItmt.cPrecBId.Add("0502020001","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
						else if(sPrmItmt.lStanQtty > 100 && sPrmItmt.lStanQtty <= 500)		// over 100 under 500.9999
						{
							sPrmItmt.cPrecBId.Add("0502020002","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
					}
					else if(TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")!=0&&
						TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")!=0)
					{
						sPrmItmt.cPrecBId.Add(CONST_LEN_JUSA1,"");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
				}

				// Same 396/241 logic as in the '2' rule set: three separate exclusion checks for
				// 396, and three fixed IDs for 241 with 348412BIJ, whatever cMdcCors holds.
				if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"396",3)==0)
				{			// op396
					if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"488800ATB",9)!=0&&		//op488800(캡슐)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"488900ATB",9)!=0&&		//op488900(시럽제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"489000ATB",9)!=0)			//op489000(현탁액)ATB
					{
						sPrmItmt.cPrecBId.Add("1402400001","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
					if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"379501ATB",9)!=0&&		
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"379502ATB",9)!=0&&		
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"379503ATB",9)!=0&&		
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191501ATB",9)!=0&&		
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191502ATB",9)!=0&&		
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191503ATB",9)!=0&&		
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"191504ATB",9)!=0)		
					{
						sPrmItmt.cPrecBId.Add("1402810001","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
					if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"431901ATB",9)!=0&&		
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"431902ATB",9)!=0)		
					{
						// B gets 3396020002, and every other cMdcCors value gets 3396020001.
						if(sPrmItmt.cMdcCors[0]=='B')
						{
							sPrmItmt.cPrecBId.Add("3396020002","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
						else
						{
							sPrmItmt.cPrecBId.Add("3396020001","");
							iPrmPrecBCnt = iPrmPrecBCnt + 1;
						}
					}
				}
				else if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"241",3)==0 &&	// op241
					TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"348412BIJ",9)==0)	// op348412BIJ
				{
					sPrmItmt.cPrecBId.Add("1402400001","");
					iPrmPrecBCnt = iPrmPrecBCnt + 1;
					sPrmItmt.cPrecBId.Add("1402810001","");
					iPrmPrecBCnt = iPrmPrecBCnt + 1;
					sPrmItmt.cPrecBId.Add("3396020002","");
					iPrmPrecBCnt = iPrmPrecBCnt + 1;
				}

				// For A items this repeats the '2' rule set's A block: the switch on the trimmed
				// code, then the 114, 611 to 619 or 629, and 133 or 622 checks, each adding at
				// most one ID.
				if(sPrmItmt.cMdcCors[0]=='A')
				{			//	usage-matter := "외용제"
					switch(sPrmItmt.cMedcEftDivNo.Trim())
					{
						case "611":case "612":case "613":case "614":case "615":case "618":case "619":case "621":
							if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"232801ATE",9)!=0)
							{		// op232801(시럽제)ATE
								sPrmItmt.cPrecBId.Add("3234020030","");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
							break;
						case "625":case "629":
							// Here too only the listed main codes make 625 or 629 add 3234020030.
							if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134103ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134105ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134105ATR",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134108ATR",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"134109ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"152001ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"159401ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"183201ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"183202ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"183203ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"184903ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"184904ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203301ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203302ACH",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203303ACH",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203303ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203901ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"203904ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"209501ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"230701ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"242201ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"380301ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"428901ATB",9)==0||
								TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"442901ATB",9)==0)
							{
								sPrmItmt.cPrecBId.Add("3234020030","");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
							break;
						case "641":
							if(TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"194101ATB",9)!=0)		// op194101(연고제)ATB
							{
								sPrmItmt.cPrecBId.Add("3234020030","");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
							break;
						default:break;
					}
					// This exclusion list matches the one in the '2' rule set entry for entry,
					// including the four-character 2423 prefix.
					if(sPrmItmt.cMedcEftDivNo=="114"&&
						sPrmItmt.cMdcCors=="A"&&
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101302CSP",9)!=0&&	// op101302(점안제)CSP
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101303ATB",9)!=0&&	// op101303(점안제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101304AEL",9)!=0&&	// op101304(점안제)AEL
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101305ATB",9)!=0&&	// op101305(점안제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101402ATR",9)!=0&&	// op101402(점안제)ATR
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101403ASS",9)!=0&&	// op101403(점안제)ASS
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101404ATB",9)!=0&&	// op101404(점안제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101405ATR",9)!=0&&	// op101405(점안제)ATR
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101406ATB",9)!=0&&	// op101406(점안제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"166201ACH",9)!=0&&	// op166201(연고제)ACH
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"233801ATB",9)!=0&&	// op233801(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"233802ATB",9)!=0&&	// op233802(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"233803ATB",9)!=0&&	// op233803(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"251800ATB",9)!=0&&	// op251800(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"2423",4)!=0&&			// op2423
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"348201ATB",9)!=0&&	// op348201(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"430600ATB",9)!=0&&	// op430600(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"415501ATB",9)!=0&&	// op415501(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"415601ATB",9)!=0&&	// op415601(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"416601ATB",9)!=0&&	// op416601(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"480600ATB",9)!=0&&	// op480600(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"101401ATB",9)!=0&&	// op101401(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"499401ATB",9)!=0&&	// op499401(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"509501ATB",9)!=0&&	// op509501(연고제)ATB
						TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd.ToString(),"513000ATB",9)!=0)		// op513000(연고제)ATB
					{
						sPrmItmt.cPrecBId.Add("3234020031","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
					// As above, && groups first: the test passes for 611 to 619 by StrNCmp
					// ordering, or for exactly 629.
					if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"611",3)>=0 &&		// 귀점비제(611~619까지)
						TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"619",3)<=0 ||	
						sPrmItmt.cMedcEftDivNo=="629")
					{						// 기타이과용제
						sPrmItmt.cPrecBId.Add("3234010001","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
					if(TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"133",3)==0 ||		// 귀눈용제
						TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo.ToString(),"622",3)==0)
					{			// 귀눈점비제
						sPrmItmt.cPrecBId.Add("0244210001","");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
					}
				}
			}
			else if(sPrmItmt.cDivTypeCd[0]=='4')
			{
				// This switch adds two or three IDs per letter, more than the '4' branch of the
				// '2' rule set; e.g. K adds 0401010001, 0402010001 and 0403010002.
				switch(sPrmItmt.cDivCd[0])
				{
					case 'K'://액제
						sPrmItmt.cPrecBId.Add("0401010001","");		// 0401010001
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0402010001","");		// 0402010001
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0403010002","");		// 0403010002
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						break;
					case 'D'://정제
						sPrmItmt.cPrecBId.Add("0402010001","");		// 0402010001
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0403010002","");		// 0403010002
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						break;
					case 'G'://캡슐제
						// G is the only case that adds 0402020002, ahead of the same two IDs that
						// D and H add.
						sPrmItmt.cPrecBId.Add("0402020002","");	// 0402020002
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0402010001","");		// 0402010001
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0403010002","");		// 0403010002
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						break;
					case 'H'://시럽제
						sPrmItmt.cPrecBId.Add("0402010001","");		// 0402010001
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0403010002","");		// 0403010002
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						break;
					case 'M'://엑스제
						sPrmItmt.cPrecBId.Add("0401020001","");		// 0401020001
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0402020001","");		// 0402020001
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0403010003","");		// 0403010003
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						break;
					case 'F'://환제
					case 'J'://캡슐
						// F and J share one body: a cSpecClauseCd MidX value of 06 or 08 breaks
						// out with nothing added, and any other value adds 0402020001 and
						// 0403010003.
						if(TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")==0||
							TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")==0)
							break;
						sPrmItmt.cPrecBId.Add("0402020001","");		// "0402020001"
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						sPrmItmt.cPrecBId.Add("0403010003","");		// "0403010003"
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						break;
					case 'E':// 산제
						// E adds CONST_LEN_JUSA1 unless the MidX code is 341, 349 or 721, or the
						// cSpecClauseCd value is 06 or 08. Unlike the E case in the '2' rule set,
						// quantity and unit are not checked here.
						if(TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("341")==0||
							TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("349")==0||
							TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("721")==0||
							TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")==0||
							TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")==0)
							break;
						sPrmItmt.cPrecBId.Add(CONST_LEN_JUSA1,"");
						iPrmPrecBCnt = iPrmPrecBCnt + 1;
						break;
					case 'I':
					case 'L':
						if(TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("341")==0 ||
							TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("349")==0 ||
							TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("721")==0 ||
							TrFuncs.MidX(sPrmItmt.cMedcEftDivNo,1,3).CompareTo("729")==0)
							break;

						if(sPrmItmt.cMdcCors[0]=='B')
						{	// 수입제제가 아닌 경우!!
							if(TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")!=0&&	// _mid(sPrmItmt.cSpecClauseCd,1,2)!="06"
								TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")!=0)	// _mid(sPrmItmt.cSpecClauseCd,1,2)!="08"
							{
								// Same quantity bands as the '3' B branch of this rule set: 501 or
								// more adds 0502020001, and above 100 up to 500 adds 0502020002.
								if(sPrmItmt.lStanQtty>=501)
								{
									sPrmItmt.cPrecBId.Add("0502020001","");
									iPrmPrecBCnt = iPrmPrecBCnt + 1;
								}
								else if(sPrmItmt.lStanQtty>100 && sPrmItmt.lStanQtty <=500)// Over 100 Under 500.9999
								{
									sPrmItmt.cPrecBId.Add("0502020002","");
									iPrmPrecBCnt = iPrmPrecBCnt + 1;
								}
							}
							else if(TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("06")!=0&&	// _mid(sPrmItmt.cSpecClauseCd,1,2)!="06"
								TrFuncs.MidX(sPrmItmt.cSpecClauseCd,1,2).CompareTo("08")!=0)	// _mid(sPrmItmt.cSpecClauseCd,1,2)!="08"
							{
								sPrmItmt.cPrecBId.Add(CONST_LEN_JUSA1,"");
								iPrmPrecBCnt = iPrmPrecBCnt + 1;
							}
						}
						break;
				    default:break;
				}
			}
		}		
	}
}
