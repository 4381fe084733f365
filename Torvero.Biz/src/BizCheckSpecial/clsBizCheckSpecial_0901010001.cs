/*
 * Does nothing when cBohoAge is 'Y'. Otherwise it always sorts the first nTaskCnt tasks with
 * SortCastSort and walks them in groups keyed by rule number, cSpecSeqNo, the first five
 * characters of cDivCd and cDivCd[7]. A task with a positive fDdMqtyExecFreq*lMdcnExecFreq gets
 * 09010101 through tr_expert_change_code when the per-cSpecSeqNo limit i is 0. Otherwise it adds
 * to the group total, and a total above i is reported for the group from k.
 */
using System;


namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{

		int tr_expert_check_0901010001( S_TASK [] sPrmTaskArr )
		{
			int i=0;
			char curDivFlag ='X';
			S_TASK sTask;
			int j=0,k=0;
			string  curKey="".PadRight(5), curKeyUseGrp="";
			int curtotMdcnExecFreq=0;
			SortCastSort sorter = new SortCastSort();

			if(cBohoAge == 'Y'){
				return 0; // 보훔은 체크 안함 
			}

			Array.Sort(sPrmTaskArr, 0, nTaskCnt, sorter);

			sTask = sPrmTaskArr[j];
			while(true)
			{
				if( TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, curKey, 5) != 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, curKeyUseGrp, 5) != 0 || sTask.sItem.cDivCd[7] != curDivFlag )

				{
					if(curtotMdcnExecFreq > i  )
					{
						tr_expert_jrnae_apit_rtn( sPrmTaskArr, k, curKey, curKeyUseGrp, "A", 0, "09010102", "B", "X" );
					}
					if( TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 )
					{
						break;
					}
					TrFuncs.StrNCpy(ref curKeyUseGrp, sTask.sItem.cDivCd, 5  );
					curDivFlag = sTask.sItem.cDivCd[7];
					curtotMdcnExecFreq = 0;
					k = j; 
					
					if( TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, curKey, 5) != 0 )
					{
						TrFuncs.StrNCpy(ref curKey, sTask.sItem.cSpecSeqNo, 5  );
						i = tr_expert_injung_uninjung_age_cnt( sTask, 8, "I");
					}
				}
				if(sTask.sItem.fDdMqtyExecFreq*sTask.sItem.lMdcnExecFreq > 0 )
				{
					if( i == 0 )
					{												
						tr_expert_change_code( sTask, 6, "0", "09010101", "B", "X" );
					}
					else if( i != EXIT_ERR )
					{
						curtotMdcnExecFreq += (int)sTask.sItem.lMdcnExecFreq;
					}
				}
				j++;
				if( j >= sPrmTaskArr.Length )
				{
					// Past the end, a default S_TASK is used so the boundary branch runs for the
					// last group. The loop relies on its cRuleNo not matching strRuleNum to reach
					// the break.
					sTask = new S_TASK();
				}
				else
				{
					sTask = sPrmTaskArr[j ];
				}
			}
			return 0;
		}
	}
}
