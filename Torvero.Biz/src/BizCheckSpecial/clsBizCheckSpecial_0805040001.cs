/*
 * Checks every task while its rule number matches strRuleNum, doing one lookup per run of adjacent
 * tasks with the same cSpecSeqNo. The lookup counts items for "03" through
 * tr_expert_existkwamok_kwamokcnt. When that count is zero it tries a JT001 fetch with "PSYC",
 * then a JT002 list. Each task of a run that has a zero count and nothing found is passed on under
 * a code built from its own cRuleNo.
 */
using System;


namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		int tr_expert_check_0805040001(S_TASK[] sPrmTaskArr)
		{
			char found='N';
			S_TASK sTask; 
			int taskcnt = 0;
			int taskcnt_ent = 0;
			string cTempCurJubsu = "03" ;
			string cTempCurJubsu2 = "PSYC" ;		
			string cTempSpecSeqNo = "".PadRight(5) ;		
			string cTempJubsuCls="";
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
					taskcnt_ent = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, taskcnt, cTempCurJubsu,"X","A");
					if (taskcnt_ent == 0)
					{
 		             	found  = tr_expert_special_fetch( sTask, 'I',  "JT001", cTempCurJubsu2, false) ;
						if(found != 'Y')
						{
							if(tr_expert_special_fetch( sTask, "JT002", 'L', ref cTempJubsuCls) =='Y')
							{
								// The JT002 result is split on '/': for "01/03/" the pieces are
								// "01", "03" and an empty one, which is skipped, and "03" sets
								// found.
								foreach (string tempItem in cTempJubsuCls.Split("/".ToCharArray()))
								{
									if(tempItem.Trim()==""){continue;}
									if(tempItem.Trim()==cTempCurJubsu)
									{
										found='Y';
										break;
									}
								}
							}
						}
					}
				}
				if(taskcnt_ent == 0 && found != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask  , TrFuncs.MidX(sTask.cRuleNo, 1, 6)+TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2) , "B", "X") ;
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
