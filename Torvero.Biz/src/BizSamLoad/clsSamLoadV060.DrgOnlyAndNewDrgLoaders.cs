/*
 * Loads a claim submission made of text files into the instance's temporary tables and checks each
 * statement as it goes. loadStdSamFileDrg_Only reads a header file and parallel part files
 * (statements, diagnoses, treatments, special cases and, for newer header versions, procedures),
 * stepping all their readers forward together so that the lines of one statement are gathered into
 * cSL. loadStdSamFileNewDRG reads one combined file and groups its lines by serial number. Both
 * parse the header with setChung, can read a matching result file alongside the data, refresh the
 * hospital info, check and insert each statement, and then call cSamLoadV060_dataJubsu and
 * InsertDB.
 */
using System;
using System.IO;
using System.Data;
using BizLoadBase;
using BizMasterObject;
using TankSecurity;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// BizSamLoad에 대한 요약 설명입니다.
    /// </summary>
	public partial class clsSamLoadV060
	{
		#region 표준서식 불러오기
		/// <summary>
		/// Returns 10 on success, 0 when the header cannot be parsed, 10+i when part file i is
		/// missing in the first check, 11 when a part is missing later or the result file belongs
		/// to another claim, 3 when a part line fails to parse, and 15 when the result file cannot
		/// be matched.
		/// </summary>
		public int loadStdSamFileDrg_Only(string sPathName, clsLayout cSL, clsLoadBase clsPBT)
		{
			// nDugi counts statement lines read and is shown against the claim's statement count
			// in progress messages.
			int nDugi = 0, iCnt = 0, nTotalRows = 0;
			string sLine, sDugi, stmp, sLoadFile;
			StreamReader srJubsu, srMyung, srSanghyung, srJinryo, srSpc, srHaengwi, sr060 = null;
			clsSamLoadTRS cTRS =null;
            string sErrorLog = string.Empty, sTRS060Line="";

			string sDRGSangbyung1 = "";		/* 보험청구S번호(DRG상병정보) */
			string sDRGJinryo1 = "";			/* 보험청구S번호(DRG진료정보) */
			string sDRGSpc1 = "";				/* 보험청구S번호(DRG특례정보) */
			string sDRGHaengwi1 = "";			/* 보험청구S번호(DRG행위정보) */
			string sJubsu, sSaup, sMyung, sSanghyung, sJinryo, sSpc, sHaengwi;

			// Each flag starts true so that the first call for each part reads a fresh line. A
			// setter sets its flag false when the line it was given belongs to a later statement.
			bool bReadSang = true, bReadJin = true, bReadSpc = true, bReadHaengwi = true;
			DataTable dtHospInfo = null;	// 병상수

			// The DTS helper gets the institution code and the file name before any DTS file is
			// opened.
			cDts.cYkiho = cYkiho;
			cDts.ProgressChange +=new progress_delegate(cDts_ProgressChange);
			cDts.DTSFileName = this.DTSFileName;
			sSaup = sPathName;

            // The part files share the header path minus its last four characters. A path ending
            // in "H010" (case-insensitive) uses the suffixes "D020.1" to "D020.6"; any other
            // ending uses "DS20.1" to "DS20.6". The ".6" file is the optional result file.
            sJubsu = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 4);
			if (string.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
			{
				sMyung = sJubsu + "D020.1";
				sSanghyung = sJubsu + "D020.2";
				sJinryo = sJubsu + "D020.3";
				sSpc = sJubsu + "D020.4";
				sHaengwi = sJubsu + "D020.5";
				sLoadFile = sJubsu + "D020.6";
			}
			else
			{
				sMyung = sJubsu + "DS20.1";
				sSanghyung = sJubsu + "DS20.2";
				sJinryo = sJubsu + "DS20.3";
				sSpc = sJubsu + "DS20.4";
				sHaengwi = sJubsu + "DS20.5";
				sLoadFile = sJubsu + "DS20.6";
			}

			srJubsu = new StreamReader(sSaup, System.Text.Encoding.Default);
			srJubsu.BaseStream.Seek(0, SeekOrigin.Begin);

			sLine = srJubsu.ReadLine();

			sDugi = "0";
			// The first three header characters are the layout version. Every "084" comparison
			// below uses this value to decide whether the procedure part exists.
			stmp = TrFuncs.MidX(sLine, 1, 3);

			// Checks parts 1 to 5 before anything is parsed. Part 5 is skipped when the version
			// ranks below "084". A missing part 3, for example, returns 13.
			for (int i = 1; i < 6; i++)
			{
				if (i == 5)
				{
					if (TrFuncs.StrNCmp(stmp, "084", 3) < 0)
					{
						continue;
					}
				}
				
				if (string.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
				{
					if (File.Exists(sJubsu + "D020." + i) == false)
					{
						return 10 + i;
					}
				}
				else
				{
					if (File.Exists(sJubsu + "DS20." + i) == false)
					{
						return 10 + i;
					}
				}
			}

			// 060항결과파일 Open
			if (File.Exists(sLoadFile))
			{
				// The result file is optional. cTRS is created only here, so the later cTRS !=
				// null tests mean "a result file is open".
				sr060 = new StreamReader(sLoadFile, System.Text.Encoding.Default);
				cTRS = new clsSamLoadTRS();
			}

			// setChung fills cSL.cZChung from the header line; its claim number and statement
			// count are used below.
			if (setChung(sLine, sDugi, stmp, cSL) == false)
			{
				srJubsu.Close();
				return 0;
			}
		
			srJubsu.Close();

			if (sr060 != null)
			{
				// The result file's first line holds its version in characters 1–3 and the claim
				// number in the ten characters from position 4, which must equal the header's
				// claim number.
				sTRS060Line = sr060.ReadLine();

				// 청구번호 검증 : 사용자가 불러온 파일과 쏠쏠에서 가진 파일과 일치여부 확인
				if (cSL.cZChung.cChungnum != TrFuncs.MidX(sTRS060Line, 4, 10))
				{
					return 11;	
				}

				cTRS.sVer = TrFuncs.MidX(sTRS060Line, 1, 3);
				
			}

			// 명세서
			if ((File.Exists(sMyung) == false))
			{
				return 11;
			}
			else
			{
				srMyung = new StreamReader(sMyung, System.Text.Encoding.Default);
				srMyung.BaseStream.Seek(0, SeekOrigin.Begin);
			}

			// 상병
			if (File.Exists(sSanghyung) == false)
			{
				return 11;
			}
			else
			{
				srSanghyung = new StreamReader(sSanghyung, System.Text.Encoding.Default);
				srSanghyung.BaseStream.Seek(0, SeekOrigin.Begin);
			}

			// 진료
			if (File.Exists(sJinryo) == false)
			{
				return 11;
			}
			else
			{
				srJinryo = new StreamReader(sJinryo, System.Text.Encoding.Default);
				srJinryo.BaseStream.Seek(0, SeekOrigin.Begin);
			}

			// 특례
			if (File.Exists(sSpc) == false)
			{
				return 11;
			}
			else
			{
				srSpc = new StreamReader(sSpc, System.Text.Encoding.Default);
				srSpc.BaseStream.Seek(0, SeekOrigin.Begin);
			}

			// 행위
			if (TrFuncs.StrNCmp(stmp, "084", 3) >= 0)
			{
				if (File.Exists(sHaengwi) == false)
				{
					return 11;
				}
				else
				{
					srHaengwi = new StreamReader(sHaengwi, System.Text.Encoding.Default);
					srHaengwi.BaseStream.Seek(0, SeekOrigin.Begin);
				}
			}
			else
			{
				// A null reader marks the procedure part as absent; the same "084" test guards
				// every later use.
				srHaengwi = null;
			}

			// 암호화
			secAria = new TankARIA(cYkiho, System.Text.Encoding.UTF8);
			// Both crypto objects are stored in instance fields before any statement is parsed or
			// inserted.
			secCryp = new MDCrypto();

			//DTS 보험자부담금외 파일을 OPEN한다
			DTS_File_Open(8);

			// 서식 점검 관련 생성자
			Torvero.BizCheckLayout.clsBizCheckLayout clsChkLay = new Torvero.BizCheckLayout.clsBizCheckLayout(loginInfo);
			// The layout checker shares the DTS file name and institution code, and needs
			// InitTables before its first check.
			clsChkLay.DTSFileName = this.DTSFileName;
			clsChkLay.strYkiho = cYkiho;
			clsChkLay.InitTables(clsPBT);
		
			// 준실시간 병상수 적용
			HospInfoSet(cSL, clsPBT, ref dtHospInfo);

			if(onHpInfo != null)
			{
				// A zero add-on or co-payment rate means the hospital info was not ready. onHpInfo
				// refreshes it, and the bed counts are then loaded again so the checks use the new
				// values.
				if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0)
				{
					onHpInfo();

					// 준실시간 병상수 적용
					HospInfoSet(cSL, clsPBT, ref dtHospInfo);
				}
			}


			//148.동일차수내 최초 차수여부 : 병원종별
			cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();
				
			// The claim header record is inserted once, before any statement.
			InsertSAMFiletoDB_Chung(cSL);

			iCnt = 0;

			if (onProgressChange != null)
            {
                // The line count costs a full pass over the statement file, so it is computed only
                // when a progress handler is attached.
                nTotalRows = TrFuncs.GetFileMaxLine(sMyung);


                onProgressChange(iCnt, "총명세서수 : " + nTotalRows, string.Empty, nTotalRows, true, true, true, true);
            }

			while (true)
			{
				// One statement-file line is one statement. The loop ends when that file is
				// exhausted, whatever remains in the other parts.
				if(srMyung.Peek() < 0) break;

				nDugi++;
				sLine = srMyung.ReadLine();

                if (onProgressChange != null)
                {
                    onProgressChange(iCnt,
                                    "총라인수 : " + nTotalRows,
                                    nDugi + " / " + cSL.cZChung.nGunsu,
                                    nTotalRows,
                                    false,
                                    false,
                                    true,
                                    false);
                }

				// 명세서를 읽어 4개의 파일을 1개 명세서로 만든다.

				cSL.Clear();
				// The parsed statement supplies cZMyungList[0].cIlyun, which each part setter
				// below uses to decide whether a line belongs to this statement.
				if (setMyungStd060DrgIlban(sLine, cSL) == false)
				{
					srMyung.Close();
					srSanghyung.Close();
					srJinryo.Close();
					srSpc.Close();

					if (srHaengwi != null) 
					{
						srHaengwi.Close();
					}
					if (sr060 != null) sr060.Close();
					DTS_File_Close(8);
					return 3;
				}

				// 06.01.17 : 060 항결과파일 내용 set

				if (cTRS != null)
				{
					// Result files whose version ranks at or above "T04" are read with
					// Read_Line_2, older ones with Read_Line. The record kind "A" is passed for
					// the statement line.
					if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0)
					{
						if (!cTRS.Read_Line_2(ref sr060, cSL, sLine, "A", ref sErrorLog))
						{
							TrFuncs.btnOk(sErrorLog, "확인");
							sr060.Close();
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							DTS_File_Close(8);
							return 15;
						}
					}
					else
					{
						if (!cTRS.Read_Line(ref sr060, cSL, sLine, "A", ref sErrorLog))
						{
							TrFuncs.btnOk(sErrorLog, "확인");
							sr060.Close();
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							DTS_File_Close(8);
							return 15;
						}
					}
				}

				// Look-ahead pattern: when the setter returns with bReadSang false, the line just read
				// belongs to the next statement. It is kept in sDRGSangbyung1 and re-used without
				// a new read when the next statement is processed.
				if(srSanghyung.Peek() > -1)
				{
					while (srSanghyung.Peek() > -1)
					{
						if (bReadSang == true)
						{
							sDRGSangbyung1 = srSanghyung.ReadLine();
						}

						if (setMyungStd060DrgSangbyung(sDRGSangbyung1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadSang) == false)
						{
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							if (sr060 != null) sr060.Close();
							DTS_File_Close(8);
							return 3;
						}

						if (bReadSang == false) break;
					}
				}
				else
				{
					// The part file is exhausted, but a line held back while the previous
					// statement was processed must still be given to this statement.
					if (bReadSang == false) 
					{
						if (setMyungStd060DrgSangbyung(sDRGSangbyung1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadSang) == false)
						{
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							if (sr060 != null) sr060.Close();
							DTS_File_Close(8);
							return 3;
						}
					}
				}

				// The treatment part uses the same read-ahead scheme as the diagnosis part, with
				// its own flag and held line.
				if (srJinryo.Peek() > -1)
				{
					while (srJinryo.Peek() > -1)
					{
						if (bReadJin == true)
						{
							sDRGJinryo1 = srJinryo.ReadLine();
						}
						if (setMyungStdDrgJinryo(sDRGJinryo1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadJin) == false)
						{
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							if (sr060 != null) sr060.Close();
							DTS_File_Close(8);
							return 3;
						}
						if (bReadJin == false) break;
					}
				}
				else
				{
					if (bReadJin == false) 
					{
						if (setMyungStdDrgJinryo(sDRGJinryo1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadJin) == false)
						{
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							if (sr060 != null) sr060.Close();
							DTS_File_Close(8);
							return 3;
						}
					}
				}

				// The special-case part uses the same read-ahead scheme.
				if (srSpc.Peek() > -1)
				{
					while (srSpc.Peek() > -1)
					{
						if (bReadSpc == true)
						{
							sDRGSpc1 = srSpc.ReadLine();
						}
						if (setMyungStd060DrgSpecial(sDRGSpc1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadSpc) == false)
						{
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							if (sr060 != null) sr060.Close();
							DTS_File_Close(8);
							return 3;
						}
						if (bReadSpc == false) break;
					}
				}
				else
				{
					if (bReadSpc == false) 
					{
						if (setMyungStd060DrgSpecial(sDRGSpc1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadSpc) == false)
						{
							srMyung.Close();
							srSanghyung.Close();
							srJinryo.Close();
							srSpc.Close();

							if (srHaengwi != null) 
							{
								srHaengwi.Close();
							}
							if (sr060 != null) sr060.Close();
							DTS_File_Close(8);
							return 3;
						}
					}
				}

				// The procedure part is present only for versions at or above "084". Its lines are
				// also matched one by one against the result file with kind "C".
				if(TrFuncs.StrNCmp(stmp, "084", 3) >= 0)
				{
					if (srHaengwi.Peek() > -1)
					{
						while (srHaengwi.Peek() > -1)
						{
							if (bReadHaengwi == true) 
							{
								sDRGHaengwi1 = srHaengwi.ReadLine();
							}
							if (setMyungStd060DrgHaengwi(sDRGHaengwi1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadHaengwi) == false)
							{
								srMyung.Close();
								srSanghyung.Close();
								srJinryo.Close();
								srSpc.Close();
								srHaengwi.Close();
								if (sr060 != null) sr060.Close();
								DTS_File_Close(8);
								return 3;
							}
							// A result line is consumed only after the procedure line is accepted
							// for this statement. A held-back line is matched later, when it is
							// accepted.
							if (bReadHaengwi == false) break;

							// 06.01.17 : 060 항결과파일 내용 set

							if (cTRS != null)
							{
								if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0)
								{
									if (!cTRS.Read_Line_2(ref sr060, cSL, sDRGHaengwi1, "C", ref sErrorLog))
									{
										TrFuncs.btnOk(sErrorLog, "확인");
										sr060.Close();
										srMyung.Close();
										srSanghyung.Close();
										srJinryo.Close();
										srSpc.Close();

										if (srHaengwi != null) 
										{
											srHaengwi.Close();
										}
										DTS_File_Close(8);
										return 15;
									}
								}
								else
								{
									if (!cTRS.Read_Line(ref sr060, cSL, sDRGHaengwi1, "C", ref sErrorLog))
									{
										TrFuncs.btnOk(sErrorLog, "확인");
										sr060.Close();
										srMyung.Close();
										srSanghyung.Close();
										srJinryo.Close();
										srSpc.Close();

										if (srHaengwi != null) 
										{
											srHaengwi.Close();
										}
										DTS_File_Close(8);
										return 15;
									}
								}
							}
						}
					}
					else
					{
						if (bReadHaengwi == false) 
						{
							if (setMyungStd060DrgHaengwi(sDRGHaengwi1, cSL, cSL.cZMyungList[0].cIlyun, ref bReadHaengwi) == false)
							{
								srMyung.Close();
								srSanghyung.Close();
								srJinryo.Close();
								srSpc.Close();
								srHaengwi.Close();
								if (sr060 != null) sr060.Close();
								DTS_File_Close(8);
								return 3;
							}

							// 06.01.17 : 060 항결과파일 내용 set

							if (bReadHaengwi && (cTRS != null))
							{
								if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0)
								{
									if (!cTRS.Read_Line_2(ref sr060, cSL, sDRGHaengwi1, "C", ref sErrorLog))
									{
										TrFuncs.btnOk(sErrorLog, "확인");
										sr060.Close();
										srMyung.Close();
										srSanghyung.Close();
										srJinryo.Close();
										srSpc.Close();

										if (srHaengwi != null) 
										{
											srHaengwi.Close();
										}
										DTS_File_Close(8);
										return 15;
									}
								}
								else
								{
									if (!cTRS.Read_Line(ref sr060, cSL, sDRGHaengwi1, "C", ref sErrorLog))
									{
										TrFuncs.btnOk(sErrorLog, "확인");
										sr060.Close();
										srMyung.Close();
										srSanghyung.Close();
										srJinryo.Close();
										srSpc.Close();

										if (srHaengwi != null) 
										{
											srHaengwi.Close();
										}
										DTS_File_Close(8);
										return 15;
									}
								}
							}
						}
					}
				}

                // After all parts are gathered, the statement is moved, checked and then inserted,
                // so the insert sees the results of the check.
                if (onProgressChange != null)
                {
                    onProgressChange(iCnt,
                                    "총라인수 : " + nTotalRows,
                                    nDugi + " / " + cSL.cZChung.nGunsu,
                                    nTotalRows,
                                    false,
                                    false,
                                    true,
                                    false);
                }

				// 서식임시 파일에 넌자동삽입항목 이동 030303
				MoveSpecial(cSL);

				// 서식 점검 부분
				clsChkLay.SamFileCheckChungGuDRG_Read(cSL, clsPBT, dtHospInfo);
				

				// 서식임시 파일에 INSERT (서식 점검 후에)
				InsertSAMFiletoDBDRG(cSL);

				cSL.Clear();

			}
			// All readers are closed before the final DTS close and database step.
			srMyung.Close();
			srSanghyung.Close();
			srJinryo.Close();
			srSpc.Close();

			if (srHaengwi != null)
			{
				srHaengwi.Close();
			}

			if (sr060 != null)
			{
				sr060.Close();
			}

			
			DTS_File_Close(8);

			// 쏠쏠정보 갱신
			cSamLoadV060_dataJubsu(this, cSL);

            // Runs after the DTS file is closed and the jubsu info is refreshed.
            InsertDB(8, true, false);

			return 10;
        }

		#region 자료 읽어들이기(2003신표준서식)
		/// <summary>
		/// One file holds the header line followed by every statement line. A result file with the
		/// same name and the extension ".TRS" is read alongside it when present. Returns 10 on
		/// success, 0 on a bad header, 11 on a claim-number mismatch, 3 on a parse failure and 15
		/// on a result-file failure.
		/// </summary>
		public int loadStdSamFileNewDRG(string sFileName, clsLayout cSL, clsLoadBase clsPBT)
        {
			string sSaup ="";
	
            // sDugi holds the serial of the current statement and is updated through
            // IsChangedSerial.
            string sTemp, sSaupVer, sDugi = "*****";
            StreamReader srJubsu;
			StreamReader srResult=null;
			clsSamLoadTRS cTRS=null;
			string sErrorLog = "";
			int nChasu=0;
			
			// Five empty-string slots are passed unchanged to every SamFileCheckChungGu call.
			object[] chasu = new object[5];

			int iCnt =0, ncount, nTotalRows = 0;
			DataTable dtHospInfo = null; // 병상수

			cDts.cYkiho = cYkiho;
			cDts.ProgressChange +=new progress_delegate(cDts_ProgressChange);
			cDts.DTSFileName = this.DTSFileName;

			if (onProgressChange !=null)
            {
                nTotalRows  = TrFuncs.GetFileMaxLine(sFileName);
            }

			srJubsu = new StreamReader(sFileName, System.Text.Encoding.Default);
			srJubsu.BaseStream.Seek(0, SeekOrigin.Begin);

			sTemp = srJubsu.ReadLine();
			
			sSaup = "0";
            sSaupVer = TrFuncs.MidX(sTemp, 1, 3);

			// For "C:\d\CLAIM.SAM", the extension ".SAM" has length 4, so the result path becomes
			// "C:\d\CLAIM.TRS".
			if (File.Exists(TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS") == true)
			{
				srResult = new StreamReader(TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS", System.Text.Encoding.Default);
				cTRS = new clsSamLoadTRS();
			}
          
			if (setChung(sTemp, sSaup, sSaupVer, cSL) == false)
			{
				srJubsu.Close();
				return 0;
			}

			if (onProgressChange != null) onProgressChange(iCnt, "점검중입니다. [청구건수 : " + cSL.cZChung.nGunsu + "]     [전체 줄수 : " + nTotalRows + "]", string.Empty, nTotalRows, true, true, true, true);

			if (srResult != null)
			{
				// The first result line has the version in characters 1–3, the claim number in
				// 4–13 and the claim round in character 15.
				sSaup = srResult.ReadLine();

				// 청구번호 검증 : 사용자가 불러온 파일과 쏠쏠에서 가진 파일과 일치여부 확인
				if (cSL.cZChung.cChungnum != TrFuncs.MidX(sSaup, 4, 10))
				{
					return 11;
				}

				cTRS.sVer = TrFuncs.MidX(sSaup, 1, 3);
				cSL.cZChung.cChasu = TrFuncs.MidX(sSaup, 15, 1);
			}

			cZMyung = new clsZMyung();
			bool blmyung = false;

			secAria = new TankARIA(cYkiho, System.Text.Encoding.UTF8);
			secCryp = new MDCrypto();

			// 잠시 파일 DTS 옮김
			DTS_File_Open(9);

			// 서식 점검 관련 생성자
			Torvero.BizCheckLayout.clsBizCheckLayout clsChkLay = new Torvero.BizCheckLayout.clsBizCheckLayout(loginInfo);
			clsChkLay.DTSFileName = this.DTSFileName;
			clsChkLay.strYkiho = cYkiho;
			clsChkLay.InitTables(clsPBT);
			// The claim header is checked once, before the statements are read.
			clsChkLay.CheckChungguseo(cSL.cZChung);
            
			InsertSAMFiletoDB_Chung(cSL);

			for (ncount = 0; ncount<chasu.Length ; ncount++)
			{
				chasu[ncount] = string.Empty;
			}

			// 준실시간 병상수 적용
			HospInfoSet(cSL, clsPBT, ref dtHospInfo);
			
			if(onHpInfo != null)
			{
				// This variant also treats a zero hosp_gasan_gong as hospital info that is not
				// ready.
				if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0 || cSL.cZChung.hosp_gasan_gong == 0)
				{
					onHpInfo();

					// 준실시간 병상수 적용
					HospInfoSet(cSL, clsPBT, ref dtHospInfo);
				}
			}

			//148.동일차수내 최초 차수여부 : 병원종별
			cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

			if (onHpInfo != null)
			{
				if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0 || cSL.cZChung.hosp_gasan_gong == 0)
				{
					onHpInfo();
				}
			}

			while (true)
			{
				if(srJubsu.Peek() < 0) break;

				sTemp = srJubsu.ReadLine();
				
				// A changed serial means the statement gathered so far in cSL is complete. It is
				// checked and inserted before the new line is parsed into a cleared cSL.
				blmyung = IsChangedSerial(ref sDugi, sTemp);

				if (blmyung)
				{
					// && binds tighter than ||, so this holds when the user kind is not "1", when
					// nChasu is 0, or when the kind is "1" and the serial equals nChasu+1.
					if (TrPublic.loginInfo.cUserGubun == "1" && nChasu > 0 && TrFuncs.StrToInt(sDugi,true) == nChasu+1 || TrPublic.loginInfo.cUserGubun !="1" || nChasu == 0 ) // 건보원 삭감차수 건별검증 로직
					{
						// 서식임시 파일에 넌자동삽입항목 이동 030303
						MoveSpecial(cSL);
						
						try
						{
							clsChkLay.SamFileCheckChungGu(cSL, clsPBT, chasu, dtHospInfo);

							// 서식임시 파일에 INSERT (서식 점검 후에)
							InsertSAMFiletoDB(cSL);
						
							// 점검 후 일련번호 별 오류 작성 부분
							if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1)
							{
								// Per-statement error output is written only in these modes. The
								// claim-wide call after the loop always runs.
								clsChkLay.Write_Error_DTSFile(cSL, clsPBT);
							}

							// Cleared after a successful check and insert. If an exception is
							// shown instead, cSL is cleared in the catch.
							cSL.Clear();
						}
						catch(Exception ex)
						{
							// A check failure is shown and the statement is dropped. Clearing cSL
							// lets loading continue with the next statement.
							TrFuncs.btnOk(ex.Message, "서식점검 오류");
							cSL.Clear();
						}
					}
                    
					if (onProgressChange != null)  onProgressChange(iCnt, string.Empty, TrFuncs.StrToInt(sDugi) + "/" + cSL.cZChung.nGunsu, nTotalRows, false, false, true, false);					
				}

                if (onProgressChange != null) onProgressChange(iCnt = iCnt+1, string.Empty, TrFuncs.StrToInt(sDugi) +"/"+ cSL.cZChung.nGunsu, nTotalRows, true, false, false, false);

				try
				{
					// Same precedence as above, but compared to nChasu, because this tests the
					// line being parsed rather than the statement just finished.
					if (TrPublic.loginInfo.cUserGubun == "1" && nChasu > 0 && TrFuncs.StrToInt(sDugi,true) == nChasu || TrPublic.loginInfo.cUserGubun !="1" || nChasu == 0) // 건보원 삭감차수 건별검증 로직
					{
						if (setMyungStd060(sTemp, sSaupVer, cSL) == false)
						{
							if (srResult != null) srResult.Close();

							DTS_File_Close(9);

							srJubsu.Close();
							return 3;
						}					
					}
				}
				catch (Exception ex)
				{
					// An exception while parsing aborts the whole load with 3, unlike a check
					// exception.
					DTS_File_Close(9);
					
					TrFuncs.btnOk(ex.Message, "");

					if (srResult != null) srResult.Close();
					srJubsu.Close();
					return 3;
				}

				// 060  결과 파일의 읽기 추가
				if (cTRS != null)
				{
					// The record kind passed to the result reader is character 16 of the data
					// line.
					if (!cTRS.Read_Line(ref srResult, cSL, sTemp, TrFuncs.MidX(sTemp, 16, 1) ,ref sErrorLog))
					{
						TrFuncs.btnOk(sErrorLog, "TRS 파일 오류");

						srResult.Close();
						srJubsu.Close();
						DTS_File_Close(9);

						return 15;
					}
				}
			}

			// The last statement has no following serial change, so it is checked and inserted
			// here.
			if (TrPublic.loginInfo.cUserGubun == "1" && nChasu > 0 && TrFuncs.StrToInt(sDugi,true) == nChasu || TrPublic.loginInfo.cUserGubun !="1" || nChasu == 0) // 건보원 삭감차수 건별검증 로직
			{
				// 서식임시 파일에 넌자동삽입항목 이동 030303
				MoveSpecial(cSL);
				try
				{
					clsChkLay.SamFileCheckChungGu(cSL, clsPBT,chasu, dtHospInfo);

					// 서식임시 파일에 INSERT (서식 점검 후에)
					InsertSAMFiletoDB(cSL);
				}
				catch(Exception ex)
				{
					TrFuncs.btnOk(ex.Message, "서식점검 오류");
				}
			}

			// 건보원-점검 후 차수 데이터 점검
			clsChkLay.CheckKeumAek(cSL.cZChung);

			clsChkLay.Write_Error_DTSFile(cSL, clsPBT);

			srJubsu.Close();

			if (srResult != null) srResult.Close();

			DTS_File_Close(9);

			// 쏠쏠정보 갱신
			cSamLoadV060_dataJubsu(this, cSL);

			// InsertDB is skipped when iUseGubun is 2, although the DTS file has been written and
			// the jubsu info updated.
			if (TrPublic.loginInfo.iUseGubun != 2) InsertDB(9, true, true);

			return 10;
		}
		#endregion
		#endregion
    }
}
