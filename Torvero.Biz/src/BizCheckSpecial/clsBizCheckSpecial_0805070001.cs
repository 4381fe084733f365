
/*
 * Walks tasks while their cRuleNo equals the first task's, grouping adjacent tasks by rule number
 * and cSpecSeqNo. Each new group appends its cSpecSeqNo to tempArr, so the list grows across
 * groups, and then asks tr_expert_week_chk for a day limit. Tasks are passed on once the group's
 * running lMdcnExecFreq total exceeds that limit.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		int tr_expert_check_0805070001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTask; 
			int i=0; 
			double totMdcnFreq=0; 
			int t=0; 
			int days = 0; 
			int[] modArr; 
			int[] dayArr; 
			string[] tempArr; 
			string diagDate = string.Empty ;	
			string patJuminNo = string.Empty ;	
			string tempSpecSeqNo = "".PadRight(5) ;
			string tempRuleNo = "".PadRight(10) ;
         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); 			// 기본 
         	}
			t=i=0; 

			sTask = sPrmTaskArr[i]; 
			// tempArr has a slot for every task, so every group fits; t indexes the next free slot.
			modArr = new int[31]; 
			dayArr = new int[31]; 
			tempArr = new string[System.Math.Max(31, sPrmTaskArr.Length)]; 
			for(int k=0;k<31;k++)
			{
				modArr[k]=0;
				dayArr[k]=0;
				tempArr[k]="";
			}
			for(int k=0;k<nSujinCnt;k++)						//수진내역
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,s_Mynae[k].cSpecSeqNo,5)==0)
				{	
					TrFuncs.StrNCpy(ref diagDate, s_Mynae[k].cDiagFrDt, 8);
					TrFuncs.StrNCpy(ref patJuminNo , s_Mynae[k].cPatJuminNo ,13);
					break; 
				}
			}			
			do
			{
				if (TrFuncs.StrNCmp(sTask.cRuleNo, tempRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, tempSpecSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref tempSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);					 
					TrFuncs.StrNCpy(ref tempRuleNo, sTask.cRuleNo, 10);
					TrFuncs.StrNCpy(ref tempArr[t++], tempSpecSeqNo,5); 
					if(tempRuleNo=="0805070001")
					{
						// dayArr[0] carries how many entries tempArr now holds (3 at the third
						// group), and dayArr[1] is 3 for rule 0805070001 and 1 for any other rule.
						dayArr[0] = t; 
						dayArr[1] = 3; 						
					}
					else
					{
						dayArr[0] = t; 
						dayArr[1] = 1; 
					}
					totMdcnFreq = 0; 
					days = tr_expert_week_chk( tempArr, dayArr ); 
				}
				totMdcnFreq += sTask.sItem.lMdcnExecFreq; 
				if(totMdcnFreq > days)
				{
					// The code keeps the last two characters of the rule number after the fixed
					// 080507 stem.
					tr_expert_jrnae_jojung_insert( sTask, "080507"+TrFuncs.RMidX(tempRuleNo, 1, 2) , "B", "X" );
				}
	
				i++; 
				if(i >= sPrmTaskArr.Length)
					break; 
				sTask = sPrmTaskArr[i]; 
			}while(TrFuncs.StrNCmp(sTask.cRuleNo, tempRuleNo, 10) == 0); 
			return 0;
		}
	}
}
