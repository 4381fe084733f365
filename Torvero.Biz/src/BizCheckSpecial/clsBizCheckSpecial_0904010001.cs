
/*
 * Groups tasks by rule number and cSpecSeqNo only. When sangExists, fetched at the group start for
 * rule 0904010001, is not 'Y', every task of the group gets a 09040101 message, whatever its
 * amounts. Tasks with a positive fDdMqtyExecFreq*lMdcnExecFreq add lMdcnExecFreq to the group
 * total. The limit and the earlier count are fetched only at the boundary and only for a nonzero
 * total, using the group's first task kept in tempSTask.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{

		int tr_expert_check_0904010001( S_TASK [] sPrmTaskArr )
		{
			char sangExists='X';
			int i=0,m=0;
			double prevFreq=0;
			S_TASK tempSTask;
			S_TASK pSTask;
			int j=0;
			string  curSpecSeqNo="".PadRight(5); ;
			int curtot9MdcnExecFreq=0;
         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}
			tempSTask = sPrmTaskArr[m];
			pSTask = sPrmTaskArr[j];
			while(true)
			{
				if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, curSpecSeqNo, 5) != 0 )
				{
					if(curtot9MdcnExecFreq != 0)
					{
						i = tr_Expert_ge_inoutday( curSpecSeqNo );
						prevFreq = tr_expert_sunhaeng_exists( tempSTask , "0904010001" , "X" , "T");
						// Worked case: a limit of 5, an earlier count of 2 and a total of 4 give 6
						// > 5, reported as 09040102; with no earlier count the code would be
						// 09040103.
						if(curtot9MdcnExecFreq+prevFreq > i)
						{
							tr_expert_jrnae_msg_all( sPrmTaskArr, m, curSpecSeqNo , "ALL", prevFreq!=0?"09040102":"09040103", "X", '1' );
						}
					}
					if( TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0 )
					{
						break;
					}
		
					sangExists = tr_expert_sang_exists_check( pSTask , "0904010001" , "I", "X");
		
					TrFuncs.StrNCpy(ref curSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5  );
					curtot9MdcnExecFreq = 0;
					tempSTask = pSTask;
					m = j; 
				}
		
				if( sangExists!='Y')
				{
					tr_expert_jrnae_msg( pSTask, "09040101", "X" , '1');
				}
				if( pSTask.sItem.fDdMqtyExecFreq * pSTask.sItem.lMdcnExecFreq > 0 )
				{
					curtot9MdcnExecFreq += (int)pSTask.sItem.lMdcnExecFreq;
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
