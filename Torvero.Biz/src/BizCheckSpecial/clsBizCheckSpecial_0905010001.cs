
/*
 * Groups tasks by rule number, cSpecSeqNo and the first five characters of cDivCd. Each task with
 * a positive fDdMqtyExecFreq*lMdcnExecFreq and an fDdMqtyExecFreq above 1 has that value cut to 1
 * and is passed on as 09050101. The group total then adds the integer part of fDdMqtyExecFreq
 * after the cut, and a group totalling more than 1 is reported as a whole under the same code at
 * its boundary.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		int tr_expert_check_0905010001( S_TASK [] sPrmTaskArr )
		{
			S_TASK pSTask;
			int i=0,k=0;
			string  curSpecSeqNo="".PadRight(5) ;
			string  curKeyUseGrp="";
			int curtot9MdcnExecFreq=0;

         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}
			k=i=0;
			pSTask = sPrmTaskArr[i];
			while(true)
			{
				if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cDivCd, curKeyUseGrp, 5) != 0 )
				{
		  
					if(curtot9MdcnExecFreq > 1 )
					{
						tr_expert_jrnae_apit_rtn( sPrmTaskArr, k, curSpecSeqNo , curKeyUseGrp , "A", 0 , "09050101", "B", "X" );
					}
		
					if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 )
					{
						break;
					}
		
					TrFuncs.StrNCpy(ref curSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5  );
					TrFuncs.StrNCpy(ref curKeyUseGrp, pSTask.sItem.cDivCd, 5  );
					curtot9MdcnExecFreq = 0;
					k = i; 
				}
		
		
				if(pSTask.sItem.fDdMqtyExecFreq*pSTask.sItem.lMdcnExecFreq > 0)
				{
					if( pSTask.sItem.fDdMqtyExecFreq > 1 )
					{
						pSTask.sItem.fDdMqtyExecFreq = 1;
						tr_expert_jrnae_jojung_insert( pSTask , "09050101" , "B", "X" ) ;
		
					}
					// The cast drops fractions, so 0.5 adds nothing; values of 3 and 1 become 1
					// and 1, giving a total of 2 > 1.
					curtot9MdcnExecFreq += (int)(pSTask.sItem.fDdMqtyExecFreq);
				}
				i++;
				if( i >= sPrmTaskArr.Length )
				{
					pSTask = new S_TASK();
				}
				else
				{
					pSTask = sPrmTaskArr[i ];
				}
			}
			return 0;
		}
	}
}
