
/*
 * Groups tasks by rule number, cSpecSeqNo and the first five characters of cDivCd, after the
 * optional sort, unless cBohoAge is 'Y'. The limit i from tr_expert_injung_uninjung_age_cnt(…, 1,
 * "R") is refreshed only when cSpecSeqNo changes, so groups differing only in cDivCd share it.
 * With i at 0, each counted task gets 09010201. Otherwise, a group whose lMdcnExecFreq total
 * exceeds i gets 09010202, both as a message and through tr_expert_jrnae_apit_rtn.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{

		int tr_expert_check_0901020001( S_TASK [] sPrmTaskArr )
		{
			int i=0;
			S_TASK pSTask;
			int j=0,k=0;
			string curKey="".PadRight(5),curKeyUseGrp="";
			int curtotMdcnExecFreq=0;

			if(cBohoAge == 'Y'){
				return 0; // 보훔은 체크 안함 
			}

         	if (cIsSort == 'Y') {
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}
			k=j=0;
			pSTask = sPrmTaskArr[j];

			while(true)
			{
				if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curKey, 5) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cDivCd, curKeyUseGrp, 5) != 0 )
				{
					// On the first pass the total and i are both 0, so nothing is reported for the
					// empty group that precedes the first task.
					if(curtotMdcnExecFreq > i )
					{
						tr_expert_jrnae_msg_all( sPrmTaskArr, k, curKey, curKeyUseGrp, "09010202", "X", '1' );
						tr_expert_jrnae_apit_rtn( sPrmTaskArr, k, curKey, curKeyUseGrp, "A", 0, "09010202", "B", "X" );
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
						i = tr_expert_injung_uninjung_age_cnt( pSTask, 1, "R");
					}
				}
		
				if(pSTask.sItem.fDdMqtyExecFreq*pSTask.sItem.lMdcnExecFreq > 0) {
					if(i==0 )
					{
						tr_expert_jrnae_jojung_insert( pSTask, "09010201", "B", "X" );
					} 
					else if( i != EXIT_ERR) {
						curtotMdcnExecFreq += (int)pSTask.sItem.lMdcnExecFreq;
					}
				}
				j++;
				if( j >= sPrmTaskArr.Length ) {
					pSTask = new S_TASK();
				}
				else {
					pSTask = sPrmTaskArr[j ];
				}				
			}
			return 0;
		}
	}
}
