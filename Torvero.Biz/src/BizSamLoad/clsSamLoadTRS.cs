/*
 * Reads supplementary TR lines from a stream and copies fields such as chart, department, doctor
 * and discount codes onto the latest statement, treatment or prescription entry of a clsLayout.
 * Setting sVer first selects the layout. T01 to T03 are fixed-width lines that are cut by byte
 * position. T04 and T05 are '|'-delimited lines that are checked by field count. Read_Line handles
 * the fixed-width layouts and passes the line to setMyungStd060TR. Read_Line_2 parses a delimited
 * line into instance fields and then calls setMyungStd060TR_2 to copy them. Both readers first
 * check that the TR line's serial, and for treatment and prescription lines its line and
 * prescription numbers, match the caller's current line sReadLine.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// One instance holds the layout chosen by sVer. For the delimited format it also holds the
    /// values of the last parsed line. Calls for one stream therefore have to follow one another on
    /// the same instance.
    /// </summary>
    public class clsSamLoadTRS       // TR sam wizard 13.07.01 작성
	{
        public clsSamLoadTRS() { }

		private const int nLen_1 = 1;
		private const int nLen_2 = 2;
		private const int nLen_3 = 3;
        private const int nLen_5 = 5;
		private const int nLen_8 = 8;
		private const int nLen_10 = 10;
		private const int nLen_30 = 30;

		/// <summary>
		/// This is the raw value given to sVer. The setter and Read_Line_2 both compare it trimmed
		/// and upper-cased, so " t05" counts as T05.
		/// </summary>
		private string sVersion = String.Empty;

        /// <summary>
        /// Set this before reading. Until it is set, every position, width and max length is 0, so
        /// the count check in Read_Line_2 can never pass, because Split always returns at least one
        /// element. An unknown version falls to default and leaves all layout fields as they were.
        /// </summary>
        public string sVer
		{
			get { return sVersion; }
			set
			{
				sVersion = value;
				switch(sVersion.Trim().ToUpper())
				{
					// In T01 each field starts where the previous one ends. Chart starts at 17 and
					// is 10 bytes, so kwamok starts at 27; kwamok is 2 bytes, so hosKwamok starts
					// at 29; hosKwamok is 3 bytes, so hosDoctor starts at 32. The last statement
					// field starts at 85 and is 30 bytes, ending at 85+30-1 = 114, which is the
					// statement max length and fits positions counted from 1.
					case "T01":		// 2019. 6.1 mode
						nMyung_Position_chart = 17;
						nMyung_Position_kwamok = 27;
						nMyung_Position_hosKwamok = 29;
						nMyung_Position_hosDoctor = 32;
						nMyung_Position_hosDoctor2 = 42;
						nMyung_Position_hosSimsaja = 52;
						nMyung_Position_disCount = 62;
						nMyung_Position_type_addamt = 65;
						nMyung_Position_dischargeday = 68;
						nMyung_Position_hospatienttype = 76;
						nMyung_Position_hosconnum = 78;
						nMyung_Position_hostype = 83;
						nMyung_Position_hwanjagwanri = 85;

						nMyung_Len_chart = nLen_10;
						nMyung_Len_kwamok = 2;
						nMyung_Len_hosKwamok = 3;
						nMyung_Len_hosDoctor = nLen_10;
						nMyung_Len_hosDoctor2 = nLen_10;
						nMyung_Len_hosSimsaja = nLen_10;
						nMyung_Len_disCount = 3;
						nMyung_Len_type_addamt = 3;
						nMyung_Len_dischargeday = 8;
						nMyung_Len_hospatienttype = 2;
						nMyung_Len_hosconnum = 5;
						nMyung_Len_hostype = 2;
						nMyung_Len_hwanjagwanri = 30;

						nMyung_maxLength = 114;

						// Treatment lines keep the serial at 12-16 and a 4-byte line number at
						// 17-20, so the first field starts at 21. The num field starts at 63 and
						// is 3 bytes, ending at 65, the treatment max length.
						nJin_Position_mater_act_cls = 21;
						nJin_Position_kwamok = 22;
						nJin_Position_hoskwamok = 24;
						nJin_Position_hosgubun = 27;
						nJin_Position_hoscode = 29;
						nJin_Position_hosdoctor = 39;
						nJin_Position_hosdoctor2 = 49;
						nJin_Position_pummok = 59;
						nJin_Position_accumulation = 61;
						nJin_Position_num = 63;

						nJin_Len_mater_act_cls = 1;
						nJin_Len_kwamok = 2;
						nJin_Len_hoskwamok = 3;
						nJin_Len_hosgubun = 2;
						nJin_Len_hoscode = nLen_10;
						nJin_Len_hosdoctor = nLen_10;
						nJin_Len_hosdoctor2 = nLen_10;
						nJin_Len_pummok = 2;
						nJin_Len_accumulation = 2;
						nJin_Len_num = 3;

						nJin_maxLength = 65;

						// Prescription lines hold a 13-byte prescription number at 17-29 and a
						// 4-byte line number at 30-33, ahead of hoscode at 34. The num field
						// starts at 71 and is 3 bytes, ending at 73.
						nChe_Position_hoscode = 34;
						nChe_Position_kwamok = 44;
						nChe_Position_hoskwamok = 46;
						nChe_Position_hosdoctor = 49;
						nChe_Position_hosdoctor2 = 59;
						nChe_Position_pummok = 69;
						nChe_Position_num = 71;

						nChe_Len_hoscode = nLen_10;
						nChe_Len_kwamok = 2;
						nChe_Len_hoskwamok = 3;
						nChe_Len_hosdoctor = nLen_10;
						nChe_Len_hosdoctor2 = nLen_10;
						nChe_Len_pummok = 2;
						nChe_Len_num = 3;

						nChe_maxLength = 73;
						break;
					// T02 widens chart from 10 to 20 bytes and every hoskwamok from 3 to 5,
					// shifting each later field. For example, statement kwamok moves from 27 to
					// 37, and the statement line grows from 114 to 126 bytes.
					case "T02":			// 2019. 06.
						nMyung_Position_chart = 17;
						nMyung_Position_kwamok = 37;
						nMyung_Position_hosKwamok = 39;
						nMyung_Position_hosDoctor = 44;
						nMyung_Position_hosDoctor2 = 54;
						nMyung_Position_hosSimsaja = 64;
						nMyung_Position_disCount = 74;
						nMyung_Position_type_addamt = 77;
						nMyung_Position_dischargeday = 80;
						nMyung_Position_hospatienttype = 88;
						nMyung_Position_hosconnum = 90;
						nMyung_Position_hostype = 95;
						nMyung_Position_hwanjagwanri = 97;

						nMyung_Len_chart = 20;
						nMyung_Len_kwamok = 2;
						nMyung_Len_hosKwamok = 5;
						nMyung_Len_hosDoctor = nLen_10;
						nMyung_Len_hosDoctor2 = nLen_10;
						nMyung_Len_hosSimsaja = nLen_10;
						nMyung_Len_disCount = 3;
						nMyung_Len_type_addamt = 3;
						nMyung_Len_dischargeday = 8;
						nMyung_Len_hospatienttype = 2;
						nMyung_Len_hosconnum = 5;
						nMyung_Len_hostype = 2;
						nMyung_Len_hwanjagwanri = 30;

						nMyung_maxLength = 126;

						nJin_Position_mater_act_cls = 21;
						nJin_Position_kwamok = 22;
						nJin_Position_hoskwamok = 24;
						nJin_Position_hosgubun = 29;
						nJin_Position_hoscode = 31;
						nJin_Position_hosdoctor = 41;
						nJin_Position_hosdoctor2 = 51;
                        nJin_Position_pummok = 61;
                        nJin_Position_accumulation = 63;
                        nJin_Position_num = 65;

						nJin_Len_mater_act_cls = 1;
						nJin_Len_kwamok = 2;
						nJin_Len_hoskwamok = 5;
						nJin_Len_hosgubun = 2;
						nJin_Len_hoscode = nLen_10;
						nJin_Len_hosdoctor = nLen_10;
						nJin_Len_hosdoctor2 = nLen_10;
                        nJin_Len_pummok = 2;
                        nJin_Len_accumulation = 2;
                        nJin_Len_num = 3;

						nJin_maxLength = 67;

						nChe_Position_hoscode = 34;
						nChe_Position_kwamok = 44;
						nChe_Position_hoskwamok = 46;
						nChe_Position_hosdoctor = 51;
						nChe_Position_hosdoctor2 = 61;
						nChe_Position_pummok = 71;
						nChe_Position_num = 73;

						nChe_Len_hoscode = nLen_10;
						nChe_Len_kwamok = 2;
						nChe_Len_hoskwamok = 5;
						nChe_Len_hosdoctor = nLen_10;
						nChe_Len_hosdoctor2 = nLen_10;
						nChe_Len_pummok = 2;
						nChe_Len_num = 3;

						nChe_maxLength = 75;
						break;
					
					// T03 keeps the T02 statement layout. It widens the treatment and prescription
					// hoscode from 10 to 20 bytes, so treatment lines reach 77 bytes (num at 75)
					// and prescription lines reach 85 (num at 83).
					case "T03":
						nMyung_Position_chart = 17;
						nMyung_Position_kwamok = 37;
						nMyung_Position_hosKwamok = 39;
						nMyung_Position_hosDoctor = 44;
						nMyung_Position_hosDoctor2 = 54;
						nMyung_Position_hosSimsaja = 64;
						nMyung_Position_disCount = 74;
						nMyung_Position_type_addamt = 77;
						nMyung_Position_dischargeday = 80;
						nMyung_Position_hospatienttype = 88;
						nMyung_Position_hosconnum = 90;
						nMyung_Position_hostype = 95;
						nMyung_Position_hwanjagwanri = 97;

						nMyung_Len_chart = 20;
						nMyung_Len_kwamok = 2;
						nMyung_Len_hosKwamok = 5;
						nMyung_Len_hosDoctor = nLen_10;
						nMyung_Len_hosDoctor2 = nLen_10;
						nMyung_Len_hosSimsaja = nLen_10;
						nMyung_Len_disCount = 3;
						nMyung_Len_type_addamt = 3;
						nMyung_Len_dischargeday = 8;
						nMyung_Len_hospatienttype = 2;
						nMyung_Len_hosconnum = 5;
						nMyung_Len_hostype = 2;
						nMyung_Len_hwanjagwanri = 30;

                        nMyung_maxLength = 126;

						nJin_Position_mater_act_cls = 21;
						nJin_Position_kwamok = 22;
						nJin_Position_hoskwamok = 24;
						nJin_Position_hosgubun = 29;
						nJin_Position_hoscode = 31;
						nJin_Position_hosdoctor = 51;
						nJin_Position_hosdoctor2 = 61;
                        nJin_Position_pummok = 71;
                        nJin_Position_accumulation = 73;
                        nJin_Position_num = 75;
						
						nJin_Len_mater_act_cls = 1;
						nJin_Len_kwamok = 2;
						nJin_Len_hoskwamok = 5;
						nJin_Len_hosgubun = 2;
						nJin_Len_hoscode = 20;
						nJin_Len_hosdoctor = nLen_10;
						nJin_Len_hosdoctor2 = nLen_10;
                        nJin_Len_pummok = 2;
                        nJin_Len_accumulation = 2;
                        nJin_Len_num = 3;

						nJin_maxLength = 77;

						nChe_Position_hoscode = 34;
						nChe_Position_kwamok = 54;
						nChe_Position_hoskwamok = 56;
						nChe_Position_hosdoctor = 61;
						nChe_Position_hosdoctor2 = 71; 
						nChe_Position_pummok = 81;     
						nChe_Position_num = 83;          

						nChe_Len_hoscode = 20;
						nChe_Len_kwamok = 2;
						nChe_Len_hoskwamok = 5;
						nChe_Len_hosdoctor = nLen_10;
						nChe_Len_hosdoctor2 = nLen_10;
						nChe_Len_pummok = 2;
						nChe_Len_num = 3;

						nChe_maxLength = 85;
						break;
					// For the delimited formats only the three max lengths change, and they now
					// count '|'-separated fields rather than bytes. Positions and widths keep
					// whatever an earlier setting left. A T04 statement line needs 16 fields,
					// indexes 0 to 15, and Read_Line_2 reads up to index 15.
					case "T04" :		// 2021 겨운g 파일 구조(명세서만)
						nMyung_maxLength = 16;
						nJin_maxLength = 14;
						nChe_maxLength = 12;
						break;
                    // T05 has 13 statement fields, 12 treatment fields and 11 prescription fields.
                    // These match the highest indexes (12, 11 and 10) that the T05 branches of
                    // Read_Line_2 read.
                    case "T05":// 2023 겨울 파일 구조(명세서만)
						nMyung_maxLength = 13;
                        nJin_maxLength = 12;
                        nChe_maxLength = 11;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Byte positions of the statement fields, set by the sVer setter and read by
		/// setMyungStd060TR.
		/// </summary>
		private int nMyung_Position_chart;
		private int nMyung_Position_kwamok;
		private int nMyung_Position_hosKwamok;
		private int nMyung_Position_hosDoctor;
		private int nMyung_Position_hosDoctor2;
		private int nMyung_Position_hosSimsaja;
		private int nMyung_Position_disCount;
		private int nMyung_Position_type_addamt;
		private int nMyung_Position_dischargeday;
		private int nMyung_Position_hospatienttype;
		private int nMyung_Position_hosconnum;
		private int nMyung_Position_hostype;
		private int nMyung_Position_hwanjagwanri;

		/// <summary>
		/// Byte widths paired with the positions above; a field covers its position through
		/// position+width-1.
		/// </summary>
		private int nMyung_Len_chart;
		private int nMyung_Len_kwamok;
		private int nMyung_Len_hosKwamok;
		private int nMyung_Len_hosDoctor;
		private int nMyung_Len_hosDoctor2;
		private int nMyung_Len_hosSimsaja;
		private int nMyung_Len_disCount;
		private int nMyung_Len_type_addamt;
		private int nMyung_Len_dischargeday;
		private int nMyung_Len_hospatienttype;
		private int nMyung_Len_hosconnum;
		private int nMyung_Len_hostype;
		private int nMyung_Len_hwanjagwanri;

		/// <summary>
		/// Expected byte length of a fixed-width statement line, or its field count under T04 and
		/// T05.
		/// </summary>
		private int nMyung_maxLength;



		/// <summary>
		/// Byte positions of the treatment-line fields, starting after the serial and the 4-byte
		/// line number.
		/// </summary>
		private int nJin_Position_mater_act_cls;
		private int nJin_Position_kwamok;
		private int nJin_Position_hoskwamok;
		private int nJin_Position_hosgubun;
		private int nJin_Position_hoscode;
		private int nJin_Position_hosdoctor;
		private int nJin_Position_hosdoctor2;
        private int nJin_Position_pummok;
        private int nJin_Position_accumulation;
        private int nJin_Position_num;
		
		/// <summary>
		/// Treatment-line widths; the last position plus its width minus 1 equals nJin_maxLength in
		/// T01 to T03.
		/// </summary>
		private int nJin_Len_mater_act_cls;
		private int nJin_Len_kwamok;
		private int nJin_Len_hoskwamok;
		private int nJin_Len_hosgubun;
		private int nJin_Len_hoscode;
		private int nJin_Len_hosdoctor;
		private int nJin_Len_hosdoctor2;
        private int nJin_Len_pummok;
        private int nJin_Len_accumulation;
        private int nJin_Len_num;

		/// <summary>
		/// Expected byte length or field count of a treatment line, depending on the version.
		/// </summary>
		private int nJin_maxLength;


		/// <summary>
		/// Byte positions of the prescription-line fields, starting after the prescription and line
		/// numbers.
		/// </summary>
		private int nChe_Position_hoscode;
		private int nChe_Position_kwamok;
		private int nChe_Position_hoskwamok;
		private int nChe_Position_hosdoctor;
		private int nChe_Position_hosdoctor2;
		private int nChe_Position_pummok;   
		private int nChe_Position_num;        

		/// <summary>
		/// Prescription-line widths; in T01, 71+3-1 = 73 gives the line length.
		/// </summary>
		private int nChe_Len_hoscode;
		private int nChe_Len_kwamok;
		private int nChe_Len_hoskwamok;
		private int nChe_Len_hosdoctor;
		private int nChe_Len_hosdoctor2;
		private int nChe_Len_pummok;    
		private int nChe_Len_num;      

		/// <summary>
		/// Expected byte length or field count of a prescription line.
		/// </summary>
		private int nChe_maxLength;
		
		#region [2021겨울 명세서 변수 추가]

		/// <summary>
		/// Pieces of the last delimited line of each kind, as produced by Split in Read_Line_2.
		/// </summary>
		private string[] sMyung;
		private string[] sJinryo;
		private string[] sChebang;

        /// <summary>
        /// Read_Line_2 parses these values and setMyungStd060TR_2 copies them. Each call overwrites
        /// them, so the copy has to follow its own parse. Fields the current version lacks are set
        /// to "" so values from a previous line do not carry over.
        /// </summary>
        private string nMyung_gubun;
        private string nMyung_Ilyun;
        private string nMyung_chart;
        private string nMyung_kwamok;
        private string nMyung_hosKwamok;
        private string nMyung_hosDoctor;
        private string nMyung_hosDoctor2;
        private string nMyung_hosSimsaja;
        private string nMyung_disCount;
        private string nMyung_type_addamt;
        private string nMyung_dischargeday;
        private string nMyung_hospatienttype;
        private string nMyung_hosconnum;
        private string nMyung_hostype;
        private string nMyung_hwanjagwanri;
        private string nMyung_hosGroupKwamok;

        /// <summary>
        /// Treatment values from the last delimited line; the T05 branch blanks pummok,
        /// accumulation and num.
        /// </summary>
        private string nJin_gubun;
        private string nJin_Ilyun;
        private string nJin_julnum;
        private string nJin_mater_act_cls;
        private string nJin_kwamok;
        private string nJin_hoskwamok;
        private string nJin_hosgubun;
        private string nJin_hoscode;
        private string nJin_hosdoctor;
        private string nJin_hosdoctor2;
        private string nJin_pummok;
        private string nJin_accumulation;
        private string nJin_num;
        private string nJin_hosGroupKwamok;

        /// <summary>
        /// Prescription values from the last delimited line; the T05 branch blanks pummok and num.
        /// </summary>
        private string nChe_gubun;
        private string nChe_Ilyun;
        private string nChe_chebangnum;
        private string nChe_julnum;
        private string nChe_hoscode;
        private string nChe_kwamok;
        private string nChe_hoskwamok;
        private string nChe_hosdoctor;
        private string nChe_hosdoctor2;
        private string nChe_pummok;
        private string nChe_num;
        private string nChe_hosGroupKwamok;
        #endregion

		/// <summary>
		/// Reads one fixed-width TR line of kind A (statement), C (treatment) or D (prescription),
		/// checks it against sReadLine, and applies it to cSL. It returns true without reading when
		/// the stream is null, the kind is any other letter, or the stream is at its end, so true
		/// alone does not mean a line was used. A failed check returns false and fills sReturnMsg
		/// only when TrPublic.loginInfo.blLocal is set. An exception from the apply step always
		/// puts its message in sReturnMsg.
		/// </summary>
		public bool Read_Line(ref StreamReader srTrSam, clsLayout cSL, string sReadLine, string sGubun, ref string sReturnMsg)
		{
			string sLine = string.Empty;
			string sCompareStr = string.Empty;
			if ( srTrSam != null )
			{
				if ( sGubun == "A" || sGubun == "C" || sGubun == "D")
				{
					// Peek returns -1 at end of stream; the read is then skipped and the method
					// falls through to true.
					if ( srTrSam.Peek() > -1 )
					{
						sLine = srTrSam.ReadLine();
                        switch(sGubun)
						{
							case "A": // 명세서
								#region // 명세서 정보 가져오기
								// The line must have exactly the version's length as measured by
								// TrFuncs.LenX, for example 114 for a T01 statement. Any shorter
								// or longer line stops here before a field is cut.
								if ( TrFuncs.LenX(sLine) != nMyung_maxLength)
								{
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 명세서내역 길이오류";
                                    }
									return false;
								}
								// The TR line holds the serial at position 12, while sReadLine
								// holds it at position 11, 5 characters each. They are compared as
								// text, so both must use the same padding.
								if ( TrFuncs.MidX(sLine, 12, 5) != TrFuncs.MidX(sReadLine, 11, 5) )
								{
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 명세서 일련번호상이(" + TrFuncs.MidX(sLine, 12, 5) + ")";
                                    }
									return false;
								}
								break;
								#endregion // 명세서 정보 가져오기
							case "C": // 진료	
								#region // 진료 정보 가져오기
								if ( TrFuncs.LenX(sLine) != nJin_maxLength)
								{
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 진료내역 길이오류";
                                    }
									return false;
								}
								// Care types 9 and 5, and type 1 when position 7 of the claim
								// number is D, take the line number from position 20 of the claim
								// line; all others not in field 8 use position 21. Read_Line_2
								// takes the same positions.
								if ( cSL.cZChung.cJinGu.Trim() == "9" || cSL.cZChung.cJinGu.Trim() == "5" 
									|| (cSL.cZChung.cJinGu.Trim() == "1" && TrFuncs.MidX(cSL.cZChung.cChungnum, 7, 1) == "D") )		// 입원환자의 조리 중식식대
								{
									sCompareStr = TrFuncs.MidX(sReadLine, 20, 4);
								}
								else if (cSL.cZChung.cBunya.Trim() == "8") // 입원일 경우 (줄번호 10자리)
								{
									sCompareStr = TrFuncs.MidX(sReadLine, 20, 4);
								}
							    else
                                {
									sCompareStr = TrFuncs.MidX(sReadLine, 21, 4);
								}

								// Serial and line number must both match. The message then shows
								// the TR-side values so the two lines can be compared.
								if ( TrFuncs.MidX(sLine, 12, 5) != TrFuncs.MidX(sReadLine, 11, 5) || TrFuncs.MidX(sLine, 17, 4) != sCompareStr)
								{
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 진료내역 일련번호 OR 줄번호 상이" + '\r' +
                                            "일련번호:" + TrFuncs.MidX(sLine, 12, 5) + '\r' +
                                            "줄번호:" + TrFuncs.MidX(sLine, 17, 4);
                                    }
									
									return false;
								}
								break;		
								#endregion // 진료 정보 가져오기		
							case "D": // 조제	
								#region // 조제 정보 가져오기
								if ( TrFuncs.LenX(sLine) != nChe_maxLength)
								{
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 처방내역 길이오류";
                                    }
									return false;
								}
								// This is the position in sReadLine of the 4-character line
								// number: 35, or 33 when cZChung.cBohum is "8". It is compared
								// with the TR line's characters 30 to 33.
								int iCheckLength = 35;

								if ( cSL.cZChung.cBohum == "8")
								{
									iCheckLength = 33;
								}

								// The 13-character prescription number sits at position 17 in both
								// lines. The serial uses the same 12-versus-11 offset as
								// statements.
								if ( TrFuncs.MidX(sLine, 12, 5) != TrFuncs.MidX(sReadLine, 11, 5) 
									||TrFuncs.MidX(sLine, 17, 13) != TrFuncs.MidX(sReadLine, 17, 13)
									|| TrFuncs.MidX(sLine, 30, 4) != TrFuncs.MidX(sReadLine, iCheckLength, 4) )
								{
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 처방내역 일련번호 OR 처방전번호 OR 줄번호 상이" + '\r' +
                                            "일련번호:" + TrFuncs.MidX(sLine, 12, 5) + '\r' +
                                            "처방전번호:" + TrFuncs.MidX(sLine, 17, 13) + '\r' +
                                            "줄번호:" + TrFuncs.MidX(sLine, 30, 4);
                                    }
									
									return false;
								}
								break;
								#endregion // 조제 정보 가져오

						}
						// With blLocal set, the kind-digit check and the empty-list case in
						// setMyungStd060TR throw. Such an exception lands here, becomes
						// sReturnMsg, and returns false without closing the stream.
						try
						{
                            // A false result closes the caller's stream, reached through the ref
                            // parameter, before returning.
                            if ( setMyungStd060TR(sLine, sVer, sGubun, ref cSL) == false )
							{
								srTrSam.Close();
								return false;
							}
						}
						catch
						(Exception ee)
						{
							sReturnMsg = ee.Message;
							return false;
						}
					}
				}
			}
			return true;
		}
        #region [2021 겨울 파일 구조 변경]
        /// <summary>
        /// Delimited counterpart of Read_Line for T04 and T05. It splits the line on '|' and checks
        /// the field count against the max length. It checks the serial and line numbers against
        /// sReadLine. It checks that no field has leading or trailing whitespace. It then stores
        /// the fields for setMyungStd060TR_2. Return values and sReturnMsg behave as in Read_Line.
        /// </summary>
        public bool Read_Line_2(ref StreamReader srTrSam, clsLayout cSL, string sReadLine, string sGubun, ref string sReturnMsg)
        {
            string sLine = string.Empty;
            string sCompareStr = string.Empty;
            string sGubunStr = string.Empty;
            string sDateStr = string.Empty;
            if ( srTrSam != null )
            {
                if ( sGubun == "A" || sGubun == "C" || sGubun == "D" )
                {
                    if ( srTrSam.Peek() > -1 )
                    {
                        sLine = srTrSam.ReadLine();
                        switch ( sGubun )
                        {
                            case "A": // 명세서
                                #region // 명세서 정보 가져오기
                                // Text before the first '|' lands at index 0 and is never read.
                                // Index 1 holds the kind code and index 2 the serial.
                                sMyung = sLine.Split("|".ToCharArray());
                                if ( sMyung.Length != nMyung_maxLength )
                                {
                                    if ( TrPublic.loginInfo.blLocal ) sReturnMsg = "TrSam 파일 명세서내역 구분자[|] 개수 오류";
                                    return false;
                                }

                                nMyung_gubun = sMyung[1];
                                nMyung_Ilyun = sMyung[2];
                                // The serial is compared as exact text with 5 characters of
                                // sReadLine from 11, so "00012" and "12" do not match.
                                if ( nMyung_Ilyun != TrFuncs.MidX(sReadLine, 11, 5) )
                                {
                                    if ( TrPublic.loginInfo.blLocal ) sReturnMsg =  "TrSam 파일 명세서 일련번호상이(" + nMyung_Ilyun + ")";
                                    return false;
                                }

                                // Every field, index 0 included, must equal its trimmed form.
                                // Empty fields pass; " 12" fails.
                                for (int i = 0; i < sMyung.Length; i++)
                                {
                                    if ( sMyung[i].Length != sMyung[i].Trim().Length )
                                    {
                                        if ( TrPublic.loginInfo.blLocal ) sReturnMsg = "TrSam 파일 명세서내역 공백존재";
                                        return false;
                                    }
                                }

                                // T05 inserts hosGroupKwamok at index 6 and stops at dischargeday,
                                // index 12. The four fields it lacks are blanked.
                                if ( sVersion.Trim().ToUpper().Equals("T05") ) // 2023겨울
                                {
                                    nMyung_chart = sMyung[3];
                                    nMyung_kwamok = sMyung[4];
                                    nMyung_hosKwamok = sMyung[5];
                                    nMyung_hosGroupKwamok = sMyung[6];
                                    nMyung_hosDoctor = sMyung[7];
                                    nMyung_hosDoctor2 = sMyung[8];
                                    nMyung_hosSimsaja = sMyung[9];
                                    nMyung_disCount = sMyung[10];
                                    nMyung_type_addamt = sMyung[11];
                                    nMyung_dischargeday = sMyung[12];
                                    nMyung_hospatienttype = "";
                                    nMyung_hosconnum = "";
                                    nMyung_hostype = "";
                                    nMyung_hwanjagwanri = "";
                                }
                                else
                                {
                                    // This is the T04 order, which has no hosGroupKwamok. Indexes
                                    // 12 to 14 fill the patient type, hosconnum and hostype.
                                    nMyung_chart = sMyung[3];
                                    nMyung_kwamok = sMyung[4];
                                    nMyung_hosKwamok = sMyung[5];
                                    nMyung_hosDoctor = sMyung[6];
                                    nMyung_hosDoctor2 = sMyung[7];
                                    nMyung_hosSimsaja = sMyung[8];
                                    nMyung_disCount = sMyung[9];
                                    nMyung_type_addamt = sMyung[10];
                                    nMyung_dischargeday = sMyung[11];
                                    nMyung_hospatienttype = sMyung[12];
                                    nMyung_hosconnum = sMyung[13];
                                    nMyung_hostype = sMyung[14];
                                    // This reads the cSusik of the last statement already in cSL.
                                    // Field 15 is taken only when that code, trimmed, is neither
                                    // D020 nor D030.
                                    if (cSL.cZMyungList[cSL.cZMyungList.Count-1].cSusik.Trim() != "D020" 
                                        && cSL.cZMyungList[cSL.cZMyungList.Count - 1].cSusik.Trim() != "D030")
                                    {
                                        nMyung_hwanjagwanri = sMyung[15];
                                    }
                                    nMyung_hosGroupKwamok = "";
                                }
                                // The field-1 kind code and the serial go to setMyungStd060TR_2
                                // for its kind check and its error messages.
                                sGubunStr = nMyung_gubun;
                                sDateStr = nMyung_Ilyun;
                                break;
                            #endregion
                            case "C": // 진료	
                                #region // 진료 정보 가져오기
                                sJinryo = sLine.Split("|".ToCharArray());
                                if ( sJinryo.Length != nJin_maxLength )
                                {
                                    if ( TrPublic.loginInfo.blLocal ) sReturnMsg = "TrSam 파일 진료내역 구분자[|] 개수 오류";
                                    return false;
                                }
                                nJin_gubun = sJinryo[1];
                                nJin_Ilyun = sJinryo[2];
                                nJin_julnum = sJinryo[3];
                                // The positions are the same as in Read_Line, but here they are
                                // compared with the raw field text. A TR field "3" therefore does
                                // not match "0003" in sReadLine.
                                if ( cSL.cZChung.cJinGu.Trim() == "9" || cSL.cZChung.cJinGu.Trim() == "5"
                                    || (cSL.cZChung.cJinGu.Trim() == "1" && TrFuncs.MidX(cSL.cZChung.cChungnum, 7, 1) == "D") )
                                {
                                    sCompareStr = TrFuncs.MidX(sReadLine, 20, 4);
                                }
                                else if ( cSL.cZChung.cBunya.Trim() == "8" ) // 입원일 경우 (줄번호 10자리)
                                {
                                    sCompareStr = TrFuncs.MidX(sReadLine, 20, 4);
                                }
                                else
                                {
                                    sCompareStr = TrFuncs.MidX(sReadLine, 21, 4);
                                }
                                if ( nJin_Ilyun != TrFuncs.MidX(sReadLine, 11, 5) || nJin_julnum != sCompareStr )
                                {
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 진료내역 일련번호 OR 줄번호 상이" + '\r' +
                                            "일련번호:" + nJin_Ilyun + '\r' +
                                            "줄번호:" + nJin_julnum;
                                    }
                                    return false;
                                }
                                for (int i = 0; i < sJinryo.Length; i++)
                                {
                                    if ( sJinryo[i].Length != sJinryo[i].Trim().Length )
                                    {
                                        if ( TrPublic.loginInfo.blLocal ) sReturnMsg = "TrSam 파일 진료내역 공백존재";
                                        return false;
                                    }
                                }

                                // T05 treatment lines carry hosGroupKwamok at index 7 and end at
                                // hosdoctor2, index 11.
                                if ( sVersion.Trim().ToUpper().Equals("T05") ) // 2023겨울
                                {
                                    nJin_mater_act_cls = sJinryo[4];
                                    nJin_kwamok = sJinryo[5];
                                    nJin_hoskwamok = sJinryo[6];
                                    nJin_hosGroupKwamok = sJinryo[7];
                                    nJin_hosgubun = sJinryo[8];
                                    nJin_hoscode = sJinryo[9];
                                    nJin_hosdoctor = sJinryo[10];
                                    nJin_hosdoctor2 = sJinryo[11];
                                    nJin_pummok = "";
                                    nJin_accumulation = "";
                                    nJin_num = "";
                                }
                                else
                                {
                                    // This is the T04 treatment order: hosgubun at 7, then
                                    // hoscode, the two doctors, pummok, accumulation and num up to
                                    // index 13.
                                    nJin_mater_act_cls = sJinryo[4];
                                    nJin_kwamok = sJinryo[5];
                                    nJin_hoskwamok = sJinryo[6];
                                    nJin_hosgubun = sJinryo[7];
                                    nJin_hoscode = sJinryo[8];
                                    nJin_hosdoctor = sJinryo[9];
                                    nJin_hosdoctor2 = sJinryo[10];
                                    nJin_pummok = sJinryo[11];
                                    nJin_accumulation = sJinryo[12];
                                    nJin_num = sJinryo[13];
                                    nJin_hosGroupKwamok = "";
                                }
                                sGubunStr = nJin_gubun;
                                sDateStr = nJin_Ilyun;
                                break;
                            #endregion // 진료 정보 가져오기		
                            case "D": // 조제	
                                #region // 조제 정보 가져오기
                                sChebang = sLine.Split("|".ToCharArray());
                                if ( sChebang.Length != nChe_maxLength )
                                {
                                    if ( TrPublic.loginInfo.blLocal ) sReturnMsg = "TrSam 파일 처방내역 구분자[|] 개수 오류";
                                    return false;
                                }
                                nChe_gubun = sChebang[1];
                                nChe_Ilyun = sChebang[2];
                                nChe_chebangnum = sChebang[3];
                                nChe_julnum = sChebang[4];
                                // The line-number position is chosen the same way as in Read_Line:
                                // 35, or 33 when cBohum is "8".
                                int iCheckLength = 35;
                                if ( cSL.cZChung.cBohum == "8" )
                                {
                                    iCheckLength = 33;
                                }
                                // The serial, the 13-character prescription number and the line
                                // number are all compared as exact text.
                                if ( nChe_Ilyun != TrFuncs.MidX(sReadLine, 11, 5) ||
                                      nChe_chebangnum != TrFuncs.MidX(sReadLine, 17, 13) ||
                                      nChe_julnum != TrFuncs.MidX(sReadLine, iCheckLength, 4) )
                                {
                                    if ( TrPublic.loginInfo.blLocal )
                                    {
                                        sReturnMsg = "TrSam 파일 처방내역 일련번호 OR 처방전번호 OR 줄번호 상이" + '\r' +
                                            "일련번호:" + nChe_Ilyun + '\r' +
                                            "처방전번호:" + nChe_chebangnum + '\r' +
                                            "줄번호:" + nChe_julnum;
                                    }
                                    return false;
                                }
                                for( int i=0; i < sChebang.Length; i++)
                                {
                                    if ( sChebang[i].Length != sChebang[i].Trim().Length )
                                    {
                                        if ( TrPublic.loginInfo.blLocal ) sReturnMsg = "TrSam 파일 처방내역 공백존재";
                                        return false;
                                    }
                                }

                                // T05 prescription lines carry hosGroupKwamok at index 8 and end
                                // at hosdoctor2, index 10.
                                if ( sVersion.Trim().ToUpper().Equals("T05") ) // 2023겨울
                                {
                                    nChe_hoscode = sChebang[5];
                                    nChe_kwamok = sChebang[6];
                                    nChe_hoskwamok = sChebang[7];
                                    nChe_hosGroupKwamok = sChebang[8];
                                    nChe_hosdoctor = sChebang[9];
                                    nChe_hosdoctor2 = sChebang[10];
                                    nChe_pummok = "";
                                    nChe_num = "";
                                }
                                else
                                {
                                    // This is the T04 prescription order, with pummok and num at
                                    // indexes 10 and 11.
                                    nChe_hoscode = sChebang[5];
                                    nChe_kwamok = sChebang[6];
                                    nChe_hoskwamok = sChebang[7];
                                    nChe_hosdoctor = sChebang[8];
                                    nChe_hosdoctor2 = sChebang[9];
                                    nChe_pummok = sChebang[10];
                                    nChe_num = sChebang[11];
                                    nChe_hosGroupKwamok = "";
                                }

                                sGubunStr = nChe_gubun;
                                sDateStr = nChe_Ilyun;
                                break;
                                #endregion // 조제 정보 가져오
                        }
                        try
                        {
                            // sGubunStr is the field-1 code and sDateStr holds the serial. The
                            // callee compares the code with the digit for the kind letter.
                            if ( setMyungStd060TR_2(sLine, sVer, sGubun, sGubunStr, sDateStr, ref cSL) == false )
                            {
                                srTrSam.Close();
                                return false;
                            }
                        }
                        catch
                            (Exception ee)
                        {
                            sReturnMsg = ee.Message;
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Cuts the fixed-width line into fields by byte position and writes them onto the last
        /// entry of the list for its kind. Encoding.Default converts the line first, so positions
        /// count bytes in that code page, not characters. The byte at 11 must equal the digit for
        /// the kind letter; a mismatch throws. When the target list is empty, it throws if blLocal
        /// is set and returns false otherwise.
        /// </summary>
        private bool setMyungStd060TR(string sLine, string sVer, string sDanwiGubun, ref clsLayout cSL)
		{
			byte [] sLineByte = Encoding.Default.GetBytes(sLine);
			string sStrLine = TrFuncs.MidX(sLineByte, 11, 1);

			// Each of these three lines maps only its own letter: A becomes 1, C becomes 3 and D
			// becomes 4. A value already mapped passes through the later tests unchanged.
			sDanwiGubun = sDanwiGubun.Equals("A") ? "1" : sDanwiGubun;
			sDanwiGubun = sDanwiGubun.Equals("C") ? "3" : sDanwiGubun;
			sDanwiGubun = sDanwiGubun.Equals("D") ? "4" : sDanwiGubun;


			if (sStrLine != sDanwiGubun)
			{
				// Read_Line catches this exception and turns its message into sReturnMsg.
				throw new Exception("TR Sam 발생단위("+sStrLine+" 구분오류 일련번호 : " + TrFuncs.MidX(sLineByte, 12, 5));
			}
				
            switch(sStrLine)
			{
				// Statement lines supply 11 values. disCount and type_addamt go through
				// TrFuncs.StrToInt into integer fields; the rest are kept as text.
				case "1":
					// The TR values go onto the most recently added entry, so the record that
					// matches sReadLine must already be last in the list.
					if ( cSL.cZMyungList.Count > 0 )
					{
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(sLineByte, nMyung_Position_chart, nMyung_Len_chart);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok = TrFuncs.MidX(sLineByte, nMyung_Position_kwamok, nMyung_Len_kwamok);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok = TrFuncs.MidX(sLineByte, nMyung_Position_hosKwamok, nMyung_Len_hosKwamok);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosDoctor = TrFuncs.MidX(sLineByte, nMyung_Position_hosDoctor, nMyung_Len_hosDoctor);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosDoctor2 = TrFuncs.MidX(sLineByte, nMyung_Position_hosDoctor2, nMyung_Len_hosDoctor2);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosSimsaja = TrFuncs.MidX(sLineByte, nMyung_Position_hosSimsaja, nMyung_Len_hosSimsaja);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLineByte, nMyung_Position_disCount, nMyung_Len_disCount));
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLineByte, nMyung_Position_type_addamt, nMyung_Len_type_addamt));
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosPatientType = TrFuncs.MidX(sLineByte, nMyung_Position_hospatienttype, nMyung_Len_hospatienttype);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosConNum = TrFuncs.MidX(sLineByte, nMyung_Position_hosconnum, nMyung_Len_hosconnum);
						cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosType = TrFuncs.MidX(sLineByte, nMyung_Position_hostype, nMyung_Len_hostype);
					}
					else
					{
						// With blLocal set, the throw reaches Read_Line's catch. Otherwise the
						// false result makes Read_Line close the stream.
						if ( TrPublic.loginInfo.blLocal )
						{
							throw new Exception("TR Sam 생성오류 일련번호 : " + TrFuncs.MidX(sLineByte, 12, 5));
						}
						return false;
					}
					break;
				// Treatment lines supply seven text values, starting with the 1-byte cJH at
				// position 21.
				case "3":
					if ( cSL.cZJinList.Count > 0 )
					{
						cSL.cZJinList[cSL.cZJinList.Count - 1].cJH = TrFuncs.MidX(sLineByte, nJin_Position_mater_act_cls, nJin_Len_mater_act_cls);
						cSL.cZJinList[cSL.cZJinList.Count - 1].cKwamok = TrFuncs.MidX(sLineByte, nJin_Position_kwamok, nJin_Len_kwamok);
						cSL.cZJinList[cSL.cZJinList.Count - 1].cHosKwamok = TrFuncs.MidX(sLineByte, nJin_Position_hoskwamok, nJin_Len_hoskwamok);
						cSL.cZJinList[cSL.cZJinList.Count - 1].cHosGubun = TrFuncs.MidX(sLineByte, nJin_Position_hosgubun, nJin_Len_hosgubun);
						cSL.cZJinList[cSL.cZJinList.Count - 1].cHosCode = TrFuncs.MidX(sLineByte, nJin_Position_hoscode, nJin_Len_hoscode);
						cSL.cZJinList[cSL.cZJinList.Count - 1].cHosDoctor = TrFuncs.MidX(sLineByte, nJin_Position_hosdoctor, nJin_Len_hosdoctor);
						cSL.cZJinList[cSL.cZJinList.Count - 1].cHosDoctor2 = TrFuncs.MidX(sLineByte, nJin_Position_hosdoctor2, nJin_Len_hosdoctor2);
					}	
					else
					{
						if ( TrPublic.loginInfo.blLocal )
						{
							throw new Exception("TR Sam 생성오류 일련번호 : " + TrFuncs.MidX(sLineByte, 12, 5));
						}
						return false;
					}
					break;
				// Prescription lines supply five text values: hoscode, kwamok, hoskwamok and the
				// two doctors.
				case "4":
					if ( cSL.cZChubangList.Count > 0 )
					{
						cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosCode = TrFuncs.MidX(sLineByte, nChe_Position_hoscode, nChe_Len_hoscode);
						cSL.cZChubangList[cSL.cZChubangList.Count - 1].cKwamok = TrFuncs.MidX(sLineByte, nChe_Position_kwamok, nChe_Len_kwamok);
						cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosKwamok = TrFuncs.MidX(sLineByte, nChe_Position_hoskwamok, nChe_Len_hoskwamok);
						cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosDoctor = TrFuncs.MidX(sLineByte, nChe_Position_hosdoctor, nChe_Len_hosdoctor);
						cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosDoctor2 = TrFuncs.MidX(sLineByte, nChe_Position_hosdoctor2, nChe_Len_hosdoctor2);
					}
					else
					{
						if ( TrPublic.loginInfo.blLocal )
						{
							throw new Exception("TR Sam 생성오류 일련번호 : " + TrFuncs.MidX(sLineByte, 12, 5));
						}
						return false;
					}
					break;

			}
			return true;
		}
        #region [2021겨울 파일 구조 변경]
        /// <summary>
        /// Copies the values Read_Line_2 has just parsed onto the last entry of the list for its
        /// kind; it cuts nothing from sLine. The field-1 code must equal the digit for the kind
        /// letter, so a C read must carry "3". Empty lists are handled as in setMyungStd060TR.
        /// </summary>
        private bool setMyungStd060TR_2(string sLine, string sVer, string sDanwiGubun, string sGubun, string sIlyun, ref clsLayout cSL)
        {
            byte[] sLineByte = Encoding.Default.GetBytes(sLine);

            sDanwiGubun = sDanwiGubun.Equals("A") ? "1" : sDanwiGubun;
            sDanwiGubun = sDanwiGubun.Equals("C") ? "3" : sDanwiGubun;
            sDanwiGubun = sDanwiGubun.Equals("D") ? "4" : sDanwiGubun;


            // A mismatch throws, and Read_Line_2 turns the exception into sReturnMsg. The message
            // names the code and the serial passed in sIlyun.
            if ( sGubun != sDanwiGubun )
            {
                throw new Exception("TR Sam 발생단위(" + sGubun + " 구분오류 일련번호 : " + sIlyun);
            }

            switch ( sGubun )
            {
                case "1":
                    if ( cSL.cZMyungList.Count > 0 )
                    {
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = nMyung_chart;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok = nMyung_kwamok;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok = nMyung_hosKwamok;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosDoctor = nMyung_hosDoctor;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosDoctor2 = nMyung_hosDoctor2;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosSimsaja = nMyung_hosSimsaja;
                        // Unlike the fixed-width path, these integers come from whole delimited
                        // fields.
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].nDisCount = TrFuncs.StrToInt(nMyung_disCount, true);
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].nGasanyul = TrFuncs.StrToInt(nMyung_type_addamt, true);
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosPatientType = nMyung_hospatienttype;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosConNum = nMyung_hosconnum;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosType = nMyung_hostype;
                        // hosGroupKwamok is "" for T04 lines, so a T04 load clears any earlier
                        // value on the entry.
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok = nMyung_hosGroupKwamok;
                    }
                    else
                    {
                        if ( TrPublic.loginInfo.blLocal )
                        {
                            throw new Exception("TR Sam 생성오류 일련번호 : " + sIlyun);
                        }
                        return false;
                    }
                    break;
                case "3":
                    if ( cSL.cZJinList.Count > 0 )
                    {
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cJH = nJin_mater_act_cls;
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cKwamok = nJin_kwamok;
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cHosKwamok = nJin_hoskwamok;
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cHosGubun = nJin_hosgubun;
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cHosCode = nJin_hoscode;
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cHosDoctor = nJin_hosdoctor;
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cHosDoctor2 = nJin_hosdoctor2;
                        // Under T04 this also writes "", because that branch blanks the field.
                        cSL.cZJinList[cSL.cZJinList.Count - 1].cHosGroupKwamok = nJin_hosGroupKwamok;
                    }
                    else
                    {
                        if ( TrPublic.loginInfo.blLocal )
                        {
                            throw new Exception("TR Sam 생성오류 일련번호 : " + sIlyun);
                        }
                        return false;
                    }
                    break;
                case "4":
                    if ( cSL.cZChubangList.Count > 0 )
                    {
                        cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosCode = nChe_hoscode;
                        cSL.cZChubangList[cSL.cZChubangList.Count - 1].cKwamok = nChe_kwamok;
                        cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosKwamok = nChe_hoskwamok;
                        cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosDoctor = nChe_hosdoctor;
                        cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosDoctor2 = nChe_hosdoctor2;
                        // Under T05, pummok and num are blank but are not copied here, so the
                        // entry keeps only these six values from the line.
                        cSL.cZChubangList[cSL.cZChubangList.Count - 1].cHosGroupKwamok = nChe_hosGroupKwamok;
                    }
                    else
                    {
                        if ( TrPublic.loginInfo.blLocal )
                        {
                            throw new Exception("TR Sam 생성오류 일련번호 : " + sIlyun);
                        }
                        return false;
                    }
                    break;

            }
            return true;
        }
        #endregion
    }
}
