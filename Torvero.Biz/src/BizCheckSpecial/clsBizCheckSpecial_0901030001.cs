
/*
 * Follows the same grouping and flow as the 0901020001 check, calling
 * tr_expert_injung_uninjung_age_cnt with (…, 6, "R"). A zero limit sends each counted task to
 * tr_expert_change_code with 5, "5" and 09010301. A group total above a nonzero limit sends the
 * group from k to tr_expert_jrnae_apit_rtn under 09010301. Tasks seen while i is EXIT_ERR are not
 * counted.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{

		int tr_expert_check_0901030001( S_TASK [] sPrmTaskArr )
		{
			// i starts at EXIT_ERR here rather than 0 and keeps that value until the first
			// cSpecSeqNo lookup.
			int i=EXIT_ERR;
			S_TASK pSTask;
			int j=0,k=0;
			string curKey="".PadRight(5),curKeyUseGrp="";
			int curtotMdcnExecFreq=0;

			if(cBohoAge == 'Y'){
				return 0; // 보훔은 체크 안함 
			}

         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}	
			k=j=0;
			pSTask = sPrmTaskArr[j];
			while(true)
			{
				if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curKey, 5) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cDivCd, curKeyUseGrp, 5) != 0 )
				{
					if(curtotMdcnExecFreq > i )
					{
						tr_expert_jrnae_apit_rtn( sPrmTaskArr, k, curKey, curKeyUseGrp, "A", 0, "09010301", "B", "X" );
					}
		
					if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 )
					{
						break;
					}
		
					TrFuncs.StrNCpy(ref curKeyUseGrp, pSTask.sItem.cDivCd, 5  );
					curtotMdcnExecFreq = 0;
					k = j; 
					if( TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curKey, 5) != 0 )
					{
						TrFuncs.StrNCpy(ref curKey, pSTask.sItem.cSpecSeqNo, 5  );
						i = tr_expert_injung_uninjung_age_cnt( pSTask, 6, "R");
					}
				}
		
				if(pSTask.sItem.fDdMqtyExecFreq*pSTask.sItem.lMdcnExecFreq > 0)
				{
					// Worked case: i of 2 and three counted tasks of lMdcnExecFreq 1 give 3 > 2,
					// so the group is reported when its boundary is reached.
					if(i==0) 	
					{
						tr_expert_change_code( pSTask, 5, "5", "09010301", "B", "X" );
					} 
					else if( i != EXIT_ERR)
					{
						curtotMdcnExecFreq += (int)pSTask.sItem.lMdcnExecFreq;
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
