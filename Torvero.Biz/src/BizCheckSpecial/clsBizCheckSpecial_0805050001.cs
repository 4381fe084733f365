
/*
 * Per run of adjacent tasks with the same cSpecSeqNo, fetches an earlier count for rule 0805050001
 * and the tr_Expert_ge_inoutday limit, then keeps two running totals over the run. A task is
 * passed on as 08050501 once the running sum of fDdMqtyExecFreq*lMdcnExecFreq passes 20. Otherwise
 * it is passed on as 08050502 when the earlier count is positive and, added to the running
 * lMdcnExecFreq sum, exceeds the limit.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		int tr_expert_check_0805050001(S_TASK[] sPrmTaskArr)
		{
			int downusagecnt = 0;
			double totMdcnExecFreq = 0;
			long   tmpMdcnExecFreq=0;
			double tempMdcnExecFreq=0;
			S_TASK sTask; 
			int taskcnt = 0;
			string cTempSpecSeqNo = "".PadRight(5);
         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}
			taskcnt = 0;
			sTask = sPrmTaskArr[taskcnt]; 
			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTempSpecSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref cTempSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					totMdcnExecFreq = tr_expert_sunhaeng_exists( sTask,  "0805050001", "X", "T" ); 
					tempMdcnExecFreq = 0;
					tmpMdcnExecFreq = 0;
					downusagecnt = tr_Expert_ge_inoutday( sTask.sItem.cSpecSeqNo); 
				}
				tmpMdcnExecFreq += sTask.sItem.lMdcnExecFreq;
				tempMdcnExecFreq += sTask.sItem.fDdMqtyExecFreq*sTask.sItem.lMdcnExecFreq;
				// Totals are cumulative, so once one task crosses, every later task of the run is
				// flagged too: products of 12 then 10 reach 22 > 20 at the second task.
				if(tempMdcnExecFreq > 20)
				{
					tr_expert_jrnae_jojung_insert( sTask, "08050501", "B", "X" );
				}
				else if(totMdcnExecFreq > 0 && totMdcnExecFreq + tmpMdcnExecFreq > downusagecnt)
				{
					tr_expert_jrnae_jojung_insert( sTask, "08050502", "B", "X" );
				}
				taskcnt++;
				if(taskcnt >= sPrmTaskArr.Length)
					break;
				sTask = sPrmTaskArr[taskcnt]; 
			}
			while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum,  10) == 0) ;
			return 0;
		}
	}
}
