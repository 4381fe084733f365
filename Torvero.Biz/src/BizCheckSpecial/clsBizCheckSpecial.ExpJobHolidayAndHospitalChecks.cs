/*
 * Runs expert-review rules and provides the helper checks those rules call, working on the
 * statements in s_Mynae, their detail lines in s_SANG, a cached holiday table and a cached doctor
 * table. tr_expert_gem_exp_job takes each rule named in sRule_Name, gathers the matching tasks
 * from the caller's array and from atask into the shared ptask field, and passes them to
 * tr_expert_auot_call_subrule. Almost every helper first finds the statement whose cSpecSeqNo
 * matches the task's on the first 5 characters, and returns -1, ' ' or '3' when none does. The
 * holiday helpers share arHoliday, which get_month_holiday fills, and count either a continuous
 * date range or only the flagged visit days in cSecVistDt. The hospital-type helpers map
 * characters of the institution code to type codes, and the department helpers read doctor rows
 * that get_yoyang_master_doctor loads once into dtJdrss.
 */
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{


		//전문심사규칙 분기
		private int tr_expert_gem_exp_job(ref S_TASK[] sPrmTask)
		{
			// strRuleNum is a shared field, and the task filters below compare against it, so it
			// must hold the current rule before each scan starts.
			strRuleNum = "";
			int x, y, z, lMdtblCnt;
			long lTask = 0;


			lMdtblCnt = mdtable.Length;


			// Entries are separated by '|', and the empty entries produced by a doubled or
			// trailing '|' are skipped by the check below.
			string[] sRuleName = sRule_Name.Split("|".ToCharArray());
			for (y = 0; y < sRuleName.Length; y++)
			{
				if(!string.IsNullOrEmpty(sRuleName[y]))
				{
					strRuleNum = sRuleName[y];

				// A rule with no task sequence number, or only a blank one, gathers no tasks and
				// is skipped.
				string sTask_Ilyun_Num = clsLB.get_master_brulr_taskilyun(sRuleName[y]);

				if (!string.IsNullOrWhiteSpace(sTask_Ilyun_Num))
				{
					lTask = TrFuncs.StrToLong(sTask_Ilyun_Num, true);
					// The buffer has room for every caller task plus all nTask_DasangACnt atask
					// entries, so nTaskCnt cannot outgrow it.
					S_TASK[] d_processTask = new S_TASK[sPrmTask.Length + nTask_DasangACnt];
					// cIsSort is a shared flag that becomes 'Y' only when at least one atask entry
					// joins the batch for this rule.
					cIsSort = 'N';

					nTaskCnt = 0;

					int i = 0;
					// The scan stops at the first null slot, at the first task whose lSubtaskSeqNo
					// is greater than lTask, or at the end of the array. For example, with lTask
					// 30 and sequence numbers 10, 20, 30, 40, only the first three tasks are
					// examined.
					while (sPrmTask[i] != null && sPrmTask[i].lSubtaskSeqNo - lTask <= 0)
					{
						// Rule numbers are compared on their first 10 characters. The product of
						// the two frequencies must be positive, so a zero frequency or frequencies
						// of opposite sign leave the task out.
						if (TrFuncs.StrNCmp(sPrmTask[i].cRuleNo, this.strRuleNum, 10) == 0 &&
							sPrmTask[i].sItem.lMdcnExecFreq * sPrmTask[i].sItem.fDdMqtyExecFreq > 0)
						{
							d_processTask[nTaskCnt++] = sPrmTask[i];
						}

						i++;
						if (i >= sPrmTask.Length)
							break;
					}

					for (x = 0; x < nTask_DasangACnt; x++)
					{
						if (TrFuncs.StrNCmp(atask[x].cRuleNo, this.strRuleNum, 10) == 0 &&
							atask[x].sItem.lMdcnExecFreq * atask[x].sItem.fDdMqtyExecFreq > 0)
						{
							cIsSort = 'Y';
							d_processTask[nTaskCnt++] = atask[x];
						}
					}

					if (nTaskCnt > 0)
					{
						// ptask is a shared field cut to the exact task count and passed by ref,
						// so the subrule can replace it.
						ptask = new S_TASK[nTaskCnt];
						System.Array.Copy(d_processTask, ptask, nTaskCnt);

						z = tr_expert_auot_call_subrule(this.strRuleNum, ref ptask, mdtable, lMdtblCnt);

						// A result of 1 ends the method and skips the remaining rules, while any
						// other result goes on to the next rule. The method returns 0 in both
						// cases.
						if (z != -1 && z == 1)
						{
							return 0;
						}
					}
					}
				}
			}


			return 0;
		}

		/// <summary>
		/// Returns -2 for every task.
		/// </summary>
		private int tr_expert_area_gubun(S_TASK sPrmTask)
		{
			return -2;
		}

		private int
			tr_expert_holi_cnt(S_TASK sPrmTask, ref char
				cPrmStat)
		{
			int x, y, z, n,
				iDiagFrDt, iDiagToDt, iHoliCnt,
				iHeadDate, iCheckHoliday, iTrDate;

			// cPrmStat tells whether the statement's first treatment date is itself a holiday,
			// separately from the count that is returned.
			cPrmStat = 'N';
			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt) 
				return (-1);

			iDiagFrDt = TrFuncs.StrToInt(s_Mynae[y].cDiagFrDt);
			iDiagToDt = TrFuncs.StrToInt(s_Mynae[y].cDiagToDt);

			// The holiday cache is reloaded when it was never loaded or when the day of month it
			// was loaded on differs from today's. Only the Day part is compared.
			if (arHoliday == null || dtLoadHoliday.Day != System.DateTime.Now.Day)
			{
				get_month_holiday();
			}

			if (arHoliday.ContainsKey(s_Mynae[y].cDiagFrDt))
			{
				cPrmStat = 'Y';
			}



			// When the class is '1', every holiday key inside the inclusive range from the first
			// to the last treatment date counts. For example, a range from the 3rd to the 10th
			// with holidays on the 5th and the 12th gives 1.
			if (s_Mynae[y].cAppSmlClauseCls[0] == '1')
			{
				iHoliCnt = 0;

				foreach (string sKey in arHoliday.Keys)
				{
					if (iDiagFrDt <= TrFuncs.StrToInt(sKey) &&
						TrFuncs.StrToInt(sKey) <= iDiagToDt)
					{
						iHoliCnt++;
					}
				}
			}
			else
			{
				iHoliCnt = 0;
				// Dividing by 100 and multiplying back drops the day digits, so iHeadDate + 1 + n
				// is day n + 1 of the first treatment month. Slot n of cSecVistDt therefore stands
				// for day n + 1, and the dates must be yyyymmdd integers.
				iHeadDate = (iDiagFrDt / 100) * 100;
				iCheckHoliday = 0;
				int icnt = arHoliday.Count;

				string stmp = "";
				for (n = 0; n < 31; n++)
				{
					if (s_Mynae[y].cSecVistDt[n] == '1')
					{
						stmp = (iHeadDate + 1 + n).ToString("00000000");
						// A flagged day counts only when it falls inside the statement's range.
						// Each flagged day that equals a holiday key adds one, so the result is
						// the number of flagged visit days that are holidays.
						if (iHeadDate + 1 + n >= iDiagFrDt &&
							iDiagToDt >= iHeadDate + 1 + n)
						{
							foreach (string sKey in arHoliday.Keys)
							{
								if(TrFuncs.StrNCmp(stmp, sKey, 4) == 0 && iHoliCnt == 0 && iCheckHoliday == 0)
									iCheckHoliday = -1;

								if (iHeadDate + 1 + n == TrFuncs.StrToInt(sKey))
								{
									iHoliCnt++;
								}
							}
						}
					}
				}
			}
			return (iHoliCnt);
		}

		/// <summary>
		/// Returns ' ' when no statement matches, and 'N' when cChkHoli lies outside the treatment
		/// range. It also returns 'N' when the class is not '1' and that day is not a flagged visit
		/// day. Otherwise it returns 'Y' only when cChkHoli is a holiday key.
		/// </summary>
		private char tr_expert_holi(string cSeqNo,
			string
			cChkHoli)
		{
			int x, y, z, iChkHoli, iDiagFrDt, iDiagToDt, iBlank, iChkDt;
			char k;


			iChkHoli = iDiagFrDt = iDiagToDt = 0;
			iBlank = 0;

			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(cSeqNo, s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt)
				return ' ';

			iChkHoli = TrFuncs.StrToInt(cChkHoli);
			iDiagFrDt = TrFuncs.StrToInt(s_Mynae[y].cDiagFrDt);
			iDiagToDt = TrFuncs.StrToInt(s_Mynae[y].cDiagToDt);

			if (iChkHoli > iDiagToDt || iChkHoli < iDiagFrDt)
				return ('N');

			k = 'X';
			// The last two digits give the day of month, which indexes cSecVistDt from zero. For
			// example, a date ending in 15 reads slot 14.
			iChkDt = iChkHoli % 100;
			if (s_Mynae[y].cAppSmlClauseCls[0] != '1' &&
				s_Mynae[y].cSecVistDt[iChkDt - 1] != '1')
			{
				return ('N');
			}

			// Unlike tr_expert_holi_cnt, this reloads only when the cache is null and ignores the
			// load day.
			if (arHoliday == null)
			{
				get_month_holiday();
			}

			// The lookup uses the string exactly as passed, so cChkHoli must have the same form as
			// the holiday keys.
			if (arHoliday.ContainsKey(cChkHoli))
				return 'Y';

			return ('N');
		}

		/// <summary>
		/// With cGubn '1', the result is the number of distinct holiday detail dates, compared on
		/// their full 8 characters. With any other value, the result is the number of distinct
		/// department and date pairs that fall on a holiday. iPrmHoliSum then gets, for each
		/// department, the holidays from that department's earliest date to the end of treatment.
		/// The result is -1 when no statement matches.
		/// </summary>
		private int
			tr_expert_jin_holi_cnt(S_TASK sPrmTask, char[] cGubn, ref int iPrmHoliSum)
		{
			int x, y, z, iHoliCnt = 0, iEaseCnt = 0;
			char k;
			// Both arrays hold at most CONST_LEN_HWAKIN entries. With cGubn '1', sDate holds the
			// distinct holiday dates. Otherwise each sDate entry pairs with the sHangmok entry at
			// the same index.
			string[] sHangmok = new string[CONST_LEN_HWAKIN];
			string[] sDate = new string[CONST_LEN_HWAKIN];
			string cSummedDepts;

			iPrmHoliSum = 0;


			cSummedDepts = "";
			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt) return (-1);

			// Only the first character of cGubn decides the branch.
			if (cGubn[0] == '1')
			{
				for (x = 0; x < nSangCnt; x++)
				{
					// The holiday test is left to tr_expert_holi, so its range rule and visit-day
					// rule decide whether a detail date counts.
					if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
						s_SANG[x].cSpecSeqNo, 5) == 0 &&
						tr_expert_holi(sPrmTask.sItem.cSpecSeqNo, s_SANG[x].cDiagFrDt) == 'Y')
					{
						for (z = 0; z < iHoliCnt; z++)
						{
							if (TrFuncs.StrNCmp(sDate[z], s_SANG[x].cDiagFrDt, 8) == 0)
								break;
						}

						// z reaching iHoliCnt means no earlier entry matched, so the date is new.
						// This makes the de-duplication a linear search.
						if (z == iHoliCnt)
						{
							TrFuncs.StrNCpy(ref sDate[iHoliCnt],
								s_SANG[x].cDiagFrDt, 8);
							iHoliCnt++;
						}
					}
				}
			}
			else {
				for (x = 0; x < nSangCnt; x++)
				{
					if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
						s_SANG[x].cSpecSeqNo, 5) == 0)
					{
						for (z = 0; z < iEaseCnt; z++)
						{
							if (TrFuncs.StrNCmp(sHangmok[z],
								s_SANG[x].cDsbjtCd, 2) == 0 &&
								TrFuncs.StrNCmp(sDate[z],
									s_SANG[x].cDiagFrDt, 8) == 0)
							{
								break;
							}
						}

						// Every new department and date pair is recorded, holiday or not, so
						// iEaseCnt counts all pairs while iHoliCnt counts only the holiday ones.
						// For example, department 01 on a holiday listed twice and department 02
						// on a working day give iEaseCnt 2 and iHoliCnt 1.
						if (z == iEaseCnt)
						{
							if (tr_expert_holi(s_Mynae[y].cSpecSeqNo,
								s_SANG[x].cDiagFrDt) == 'Y')
							{
								iHoliCnt++;
							}
							TrFuncs.StrNCpy(ref sHangmok[iEaseCnt],
								s_SANG[x].cDsbjtCd, 2);
							TrFuncs.StrNCpy(ref sDate[iEaseCnt],
								s_SANG[x].cDiagFrDt, 8);
							iEaseCnt++;
						}
					}
				}

				for (x = 0; x < iEaseCnt; x++)
				{
					// cSummedDepts collects department codes already summed, separated by '|', so that
					// each department adds to iPrmHoliSum only once.
					if (cSummedDepts.IndexOf(sHangmok[x]) == -1)
					{
						TrFuncs.StrCat(ref cSummedDepts, sHangmok[x]);
						TrFuncs.StrCat(ref cSummedDepts, "|");
						string sYyyymmdd = "";
						// The value 99999999 is larger than any yyyymmdd date, so the first date
						// of the department replaces it.
						TrFuncs.StrNCpy(ref sYyyymmdd, "99999999", 8);
						// Keeps the smallest date among the pairs that share this department's
						// 2-character code.
						for (z = 0; z < iEaseCnt; z++)
						{
							if (TrFuncs.StrNCmp(sHangmok[x], sHangmok[z], 2) == 0 &&
								TrFuncs.StrToInt(sYyyymmdd) >
								TrFuncs.StrToInt(sDate[z]))
							{
								TrFuncs.StrNCpy(ref sYyyymmdd,
									sDate[z], 8);
							}
						}

						// tr_expert_holi_term returns -1 only when no statement matches, and this
						// statement's own sequence number was already found above.
						iPrmHoliSum +=
							tr_expert_holi_term(s_Mynae[y].cSpecSeqNo,
								sYyyymmdd, s_Mynae[y].cDiagToDt);
					}
				}
			}

			return (iHoliCnt);
		}

		/// <summary>
		/// Counts holidays the same way tr_expert_holi_cnt does, but between the dates the caller
		/// passes in instead of the statement's own dates. It returns -1 when no statement matches.
		/// </summary>
		private int tr_expert_holi_term(string cPrmSeqNo, string cPrmFrDt,
			string
			cPrmToDt)
		{
			int x, y, z, iChkHoli, iDiagFrDt, iDiagToDt, iBlank, iChkDt;
			char k;
			int icnt;
			string ctmp = "";


			iChkHoli = iDiagFrDt = iDiagToDt = 0;
			iBlank = 0;

			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(cPrmSeqNo, s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt)
				return (-1);

			icnt = 0;
			iDiagFrDt = TrFuncs.StrToInt(cPrmFrDt);
			iDiagToDt = TrFuncs.StrToInt(cPrmToDt);

			// As in tr_expert_holi, the cache is loaded only when it is null.
			if (arHoliday == null)
			{
				get_month_holiday();
			}


			if (s_Mynae[y].cAppSmlClauseCls[0] == '1')
			{
				icnt = 0;

				foreach (string sKey in arHoliday.Keys)
				{
					if (iDiagFrDt <= TrFuncs.StrToInt(sKey) &&
						TrFuncs.StrToInt(sKey) <= iDiagToDt)
					{
						icnt++;
					}
				}
			}
			else
			{
				icnt = 0;
				// The month base comes from cPrmFrDt, so slot n of cSecVistDt is day n + 1 of the
				// month the caller's range starts in.
				z = (iDiagFrDt / 100) * 100;
				int iCheckDay = 0;
				int icnt2 = arHoliday.Count;

				for (int n = 0; n < 31; n++)
				{
					if (s_Mynae[y].cSecVistDt[n] == '1')
					{
						ctmp = (z + 1 + n).ToString("00000000");
						if (z + 1 + n >= iDiagFrDt &&
							iDiagToDt >= z + 1 + n)
						{

							foreach (string sKey in arHoliday.Keys)
							{
								if (TrFuncs.StrNCmp(ctmp, sKey, 4) != 0 && icnt == 0 && iCheckDay == 0)
									iCheckDay = -1;

								// Adds one for each flagged visit day inside the caller's range
								// that equals a holiday key.
								if (z + 1 + n == TrFuncs.StrToInt(sKey))
								{
									icnt++;
								}
							}
						}
					}
				}
			}

			return (icnt);
		}

		// 의료기관 종별
		private char
			tr_expert_get_hosp_type(S_TASK sPrmTask)
		{
			// For iUseGubun 3, 5 or 6, login cJong "1", "2", "3" and "4" map to '4', '1', '2' and
			// '3' before the statement is looked at. Any other cJong falls through to the code
			// checks.
			int x, y;

			x = y = 0;

			// 입력 Function으로 들어온 의료기관 종별이
			if (TrPublic.loginInfo.iUseGubun == 3 ||
				TrPublic.loginInfo.iUseGubun == 5 ||
				TrPublic.loginInfo.iUseGubun == 6)
			{
				switch (TrPublic.loginInfo.cJong)
				{
					case "1":
						return '4';
					case "2":
						return '1';
					case "3":
						return '2';
					case "4":
						return '3';
				}
			}

			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt)
			{
				if (TrPublic.loginInfo.iUseGubun == 3 ||
					TrPublic.loginInfo.iUseGubun == 5 ||
					TrPublic.loginInfo.iUseGubun == 6)
				{
					switch (TrPublic.loginInfo.cJong)
					{
						case "1":
							return '4';
						case "2":
							return '1';
						case "3":
							return '2';
						case "4":
							return '3';
					}
				}
				// Returns '3' when no statement matches and the login mapping did not give a
				// result.
				return '3';
			}

			char cYkiho = s_Mynae[y].cYkiho[2];
			char cBohumCode = sExpert_BohumCode[0];

			if (cBohumCode == '5' || cBohumCode == '1' || cBohumCode == '2' || cBohumCode == '7' || cBohumCode == '9')
			{
				if (strYkiho == "11100010" ||
					strYkiho == "11100028" ||
					strYkiho == "11100079" ||
					strYkiho == "11100117" ||
					strYkiho == "11100168" ||
					strYkiho == "11100184" ||
					strYkiho == "11100206" ||
					strYkiho == "11100338" ||
					strYkiho == "11100401" ||
					strYkiho == "11100800" ||
					strYkiho == "11100915" ||
					strYkiho == "11100958" ||
					strYkiho == "21100021" ||
					strYkiho == "21100039" ||
					strYkiho == "21100063" ||
					strYkiho == "31100309" ||
					strYkiho == "31100473" ||
					strYkiho == "31100554" ||
					strYkiho == "32100035" ||
					strYkiho == "33100128" ||
					strYkiho == "34100016" ||
					strYkiho == "35100010" ||
					strYkiho == "36100013" ||
					strYkiho == "37100017" ||
					strYkiho == "38100215")
				{
					cBohumCode = '1';
				}
			}

			// 보훈병원
			if (TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920041", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920050", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920122", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "21920036", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "32920032", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "33920036", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "34920021", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "34920056", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920017", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920025", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920033", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "36920011", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920057", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920483", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920530", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "31920161", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "33920028", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "36920061", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "36920207", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920545", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920456", 8) == 0)
			{
				// Any of the listed 8-character institution codes returns '0' before the type
				// character is checked.
				return '0';
			}

			// The third character of the statement's institution code picks the type. Any
			// character not handled here returns '3'.
			switch (cYkiho)
			{
				case '1':	// 종합병원
					// The shared strYkiho field is compared here with whole-string equality, not
					// the statement's own code.
					if (strYkiho == "11100010" ||
						strYkiho == "11100028" ||
						strYkiho == "11100079" ||
						strYkiho == "11100117" ||
						strYkiho == "11100168" ||
						strYkiho == "11100184" ||
						strYkiho == "11100206" ||
						strYkiho == "11100338" ||
						strYkiho == "11100401" ||
						strYkiho == "11100800" ||
						strYkiho == "11100915" ||
						strYkiho == "11100958" ||
						strYkiho == "21100021" ||
						strYkiho == "21100039" ||
						strYkiho == "21100063" ||
						strYkiho == "31100309" ||
						strYkiho == "31100473" ||
						strYkiho == "31100554" ||
						strYkiho == "32100035" ||
						strYkiho == "33100128" ||
						strYkiho == "34100016" ||
						strYkiho == "35100010" ||
						strYkiho == "36100013" ||
						strYkiho == "37100017" ||
						strYkiho == "38100215")
					{
						return '4';
					}

					
					// Falls back on the login cJong mapping. A cJong outside "1" to "4" breaks out
					// of the switch and reaches the final '3'.
					switch (TrPublic.loginInfo.cJong)
					{
						case "1":
							return '4';
						case "2":
							return '1';
						case "3":
							return '2';
						case "4":
							return '3';
					}

					break;
				case '2':	// 병원

					return '2';
				case '4':	// 치과병원

					return '4';
				case '9':	// 기타
					// For '9', the fourth character refines the type, and any character that is
					// not handled ends in '3'.
					switch (s_Mynae[y].cYkiho[3])
					{
						case '1':	// 요양병원

							return '8';
						case '2':	// 정신병원

							return '7';
						case '3':	// 장기요양병원
						case '4':	// 알콜(중독)병원
						case '5':
						case '6':	// 결핵병원
						case '7':	// 한방병원

							return '6';
					}

					break;
				default:	// 의원
					return '3';
			}

			return '3';
		}

		// 의료기관 종별
		private char
			tr_expert_get_hosp_type1(S_TASK sPrmTask)
		{
			// Has the same statement lookup and code checks as tr_expert_get_hosp_type, but no
			// login override. A third character of '1' returns '3', and '2' or '4' returns '2'.
			int x, y;

			x = y = 0;

			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt)
			{
				return '3';
			}

			char cYkiho = s_Mynae[y].cYkiho[2];
			char cBohumCode = sExpert_BohumCode[0];

			// 보훈병원
			if (TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920041", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920050", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920122", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "21920036", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "32920032", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "33920036", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "34920021", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "34920056", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920017", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920025", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920033", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "36920011", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920057", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920483", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920530", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "31920161", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "33920028", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "36920061", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "36920207", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920545", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920456", 8) == 0)
			{
				return '0';
			}

			switch (cYkiho)
			{
				case '1':	// 종합병원

					return '3';

				case '2':   // 병원
				case '4':	// 치과병원

					return '2';

				case '9':	// 기타
					switch (s_Mynae[y].cYkiho[3])
					{
						case '1':	// 요양병원

							return '8';

						case '2':	// 정신병원

							return '7';

						case '3':	// 장기요양병원
						case '4':	// 알콜(중독)병원
						case '5':
						case '6':	// 결핵병원
						case '7':	// 한방병원

							return '6';
					}

					break;
				default:	// 의원

					return '3';
			}


			return '3';
		}

		// 의료기관 종별(국가보훈처 규칙에서는 의료기관 종별을 구분해서 견적하고 있음)
		private char
			tr_expert_get_hosp_type2(S_TASK sPrmTask)
		{
			int x, y;

			// Before the code list is checked, a third and fourth character of '2' and '8' return
			// 'A', and '2' and '9' return 'B'. This code list differs from the other two methods'.
			x = y = 0;

			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt)
			{
				return '3';
			}

			if (s_Mynae[y].cYkiho[2] == '2' && s_Mynae[y].cYkiho[3] == '8')
			{
				return 'A';
			}

			if (s_Mynae[y].cYkiho[2] == '2' && s_Mynae[y].cYkiho[3] == '9')
			{
				return 'B';
			}

			char cYkiho = s_Mynae[y].cYkiho[2];
			char cBohumCode = sExpert_BohumCode[0];

			// 보훈병원
			if (TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920041", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920050", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920122", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "21920036", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920459", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "32920032", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "33920036", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "34920021", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "34920056", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920017", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920025", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "35920033", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "36920011", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920057", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "11920181", 8) == 0 ||
				TrFuncs.StrNCmp(s_Mynae[y].cYkiho, "37920456", 8) == 0)
			{
				return '0';
			}


			switch (cYkiho)
			{
				case '1':	// 종합병원

					return '3';

				case '2':   // 병원
				case '4':	// 치과병원

					return '2';

				case '9':	// 기타
					switch (s_Mynae[y].cYkiho[3])
					{
						case '1':	// 요양병원

							return '8';

						case '2':	// 정신병원

							return '7';

						case '3':	// 장기요양병원
						case '4':	// 알콜(중독)병원
						case '5':
						case '6':	// 결핵병원
						case '7':	// 한방병원

							return '6';
					}

					break;
				default:	// 의원

					return '3';
			}


			return '3';
		}

		// 의료기관 진료과목
		private int
			tr_expert_get_hosp_dept(S_TASK sPrmTask)
		{
			// Counts the distinct department codes among doctor rows whose adoption period
			// overlaps the statement's treatment range and whose lSDrCnt is positive. It returns
			// -1 when no statement matches.
			int x, y, iClinicalCount, iBlank, iDiagFrDt, iDiagToDt;
			string sZeroOne = "";

			iClinicalCount = iBlank = iDiagFrDt = iDiagToDt = 0;
			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt) return (-1);

			iDiagFrDt = TrFuncs.StrToInt(s_Mynae[y].cDiagFrDt);
			iDiagToDt = TrFuncs.StrToInt(s_Mynae[y].cDiagToDt);

			// dtJdrss is loaded by strYkiho on the first call and reused as long as it is not
			// null.
			if (dtJdrss == null)
			{
				dtJdrss = get_yoyang_master_doctor(strYkiho);
			}

			for (x = 0; x < dtJdrss.Rows.Count; x++)
			{
				// A row matches when its start falls in the range, its end falls in the range, or
				// it covers the whole range. For example, with a range from 10 to 20, a row from 5
				// to 25 matches only through the third test.
				if ((iDiagFrDt <= TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptFrDt"].ToString()) &&
					 TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptFrDt"].ToString()) <= iDiagToDt) ||
					(iDiagFrDt <= TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptToDt"].ToString()) &&
					TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptToDt"].ToString()) <= iDiagToDt) ||
					(TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptFrDt"].ToString()) <= iDiagFrDt &&
					 iDiagToDt <= TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptToDt"].ToString())))
				{
					// sZeroOne is the '|'-joined list of department codes already counted.
					if (sZeroOne.IndexOf(dtJdrss.Rows[x]["cDsbjtCd"].ToString()) == -1 &&
						TrFuncs.StrToLong(dtJdrss.Rows[x]["lSDrCnt"].ToString()) > 0)
					{
						TrFuncs.StrCat(ref sZeroOne, dtJdrss.Rows[x]["cDsbjtCd"].ToString());
						TrFuncs.StrCat(ref sZeroOne, "|");
						iClinicalCount++;
					}
				}
			}

			return (iClinicalCount);
		}

		private int
			tr_expert_junmoon_cnt(S_TASK sPrmTask, int iDept,
				ref int iAdmTerm)
		{
			// For each overlapping doctor row whose department equals iDept and whose lSDrCnt is
			// positive, the row's period is clipped to the treatment range and its days are added
			// to iAdmTerm. The result is the largest lSDrCnt among those rows.
			int x, y, z, iRet, iDiagFrDt, iDiagToDt, iAdptFrDt,
				iAdptToDt, iRetVal, iChkDt, iStrMm;
			string cDiagFrDt, cDiagToDt;


			cDiagFrDt = "";
			cDiagToDt = "";
			iRet = iRetVal = iChkDt = iStrMm = 0;
			iAdmTerm = 0;
			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt) 
				return (-1);

			iDiagFrDt = TrFuncs.StrToInt(s_Mynae[y].cDiagFrDt);
			iDiagToDt = TrFuncs.StrToInt(s_Mynae[y].cDiagToDt);

			if (s_Mynae[y].cAppSmlClauseCls[0] == '2')
			{
				// Only class '2' sets the month base here. For classes other than '1' and '2',
				// iStrMm stays 0.
				iStrMm = (iDiagFrDt / 100) * 100;
			}

			if (dtJdrss == null)
			{
				dtJdrss = get_yoyang_master_doctor(strYkiho);
			}

			for (x = 0; x < dtJdrss.Rows.Count; x++)
			{
				if ((iDiagFrDt <= TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptFrDt"].ToString()) &&
					TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptFrDt"].ToString()) <= iDiagToDt) ||
					(iDiagFrDt <= TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptToDt"].ToString()) &&
					TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptToDt"].ToString()) <= iDiagToDt) ||
					(TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptFrDt"].ToString()) <= iDiagFrDt &&
					iDiagToDt <= TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptToDt"].ToString())))
				{
					// The later of the two start dates and the earlier of the two end dates form
					// the clipped period. For example, a range from 10 to 20 and a row from 15 to
					// 25 give 15 to 20.
					if (TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptFrDt"].ToString()) >= iDiagFrDt)
					{
						TrFuncs.StrNCpy(ref cDiagFrDt, dtJdrss.Rows[x]["cAdptFrDt"].ToString(), 8);
					}
					else {
						TrFuncs.StrNCpy(ref cDiagFrDt, s_Mynae[y].cDiagFrDt, 8);
					}

					if (TrFuncs.StrToInt(dtJdrss.Rows[x]["cAdptToDt"].ToString()) <= iDiagToDt)
					{
						TrFuncs.StrNCpy(ref cDiagToDt, dtJdrss.Rows[x]["cAdptToDt"].ToString(), 8);
					}
					else {
						TrFuncs.StrNCpy(ref cDiagToDt, s_Mynae[y].cDiagToDt, 8);
					}

					iRet = 0;
					// cDsbjtCd is compared as an integer, so a code of "01" matches an iDept of 1.
					if (iDept == TrFuncs.StrToInt(dtJdrss.Rows[x]["cDsbjtCd"].ToString()))
					{
						iRet = TrFuncs.StrToInt(dtJdrss.Rows[x]["lSDrCnt"].ToString());
					}


					if (iRet > 0)
					{
						if (s_Mynae[y].cAppSmlClauseCls[0] == '1')
						{
							int lDays = 0;

							// Each matching row adds its own clipped days, so days covered by two
							// matching rows are counted twice.
							TrFuncs.GetDayCnt(cDiagFrDt, cDiagToDt, ref lDays);
							iAdmTerm += lDays;
						}
						else {
							for (z = 0; z < 31; z++)
							{
								if (s_Mynae[y].cSecVistDt[z] == '1')
								{
									iChkDt = iStrMm + 1 + z;

									if (TrFuncs.StrToInt(cDiagFrDt) <= iChkDt &&
										iChkDt <= TrFuncs.StrToInt(cDiagToDt))
									{
										iAdmTerm++;
									}
								}
							}
						}

						if (iRet > iRetVal)
						{
							iRetVal = iRet;
						}
					}
				}
			}

			// Returns -1 whenever no days were added, even if some rows matched.
			if (iAdmTerm <= 0) return (-1);

			return (iRetVal);
		}

		// 특화지역 및 특수병원 
		private int
			tr_expert_spl_hosp(S_TASK sPrmTask)
		{
			// Returns 1 for every task.
			return (1);
		}

		// 응급의료기관 
		private int
			tr_expert_emerg_chk(S_TASK sPrmTask)
		{
			int x, y, iDiagFrDt, iDiagToDt;
			char[] cYkiho =
				   {
					' ', ' '};

			x = y = 0;

			for (y = 0; y < nSujinCnt; y++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,
					s_Mynae[y].cSpecSeqNo, 5) == 0) break;
			}

			if (y == nSujinCnt)
				return (-1);

			iDiagFrDt = TrFuncs.StrToInt(s_Mynae[y].cDiagFrDt);
			iDiagToDt = TrFuncs.StrToInt(s_Mynae[y].cDiagToDt);

			// Only the third character of the statement's institution code is used. A '1' returns
			// 3, and any other character returns -1, the same as when no statement matches.
			cYkiho[0] = s_Mynae[y].cYkiho[2];

			if (cYkiho[0] == '1')
			{
				return (3);
			}

			return (-1);
		}

		private char
			tr_expert_bhjysuga_chk(string cSeqNo)
		{
			// Returns 'Y' whatever cSeqNo is.
			return 'Y';
		}


	}
}
