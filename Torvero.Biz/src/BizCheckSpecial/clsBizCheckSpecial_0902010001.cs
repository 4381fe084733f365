

/*
 * Groups tasks by rule number, cSpecSeqNo and the first nine characters of cDivCd. Per cSpecSeqNo
 * it gathers SpecCls, holiCnt with dayFlag, genMedCnt, the counts freq0002 to freq0004, and
 * specFreq. Tasks whose cDivCd[6] is '5' are passed on at once or added to spc5Freq; other tasks
 * are passed on as 09020105 or added to spc9Freq. At a boundary, a group whose spc5Freq exceeds a
 * positive holiCnt gets 09020102, and a group with no spc5Freq but some spc9Freq gets 09020107.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{

		int tr_expert_check_0902010001( S_TASK [] sPrmTaskArr )
		{
			int holiCnt=0;
			char SpecCls = 'X';
			char genMedCnt ='X';
			char dayFlag = ' ';
			double freq0002=0, freq0003=0, freq0004=0, totQtyFreq=0, specFreq=0, specCnt=0;
			int spc5Freq =0;
			int spc9Freq =0;

			S_TASK pSTask;
			string  curSpecSeqNo ="".PadRight(5), curKey="";

         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}

			int index =0; // 검사 시작 인덱스
			int j =0;
			pSTask = sPrmTaskArr[j];
			while(true)
			{
				if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 || 
					TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curSpecSeqNo, 5) != 0 || 
					TrFuncs.StrNCmp(pSTask.sItem.cDivCd, curKey, 9) != 0)
				{
					// Worked case: holiCnt of 2 and three '5' tasks of lMdcnExecFreq 1 counted
					// under dayFlag 'Y' give spc5Freq 3 > 2, so the group gets 09020102.
					if(spc5Freq > 0)
					{
						if(holiCnt > 0 )
						{
							if(spc5Freq > holiCnt )
							{
								tr_expert_jrnae_apit_rtn( sPrmTaskArr, index, curSpecSeqNo , "ALL" , "A", 0 , "09020102", "B", "X" );
							}
						}
					}
					else
					{
						if( spc9Freq  > 0 )
						{
							tr_expert_jrnae_apit_rtn( sPrmTaskArr, index, curSpecSeqNo , "ALL" , "A", 0 , "09020107", "B", "X" );
						}
					}
		
					if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 )
					{
						break;
					}
		
					// Both counters restart for each nine-character group, while index keeps
					// pointing at the start of the five-character group.
					spc5Freq = 0;
					spc9Freq = 0;
                    
					// A new five-character division code starts a new group at this task.
					if( TrFuncs.StrNCmp(curKey, pSTask.sItem.cDivCd, 5) != 0 )
					{
						index = j;
						specCnt = 0;
					}
					TrFuncs.StrNCpy(ref curKey, pSTask.sItem.cDivCd, 9  );
					if( TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curSpecSeqNo, 5) != 0 )
					{
						TrFuncs.StrNCpy(ref curSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5  );
		
						// dayFlag is cleared before tr_expert_holi_cnt, which receives it by ref.
						dayFlag = ' ';
						SpecCls = tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
		 		 
	              		holiCnt = tr_expert_holi_cnt( pSTask, ref dayFlag);
						genMedCnt = (tr_expert_sunhaeng_exists( pSTask, "0902010001", "X", "Y" ) > 0)?'Y':'N';
						freq0002 = tr_expert_sunhaeng_exists( pSTask, "0902010002", "X", "Y" );
						freq0003 = tr_expert_sunhaeng_exists( pSTask, "0902010003", "X", "Y" );
						freq0004 = tr_expert_sunhaeng_exists( pSTask, "0902010004", "X", "Y" );
						tr_expert_sunhaeng_exists( pSTask, "0902010005", "X", "Y" );
						specFreq = tr_expert_one_ibwon( curSpecSeqNo ) ;
					}
				}
				if(pSTask.sItem.fDdMqtyExecFreq*pSTask.sItem.lMdcnExecFreq > 0 )
				{
					if(pSTask.sItem.cDivCd[6] == '5')   
					{
						// With no positive holiCnt, only a SpecCls of '1' with a positive specFreq
						// goes to 09020101. Every other task goes to tr_expert_change_code with 7,
						// "0" and 09020109.
						if(holiCnt <= 0)
						{
							if(SpecCls != '1' || ( SpecCls == '1' && specFreq <= 0))
							{
								tr_expert_change_code( pSTask, 7, "0", "09020109", "B", "X" );
							}
							else
							{
								tr_expert_jrnae_jojung_insert( pSTask , "09020101" , "B", "X") ;
							}
						}
						else
						{
							if(genMedCnt == 'Y')
							{
								totQtyFreq += pSTask.sItem.lMdcnExecFreq*pSTask.sItem.fDdMqtyExecFreq;
								// Under genMedCnt 'Y', a '1' clause is counted only when dayFlag
								// is 'Y'. Other clauses get 09020104 when freq0002 is not positive
								// and dayFlag is 'N', get 09020108 when freq0002 and freq0004 are
								// not positive and dayFlag is 'Y', and are counted otherwise.
								if(SpecCls == '1')
								{
									if(dayFlag == 'Y')
									{
										spc5Freq += (int)(pSTask.sItem.lMdcnExecFreq);
										specCnt +=  pSTask.sItem.lMdcnExecFreq ;
									}
									else
									{
										tr_expert_jrnae_jojung_insert( pSTask, "09020103", "B", "X" );
									}
								}
								else if( freq0002 <= 0  && dayFlag == 'N')
								{
									tr_expert_jrnae_jojung_insert( pSTask, "09020104", "B", "X" );
								}
								else if( freq0002 <= 0  && dayFlag == 'Y' && freq0004 <= 0)
								{
									tr_expert_jrnae_jojung_insert( pSTask, "09020108", "B", "X" );
								}
								else
								{
									spc5Freq += (int)(pSTask.sItem.lMdcnExecFreq);
									specCnt +=  pSTask.sItem.lMdcnExecFreq ;
								}
							}
							else
							{
								spc5Freq += (int)(pSTask.sItem.lMdcnExecFreq);
							}
						}
					}
					else if( SpecCls != '1' && freq0003 <= 0)
					{
						tr_expert_jrnae_jojung_insert( pSTask, "09020105", "B", "X" );
					}
					else
					{
						if(genMedCnt == 'Y')
						{
							spc9Freq += (int)(pSTask.sItem.lMdcnExecFreq);
							specCnt +=  pSTask.sItem.lMdcnExecFreq ;
						}
					}
				}
				j++;
				if( j >= sPrmTaskArr.Length )
				{
					pSTask = new S_TASK();
				}
				else 
				{
					pSTask = sPrmTaskArr[j ];
				}
			}
			return 0;
		}

		int tr_expert_check_0902020002( S_TASK [] sPrmTaskArr )
		{
			return 0;
		}
	}
}
