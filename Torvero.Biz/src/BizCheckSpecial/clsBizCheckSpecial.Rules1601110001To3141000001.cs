/*
 * Checks a run of prescription tasks against individual rules, one private method per rule. Each
 * method walks sPrmTaskArr from index 0 after an optional sort chosen by cIsSort, and stops at the
 * array end or at a task whose rule number no longer matches strRuleNum over CONST_LEN_RULE
 * characters. Most methods group tasks by the five-character cSpecSeqNo, run their lookups
 * (tr_expert_sang_exists_check, tr_expert_sunhaeng_exists, tr_expert_special_fetch) once per
 * group, and keep the results in locals for every task of that group. A task may then be reported
 * through tr_expert_jrnae_msg or tr_expert_jrnae_jojung_insert under a code made from the first
 * six characters of its rule number plus a suffix. The two 1801 rules instead group rows by spec
 * number and prescription grant number, scanning from the current task to the array end, and
 * get_high_chongtu serves one of them. Every check method returns OK, and an empty sPrmTaskArr
 * throws on the first index.
 */
using System;
using BizLoadBase;
using TankDTS;
using System.Collections;
using System.Collections.Specialized;

namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// For each spec group this looks up the I-type check on suffix 0001, the B-type check on
		/// suffix 0002 and the sunhaeng value on suffix 0002. For a task with no I-type hit, a
		/// B-type YES raises rule 02 and anything else raises rule 01. Separately, a positive
		/// sunhaeng value inserts rule 05, so one task can get both results; both need bNewDivCd.
		/// </summary>
		private int tr_expert_check_1601110001(
			S_TASK[] sPrmTaskArr)
		{
			char cRtnSang = NO;
			char cRtnBohun = NO;
			double dRtndosu = 0;
			
			S_TASK sTask;
			S_TASK sOldTask;
			int nTaskIndex = 0;			
			int nOldTaskIndex = 0;

			// Starts as five spaces, so the first task with a non-blank spec number opens a group.
			string strPreSpecNo = "".PadRight(5);
			// Holds the cDivCd of every group-opening task across all groups of this call. It is
			// never cleared, and a code is added again even when it is already present.
			System.Collections.ArrayList arlDivCode = new ArrayList();
			// False only for a task that opens a group whose cDivCd matched the opening task of an
			// earlier group. It is reset to true after every task, so the remaining tasks of that
			// group are not held back by it.
			bool bNewDivCd = true;

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];
			
			// The codes come from the first six characters of the index-0 task's rule number, read
			// before the sort. For example, a rule number 1601110001 gives 16011102 for
			// strRuleNum02 and 1601110001 for strRuleNumSang01.
			string strRuleNum01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01;
			string strRuleNum02 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "02";
			string strRuleNum05 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "05";
			string strRuleNumSang01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";
			string strRuleNumBohun01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002";
			string strRuleNumdosu01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002";

			// The sort receives the array and nTaskCnt by reference and may reorder them, so the
			// walk restarts from index 0 below.
			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			// The do-while handles index 0 without testing its rule number; only later tasks must
			// match strRuleNum to continue.
			do
			{
				// Lookups run only when the spec number changes. Their results stay in cRtnSang,
				// cRtnBohun and dRtndosu for the later tasks of the same group.
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sTask.sItem.cSpecSeqNo,5);
					
					foreach(string str1 in arlDivCode)
					{
						if(str1==sTask.sItem.cDivCd)
							bNewDivCd = false;
					}
					
					arlDivCode.Add(sTask.sItem.cDivCd);

					cRtnSang = this.tr_expert_sang_exists_check(sTask,
						strRuleNumSang01,
						"I",
						"X");

					cRtnBohun = this.tr_expert_sang_exists_check(sTask, 
						strRuleNumBohun01,
						"B",
						"X");

					dRtndosu = this.tr_expert_sunhaeng_exists(sTask,
						strRuleNumdosu01,
						"X",
						"Y");
				}

				// With no I-type hit, the B-type result picks the message: YES gives rule 02,
				// anything else gives rule 01.
				if(cRtnSang!=YES)
				{
					if(bNewDivCd)
					{
						if(cRtnBohun==YES)
						{
							this.tr_expert_jrnae_msg(sTask, strRuleNum02,"N", '1');
						}
						else
						{
							this.tr_expert_jrnae_msg(sTask, strRuleNum01,"N", '1');
						}
					}
				}
				
				// This test is independent of the branch above, so one task can get both a message
				// and a rule 05 insert.
				if(dRtndosu>0)
				{
					if(bNewDivCd)
					{
						this.tr_expert_jrnae_jojung_insert(sTask, 
							strRuleNum05,
							"B",
							"X");
					}
				}
				// Reset before moving on, so only a group-opening task can be held back by a
				// repeated division code.
				bNewDivCd = true;
				// Stops at the array end before indexing past it.
				if(++nTaskIndex >= sPrmTaskArr.Length) 
					break;
				
				sTask = sPrmTaskArr[nTaskIndex];
			} while(TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

			return OK;
		}

		/// <summary>
		/// Uses the same grouping as tr_expert_check_1601110001, but both lookups use suffix 0001
		/// and there is one outcome. Rule 03 is raised when the group has no I-type hit and its
		/// sunhaeng value is exactly zero.
		/// </summary>
		private int tr_expert_check_1601120001(
			S_TASK[] sPrmTaskArr)
		{
			char cRtnSang = NO;
			double dRtndosu = 0;
			
			S_TASK sTask;
			S_TASK sOldTask;
			int nTaskIndex = 0;			
			int nOldTaskIndex = 0;

			string strPreSpecNo = "".PadRight(5);
			System.Collections.ArrayList arlDivCode = new ArrayList();
			bool bNewDivCd = true;

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];
			
			string strRuleNum01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01;
			string strRuleNum02 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "02";
			string strRuleNum03 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "03";
			string strRuleNumSang01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";
			string strRuleNumBohun01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";

			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sTask.sItem.cSpecSeqNo,5);
					
					foreach(string str1 in arlDivCode)
					{
						if(str1==sTask.sItem.cDivCd)
							bNewDivCd = false;
					}

					arlDivCode.Add(sTask.sItem.cDivCd);
					
					cRtnSang = this.tr_expert_sang_exists_check(sTask,
						strRuleNumSang01,
						"I",
						"X");
					
					// Passes strRuleNumSang01, the same code the I-type check above uses.
					dRtndosu = this.tr_expert_sunhaeng_exists(sTask,
						strRuleNumSang01,
						"X",
						"Y");
				}

				// For example, cRtnSang NO with dRtndosu 0 raises 03 for a task with bNewDivCd
				// true; dRtndosu 1.5 raises nothing.
				if(cRtnSang!=YES)
				{
					if(dRtndosu==0)
					{
						if(bNewDivCd )
							this.tr_expert_jrnae_msg(sTask, strRuleNum03,"N", '1');
					}
				}

				bNewDivCd = true;
				if(++nTaskIndex >= sPrmTaskArr.Length) 
					break;
				
				sTask = sPrmTaskArr[nTaskIndex];
			} while(TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

			return OK;
		}

		/// <summary>
		/// Both the I-type and B-type checks use suffix 0001 here. A task with no I-type hit, a
		/// zero sunhaeng value and bNewDivCd true gets rule 03; failing that, a B-type hit gives
		/// rule 04.
		/// </summary>
		private int tr_expert_check_1601140001(
			S_TASK[] sPrmTaskArr)
		{
			char cRtnSang = NO;
			char cRtnBohun = NO;
			double dRtndosu = 0;
			
			S_TASK sTask;
			S_TASK sOldTask;
			int nTaskIndex = 0;			
			int nOldTaskIndex = 0;

			string strPreSpecNo = "".PadRight(5);
			System.Collections.ArrayList arlDivCode = new ArrayList();
			bool bNewDivCd = true;

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			string strRuleNum01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01;
			string strRuleNum04 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "04";
			string strRuleNum03 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "03";
			string strRuleNumSang01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";
			string strRuleNumBohun01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002";
			string strRuleNumdosu01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";

			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sTask.sItem.cSpecSeqNo,5);
					
					foreach(string str1 in arlDivCode)
					{
						if(str1==sTask.sItem.cDivCd)
							bNewDivCd = false;
					}
					
					arlDivCode.Add(sTask.sItem.cDivCd);

					cRtnSang = this.tr_expert_sang_exists_check(sTask,
						strRuleNumSang01,
						"I",
						"X");

					cRtnBohun = this.tr_expert_sang_exists_check(sTask, 
						strRuleNumSang01,
						"B",
						"X");

					dRtndosu = this.tr_expert_sunhaeng_exists(sTask,
						strRuleNumdosu01,
						"X",
						"Y");
				}

				// If this fails only because bNewDivCd is false, the else branch also needs
				// bNewDivCd, so nothing is raised. A group with no I-type hit but a positive
				// sunhaeng value can still reach rule 04 through its B-type hit.
				if(cRtnSang!=YES && dRtndosu==0 && bNewDivCd != false )
				{
					this.tr_expert_jrnae_msg(sTask,
                        strRuleNum03,
                        "N", '1');
				}
				else if(cRtnBohun==YES)
				{
					if(bNewDivCd)
					{
						this.tr_expert_jrnae_msg(sTask,
							strRuleNum04,
							"N", '1');
					}
				}
				bNewDivCd = true;
				if(++nTaskIndex >= sPrmTaskArr.Length) 
					break;
				
				sTask = sPrmTaskArr[nTaskIndex];
			} while(TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

			return OK;
		}

		/// <summary>
		/// Makes a three-way choice per task, all through tr_expert_jrnae_jojung_insert. Rule 03
		/// covers no I-type hit with a zero sunhaeng value on suffix 0001; otherwise a B-type hit
		/// gives rule 02; otherwise a positive sunhaeng value on suffix 0002 gives rule 05. Only
		/// the first matching branch fires.
		/// </summary>
		private int tr_expert_check_1601150001(
			S_TASK[] sPrmTaskArr)
		{
			char cRtnSang = NO;
			char cRtnBohun = NO;
			double dRtndosu1 = 0;
			double dRtndosu2 = 0;
			
			S_TASK sTask;
			S_TASK sOldTask;
			int nTaskIndex = 0;			
			int nOldTaskIndex = 0;

			string strPreSpecNo = "".PadRight(5);
			System.Collections.ArrayList arlDivCode = new ArrayList();
			bool bNewDivCd = true;

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			string strRuleNum01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01;
			string strRuleNum02 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "02";
			string strRuleNum03 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "03";
			string strRuleNum05 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "05";
			string strRuleNumSang01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";
			string strRuleNumBohun01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002";
			string strRuleNumdosu01 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";
			string strRuleNumdosu02 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002";

			if(cIsSort=='Y')this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nOldTaskIndex = nTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sTask.sItem.cSpecSeqNo,5);
					
					foreach(string str1 in arlDivCode)
					{
						if(str1==sTask.sItem.cDivCd)
							bNewDivCd = false;
					}
					
					arlDivCode.Add(sTask.sItem.cDivCd);

					cRtnSang = this.tr_expert_sang_exists_check(sTask,
						strRuleNumSang01,
						"I",
						"X");

					cRtnBohun = this.tr_expert_sang_exists_check(sTask, 
						strRuleNumSang01,
						"B",
						"X");

					dRtndosu1 = this.tr_expert_sunhaeng_exists(sTask,
						strRuleNumdosu01,
						"X",
						"Y");

					dRtndosu2 = this.tr_expert_sunhaeng_exists(sTask,
						strRuleNumdosu02,
						"X",
						"Y");
				}

				// For example, cRtnSang NO, dRtndosu1 0 and cRtnBohun YES give only rule 03. With
				// dRtndosu1 at 2, the same task gives rule 02 instead.
				if(cRtnSang!=YES && dRtndosu1==0 &&bNewDivCd !=false)
				{
					this.tr_expert_jrnae_jojung_insert(sTask,
						strRuleNum03,
						"B",
						"X");
				}
				else if(cRtnBohun==YES && bNewDivCd !=false)
				{
					this.tr_expert_jrnae_jojung_insert(sTask,
						strRuleNum02,
						"B",
						"X");
				}
				else if(dRtndosu2>0)
				{
					if(bNewDivCd)
					{
						this.tr_expert_jrnae_jojung_insert(sTask, 
							strRuleNum05,
							"B",
							"X");
					}
				}
				bNewDivCd = true;
				if(++nTaskIndex >= sPrmTaskArr.Length) 
					break;
				
				sTask = sPrmTaskArr[nTaskIndex];
			} while(TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

			return OK;
		}

		/// <summary>
		/// Scans every task of sPrmTaskArr, not just those of the current rule, comparing each with
		/// sPrmTask. It returns lMax, which starts at sPrmTask's own lMdcnExecFreq.
		/// </summary>
		private long get_high_chongtu(
			S_TASK[] sPrmTaskArr, 
			S_TASK sPrmTask,
			char cGubun)
		{
			int j = 0;
			long lMax = 0;
			S_TASK sRealTask = sPrmTaskArr[j];

			lMax = sPrmTask.sItem.lMdcnExecFreq;

			while(true)
			{
				// Only cGubun '1' is handled; any other value leaves lMax at its starting value.
				switch(cGubun)
				{
					//일수까지 다 따져서 서로 다른 약인 경우 
					case '1':
						// A match needs an equal spec number (5 characters), main component code
						// (9), efficacy division number (3) and division code (9).
						if(TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, sRealTask.sItem.cSpecSeqNo,5)==0 
							&& TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd, sRealTask.sItem.cMainCompnCd,9)==0
							&& TrFuncs.StrNCmp(sPrmTask.sItem.cMedcEftDivNo, sRealTask.sItem.cMedcEftDivNo,3)==0
							&& TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, sRealTask.sItem.cDivCd,9)==0
							&& lMax < sPrmTask.sItem.lMdcnExecFreq)
						{
							lMax = sPrmTask.sItem.lMdcnExecFreq;
						}
					break;
				}
				if (++j >= sPrmTaskArr.Length) 
					break;

				sRealTask = sPrmTaskArr[j];
			}

			return lMax;
		}

		//항생제 adsmodel_sg진료오류3_1_v1.2_(20121219).asm 참조
		private int tr_expert_check_1801020001(
			S_TASK[] sPrmTaskArr)
		{
			S_TASK sTask;
			S_TASK sOldTask;
			int nTaskIndex			= 0;			
			int nOldTaskIndex		= 0;

			char cRtnClsCls			= NO;
			long lHighFreqChongtu	= 0;

			string	strPreSpecNo = "".PadRight(5);
			string	sMedRuleCd	= "".PadRight(3);
			string  strPriscNum	= "";
			string  strtgdd_cd_prnn	= "".PadRight(3);

			// Keys are trimmed division codes, compared case-insensitively by StringDictionary;
			// the values are unused.
			StringDictionary sdRealDivcds = new StringDictionary();
			StringDictionary sdRealDivcds_bohun = new StringDictionary();
			// Grant numbers, padded to 13, that already got the rule 01 insert; they suppress the
			// rule 02 message after the scan.
			StringDictionary sdAdditionalWarnGrant = new StringDictionary();

			nTaskIndex = nOldTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			// Sort mode 5 is used here, where the spec-group rules use mode 1.
			if(cIsSort=='Y')this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 5);

			nTaskIndex = nOldTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			// Unlike the do-while methods, this loop tests the first task against strRuleNum
			// before doing any work.
			while (TrFuncs.StrNCmp(sTask.cRuleNo, 
				strRuleNum, 
				CONST_LEN_RULE) == 0)
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sTask.sItem.cSpecSeqNo,5);
					// Runs once per spec number; cRtnClsCls then applies to every grant group
					// within that spec.
					this.tr_Expert_ge_trt_day(strPreSpecNo);
					cRtnClsCls = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
				}

				//20121230 BUG수정 -처제내역에서 처방허가묶음번호로 동일 처방은 한번만 체크하도록 수정
				if(strPriscNum.IndexOf(sTask.sItem.cMprscGrantNo)<0)
				{
					// Reset for each new grant group; get_high_chongtu results are summed into it.
					lHighFreqChongtu = 0;
					
					// The inner scan starts at the current task itself, so the task counts toward
					// its own group.
					nOldTaskIndex = nTaskIndex;
					sOldTask = sTask;

		            //중복을 줄이기위해 변수초기화
					sdRealDivcds.Clear();
					sdRealDivcds_bohun.Clear();

					// strPriscNum is a pipe-joined list of handled grant numbers. The IndexOf test
					// above skips any task whose grant number already occurs in it.
					if(strPriscNum.Trim()==string.Empty)
						strPriscNum = sTask.sItem.cMprscGrantNo.Trim();
                    else
						strPriscNum += "|" + sTask.sItem.cMprscGrantNo.Trim();

					//->oh,real 91번 항생제는 경고에서 제외시키기 위해서 처방허가묶음번호로 동일처방별 함수내 문장 횟수를 카운트
					do
					{
						// The inner scan runs to the array end regardless of rule number. It keeps
						// only rows with the same spec number and the same 13-character grant
						// number.
						if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sOldTask.sItem.cSpecSeqNo, 5)	== 0  ) 
						{
							if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, sOldTask.sItem.cMprscGrantNo, 13)	== 0 )
							{
								// A row qualifies when its efficacy division matches the task's,
								// its daily quantity times execution frequency is positive, and
								// the JS002 fetch with 99 is not YES.
								if (TrFuncs.StrNCmp(sTask.sItem.cMedcEftDivNo, sOldTask.sItem.cMedcEftDivNo, 3)	== 0
									&& sOldTask.sItem.fDdMqtyExecFreq * sOldTask.sItem.lMdcnExecFreq > 0
									&& this.tr_expert_special_fetch(sOldTask.sItem.cSpecSeqNo,
									sOldTask.sItem.lLnNo, 
									"JS002",
									"99", true) != YES)
								{
									if (TrFuncs.StrNCmp(sTask.sItem.cMedcEftDivNo,  "391", 3) == 0 
										&& sOldTask.sItem.cMdcCors == "B")
									{
										// Each distinct division code is counted once per group,
										// in whichever dictionary applies.
										if(!sdRealDivcds_bohun.ContainsKey(sOldTask.sItem.cDivCd.Trim()))
										{
											lHighFreqChongtu += this.get_high_chongtu(sPrmTaskArr, sOldTask, '1');
											sdRealDivcds_bohun.Add(sOldTask.sItem.cDivCd.Trim(), string.Empty);
										}
									}
									else
									{
										if(!sdRealDivcds.ContainsKey(sOldTask.sItem.cDivCd.Trim()))
										{
											lHighFreqChongtu += this.get_high_chongtu(sPrmTaskArr, sOldTask, '1');
											sdRealDivcds.Add(sOldTask.sItem.cDivCd.Trim(), string.Empty);
										}
									}
									if (TrFuncs.StrNCmp(sTask.sItem.cMedcEftDivNo, "391", 3) == 0 && cRtnClsCls == '2')
									{
										// For example, two ordinary codes plus one B code give 3 >
										// 2, and two B codes alone give 2 > 1; both warn. Two
										// ordinary codes and no B code do not. Once the threshold
										// is passed, every further qualifying row of the group
										// calls the insert again.
										if (sdRealDivcds.Count + sdRealDivcds_bohun.Count >2 || sdRealDivcds_bohun.Count > 1)
										{
											this.tr_expert_jrnae_jojung_insert(sTask,
												TrFuncs.MidX(sTask.cRuleNo ,1,6) + CONST_STR_PREC_01,
												"B", "X");
											// Padding to 13 makes the key match the lookup done
											// after the scan.
											if(!sdAdditionalWarnGrant.ContainsKey(sOldTask.sItem.cMprscGrantNo.PadRight(13)))
												sdAdditionalWarnGrant.Add(sOldTask.sItem.cMprscGrantNo.PadRight(13), string.Empty);
										} 
									}
								}
							}
						}
						if (++nOldTaskIndex >= sPrmTaskArr.Length) 
							break;

						sOldTask = sPrmTaskArr[nOldTaskIndex];

					} while (true);

					// Rule 02, with the X argument, is raised for a 391 task only when no rule 01
					// insert was recorded for its grant number.
					if (TrFuncs.StrNCmp(sTask.sItem.cMedcEftDivNo, "391", 3) == 0)
					{
						if(!sdAdditionalWarnGrant.ContainsKey(sTask.sItem.cMprscGrantNo.PadRight(13)))
						{
							this.tr_expert_jrnae_msg(sTask, 
								TrFuncs.MidX(sTask.cRuleNo ,1,6) + "02",
								"X", '1');
						}
					}
				}

				if (++nTaskIndex >= sPrmTaskArr.Length) 
					break;
				sTask = sPrmTaskArr[nTaskIndex];
			}
			
			return OK;
		} 

		/// <summary>
		/// Per grant group, this counts distinct pairs of drug class and division code. The class
		/// is the first three characters of drg_atc_code or, when that is blank, the trimmed
		/// efficacy division number. Groups with more than 11 pairs get messages on the rows that
		/// added a second or later division code to a class.
		/// </summary>
		private int tr_expert_check_1801040001(
			S_TASK[] sPrmTaskArr)
		{
			S_TASK sTask;
			S_TASK sOldTask;
			int nTaskIndex			= 0;			
			int nOldTaskIndex		= 0;

			int no_cnt				= 0;
			char cRtnClsCls			= NO;

			string	strPreSpecNo = "".PadRight(5);
			string	sMedRuleCd	= "".PadRight(3);
			string  strPriscNum	= "";
			string	strRealDivcds;
			string	strtgdd_cd_prnn = "".PadRight(3);
			// Indices of rows that added a new division code to an already known class; rebuilt
			// for each grant group.
			ArrayList alNoCnt;

			StringDictionary sdRealDivcds = new StringDictionary();
			StringDictionary sdRealMedRuleCds = new StringDictionary();
			StringDictionary sdCntCntStr = new StringDictionary();
			
			nTaskIndex = nOldTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			// Sort mode 6 orders the rows for this rule.
			if(cIsSort=='Y')this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

			nTaskIndex = nOldTaskIndex = 0;
			sTask = sPrmTaskArr[nTaskIndex];
			sOldTask	= sPrmTaskArr[nOldTaskIndex];

			while (TrFuncs.StrNCmp(sTask.cRuleNo, 
				strRuleNum, 
				CONST_LEN_RULE) == 0)
			{
				//20121230 BUG수정 -처제내역에서 처방허가묶음번호로 동일 처방은 한번만 체크하도록 수정
				if(strPriscNum.IndexOf(sTask.sItem.cMprscGrantNo)<0)
				{
					nOldTaskIndex = nTaskIndex;
					sOldTask = sTask;

		            //중복을 줄이기위해 변수초기화
					sdCntCntStr.Clear();
					sdRealMedRuleCds.Clear();
		            no_cnt = 0;
					alNoCnt = new ArrayList();

					if(strPriscNum.Trim()==string.Empty)
						strPriscNum = sTask.sItem.cMprscGrantNo.Trim();
                    else
						strPriscNum += "|" + sTask.sItem.cMprscGrantNo.Trim();

					do
					{
						if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sOldTask.sItem.cSpecSeqNo, 5)	== 0  ) 
						{
							if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, sOldTask.sItem.cMprscGrantNo, 13)	== 0 )
							{
								// Takes the trimmed cMedcEftDivNo when drg_atc_code is blank;
								// otherwise it takes the ATC code's first three characters.
								if(sOldTask.sItem.drg_atc_code.Trim().Equals(string.Empty))
									strtgdd_cd_prnn = sOldTask.sItem.cMedcEftDivNo.Trim();
								else
									strtgdd_cd_prnn = TrFuncs.MidX(sOldTask.sItem.drg_atc_code, 1, 3);

								// A new class counts one and stores the row's division code. A
								// known class counts one more only when its pipe-joined division
								// codes do not yet contain this row's code.
								if(!sdRealMedRuleCds.ContainsKey(strtgdd_cd_prnn))
								{
									no_cnt++;
									sdRealMedRuleCds.Add(strtgdd_cd_prnn, sOldTask.sItem.cDivCd);
								}
								else
								{
									strRealDivcds = sdRealMedRuleCds[strtgdd_cd_prnn];
									if(strRealDivcds.IndexOf(sOldTask.sItem.cDivCd)<0)
									{
										no_cnt++;
										// Only these second-or-later codes are remembered for the
										// messages after the scan.
										alNoCnt.Add(nOldTaskIndex);
										sdRealMedRuleCds[strtgdd_cd_prnn] = strRealDivcds + "|" + sOldTask.sItem.cDivCd;
									}
								}
								

				 				// Tested on each row during the scan. Once no_cnt passes 11 with
				 				// cRtnClsCls '2', every later row of the group with cPrscAdmType 2
				 				// is messaged here, in addition to the messages sent below.
				 				if (cRtnClsCls == '2' &&  sOldTask.sItem.cPrscAdmType == "2" && no_cnt > 11)
								{
									this.tr_expert_jrnae_msg(sOldTask,
										TrFuncs.MidX(sOldTask.cRuleNo ,1,6) + CONST_STR_PREC_01,
										"X", '1');
								}
							}
						}

						if (++nOldTaskIndex >= sPrmTaskArr.Length) 
							break;

						sOldTask = sPrmTaskArr[nOldTaskIndex];
					} while (true);

					// For example, 12 rows in 12 different classes give no_cnt 12 but an empty
					// alNoCnt, so nothing is sent here. Ten classes, two of them holding a second
					// division code, also give 12, and both of those rows get 18010401.
					if (no_cnt > 11 && alNoCnt.Count > 0)
					{
						foreach(int j in alNoCnt)
						{
							this.tr_expert_jrnae_msg(sPrmTaskArr[j],
								"18010401","X", '1');
						}
					}
				}

				if (++nTaskIndex >= sPrmTaskArr.Length) 
					break;
				sTask = sPrmTaskArr[nTaskIndex];
			}
			return OK;
		} 

		//31110100	점안제 경고5	EyeDrop EtcTh.c [31110000: 점안액 및 외용체 Ex]
		private int tr_expert_check_3111000001(
			S_TASK[] sPrmTaskArr)
		{
			char cRtnSang = NO;
			char cRtnBohunI = NO;
			char cRtnBohunD = NO;
			char cRtnBohunQ = NO;
			char cRtnHunDH = NO;
			
			S_TASK sCaseTask;
			int j;

			double dSumHunDH = 0;
			double dRtndosu = 0;
			double dRtndosu2 = 0;
			double dRtndosu3 = 0;
			
			string strPreSpecNo = "".PadRight(5);

			string	strStartDate = string.Empty;
			string  strgetDDay = string.Empty;

			j = 0;
			sCaseTask = sPrmTaskArr[j];

			string strRuleNum01 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + CONST_STR_PREC_01;
			string strRuleNum02 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "02";
			string strRuleNumSang01 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "0001";
			string strRuleNumSang02 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "0002";
			string strRuleNumSang03 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "0003";
			string strRuleNumSang04 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "0004";
			string strRuleNumdosu01 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "0002";
			string strRuleNumdosu02 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "0003";
			string strRuleNumdosu03 = TrFuncs.MidX(sCaseTask.cRuleNo,1,6) + "0004";

			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			j = 0;
			sCaseTask = sPrmTaskArr[j];
			do
			{
				if (TrFuncs.StrNCmp(sCaseTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sCaseTask.sItem.cSpecSeqNo,5);

					// Fills strStartDate and strgetDDay through the ref arguments for this group.
					this.tr_Expert_ge_get_from_end_date(sCaseTask.sItem, 
                        ref strStartDate, ref strgetDDay);

					//2012년 12월 31일 이전소견에 경우는 2013년 4월부터 처방에러로 잡히지 않는다.
					if (TrFuncs.StrNCmp(strStartDate, "20121231", 8) > 0) 	
						return OK;

					cRtnSang = this.tr_expert_sang_exists_check(sCaseTask,
						strRuleNumSang01,
						"I",
						"X");
					
					cRtnBohunI = this.tr_expert_sang_exists_check(sCaseTask,
						strRuleNumSang02,
						"I",
						"X");
					
					cRtnBohunD = this.tr_expert_sang_exists_check(sCaseTask, 
						strRuleNumSang03,
						"I",
						"X");
					
					cRtnBohunQ = this.tr_expert_sang_exists_check(sCaseTask, 
						strRuleNumSang04,
						"I",
						"X");
					
					dRtndosu = this.tr_expert_sunhaeng_exists(sCaseTask,
						strRuleNumdosu01,
						"X",
						"D");
					
					dRtndosu2 = this.tr_expert_sunhaeng_exists(sCaseTask,
						strRuleNumdosu02,
						"X",
						"D");
					
					dRtndosu3 = this.tr_expert_sunhaeng_exists(sCaseTask,
						strRuleNumdosu03,
						"X",
						"Y");

					// A YES from the F005 fetch leaves the loop, ending the check for this task
					// and all later ones; the method still returns OK.
					if(tr_expert_special_fetch(sCaseTask, "MT002", 
						"F005", false)==YES) 
						break;
					
					cRtnHunDH = this.tr_expert_special_fetch(sCaseTask,
						"MT002",
						"V081" + "|" + 
						"V082" + "|" + 
						"V083" + "|" +
						"V084" + "|" + 
						"V085" + "|" + 
						"V086" + "|" +
						"V087" + "|" + 
						"V088", false);
					
					// The 0003 D value counts four times as much as the 0002 one. For example,
					// dRtndosu 1 and dRtndosu2 2 give 9.
					dSumHunDH = dRtndosu + dRtndosu2*4;
				}
				
				// && binds tighter than ||, so this is two alternatives that share the no-hit
				// tests: both D values zero, or at least one positive with a weighted sum above 8.
				// For example, 1 and 2 give 9 and insert, while 4 and 1 give exactly 8 and do not.
				if(cRtnSang!=YES && cRtnBohunI!=YES 
					&& cRtnBohunD!=YES && cRtnBohunQ!=YES 
					&& dRtndosu==0 && dRtndosu2==0 && dRtndosu3==0 && cRtnHunDH==NO
					|| cRtnSang!=YES && cRtnBohunI!=YES 
					&& cRtnBohunD!=YES && cRtnBohunQ!=YES 
					&& dRtndosu3==0 && cRtnHunDH==NO 
					&& (dRtndosu >0 || dRtndosu2>0) && dSumHunDH>8)
				{
					this.tr_expert_jrnae_jojung_insert(sCaseTask,
						strRuleNum01,
						"B",
						"X");
				}
				
				if (++j >= sPrmTaskArr.Length) 
					break;

				sCaseTask = sPrmTaskArr[j];
			} while (TrFuncs.StrNCmp(sCaseTask.cRuleNo, 
				strRuleNum, 
				CONST_LEN_RULE) == 0);
			
			return OK;
		} 

		//31110101	점안제 진경고10_1	EyeDrop EtcTh.c [31110101: Ex Caution]
		private int tr_expert_check_3111010001(
			S_TASK[] sPrmTaskArr)
		{
			S_TASK sCaseTask;		
			
			int j = 0;
			
			string strPreSpecNo = "".PadRight(5);

			double lTherapeuticMax		= 0;
			double lAdditionalMax		= 0;

			j = 0;
			sCaseTask = sPrmTaskArr[j];
			
			string strRuleNumSang01 = "3111010001";
			string strRuleNumSang02 = "3111010002";
			
			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			j = 0;
			sCaseTask = sPrmTaskArr[j];
			do
			{
				if (TrFuncs.StrNCmp(sCaseTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sCaseTask.sItem.cSpecSeqNo,5);

					// The running total restarts with each spec group.
					lAdditionalMax = 0;
					
					// For example, counts 2 and 1 give a limit of 49 + 5 = 54. Rows of 30 and 25
					// then reach 55 on the second row, which is messaged.
					lTherapeuticMax = this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang01,
						"X",
						"A") * 24.5;
					
					lTherapeuticMax += this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang02,
						"X",
						"A") * 5;
				}
				
				// The total is updated before the comparison, so the current row's own amount
				// counts.
				lAdditionalMax += (sCaseTask.sItem.fDdMqtyExecFreq * sCaseTask.sItem.lMdcnExecFreq);
     			
				if(lAdditionalMax > lTherapeuticMax)
				{
					this.tr_expert_jrnae_msg(sCaseTask,
						"31110101",
						"N", '1');
				}
				
				if (++j >= sPrmTaskArr.Length) 
					break;

				sCaseTask = sPrmTaskArr[j];
			} while (TrFuncs.StrNCmp(sCaseTask.cRuleNo, 
				this.strRuleNum, 
				CONST_LEN_RULE) == 0);
			
			return OK;
		} 

		//31110102	점안제 진경고10_2	EyeDrop EtcTh.c [31110102: Ex Caution]
		private int tr_expert_check_3111020001(
			S_TASK[] sPrmTaskArr)
		{
			S_TASK sCaseTask;		
			
			int j = 0;
			
			string strPreSpecNo = "".PadRight(5);

			double lTherapeuticMax		= 0;
			double lAdditionalMax		= 0;

			sCaseTask = sPrmTaskArr[j];

			string strRuleNumSang01 = "3111020001";
			string strRuleNumSang02 = "3111020002";
			
			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			j = 0;
			sCaseTask = sPrmTaskArr[j];
			do
			{
				if (TrFuncs.StrNCmp(sCaseTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sCaseTask.sItem.cSpecSeqNo,5);

					lAdditionalMax = 0;
					
					lTherapeuticMax = this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang01,
						"X",
						"A")*4;
					
					lTherapeuticMax += this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang02,
						"X",
						"A");
				}
				
				lAdditionalMax += (sCaseTask.sItem.fDdMqtyExecFreq * sCaseTask.sItem.lMdcnExecFreq);
     			
				if(lAdditionalMax > lTherapeuticMax)
				{
					this.tr_expert_jrnae_msg(sCaseTask,
						"31110201",
						"N", '1');
				}
				if (++j >= sPrmTaskArr.Length) 
					break;

				sCaseTask = sPrmTaskArr[j];
			} while (TrFuncs.StrNCmp(sCaseTask.cRuleNo, 
				this.strRuleNum, 
				CONST_LEN_RULE) == 0);
			
			return OK;
		} 

		//31110103	줄눈용고체	경고10_3	EyeDrop EtcTh.c [31110103: Ex Caution]
		private int tr_expert_check_3111030001(
			S_TASK[] sPrmTaskArr)
		{
			S_TASK sCaseTask;		
			
			int j = 0;
			
			string strPreSpecNo = "".PadRight(5);

			double lTherapeuticMax		= 0;
			double lAdditionalMax		= 0;

			sCaseTask = sPrmTaskArr[j];

			string strRuleNumSang01 = "3111030001";
			string strRuleNumSang02 = "3111030002";
			
			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			j = 0;
			sCaseTask = sPrmTaskArr[j];
			do
			{
				if (TrFuncs.StrNCmp(sCaseTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sCaseTask.sItem.cSpecSeqNo,5);

					lAdditionalMax = 0;
					
					lTherapeuticMax = this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang01,
						"X",
						"A")*30;
					
					lTherapeuticMax += this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang02,
						"X",
						"A")*735;
				}
				
				lAdditionalMax += (sCaseTask.sItem.fDdMqtyExecFreq * sCaseTask.sItem.lMdcnExecFreq);
     			
				// This is tested before the comparison, so a group whose sunhaeng values are both
				// zero gets rule 01 even when its usage is zero.
				if (lTherapeuticMax == 0)
				{
					this.tr_expert_jrnae_jojung_insert(sCaseTask,
						TrFuncs.MidX(sCaseTask.cRuleNo ,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
				else if (lAdditionalMax > lTherapeuticMax)
				{
					this.tr_expert_jrnae_jojung_insert(sCaseTask,
						TrFuncs.MidX(sCaseTask.cRuleNo ,1,6) + "02",
						"B", "X");
				}
				
				if (++j >= sPrmTaskArr.Length) 
					break;

				sCaseTask = sPrmTaskArr[j];
			} while (TrFuncs.StrNCmp(sCaseTask.cRuleNo, 
				this.strRuleNum, 
				CONST_LEN_RULE) == 0);
			
			return OK;
		} 

		//31110104	질좌제   경고10_4	EyeDrop EtcTh.c [31110104: Ex Caution]
		private int tr_expert_check_3111040001(
			S_TASK[] sPrmTaskArr)
		{
			S_TASK sCaseTask;		
			
			int j = 0;
			
			string strPreSpecNo = "".PadRight(5);

			double lTherapeuticMax		= 0;
			double lAdditionalMax		= 0;

			sCaseTask = sPrmTaskArr[j];

			string strRuleNumSang01 = "3111040001";
			string strRuleNumSang02 = "3111040002";
			
			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			j = 0;
			sCaseTask = sPrmTaskArr[j];
			do
			{
				if (TrFuncs.StrNCmp(sCaseTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sCaseTask.sItem.cSpecSeqNo,5);

					lAdditionalMax = 0;
					
					lTherapeuticMax = this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang01,
						"X",
						"A")*51.5;
					
					lTherapeuticMax += this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang02,
						"X",
						"A")*5.5;
				}
				
				lAdditionalMax += (sCaseTask.sItem.fDdMqtyExecFreq * sCaseTask.sItem.lMdcnExecFreq);
     			
				if(lAdditionalMax > lTherapeuticMax)
				{
					this.tr_expert_jrnae_jojung_insert(sCaseTask,
						TrFuncs.MidX(sCaseTask.cRuleNo ,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
				
				if (++j >= sPrmTaskArr.Length) 
					break;

				sCaseTask = sPrmTaskArr[j];
			} while (TrFuncs.StrNCmp(sCaseTask.cRuleNo, 
				this.strRuleNum, 
				CONST_LEN_RULE) == 0);
			
			return OK;
		} 

		//31110105	구강정	경고10_5	EyeDrop EtcTh.c [31110105: Ex Caution]
		private int tr_expert_check_3111050001(
			S_TASK[] sPrmTaskArr)
		{
			S_TASK sCaseTask;		
			
			int j = 0;
			
			string strPreSpecNo = "".PadRight(5);

			double lTherapeuticMax		= 0;
			double lAdditionalMax		= 0;
			decimal decTherapeuticMax		= 0;

			sCaseTask = sPrmTaskArr[j];

			string strRuleNumSang01 = "3111050001";
			string strRuleNumSang02 = "3111050002";
			
			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			j = 0;
			sCaseTask = sPrmTaskArr[j];
			do
			{
				if (TrFuncs.StrNCmp(sCaseTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sCaseTask.sItem.cSpecSeqNo,5);

					lAdditionalMax = 0;
					
					lTherapeuticMax = this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang01,
						"X",
						"A");
					// Converting the double product to decimal rounds it to at most 15 significant
					// digits. Tiny binary rounding differences from the fractional weight are
					// therefore dropped before the comparison.
					decTherapeuticMax = (decimal)(lTherapeuticMax*47.1);
					
					// lTherapeuticMax only holds the second count here; the limit itself lives in
					// decTherapeuticMax.
					lTherapeuticMax = this.tr_expert_sunhaeng_exists(sPrmTaskArr[j],
						strRuleNumSang02,
						"X",
						"A");
					decTherapeuticMax += (decimal)(lTherapeuticMax*10.7);
				}
				
				lAdditionalMax += (sCaseTask.sItem.fDdMqtyExecFreq * sCaseTask.sItem.lMdcnExecFreq);
     			
				if((decimal)lAdditionalMax > decTherapeuticMax)
				{
					this.tr_expert_jrnae_jojung_insert(sCaseTask,
						TrFuncs.MidX(sCaseTask.cRuleNo ,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
				
				if (++j >= sPrmTaskArr.Length) 
					break;

				sCaseTask = sPrmTaskArr[j];
			} while (TrFuncs.StrNCmp(sCaseTask.cRuleNo, 
				this.strRuleNum, 
				CONST_LEN_RULE) == 0);
			
			return OK;
		} 

		//31410	boils	EyeDrop EtcTh.c [31410: 636 Bolis]
		private int tr_expert_check_3141000001(
			S_TASK[] sPrmTaskArr)
		{
			char cRtnSang = NO;
			char cRtnBohun = NO;
			S_TASK sCaseTask;
			S_TASK sOldTask;
			int j = 0;
			// z is the walking index for this loop; j stays 0 after the sort.
			int z = 0;
			bool bClauseSkip = false;

			string strPreSpecNo = "".PadRight(5);
			// Ten spaces, so the first task with a non-blank rule number opens a group.
			string strPreRuleNum = "".PadRight(10);
			string strPreCompCd = "".PadRight(13);

			j = 0;
			sCaseTask = sPrmTaskArr[j];
			sOldTask	= sPrmTaskArr[z];

			if(cIsSort=='Y')	this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			j = 0;
			sCaseTask = sPrmTaskArr[j];
			sOldTask	= sPrmTaskArr[z];				
			do
			{
				// A change of either key refreshes the cached results. Tasks with one spec number
				// but different ten-character rule numbers are therefore checked separately.
				if ((TrFuncs.StrNCmp(sCaseTask.sItem.cSpecSeqNo,strPreSpecNo,5) != 0)
					|| TrFuncs.StrNCmp(sCaseTask.cRuleNo,strPreRuleNum,10) != 0)
				{
					TrFuncs.StrNCpy(ref strPreSpecNo,sCaseTask.sItem.cSpecSeqNo,5);
					TrFuncs.StrNCpy(ref strPreRuleNum,sCaseTask.cRuleNo, 10);
					
					// Clause class '1' leaves out this statement only; later statements are still
					// checked.
					bClauseSkip = false;
					if ('1' == this.tr_Expert_ge_clause_cls(sCaseTask.sItem.cSpecSeqNo))
						bClauseSkip = true;
					
					// rule : 3618020001-C_exist()
					if(!bClauseSkip && TrFuncs.StrNCmp(strPreRuleNum,"3618020001",10) == 0)
					{
						// A positive result returns at once, skipping every remaining task of the
						// run, not only this group.
						if(tr_expert_susul_exists(strPreSpecNo,"")>0) 
							return OK;
					}
				
					// rule : I-진료의뢰외출(진료정보).   
					this.tr_Expert_ge_inoutday(sCaseTask.sItem.cSpecSeqNo);
					
					// These lookups also run for a skipped group; only bClauseSkip keeps the
					// insert below from firing.
					cRtnSang = this.tr_expert_sang_exists_check(sCaseTask, 
						TrFuncs.MidX(sCaseTask.cRuleNo ,1,6) + "0001",
						"I",
						"X");
					
					cRtnBohun = this.tr_expert_sang_exists_check(sCaseTask, 
						TrFuncs.MidX(sCaseTask.cRuleNo ,1,6) + "0001",
						"B",
						"X");
				}

				if(!bClauseSkip && cRtnSang!=YES && cRtnBohun==YES)
				{
					this.tr_expert_jrnae_jojung_insert(sCaseTask,
						TrFuncs.MidX(sCaseTask.cRuleNo ,1,6) + CONST_STR_PREC_01,
						"B", "X");
				}
					
				if (++z >= sPrmTaskArr.Length) 
					break;

				sCaseTask = sPrmTaskArr[z];
			} while (TrFuncs.StrNCmp(sCaseTask.cRuleNo, 
				this.strRuleNum, 
				CONST_LEN_RULE) == 0);
			
			return OK;
		} 
	}
}
