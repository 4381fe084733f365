/*
 * Fourteen rule checks each walk an S_TASK array from index 0 and stop at the end of the array.
 * All but the last method also stop when the next item's cRuleNo no longer matches the shared
 * field strRuleNum. Most of them first sort the array through tr_expert_process_sort when the
 * field cIsSort is 'Y', and then re-read index 0. Lookups per group run only when cSpecSeqNo
 * changes (and, in most methods, cRuleNo too); these include tr_expert_sang_exists_check, the age,
 * the in/out day count and the clause class, and later items of the same group reuse the results.
 * Each item is then tested against quantity factors per ingredient code, age ranges or the lookup
 * flags, and raises at most one result through tr_expert_jrnae_jojung_insert or
 * tr_expert_jrnae_msg. Result codes are mostly MidX(cRuleNo,1,6) plus a two-digit suffix, and
 * every method returns 0.
 */
using System;

namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		//-----------------------------------------------------------------
		//        rule                             jubsoo rule
		//-----------------------------------------------------------------
		//1. 3141110001  Allopurinol                 32000001
		//2. 3141210001  Anturan                     32000003
		//3. 3142000001  Anturan susp(100ml)         32100062
		//4. 3149010001  Fluanxol depot              32000008
		//5. 3211030001  Sibetron                    32000010
		//6. 3211040001  Sibetron susp (시럽제)      32100016
		//7. 3212040001  Staval                      32100010
		//8. 3213010001  V-Celobex                   32000014
		//9. 3214000001  V-Citol susp (100ml)        32100023
		//10.3214020001  Orazole (소아용 젤리: 30T)  32100060
		//11.3214040001  Lipitor                     321M01010001
		//12.3214070001  Nimedrol syrup              32100015
		//13.3214090001  V_Citol                     32100008
		//14.3214120001  Rocellin Syrup              32100022

		//-------------------------------------------------------
		// 3141110001  Allopurinol                 32000001
		//-------------------------------------------------------
		private int tr_expert_check_3141110001(S_TASK[] sPrmTaskArr){
			//Y b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			// e_sang is filled by the same existence check as b_sang but with type "B" instead of
			// "I"; both flags hold for the whole group.
			char e_sang = 'N'; //4,9X
			S_TASK curr;
			int index    = 0;
			int _nLenMax = 0;
			int _nLenSum = 0;
			string prevRule;
			string prevSpecNo;

			// The previous keys are padded with blanks to the widths that StrNCmp compares (5 and
			// 10), so the first item normally opens a group and triggers the lookups.
			prevRule     = "".PadRight(10);
			prevSpecNo   = "".PadRight(5);

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			// Index 0 is read only after the optional sort so the walk sees the sorted order; the
			// array must hold at least one item or this indexing throws.
			index		= 0;
			curr		= sPrmTaskArr[index];

			do{
				// A group is a run of items sharing the first 5 characters of cSpecSeqNo and 10 of
				// cRuleNo; the flags set here carry over to every later item of the run.
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0)
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 
					// 생성된 상병 조회 
					b_sang=tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
					// Both lookups use the key MidX(cRuleNo,1,6)+"0001" with "X": b_sang with type
					// "I", e_sang with type "B".
					e_sang=tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"B","X"); 
				}               
		
				// The match is exact and untrimmed, so a code carrying trailing blanks falls to
				// the default, and the quantity test then never fires for that item.
				switch(curr.sItem.cMainCompnCd)
				{ 
					case "131801ATB" : 
						_nLenMax = 2; 
						_nLenSum = 24 ; 
						break ; 
					default :
						_nLenMax = 0 ;
						_nLenSum = 0 ;
						break ;
				}
				// With "131801ATB" the limit is 2 * freq > 24, so a daily quantity above 12 is
				// adjusted. For any other ingredient both are 0, so the quantity test never fires.
				if(curr.sItem.fDdMqtyExecFreq * _nLenMax > _nLenSum) 
				{ 
					// qty check 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"03","B","X"); 
				} 
				else if(b_sang != 'Y')  
				{ 
					// This is reached only when the quantity is within the limit and b_sang is not
					// 'Y'. An e_sang of 'Y' picks suffix "02"; no flag at all picks
					// CONST_STR_PREC_01.
					if(e_sang == 'Y') 
					{ 
						// 상병/산정특례만 있는 경우 
						//- 적용일 2009.03.01 이전 발생건 중 산정특례 누락건에 대한 수정 
						tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X"); 
					}   
					else 
					{ 
						// 상병/산정특례 없는 경우 
						tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+CONST_STR_PREC_01,"B","X"); 
					} 
				}
				// Step forward, stopping at the array end or once the next item's cRuleNo differs
				// from strRuleNum; the item at index 0 is always checked, whatever its rule.
				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3141210001  Anturan                     32000003
		//-------------------------------------------------------
		private int tr_expert_check_3141210001(S_TASK[] sPrmTaskArr){

			//Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; // 04,09 X 
			// nAge is set once per group from tr_Expert_gc_get_age and reused for each later item
			// of that group.
			int	 nAge   = 0;
			int  index  = 0;

            S_TASK curr;

			string prevRule;
			string prevSpecNo;

			prevRule   = "".PadRight(10);
			prevSpecNo = "".PadRight(5);


			index		= 0;
			curr	    = sPrmTaskArr[index];

			// 정렬 check 
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			// Reading again after the sort matters because tr_expert_process_sort can change which
			// item sits at index 0; the earlier read is discarded.
			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					//Check
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					nAge = tr_Expert_gc_get_age(curr); 
					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 

				}

				// The tests run in priority order: a daily frequency above 2 gives "02", otherwise
				// an age under 12 gives "03", otherwise a missing b_sang gives "01". For example,
				// frequency 3 at age 8 raises only "02".
				if(curr.sItem.fDdMqtyExecFreq > 2)  
				{ 

					// qty check 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X"); 

				} // check qty 
				else if(nAge < 12) 
				{ 
					// age check 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"03","B","X"); 

				}  // check age 
				else if(b_sang != 'Y') //g_sang : 산정특례 
				{ 

					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 

				} // check i_sang 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}

		//-------------------------------------------------------
		//  3142000001  Anturan susp(100ml)         32100062
		//-------------------------------------------------------
		private int tr_expert_check_3142000001(S_TASK[] sPrmTaskArr){
			// Y b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; // 04,09 X 
			// The factor is chosen per item by ingredient code and multiplied by fDdMqtyExecFreq
			// to give that item's amount; any unlisted code gets 0.
			int _nLenMax   = 0; //1.25
			int index    = 0;
			int nInOutDay = 0;
			// dQtyTotal sums item amounts within the current group; dQtyTotal_e is the group's
			// allowance from its in/out day count.
			double	dQtyTotal = 0d;
			double	dQtyTotal_e = 0d;

            S_TASK curr;
			string prevRule;
			string prevSpecNo;

			prevRule = "".PadRight(10);
			prevSpecNo = "".PadRight(5);

			index		= 0;
			// This early read is replaced after the optional sort below.
			curr	    = sPrmTaskArr[index];

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					// Both totals restart at each group change, so the running sum covers one
					// cSpecSeqNo/cRuleNo pair only.
					dQtyTotal = 0; 
					dQtyTotal_e = 0; 

					// The in/out day count is looked up by cSpecSeqNo once per group.
					nInOutDay = tr_Expert_ge_inoutday(curr.sItem.cSpecSeqNo); 
                  
					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
					// The allowance grows from 300 by 20 per day beyond 3, so 5 days gives 300 +
					// 2*20 = 340. With 3 days or fewer it stays 0, which disables the total test
					// below.
					if(nInOutDay > 3) 
					{ 
						// e
						dQtyTotal_e= 300 + (nInOutDay - 3) * 20; 
					} 
				}

				
				// Trimmed here, so codes with trailing blanks still match their case.
				switch(curr.sItem.cMainCompnCd.Trim())
				{ 
					case "434601ATB" : 
						_nLenMax = 10 ; 
						break ; 
					case "434602ATB" : 
						// 시럽제 100 ML
						_nLenMax = 20 ; 
						break ; 
					default :
						_nLenMax = 0 ;
						break ;

				}

				// An ingredient not listed above gets a factor of 0.
				dQtyTotal = dQtyTotal + _nLenMax * curr.sItem.fDdMqtyExecFreq; 

				// A single item amount over 100 raises message "01" first; factor 20 with
				// frequency 6 gives 120. Otherwise the group's running total is compared with a
				// positive allowance (message "02"), and only after both pass does a missing
				// b_sang insert "01" through the jojung path.
				if(_nLenMax * curr.sItem.fDdMqtyExecFreq > 100) 
				{ 
					// qty check 
					tr_expert_jrnae_msg(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","X",'1'); 
				} 
				else if(dQtyTotal > dQtyTotal_e && dQtyTotal_e > 0) 
				{
					// qty.e
					tr_expert_jrnae_msg(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","X",'1'); 
				} 
				else if(b_sang != 'Y') //g_sang : 산정특례 
				{
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 

				}

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3149010001  Fluanxol depot              32000008
		//-------------------------------------------------------
		private int tr_expert_check_3149010001(S_TASK[] sPrmTaskArr){
			//Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			int	 nAge   = 0;
			int  index  = 0;
            S_TASK curr;
			string prevRule;
			string prevSpecNo;

			prevRule			= "".PadRight(10);
			prevSpecNo			= "".PadRight(5);

			index		= 0;
			curr	    = sPrmTaskArr[index];

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					//Check
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					// Age and b_sang are refreshed once per group.
					nAge = tr_Expert_gc_get_age(curr); 
					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
				}

				// An age outside 1 to 5 raises "02" unless the trimmed cSpecClauseCd is "U"; a "U"
				// item, or one in range, falls through to the b_sang test. For example, age 7 with
				// clause "A" gives "02".
				if((nAge < 1 || nAge > 5) && curr.sItem.cSpecClauseCd.Trim() != "U") 
				{ 
					// age check 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X");
				}
				else if(b_sang != 'Y') //g_sang : 산정특례 
				{ 
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 
				} // check i_sang 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3211030001  Sibetron                    32000010
		//-------------------------------------------------------
		private int tr_expert_check_3211030001(S_TASK[] sPrmTaskArr){
			//Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			char e_sang = 'N'; //4,9X
			S_TASK curr;
			int index = 0;
			int _nLenMax = 0 ; 
			// This method skips the sort, and its groups change on cSpecSeqNo alone, not on
			// cRuleNo.
			string prevSpecNo;
			string _sFrDt;
			string _sPID;

			prevSpecNo			= "".PadRight(5);
			_sFrDt				= String.Empty;
			_sPID				= String.Empty;

			// 첫번째 화면 
			index		= 0;
			curr		= sPrmTaskArr[index];

			// The loop searches the first nSujinCnt entries of s_Mynae for the first item's
			// cSpecSeqNo and copies cDiagFrDt (8 chars) and cPatJuminNo (13 chars). These stay
			// fixed for the whole walk even when later items have another cSpecSeqNo; with no
			// match both stay empty.
			for ( int i=0; i<nSujinCnt; i++) 
			{
				if (TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5)==0) 
				{
					TrFuncs.StrNCpy(ref _sFrDt, s_Mynae[i].cDiagFrDt, 8);
					TrFuncs.StrNCpy(ref _sPID, s_Mynae[i].cPatJuminNo, 13);
					break;
				}
			}
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 

					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
					// b_sang uses suffix "0001" and e_sang uses "0002", both with type "I".
					e_sang = tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0002" ,"I","X"); 
					// The call runs on each group change but always with the date and number taken
					// from the first item's s_Mynae entry.
					tr_Expert_gc_get_age_7(_sFrDt, _sPID, 2); 
				}

				switch(curr.sItem.cMainCompnCd)
				{ 
					case "245801ACH" : 
						_nLenMax = 10 ; 
						break ; 
					case "245802ACH" : 
						_nLenMax = 5 ; 
						break ; 
					default :
						_nLenMax = 0 ;
						break ;
				}
				// Neither flag gives "01". With e_sang, an amount over 600 gives "02", so factor
				// 10 needs a frequency above 60. With only e_sang and the amount within limit,
				// message "01" goes out with "N". With b_sang 'Y' and no excess, nothing is
				// raised.
				if(b_sang != 'Y' && e_sang != 'Y') //g_sang : 산정특례 
				{ 	
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 
				} 
				else if(e_sang == 'Y' && curr.sItem.fDdMqtyExecFreq * _nLenMax > 600 ) 
				{ 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X");
				} // check qty 
				else if(b_sang != 'Y' && e_sang == 'Y') 
				{
					// 수진자 조회 
					tr_expert_jrnae_msg(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","N",'1'); 
				}
						
				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3211040001  Sibetron syrup              32100016
		//-------------------------------------------------------
		private int tr_expert_check_3211040001(S_TASK[] sPrmTaskArr){
			// nAge is refreshed only when cSpecSeqNo changes; this method keeps no rule key.
			int nAge = 0; //4,9X

            S_TASK curr;

			int index = 0;
			string prevSpecNo	= "".PadRight(5);

			index		= 0;
			curr	    = sPrmTaskArr[index];

			// 정렬 check 
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 

					// Korean AGE 계산 
					nAge = tr_Expert_gc_get_age(curr); 
				}
 
				// The age bands work like this: below 4 or above 12 gives message "32110401"; 4 to
				// 7 allows a frequency up to 2; 8 to 12 allows up to 4. Age 6 with frequency 3
				// inserts "32110402", while age 10 with frequency 3 inserts nothing. These codes
				// are fixed strings, not derived from cRuleNo.
				if((nAge < 4) || (nAge > 12)) 
				{ 
					// age check 
					tr_expert_jrnae_msg(curr,"32110401","X",'1'); 

				} // check age 
				else if (((nAge >= 4) && (nAge <= 7))) 
				{ 
					// qty check 
					if(curr.sItem.fDdMqtyExecFreq > 2) 
					{ 
						tr_expert_jrnae_jojung_insert(curr,"32110402","B","X"); // check qty 
					} 
				} 
				else  
				{ 
					// qty check 
					if(curr.sItem.fDdMqtyExecFreq > 4 )  
					{ 
						tr_expert_jrnae_jojung_insert(curr,"32110403","B","X"); 
					}
				} // check qty 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3212040001  Staval                      32100010
		//-------------------------------------------------------
		private int tr_expert_check_3212040001(S_TASK[] sPrmTaskArr){
			// Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			S_TASK curr;
			int index		 = 0;
			int nAge	 = 0;
			// _nLenSum serves here as an age threshold, not as a sum.
			int _nLenSum = 0;

			string prevRule		= "".PadRight(10);
			string prevSpecNo	= "".PadRight(5);

			// 첫번째 화면 
			index		= 0;
			curr		= sPrmTaskArr[index];
			// 정렬 check 
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					nAge =  tr_Expert_gc_get_age(curr); 
				// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 

				}

				// The switch runs on the stored prevRule. Only the exact 10-character value
				// "3212040001" sets the threshold to 19; any other rule keeps the previous value,
				// 0 at the start, and with 0 the age test cannot fire for non-negative ages.
				switch(prevRule)
				{ 
					case "3212040001" : 
						_nLenSum = 19 ; 
						break ; 
				}

            
				// No b_sang gives "01"; otherwise an age below the threshold gives "02", for
				// example 17 < 19.
				if(b_sang != 'Y') 
				{ 
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 
				}  
				else if( nAge < _nLenSum) 
				{ 
					// 상병 있는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X");  
				} 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3213010001  V-Celobex                   32000014
		//-------------------------------------------------------
		private int tr_expert_check_3213010001(S_TASK[] sPrmTaskArr){
			// Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			S_TASK curr;
			int index		= 0;

			string prevRule		= "".PadRight(10);
			string prevSpecNo	= "".PadRight(5);

			// 첫번째 화면 
			index		= 0;
			curr		= sPrmTaskArr[index];

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					// When tr_Expert_ge_clause_cls returns '1' for the group, its first item is
					// passed over: index moves on and the next item becomes curr and is the one
					// checked. If that step reaches the array end, the break leaves the whole
					// loop.
					if(tr_Expert_ge_clause_cls(curr.sItem.cSpecSeqNo)=='1') 
					{ 
						index++; 

						if(index >= sPrmTaskArr.Length)
							break;
						curr = sPrmTaskArr[index];
					} 

					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"00" + TrFuncs.RMidX(curr.cRuleNo.Trim(),1,2),"I","X"); 
				}
                // b_sang here comes from the key MidX(cRuleNo,1,6)+"00"+RMidX(trimmed cRuleNo,1,2)
                // rather than "0001". With b_sang set, only an ingredient whose first 9 characters
                // are "163801ATB" is tested: frequency times 40 over 600, meaning a frequency
                // above 15, gives "02".
                if(b_sang != 'Y') 
				{ 
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 
				} 
				else if((TrFuncs.StrNCmp(curr.sItem.cMainCompnCd,"163801ATB",9) == 0) && (curr.sItem.fDdMqtyExecFreq * 40) > 600 ) 
				{ 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X");
				} 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3214000001  V-Citol susp (100ml)        32100060
		//-------------------------------------------------------
		private int tr_expert_check_3214000001(S_TASK[] sPrmTaskArr){
			//Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			char e_sang = 'N'; //4,9X
			S_TASK curr;
			int		index		= 0;
			double	_nLenMax	= 0;

			string prevRule		= "".PadRight(10);
			string prevSpecNo	= "".PadRight(5);
			// prevPrscNo holds the last 13-character cMprscGrantNo so the calls tied to a
			// prescription run once per change of grant number.
			string prevPrscNo	= "".PadRight(13);

			// 첫번째 화면 
			index		= 0;
			curr		= sPrmTaskArr[index];

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 
					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
					// e_sang comes from tr_expert_special_fetch with "MT002", "V001|V003" and
					// false rather than from a second existence check.
					e_sang = tr_expert_special_fetch(curr,"MT002","V001|V003",false); 
				}
                // The grant number is padded to 13 so a shorter value compares cleanly against the
                // blank-padded prevPrscNo.
                if(TrFuncs.StrNCmp(curr.sItem.cMprscGrantNo.PadRight(13,' '),prevPrscNo,13) != 0) 
				{ 
					// 화면 처리를 위한 건수 check 
					TrFuncs.StrNCpy(ref prevPrscNo,curr.sItem.cMprscGrantNo,13); 

					// This gets the group's prevSpecNo and the new grant number;
					// tr_expert_precb_fetch then receives the whole array, the current index, the
					// "0001" key and MidX(cMprscGrantNo,1,8).
					tr_expert_check_trt_day(prevSpecNo, prevPrscNo); 
					tr_expert_precb_fetch(sPrmTaskArr, index, TrFuncs.MidX(curr.cRuleNo,1,6)+"0001","X","T", 
						TrFuncs.MidX(curr.sItem.cMprscGrantNo,1,8)); 
				} 

				switch(curr.sItem.cMainCompnCd)
				{ 
					case "222401ATB" : 
						_nLenMax = 2.50 ; 
						break ; 
					case "222402ATB" : 
						// 시럽제 100 ML
						_nLenMax = 5 ; 
						break ; 
					case "222404ATB" : 
						_nLenMax = 10 ; 
						break ; 
					default :
						_nLenMax = 0 ;
						break ;
				}
				// The amount limit is 10: factor 2.5 with frequency 5 gives 12.5 and raises "03".
				// Otherwise "02" is raised only when neither b_sang nor e_sang is 'Y'.
				if(curr.sItem.fDdMqtyExecFreq * _nLenMax > 10 ) 
				{ 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"03","B","X"); 
				} // check qty 
				else if(b_sang != 'Y' && e_sang != 'Y') //g_sang : 산정특례 
				{ 
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X"); 
				}  

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3214020001  Orazole (소아용 젤리: 30T)  32100060
		//-------------------------------------------------------
		private int tr_expert_check_3214020001(S_TASK[] sPrmTaskArr){
			double	_nLenMax = 0;
			double	_nLenSum = 0;
			S_TASK curr;
			// wclauseCls is set per group from tr_Expert_ge_clause_cls; it decides below whether
			// amounts accumulate.
			char wclauseCls = 'N';
			int index		= 0;

			string prevRule		= "".PadRight(10);
			string prevSpecNo	= "".PadRight(5);
			string prevPrscNo   = string.Empty;

			// 첫번째 화면 
			index		= 0;
			curr		= sPrmTaskArr[index];

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 
					wclauseCls = tr_Expert_ge_clause_cls(curr.sItem.cSpecSeqNo); 
				}
                if(TrFuncs.StrNCmp(curr.sItem.cMprscGrantNo,prevPrscNo,13) != 0) 
				{ 
					//화면 처리를 위한 건수 check 
					TrFuncs.StrNCpy(ref prevPrscNo,curr.sItem.cMprscGrantNo,13); 
					// The amount total restarts whenever cMprscGrantNo changes, so a sum never
					// spans two grant numbers.
					_nLenSum = 0; 
				}
				switch(curr.sItem.cMainCompnCd)
				{ 
					case "447100ATB" : 
						_nLenMax = 2.50 ; 
						break ; 
					case "447200ATB" : 
						// 시럽제 100 ML
						_nLenMax = 5 ; 
						break ; 
					default :
						_nLenMax = 0 ;
						break ;
				}
				// Clause class '2' sums amounts over every item of one grant number; any other
				// class tests each item alone. Two items with factor 2.5 and frequency 1.2 give 3
				// + 3 = 6 > 5 under '2', but 3 each otherwise.
				if(wclauseCls == '2') 
				{ 
					_nLenSum = _nLenSum + _nLenMax * curr.sItem.fDdMqtyExecFreq; 
				} 
				else 
				{ 
					_nLenSum = _nLenMax * curr.sItem.fDdMqtyExecFreq ; 
				} 
				// This method has no existence lookup; the amount limit of 5 is its only test,
				// raising "01".
				if(_nLenSum > 5) 
				{ 
					// qty check 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 
				} 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3214040001  Lipitor                     321M01010001
		//-------------------------------------------------------
		private int tr_expert_check_3214040001(S_TASK[] sPrmTaskArr){
			//Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			S_TASK curr;
			int index		= 0;
			int _nLenMax	= 0;

			string prevRule		= "".PadRight(10);
			string prevSpecNo	= "".PadRight(5);
			string ret1;
			string ret2;

			// 첫번째 화면 
			index		= 0;
			curr		= sPrmTaskArr[index];
			// Both result codes are built once from the item at index 0 before the optional sort
			// and then used for every item.
			ret1		= TrFuncs.MidX(curr.cRuleNo,1,6)+"01";
			ret2		= TrFuncs.MidX(curr.cRuleNo,1,6)+"02";

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 

				}
				switch(curr.sItem.cMainCompnCd)
				{ 
					case "177301ATB" : 
						// The factor for this ingredient is taken from CONST_LEN_ARRAY.
						_nLenMax = CONST_LEN_ARRAY ; 
						break ; 
					case "177303ATB" : 
						_nLenMax = 300 ; 
						break ; 
					default :
						_nLenMax = 0 ;
						break ;
				}
				// The limit is 300, so with factor 300 any frequency above 1 raises ret2;
				// otherwise a missing b_sang raises ret1.
				if(curr.sItem.fDdMqtyExecFreq * _nLenMax > 300) 
				{ 
					// qty check 
					tr_expert_jrnae_jojung_insert(curr,ret2,"B","X");
				} // check qty 
				else if(b_sang != 'Y') //g_sang : 산정특례 
				{ 
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,ret1,"B","X"); 
				}  // check i_sang 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}

		//-------------------------------------------------------
		// 3214070001  Nimedrol syrup (시럽제)     32100015
		//-------------------------------------------------------
		private int tr_expert_check_3214070001(S_TASK[] sPrmTaskArr){
			// Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			char e_sang = 'N'; //4,9X
			S_TASK curr;
			int _nLenMax = 0;
			int index    = 0;
			string prevRule		= "".PadRight(10);
			string prevSpecNo	= "".PadRight(5);

			// 첫번째 화면 
			index		= 0;
			curr		= sPrmTaskArr[index];

			// 정렬 check, curr
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];

			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
				    // e_sang uses suffix "0002" with type "I"; both flags hold for the group.
				    e_sang = tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0002" ,"I","X"); 
				}
				switch(curr.sItem.cMainCompnCd.Trim())
				{ 
					case "211301ATB" : 
						_nLenMax = 4 ; 
						break ; 
					case "211302ATB" : 
						// 시럽제 100 ML
						_nLenMax = 8 ; 
						break ; 
					default :
						_nLenMax = 0 ;
						break ;
				}
				// Neither flag gives "01". b_sang takes precedence with the wider limit 8 ("03");
				// only when b_sang is not 'Y' does e_sang apply limit 4 ("02"). For example,
				// factor 4 with frequency 1.5 gives 6: nothing under b_sang, "02" under e_sang
				// only.
				if(b_sang != 'Y' && e_sang != 'Y') //g_sang : 산정특례 
				{ 
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 

				} 
				else if( b_sang == 'Y') 
				{ 
					if(_nLenMax * curr.sItem.fDdMqtyExecFreq > 8 ) 
					{ 
						// qty check 
						tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"03","B","X");   
					} 
				} 
				else if(e_sang == 'Y') 
				{ 
					if(_nLenMax * curr.sItem.fDdMqtyExecFreq > 4) 
					{ 
						// qty check 
						tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X"); 
					} 
                        
				}

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3214090001  V_Citol                     32100008
		//-------------------------------------------------------
		private int tr_expert_check_3214090001(S_TASK[] sPrmTaskArr){
			//Y : b_sang=Y: e_sang=Y: i_sang=O 
			char b_sang = 'N'; //4,9X
			char wclause_cls = 'N'; //4,9X
			S_TASK curr;
			int index = 0;
			string prevSpecNo = "".PadRight(5);
			string prevRule = "".PadRight(10);
			string prevPrscNo = string.Empty;
			// This running frequency total resets only on a change of grant number, not on a group
			// change.
			double _nLenSum = 0;

			index		= 0;
			curr		= sPrmTaskArr[index];
			// 정렬 check 
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];
			do
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0 || TrFuncs.StrNCmp(curr.cRuleNo,prevRule,10)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					TrFuncs.StrNCpy(ref prevRule,curr.cRuleNo,10); 

					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
					wclause_cls = tr_Expert_ge_clause_cls(curr.sItem.cSpecSeqNo); 


				}
                if(TrFuncs.StrNCmp(curr.sItem.cMprscGrantNo,prevPrscNo,13) != 0) 
				{ 
					TrFuncs.StrNCpy(ref prevPrscNo,curr.sItem.cMprscGrantNo,13); 
					// The total restarts for each new cMprscGrantNo.
					_nLenSum = 0; 
				} 
				if(b_sang != 'Y') //g_sang : 산정특례 
				{ 
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 

				} 
				else 
				{ 
					// With clause class '2', frequencies add up within one grant number unless
					// cRuleNo is "3821050001"; otherwise each item stands alone. Items without
					// b_sang never add to the total. With limit 4, frequencies 2 and 3 under one
					// grant give 5 and raise "02" on the second item.
					if(wclause_cls == '2' && TrFuncs.StrNCmp(curr.cRuleNo,"3821050001",10) != 0) 
					{ 
						_nLenSum = _nLenSum + curr.sItem.fDdMqtyExecFreq; 
					} 
					else 
					{ 
						_nLenSum = curr.sItem.fDdMqtyExecFreq; 
					} 
					if(_nLenSum > 4) 
					{ 
						tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X"); 
					} 
				} 
				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];

			}while(TrFuncs.StrNCmp(curr.cRuleNo,strRuleNum,10)==0);

			return 0;
		}
		//-------------------------------------------------------
		//  3214120001  Rocellin Syrup              32100022
		//-------------------------------------------------------
		private int tr_expert_check_3214120001(S_TASK[] sPrmTaskArr){
			//Y : b_sang=Y: e_sang=Y: i_sang=O 
			S_TASK curr;
			int index	  = 0;
			char b_sang   = 'N';
			char e_sang   = 'N';
			string prevSpecNo	= "".PadRight(5);

			index		= 0;
			curr		= sPrmTaskArr[index];

			// 정렬 check
			if(cIsSort=='Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			index		= 0;
			curr	    = sPrmTaskArr[index];

			// This loop never compares cRuleNo with strRuleNum, so it runs to the end of the
			// array.
			for(;true;)
			{
				if(TrFuncs.StrNCmp(curr.sItem.cSpecSeqNo,prevSpecNo,5)!=0) 
				{ 
					TrFuncs.StrNCpy(ref prevSpecNo,curr.sItem.cSpecSeqNo,5); 
					// 생성된 상병 조회 
					b_sang =  tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0001" ,"I","X"); 
					e_sang = tr_expert_sang_exists_check(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"0002" ,"I","X"); 
				} 
				// Without b_sang, an item whose trimmed cSpecClauseCd is not "U" gets "01". A "U"
				// item without b_sang gets "02" only when e_sang is also absent. With b_sang 'Y'
				// nothing is raised.
				if(b_sang != 'Y' && curr.sItem.cSpecClauseCd.Trim() != "U") 
				{
					// 상병/산정특례 없는 경우 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"01","B","X"); 
				} 
				else if(b_sang != 'Y' && e_sang != 'Y') 
				{
					// 상병 있는 경우 & 특례시 확인 
					tr_expert_jrnae_jojung_insert(curr,TrFuncs.MidX(curr.cRuleNo,1,6)+"02","B","X"); 
				} 

				if(++index >= sPrmTaskArr.Length)
					break;
				curr = sPrmTaskArr[index];


			}

			return 0;
		}

	}
}
