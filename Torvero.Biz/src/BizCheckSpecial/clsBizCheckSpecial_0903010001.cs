
/*
 * Groups tasks by rule number, cSpecSeqNo and the first five characters of cDivCd. Once per
 * cSpecSeqNo it fetches sangExists and ySpc through tr_expert_sang_exists_check for rules
 * 0903010001 and 0903010002. Which flag decides a task depends on whether the tail of strRuleNum
 * matches CONST_STR_PREC_01: an 'N' in the deciding flag passes the task on at once, with the code
 * chosen by the other flag. Otherwise the task is counted, with a 09030101 message when
 * fDdMqtyExecFreq exceeds 1.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{

		int tr_expert_check_0903010001( S_TASK [] sPrmTaskArr )
		{
			char sangExists, ySpc;
			S_TASK pSTask;
			int j=0,k=0;
			string  curSpecSeqNo ="".PadRight(5), curKeyUseGrp="";
			int curtot9MdcnExecFreq=0;

			sangExists =' ';
			ySpc=' ';

         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}
			k=j=0;
			pSTask = sPrmTaskArr[j];

			while(true)
			{
				if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cDivCd, curKeyUseGrp, 5) != 0 )
				{
					// Worked case: two counted tasks of lMdcnExecFreq 1 reach 2 > 1, so every task
					// of the group gets the 09030102 message.
					if(curtot9MdcnExecFreq > 1 )
					{
						tr_expert_jrnae_msg_all( sPrmTaskArr, k, curSpecSeqNo , curKeyUseGrp, "09030102", "X", '1' );
					}
		
					if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 )
					{
						break;
					}
		
					TrFuncs.StrNCpy(ref curKeyUseGrp, pSTask.sItem.cDivCd, 5  );
					curtot9MdcnExecFreq = 0;
					k = j; 
					if( TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curSpecSeqNo, 5) != 0 )
					{
						TrFuncs.StrNCpy(ref curSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5  );
						sangExists = tr_expert_sang_exists_check( pSTask, "0903010001", "I", "X");
						ySpc =tr_expert_sang_exists_check( pSTask, "0903010002", "I" , "X");		
					}
				}
		
		
				if(pSTask.sItem.fDdMqtyExecFreq*pSTask.sItem.lMdcnExecFreq > 0)
				{
					// The value from MidX(strRuleNum, 9) is compared with CONST_STR_PREC_01 on two
					// characters only.
					if( TrFuncs.StrNCmp(TrFuncs.MidX(strRuleNum, 9), CONST_STR_PREC_01, 2) == 0  )
					{
						if( sangExists == 'N')
						{								
							// Worked case: sangExists 'N' with ySpc 'N' gives 09030102, and with
							// ySpc 'Y' gives 09030101.
							tr_expert_jrnae_jojung_insert( pSTask, ySpc=='N'?"09030102":"09030101", "B", "X" );
						} 
						else {
							if(pSTask.sItem.fDdMqtyExecFreq > 1) {
								tr_expert_jrnae_msg( pSTask , "09030101" , "X" , '1');
							}
							curtot9MdcnExecFreq += (int)(pSTask.sItem.lMdcnExecFreq);
						}
					} 
					else if( ySpc=='N')
					{
						tr_expert_jrnae_jojung_insert( pSTask, sangExists=='N'?"09030104":"09030103", "B", "X" ); 
					}
					else 
					{							 
						if(pSTask.sItem.fDdMqtyExecFreq > 1) {
							tr_expert_jrnae_msg( pSTask , "09030101" , "X" , '1');
						}
						curtot9MdcnExecFreq += (int)(pSTask.sItem.lMdcnExecFreq);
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
	}
}
