
/*
 * Checks the tasks of one rule from the first array entry on, in runs of adjacent tasks that share
 * strRuleNum over ten characters and cSpecSeqNo over five. For each run it fetches five earlier
 * counts and the tr_Expert_ge_inoutday limit, sums lMdcnExecFreq over the run, then walks the same
 * tasks again. When any earlier count is positive, the sum plus each count is tested against the
 * limit. Otherwise, tasks that push a running total past the limit are cut back or zeroed.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		int tr_expert_check_0805030001(S_TASK[] sPrmTaskArr)
		{
			int offset=0;
			int inOutDays=0;
			double aTotalMdcnExecFreq=0; 
			double cTempMdcn=0;
			double freq0003=0;
			double freq0002=0;
			double freq0001=0; 		
			double freq0004=0,freq0005=0; 	
			char overFlag=' '; 
			string rule01,rule02,rule03,rule04,rule05,rule06,rule07,rule0001,rule0002,rule0003,rule0004,rule0005;
			S_TASK sTask; 
			int taskcnt=0;
			string cSpecSeqNo = "".PadRight(5);
			sTask = sPrmTaskArr[taskcnt]; 
			// All codes share the stem MidX(cRuleNo, 1, 6) of the first task: rule0001 to rule0005
			// drive the lookups, and rule01 to rule07 are the codes passed on.
			rule01 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+CONST_STR_PREC_01;
			rule02 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"02";
			rule03 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"03";
			rule04 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"04";
			rule05 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"05";
			rule06 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"06";
			rule07 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"07";
			rule0001 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"0001";
			rule0002 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"0002";
			rule0003 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"0003";
			rule0004 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"0004";
			rule0005 = TrFuncs.MidX(sTask.cRuleNo, 1,6)+"0005";
         	if (cIsSort == 'Y')
         	{
             	tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt,1); 			// 기본 
         	}
			taskcnt = 0;
			sTask = sPrmTaskArr[taskcnt]; 
			do
			{
				offset=0; 
				overFlag='N'; 	
				freq0003= freq0002= freq0001= cTempMdcn= aTotalMdcnExecFreq =0; 
				TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo,5); 
				freq0001 = tr_expert_sunhaeng_exists(sTask, rule0001, "X", "T");
				freq0002 = tr_expert_sunhaeng_exists(sTask, rule0002, "X", "T");
				freq0003 = tr_expert_sunhaeng_exists(sTask, rule0003, "X", "T");
				freq0004 = tr_expert_sunhaeng_exists(sTask, rule0004, "X", "T");
				freq0005 = tr_expert_sunhaeng_exists(sTask, rule0005, "X", "T");
				inOutDays= tr_Expert_ge_inoutday( cSpecSeqNo ); 
				// This pass only sums and leaves taskcnt alone, so the loop below revisits the
				// same tasks. Being a do-while, it always adds the run's first task.
				do
				{
					aTotalMdcnExecFreq += sPrmTaskArr[taskcnt+offset].sItem.lMdcnExecFreq; 
					offset++; 
				} 
				while((taskcnt+offset) < sPrmTaskArr.Length && TrFuncs.StrNCmp(strRuleNum, sPrmTaskArr[taskcnt+offset].cRuleNo, 10 ) == 0 && TrFuncs.StrNCmp(cSpecSeqNo, sPrmTaskArr[taskcnt+offset].sItem.cSpecSeqNo, 5) == 0) ; 
				do
				{
					if (freq0001+freq0002+freq0003+freq0004+freq0005 > 0)	
					{
						// Each count is tested on its own, so one task can get up to five codes: a
						// total of 5, freq0001 of 3 and a limit of 7 give 8 > 7 and rule03.
						if( aTotalMdcnExecFreq + freq0001 > inOutDays)
							tr_expert_jrnae_jojung_insert( sTask, rule03, "B", "X" ); 	
						if( aTotalMdcnExecFreq + freq0002 > inOutDays)
							tr_expert_jrnae_jojung_insert( sTask, rule04, "B", "X" ); 
						if( aTotalMdcnExecFreq + freq0003 > inOutDays)
							tr_expert_jrnae_jojung_insert( sTask, rule05, "B", "X" ); 
						if( aTotalMdcnExecFreq + freq0004 > inOutDays)
							tr_expert_jrnae_jojung_insert( sTask, rule06, "B", "X" ); 
						if( aTotalMdcnExecFreq + freq0005 > inOutDays)
							tr_expert_jrnae_jojung_insert( sTask, rule07, "B", "X" ); 
						if(sTask.sItem.fDdMqtyExecFreq >	1)
							tr_expert_jrnae_jojung_insert( sTask, rule02, "B", "X" ); 		
					}
					else
					{
						if(sTask.sItem.fDdMqtyExecFreq >	1)
							tr_expert_jrnae_jojung_insert( sTask, rule02, "B", "X" ); 		
						// Worked case with limit 10 and tasks of lMdcnExecFreq 6, 6 and 3, each
						// with fDdMqtyExecFreq 1: the first leaves cTempMdcn at 6; the second
						// reaches 12 and is cut to 6*1-2 = 4 under rule01; the third finds
						// overFlag 'Y' and is zeroed. Landing exactly on 10 sets overFlag without
						// changing that task.
						if(aTotalMdcnExecFreq > inOutDays)
						{						
							cTempMdcn += sTask.sItem.lMdcnExecFreq; 
							if(overFlag == 'Y')
							{
								sTask.sItem.fDdMqtyExecFreq= 0; 	
								sTask.sItem.lMdcnExecFreq = 0;	
								tr_expert_jrnae_jojung_insert( sTask, rule01, "B", "N"); 		
							}
							else if(cTempMdcn == inOutDays)
								overFlag = 'Y'; 
							else if(cTempMdcn > inOutDays)
							{
								overFlag = 'Y'; 
								sTask.sItem.lMdcnExecFreq= (long)(sTask.sItem.lMdcnExecFreq*sTask.sItem.fDdMqtyExecFreq - (cTempMdcn-inOutDays));	
								sTask.sItem.fDdMqtyExecFreq= 1; 	
								tr_expert_jrnae_jojung_insert( sTask, rule01, "B", "N" ); 
							}
						}
					}
					taskcnt++; 
					if(taskcnt >= sPrmTaskArr.Length) 
						break; 
					sTask = sPrmTaskArr[taskcnt]; 
				} 
				while(TrFuncs.StrNCmp(strRuleNum, sTask.cRuleNo, 10 ) == 0 && TrFuncs.StrNCmp(cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5) == 0) ; 
			} 
			while(taskcnt < sPrmTaskArr.Length && TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10 ) == 0) ; 
			return 0;
		}
	}
}
