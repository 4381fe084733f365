/*
 * Checks one claim statement from a loaded sample layout against its claim sheet and reports every
 * problem through WriteError, each with a FORM_ADJUST or FORM_CAUTION level, a code and a message.
 * It first adds the statement's amounts to class-level running totals and checks the serial order.
 * It then walks the diagnosis rows, the special-entry rows and the prescription rows, in that
 * order, and gathers values the later checks depend on: the exemption flag, the MT020 total, the
 * prescription count, the confirmation numbers and the exception code. Day counts, amounts and
 * claim-type fields are cross-checked next, and the expected total and patient share are rebuilt
 * from a per-hospital rate row fetched with get_HospInfor. Only the first entry of cZMyungList is
 * examined, and the result is the shared bExistError flag.
 */
using System;
using System.Data;
using BizLoadBase;
using BizMasterObject;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
		/// <summary>
		/// <para>BizMethod : SamFileCheckChungGuJungsin </para>
		/// <para>Comments : 샘플중 청구및 의료행위금액관련 청구정보 분석</para>
		/// <para>Return Value : (false : 오류없음, true : 오류)</para>
		/// </summary>
		public bool SamFileCheckChungGuJungsin(clsLayout cSL, clsLoadBase clsPBT)
        {
            #region 선언부
            // The claim sheet header; its claim number, version, form number, coverage code and
            // claim month steer most of the branches below, and each row list is matched back to
            // its claim number.
            clsZChung cZC = cSL.cZChung;
            // Only the first entry of cZMyungList is checked, so the list must hold at least one
            // entry. Fields such as cdGesiil and nAge are written back into this object during the
            // checks.
            clsZMyung cZM = cSL.cZMyungList[0];
            clsZSangList cZSL = cSL.cZSangList;
            clsZSpecialList cZSPL = cSL.cZSpecialList;
            clsZChubangList cZChL = cSL.cZChubangList;
            clsZSang cZS;
            clsZSpecial cZSp;
            // cZChb is the prescription row being checked; cZChubang is each later row it is
            // compared against in the duplicate scan.
            clsZChubang cZChubang, cZChb;
            string strBohum;
            int nCnt;
            int nSangCnt = 0, nSpecialCnt = 0;
            int nChubang = 0;
            // Counts the runs of prescription rows whose first eight characters differ from the
            // row before. The count stands in for the number of prescriptions in the MT020 range
            // checks and in the patient-share arithmetic.
            int nIsreCnt = 0;
            // Running sum of every well-formed MT020 value on or after the later cutoff. It is
            // compared with the visit days row by row, and again in the day-range and
            // patient-share checks.
            int nIdSubuChoeSiganHt = 0;
            // Counts diagnosis rows classed "2"; the 30th such row and every one after it are
            // reported.
            int nJusa = 0;
            // Counts diagnosis rows classed "3"; the 11th such row and every one after it are
            // reported.
            int nBaeje = 0;
            int nTemp = 0;
            long lTemp, lTemp2;
            // Keeps the value 0 when no rate column fits the case, and that turns the inpatient
            // total check off.
            long lTemp3 = 0;
            // Holds the expected patient share first, then is reused for the expected claim amount
            // (total minus that share).
            long lBoninAmt = 0;
            string strToday;
            // 원내투약일수 특정내역 기재 건수 (0 : 경구, 1 : 주사제)
            int[] nIlsu = new int[10];

            string strJinType;
            string strMsg;
            int nAge = 0;
            // The last well-formed MS003 value. A blank value means none was recorded, which
            // decides between MSJ019 and MSJ020 later.
            string strExCode = "";
            char cBohoon_isOk = 'N';
            char cJin_isOk = 'N';
            char cIsre_no = 'N';
            string strHangmogNum = string.Empty;
            string retJin_nm = string.Empty;
            int iRetJin_Sex = 0;
            int iRetJin_Age = 0;

            DataTable dt;
            // Set once any MT018 value falls between M001 and M011 by a four-character comparison.
            // It switches which patient-share and claim-amount checks apply to type "1" statements
            // with cBohoJonggu "1".
            bool bSChk = false;
            // Pipe-joined list of the MT018 codes that pass Boho_Jagyuk_BoninCode_Find. The
            // leading letter of the first stored code is the one every later code is compared
            // with.
            string strBoninCode = "";
            // Pipe-joined list of accepted MT019 numbers. It is used for duplicate detection and
            // is counted against the visit days later.
            string strPatinum = "";
            #endregion

            string ch_ld = "/";

            char[] ch = ch_ld.ToCharArray();

            // The delegate is rebound to tr_auto_get_sang_sex on every call. It is invoked once
            // for each diagnosis row whose code is not blank.
            gifp_get_sang_sex = new tr_delegate_get_sang_sex(tr_auto_get_sang_sex);

            #region <변수초기화 및 선언부>
            // Stores the claim sheet's sample code in the strSutakKiho field before any check
            // runs.
            strSutakKiho = cZC.cSamkiho;
            // The same cha_kiho call is made again in the patient-share section, where its bool
            // result picks the amount schedule; here the result is not used.
            cha_kiho(cZC.cSamkiho);

            // Maps the coverage code to strBohum. With form H011, "9" gives "4", "7" gives "3" and
            // anything else gives "2". Every other form gives "2", except for the override below.
            if (cZC.cSusik == "H011")
            {
                if (cZC.cBohum == "9")
                {
                    strBohum = "4";
                }
                else if (cZC.cBohum == "7")
                {
                    strBohum = "3";
                }
                else
                {
                    strBohum = "2";
                }
            }
            else
            {
                strBohum = "2";
            }
            // Forces "9" to map to "4" whatever the form, so a non-H011 sheet with coverage "9"
            // still gets "4" instead of "2".
            if (cZC.cBohum == "9") strBohum = "4";
            
            // Maps the visit type to strJinType: "4" becomes "1", "3" becomes "2", "5" becomes
            // "3", and anything else becomes empty. The later form checks require H041, H040 and
            // H042 for these three types.
            if (cZC.cJinType == "4") strJinType = "1";
            else if (cZC.cJinType == "3") strJinType = "2";
            else if (cZC.cJinType == "5") strJinType = "3";
            else strJinType = "";

            //기로일자가 없을 경우 진료개시일로 자동처리.
            if (cZM.cdGesiil.Trim().Equals(""))
                cZM.cdGesiil = cZC.cJinyymm + "01";
            else
                cZM.cdGesiil = cZM.cdGesiil;

            // These totals are added on every call before any check runs, so a statement that
            // later fails still contributes to them.
            app_total_amt += cZM.mChong;
            app_himself_amt += cZM.mBonin;
            app_caped_amt += cZM.mJangae;
            app_amt += cZM.mChung;
            app_himself_amt_max += cZM.mSelfOver;

            app_bohoon += cZM.mBohoonChung; //보훈청구액
            app_jinryo += cZM.mJinChong;    //진료비총액

            ///////일련번호 체크
            ++tmpSerial;
            // tmpSerial holds the expected serial number. On a mismatch it is reset to the
            // statement's own serial, so only the break in order is reported. For example, if 3 is
            // expected and 5 is found, one error is written, tmpSerial becomes 5, and a next
            // statement numbered 6 passes.
            if (tmpSerial != cZM.lcIlyun)
            {
                strMsg = "명세서 일련번호의 순서가 올바르지 않음 ";
                WriteError(FORM_ADJUST, "MSJ001", cZM.cIlyun, 5, "", "", strMsg);
                tmpSerial = cZM.lcIlyun;
            }

            // The first three characters of the version are compared as strings. Versions "065"
            // and above allow 40 diagnosis rows; earlier ones allow 30.
            if (TrFuncs.StrNCmp(cZC.cVersion, "065", 3) >= 0)
            {
                if (cZSL.Count > 40)
                {
                    strMsg = "한 수진자에대한 상병기재 건수는 최대 40건입니다. 조정하십시오.";
                    WriteError(FORM_ADJUST, "DIJ001", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else
            {
                if (cZSL.Count > 30)
                {
                    strMsg = "한 수진자에대한 상병기재 건수는 최대 30건입니다.";
                    WriteError(FORM_ADJUST, "DIJ001", cZM.cIlyun, 5, "", "", strMsg);
                }
            }

            // With no diagnosis rows, the whole per-row loop is skipped and only this error is
            // written.
            if (cZSL.Count == 0)
            {
                strMsg = "명세서에 상병이 존재하지 않습니다.";
                WriteError(FORM_ADJUST, "DIJ003", cZM.cIlyun, 5, "", "", strMsg);
            }
            else
            {
                cZS = cZSL[0];

                // The counter moves forward by hand in both branches, so a row with a mismatched
                // claim number still moves the loop on.
                for (; nSangCnt < cZSL.Count; )
                {
                    // These outputs of the lookup delegate are cleared before each row so that one
                    // row's result does not carry into the next lookup.
                    cBohoon_isOk = 'N';
                    cJin_isOk = 'N';
                    cIsre_no = 'N';
                    strHangmogNum = string.Empty;
                    retJin_nm = string.Empty;

                    cZS = cZSL[nSangCnt];
                    // A row whose claim number differs from the sheet's gets DIJ002 and none of
                    // the other diagnosis checks.
                    if (cZC.cChungnum != cZS.cChungnum)
                    {
                        WriteError(FORM_ADJUST, "DIJ002", cZS.cIlyun, 2, cZS.nLine.ToString(), cZS.cSang, "청구서 청구번호와 같지 않습니다.");
                        nSangCnt++;
                    }
                    else
                    {
                        //1행에는 정신과 관련 질병이 나오면 된다.
                        if (nSangCnt == 0)
                        {
                            // Only the first row is checked here. A code passes if it starts with
                            // "F", or if its first three characters sort between "G40" and "G41"
                            // inclusive: "G409" passes, while "G42" and "A01" get a caution.
                            if (TrFuncs.MidX(cZS.cSang, 1, 1) != "F") //F00 ~ F99
                            {
                                if (TrFuncs.MidX(cZS.cSang, 1, 3).CompareTo("G40") < 0 || TrFuncs.MidX(cZS.cSang, 1, 3).CompareTo("G41") > 0) //G40 ~ G419
                                {
                                    strMsg = "제1상병은 정신과 정액관련 상병이어야 합니다.";
                                    WriteError(FORM_CAUTION, "DIJ005", cZS.cIlyun, 2, cZS.nLine.ToString(), "", strMsg);
                                }
                            }
                        }

                        //상병코드가 V01 ~ Y99 사이or 외인사 일 경우 에러
                        if (TrFuncs.MidX(cZS.cSang, 1, 1) == "V"
                            || TrFuncs.MidX(cZS.cSang, 1, 1) == "W"
                            || TrFuncs.MidX(cZS.cSang, 1, 1) == "X"
                            || TrFuncs.MidX(cZS.cSang, 1, 1) == "Y")
                        {
                            // Applies to every row, the first included: a code whose leading
                            // character is V, W, X or Y gets a caution.
                            strMsg = "상해외인 관련 상병은 기재할 수 없습니다. (정신과 관련 상병내역으로 수정하세요)";
                            WriteError(FORM_CAUTION, "DIJ004", cZS.cIlyun, 2, cZS.nLine.ToString(), "", strMsg);
                        }

                        //상병코드 없을 경우
                        if (cZS.cSang.Trim() == "")
                        {
                            // A blank code skips the lookup below. A nonblank code is looked up,
                            // and a result of 1 is reported as unknown unless the lookup set
                            // cBohoon_isOk to 'Y'.
                            strMsg = "상병코드가 존재하지 않습니다.";
                            WriteError(FORM_ADJUST, "DIJ006", cZS.cIlyun, 2, cZS.nLine.ToString(), "", strMsg);
                        }
                        else if (gifp_get_sang_sex(clsPBT, cZS.cSang, cZM.cdGesiil, strHangmogNum, ref cIsre_no, ref cJin_isOk, ref cBohoon_isOk, ref retJin_nm, ref iRetJin_Sex, ref iRetJin_Age) == 1 && cBohoon_isOk != 'Y')
                        {
                            WriteError(FORM_ADJUST, "DIJ007", cZS.cIlyun, 2, cZS.nLine.ToString(), "", "상병코드가 존재하지 않습니다.");
                        }

                        //상병분류구분 체크
                        if (TrFuncs.StrNCmp(cZC.cVersion, "065", 3) >= 0)
                        {
                            // Classification is checked only for version "065" and above. A blank
                            // class gives DIJ008, and a value other than the accepted ones gives
                            // DIJ009.
                            if (cZS.cSangGbn.Trim() == "")
                            {
                                WriteError(FORM_ADJUST, "DIJ008", cZS.cIlyun, 2, cZS.nLine.ToString(), "", "상병코드에 대한 상병분류구분 미기재");
                            }
                            else if (cZS.cSangGbn == "1" || cZS.cSangGbn == "2" || cZS.cSangGbn == "3" && !bNewDRG) //배제질병도 입력된다면~
                            {
                                // Classes must not decrease from one row to the next. If the
                                // previous row is "2" and this one is "1", DIJ010 is written. A
                                // second "1" right after a "1" is not a decrease and gives DIJ011
                                // instead.
                                if (nSangCnt > 0 )  //0의 다음내역이 1이면 에러
                                {
                                    if (TrFuncs.StrNCmp(cZS.cSangGbn, cZSL[nSangCnt - 1].cSangGbn, 1) < 0)
                                    {
                                        WriteError(FORM_ADJUST, "DIJ010", cZS.cIlyun, 2, cZS.nLine.ToString(), "", "상병코드에 대한 상병분류구분 기재 순서 오류(Sort 오류)");
                                    }
                                    else if (cZS.cSangGbn == "1" )
                                    {
                                        WriteError(FORM_ADJUST, "DIJ011", cZS.cIlyun, 2, cZS.nLine.ToString(), "", "주상병 코드는 첫라인에 존재하여야 합니다.");
                                    }
                                    
                                }
                                else if (nSangCnt == 0 && cZS.cSangGbn != "1")
                                {
                                    // The first row must carry class "1". Any other accepted class
                                    // on the first row gives DIJ012.
                                    WriteError(FORM_ADJUST, "DIJ012", cZS.cIlyun, 2, cZS.nLine.ToString(), "", "첫라인에는 주상병 내역이 존재하여야 합니다.");
                                }

                                if (cZS.cSangGbn.Trim() == "2")
                                {
                                    nJusa++;
                                    if (nJusa > 29)
                                    {
                                        strMsg = "한 수진자에대한 부상병기재 건수는 최대 29건입니다. 조정하십시오.";
                                        WriteError(FORM_ADJUST, "DIJ013", cZS.cIlyun, 2, cZS.nLine.ToString(), "", strMsg);
                                    }
                                }
                                else if (cZS.cSangGbn.Trim() == "3")
                                {
                                    nBaeje++;
                                    if (nBaeje > 10)
                                    {
                                        strMsg = "한 수진자에대한 배제상병 기재 건수는 최대 10건입니다. 조정하십시오.";
                                        WriteError(FORM_ADJUST, "DIJ014", cZS.cIlyun, 2, cZS.nLine.ToString(), "", strMsg);
                                    }
                                }
                            }
                            else
                            {
                                WriteError(FORM_ADJUST, "DIJ009", cZS.cIlyun, 2, cZS.nLine.ToString(), "", "상병코드에 대한 상병분류구분 기재오류");
                            }
                        }

                        nSangCnt++;
                    }
                } //Loop
            }
            #endregion

            #region <명세서 기재내역 필수 체크>
            // The age is worked out from cJumin and the start date (which may have been filled in
            // above) and kept on the statement. The MT018 age limits below use nAge.
            TrFuncs.GetAgeJuminNum(ref cZM.cJumin, ref cZM.cdGesiil, ref nAge);
            cZM.nAge = nAge;

            int nLoop;
            for (nLoop = 0; nLoop < 3; ++nLoop)
            {
                nIlsu[nLoop] = 0;
            }
            #region <특정내역자 체크>
            // Walks the special-entry rows once. Each code branch can record values (nIlsu,
            // strExCode, bSChk, strBoninCode, strPatinum, nIdSubuChoeSiganHt) that the later
            // cross-field checks read.
            while (nSpecialCnt < cZSPL.Count)
            {

                /* 특정 항목별 코드정리
                    * 1. 원내투약일수(경구) : cSpecial = 'MS001'
                    * 2. 원내투약일수(주사) : cSpecial = 'MS002'
                    * 3. 의약분업예외구분   : cSpecial = 'MS003'
                    * 4. 원내조제투약횟수   : cSpecial = 'MT020'
                    */

                cZSp = cZSPL[nSpecialCnt];

                // Unlike diagnosis and prescription rows, a special row with a mismatched claim
                // number is still checked further after SPJ001.
                if (cZC.cChungnum != cZSp.cChungnum)
                {
                    WriteError(FORM_ADJUST, "SPJ001", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, "청구서의 청구번호와 불일치", string.Empty, string.Empty);
                }

                // Every special row must carry occurrence unit "1"; other values are reported, and
                // the row is still checked further.
                if (cZSp.cDanwi != "1")
                {
                    strMsg = "발생단위 구분 내역 기재 오류";
                    WriteError(FORM_ADJUST, "SPJ002", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                }

                // A blank value is reported and the row is skipped. The counter must be advanced
                // before continue, or the loop would never end.
                if (cZSp.vcSpecial.Trim() == "")
                {
                    strMsg = "특정코드에 대한 특정내역을 기재하지 않았습니다.";
                    WriteError(FORM_ADJUST, "SPJ003", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                    nSpecialCnt++;
                    continue;
                }

                // A nonzero IsNumeric result, or any '+', '-' or backslash in the value, is a
                // format error. The row is counted even when malformed, so a second MS001 row
                // gives a duplicate caution: the first row makes nIlsu[0] 1 and the second makes
                // it 2.
                if (cZSp.cCode == "MS001")
                {
                    if (TrFuncs.IsNumeric(cZSp.vcSpecial) != 0
                        || cZSp.vcSpecial.IndexOf("+") != -1
                        || cZSp.vcSpecial.IndexOf("-") != -1
                        || cZSp.vcSpecial.IndexOf("\\") != -1)
                    {
                        strMsg = "원내투약일수(경구) 특정내역 형식 오류";
                        WriteError(FORM_ADJUST, "SPJ009", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                    }
                    ++nIlsu[0];
                    if (nIlsu[0] >= 2)
                    {
                        strMsg = "원내투약일수(경구) 특정내역을 2중 기재하였습니다.";
                        WriteError(FORM_CAUTION, "SPJ005", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                    }
                }
                else if (cZSp.cCode == "MS002")
                {
                    // Same rules as MS001, counted in nIlsu[1]. A second MS002 row gives the
                    // duplicate caution.
                    if (TrFuncs.IsNumeric(cZSp.vcSpecial) != 0
                        || cZSp.vcSpecial.IndexOf("+") != -1
                        || cZSp.vcSpecial.IndexOf("-") != -1
                        || cZSp.vcSpecial.IndexOf("\\") != -1)
                    {
                        strMsg = "원내투약일수(주사제) 특정내역 형식 오류";
                        WriteError(FORM_ADJUST, "SPJ010", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                    }
                    ++nIlsu[1];
                    if (nIlsu[1] >= 2)
                    {
                        strMsg = "원내투약일수(주사제) 특정내역을 2중 기재하였습니다.";
                        WriteError(FORM_CAUTION, "SPJ006", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                    }
                }
                else if (cZSp.cCode == "MS003")
                {
                    // Only a well-formed MS003 value is kept in strExCode. When several appear,
                    // the last well-formed one wins.
                    if (TrFuncs.IsNumeric(cZSp.vcSpecial) != 0
                        || cZSp.vcSpecial.IndexOf("+") != -1
                        || cZSp.vcSpecial.IndexOf("-") != -1
                        || cZSp.vcSpecial.IndexOf("\\") != -1)
                    {
                        strMsg = "의약분업예외구분코드 특정내역 형식 오류";
                        WriteError(FORM_ADJUST, "SPJ007", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                    }
                    else {
                        strExCode = cZSp.vcSpecial;
                    }
                }
                else if (cZSp.cCode == "MX999" || cZSp.cCode == "MT002")
                {
                }
                else if (cZSp.cCode == "MT005")
                {
                    // The value must be numeric, exactly 13 characters after trimming and not all
                    // zeros. When it is, the statement's own cJumin is then checked with IsRegiNo
                    // using '2'.
                    if (TrFuncs.IsNumeric(cZSp.vcSpecial) != 0
                        || cZSp.vcSpecial.Trim().Length != 13
                        || cZSp.vcSpecial.Trim() == "0000000000000")
                    {
                        strMsg = "주민번호 상이건 기재오류";
                        WriteError(FORM_ADJUST, "SPJ008", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                    }
                    else if (!IsRegiNo(cZM.cJumin.Trim(), '2'))
                    {
                        strMsg = "주민번호 상이건 기재오류";
                        WriteError(FORM_ADJUST, "SPJ008", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                    }
                }
                else if (cZSp.cCode == "MT018")
                {
                    // 본인부담 면제코드(M001 ~ M011) 기재 여부

                    if (TrFuncs.StrNCmp(cZSp.vcSpecial, "M001", 4) >= 0
                        && TrFuncs.StrNCmp(cZSp.vcSpecial, "M011", 4) <= 0)
                    {
                        // The range test runs before the cutoff and format checks, so bSChk can
                        // become true even for a value reported below. "M005" sets it; "M012" and
                        // "B004" do not.
                        bSChk = true;
                    }

                    // Values on statements that start before the first cutoff are reported and get
                    // no further MT018 checks.
                    if (TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) < 0)
                    {
                        strMsg = "의료급여자격조회 본인부담코드 특정내역 기재 오류(2007/07/01 이전내역에 기재)";
                        WriteError(FORM_ADJUST, "SPJ011", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                    }
                    else
                    {
                        // The trimmed code must be four characters long and start with M or B.
                        // Only then is it looked up with Boho_Jagyuk_BoninCode_Find, and only a
                        // found code reaches the age and category rules.
                        if (cZSp.vcSpecial.Trim().Length != 4
                            || (TrFuncs.MidX(cZSp.vcSpecial, 1, 1) != "M" && TrFuncs.MidX(cZSp.vcSpecial, 1, 1) != "B"))
                        {
                            strMsg = "의료급여자격조회 본인부담코드 기재오류(자리수부족 or 해당코드 X)";
                            WriteError(FORM_ADJUST, "SPJ012", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                        }
                        else if (!Boho_Jagyuk_BoninCode_Find(cZSp.vcSpecial.Trim()))
                        {
                            strMsg = "의료급여자격조회 본인부담코드가 아닙니다.";
                            WriteError(FORM_ADJUST, "SPJ013", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                        }
                        else if (cZSp.vcSpecial.Trim() == "M003" || cZSp.vcSpecial.Trim() == "M007")
                        {
                            // M003 is refused from age 18 up. M007 is refused when nAge is above
                            // 20, so a 20-year-old passes and a 21-year-old does not.
                            if (cZSp.vcSpecial.Trim() == "M003" && nAge >= 18)
                            {
                                strMsg = "18세 이상에 본인부담코드(M003)를 기재할 수 없습니다.";
                                WriteError(FORM_ADJUST, "SPJ014", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                            }
                            else if (cZSp.vcSpecial.Trim() == "M007" && nAge > 20)
                            {
                                strMsg = "21세 이상에 본인부담코드(M007)를 기재할 수 없습니다.";
                                WriteError(FORM_ADJUST, "SPJ015", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                            }
                        }
                        else if (cZSp.vcSpecial.Trim() == "M010" || cZSp.vcSpecial.Trim() == "B004")
                        {
                            // M010 is allowed only with cBohoJonggu "1". B004 is allowed only with
                            // "2", "6" or "8".
                            if (cZM.cBohoJonggu.Trim() != "1" && cZSp.vcSpecial.Trim() == "M010")
                            {
                                strMsg = "1종이외에 본인부담코드(M010)를 기재할 수 없습니다.";
                                WriteError(FORM_ADJUST, "SPJ016", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                            }
                            else if (cZM.cBohoJonggu.Trim() != "2" && cZM.cBohoJonggu.Trim() != "6" && cZM.cBohoJonggu.Trim() != "8" &&
                                     cZSp.vcSpecial.Trim() == "B004")
                            {
                                strMsg = "2,6,8종이외에 본인부담코드(B004)를 기재할 수 없습니다.";
                                WriteError(FORM_ADJUST, "SPJ017", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                            }
                        }

                        // Every found code is added to strBoninCode, even one reported by the age
                        // or category rules above. With "M001" stored, a later "B004" gives SPJ018
                        // and the list becomes "M001|B004". A third code is compared against "M"
                        // again, not against "B".
                        if (Boho_Jagyuk_BoninCode_Find(cZSp.vcSpecial.Trim()))
                        {
                            if (strBoninCode == "")
                            {
                                strBoninCode = cZSp.vcSpecial.Trim();
                            }
                            else
                            {
                                if (TrFuncs.MidX(strBoninCode, 1, 1) != TrFuncs.MidX(cZSp.vcSpecial, 1, 1))
                                {
                                    strMsg = "본인부담코드 B와 M은 동시에 기재할 수 없습니다.";
                                    WriteError(FORM_ADJUST, "SPJ018", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, string.Empty, string.Empty);
                                }

                                strBoninCode = strBoninCode + "|" + cZSp.vcSpecial.Trim();
                            }
                        }
                    }
                }
                else if (cZSp.cCode == "MT019")
                {
                    // Before the first cutoff an MT019 value gets only a caution and is not added
                    // to strPatinum.
                    if (TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) < 0)
                    {
                        strMsg = "진료확인번호 특정내역 기재 오류(2007/07/01 이전내역에 기재)";
                        WriteError(FORM_CAUTION, "SPJ019", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                    }
                    else if (cZSp.vcSpecial.Trim().Length != 13
                             || TrFuncs.IsNumeric(cZSp.vcSpecial.Trim()) != 0)
                    {
                        // The number must be exactly 13 characters after trimming and numeric.
                        // Failing values are not added to strPatinum.
                        strMsg = "진료확인번호 기재오류(자리수부족, 문자존재)";
                        WriteError(FORM_ADJUST, "SPJ020", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                    }
                    else if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(cZSp.vcSpecial, 1, 6)))
                    {
                        // The six leading characters with "20" in front must form a valid date.
                        // For a split claim (cChungGubun "3") that date must not be earlier than
                        // cdIpwonil; otherwise it must not be earlier than cdGesiil. The
                        // comparison covers only eight characters, and only when the reference
                        // date itself is valid.
                        if (cZM.cChungGubun == "3")
                        {
                            if (TrFuncs.IsValidDateTime(cZM.cdIpwonil) && TrFuncs.StrNCmp(cZM.cdIpwonil, "20" + TrFuncs.MidX(cZSp.vcSpecial, 1, 6), 8) > 0)
                            {
                                strMsg = "분리청구일시 진료확인번호의 진료일자는 최초입원일자보다 적을 수 없습니다.";
                                WriteError(FORM_ADJUST, "SPJ022", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                            }
                        }
                        else
                        {
                            if (TrFuncs.IsValidDateTime(cZM.cdGesiil) && TrFuncs.StrNCmp(cZM.cdGesiil, "20" + TrFuncs.MidX(cZSp.vcSpecial, 1, 6), 8) > 0)
                            {
                                strMsg = "진료확인번호의 진료일자는 진료개시일자보다 적을 수 없습니다.";
                                WriteError(FORM_ADJUST, "SPJ023", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                            }
                        }

                        // Values reaching this point are 13 numeric characters with no pipe, so
                        // IndexOf can only match a whole earlier entry; a hit means an exact
                        // duplicate. The duplicate gets a caution but is still appended, so it is
                        // counted twice later.
                        if (strPatinum == "")
                        {
                            strPatinum = cZSp.vcSpecial.Trim();
                        }
                        else
                        {

                            if (strPatinum.IndexOf(cZSp.vcSpecial.Trim()) > -1)
                            {
                                strMsg = "진료확인번호 중복기재(" + cZSp.vcSpecial.Trim() + ")";
                                WriteError(FORM_CAUTION, "SPJ024", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                            }

                            strPatinum = strPatinum + "|" + cZSp.vcSpecial.Trim();
                        }
                    }
                    else
                    {
                        // A number whose date prefix is not valid is reported and left out of
                        // strPatinum, so it does not count toward the visit-day comparison.
                        strMsg = "진료확인번호의 진료일자가 올바르지 않습니다.";
                        WriteError(FORM_ADJUST, "SPJ025", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg);
                    }
                }
                else if (cZSp.cCode == "MT020")
                {
                    // MT020 is checked only when the start date is on or after the later cutoff;
                    // earlier statements get SPJ029 as a caution.
                    if (TrFuncs.StrNCmp(cZM.cdGesiil, "20080401", 8) >= 0)
                    {
                        if (cZSp.vcSpecial.Trim() == "")
                        {
                            strMsg = "특정내역 MT020 원내 투약횟수 미기재";
                            WriteError(FORM_ADJUST, "SPJ026", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, "", cZSp.cChebangnum);
                        }
                        else if (TrFuncs.IsNumeric(cZSp.vcSpecial.Trim()) != 0 || cZSp.vcSpecial.Trim().Length > 2)
                        {
                            strMsg = "특정내역 MT020 원내 투약횟수 기재형식오류 [ 입력방식 : 9(2) ]";
                            WriteError(FORM_ADJUST, "SPJ027", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, "", cZSp.cChebangnum);
                        }
                        else
                        {
                            // Values are summed across rows, and the running sum is compared with
                            // nNewon each time. With nNewon 5 and two rows of 3, the second row
                            // makes the sum 6 and gets SPJ028.
                            nIdSubuChoeSiganHt += TrFuncs.StrToInt(cZSp.vcSpecial.Trim(), true);

                            if (cZM.nNewon < nIdSubuChoeSiganHt)
                            {
                                strMsg = "입내원일수보다 MT020에 원내 투약횟수가 큽니다.";
                                WriteError(FORM_ADJUST, "SPJ028", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, "", cZSp.cChebangnum);
                            }
                        }
                    }
                    else
                    {
                        strMsg = "2008.04.01일부 066 이상버전에서 사용할 수 있는 특정내역[MT020] 기재";
                        WriteError(FORM_CAUTION, "SPJ029", cZSp.cIlyun, 3, cZSp.nIndexNum, cZSp.cCode, strMsg, "", cZSp.cChebangnum);
                    }
                }

                nSpecialCnt++;
            }
            #endregion

            #region * <처방내역 체크> *
            // Walks the prescription rows. It counts prescriptions into nIsreCnt, checks each
            // number's form and date, and reports repeated numbers.
            while (nChubang < cZChL.Count)
            {
                cZChb = cZChL[nChubang];
                // The first row always counts. After that a row counts only when its first eight
                // characters differ from the row just before it, so prefixes P, P, Q, P give
                // nIsreCnt 3.
                if (nIsreCnt == 0)
                {
                    nIsreCnt++;
                }
                else if (TrFuncs.StrNCmp(cZChb.cChebangNum, cZChL[nChubang - 1].cChebangNum, 8) != 0)
                {
                    nIsreCnt++;
                }

                // A row whose claim number differs from the claim sheet's is skipped without the
                // format or duplicate checks. Note that it still counted toward nIsreCnt above.
                if (cZC.cChungnum != cZChb.cChungnum)
                {
                    strMsg = "청구서의 청구번호와 청구번호 불일치";
                    WriteError(FORM_ADJUST, "WWJ001", cZChb.cIlyun, 4, cZChb.nLine.ToString(), "", strMsg, "", cZChb.cChebangNum);
                    ++nChubang;
                    continue;
                }

                //원스톱건
                if (strJinType == "1")
                {
                    // For type "1" statements the first six characters of the prescription number
                    // must equal the claim month.
                    if (cZC.cJinyymm != TrFuncs.MidX(cZChb.cChebangNum, 1, 6))
                    {
                        strMsg = "처방전 교부번호와 진료년월 불일치";
                        WriteError(FORM_ADJUST, "WWJ002", cZChb.cIlyun, 4, cZChb.nLine.ToString(), "", strMsg, "", cZChb.cChebangNum);
                    }
                }
                // strToday is the first six characters of today's date as given by ConvStrYMD,
                // recomputed on every row. A number whose prefix sorts after it is rejected.
                strToday = TrFuncs.MidX(TrFuncs.ConvStrYMD(DateTime.Today), 1, 6);

                // A valid number is numeric, not blank, 13 characters long, starts with a valid
                // eight-character date, and its first six characters are not later than strToday.
                // Only a number that passes all of these reaches the start-date comparison.
                if (TrFuncs.IsNumeric(cZChb.cChebangNum) != 0
                    || cZChb.cChebangNum.Trim() == ""
                    || cZChb.cChebangNum.Trim().Length != 13
                    || (TrFuncs.IsValidDateTime(TrFuncs.MidX(cZChb.cChebangNum, 1, 8).Trim())) == false
                    || TrFuncs.MidX(cZChb.cChebangNum, 1, 6).CompareTo(strToday) > 0)
                {
                    strMsg = "처방전교부번호 작성이 잘못되었습니다.";
                    WriteError(FORM_ADJUST, "WWJ003", cZChb.cIlyun, 4, cZChb.nLine.ToString(), "", strMsg, "", cZChb.cChebangNum);
                }
                else if (cZM.cdGesiil.CompareTo(TrFuncs.MidX(cZChb.cChebangNum, 1, 8)) > 0)
                {
                    // Compares the start date string with the number's first eight characters, so
                    // an issue date earlier than cdGesiil is reported.
                    strMsg = "처방전교부번호의 교부일자가 진료개시일 이전내역입니다.";
                    WriteError(FORM_ADJUST, "WWJ004", cZChb.cIlyun, 4, cZChb.nLine.ToString(), "", strMsg, "", cZChb.cChebangNum);
                }

                // Each row is compared with every later row after trimming, and each repeat is
                // reported on the earlier row. Three equal numbers give two reports on the first
                // row and one on the second.
                for (nCnt = nChubang + 1; nCnt < cZChL.Count; nCnt++)
                {
                    cZChubang = cZChL[nCnt];
                    if (cZChb.cChebangNum.Trim().CompareTo(cZChubang.cChebangNum.Trim()) == 0)
                    {
                        strMsg = "동일한 처방전교부번호가 존재합니다.";
                        WriteError(FORM_ADJUST, "WWJ005", cZChb.cIlyun, 4, cZChb.nLine.ToString(), "", strMsg, "", cZChb.cChebangNum);
                    }
                }

                // The counter advances only here and in the mismatch branch above, and every path
                // of the loop body reaches one of them.
                ++nChubang;
            }
            #endregion
            #endregion

            #region <명세서 필드 간의 내역 비교>
            //의료보험급여(일반분)내역
            if (strJinType == "1"
                && !bSChk
                && cZM.cBohoJonggu == "1"
                && TrFuncs.StrNCmp(cZM.cdGesiil, "20080401", 8) >= 0)
            {
                // These MT020 range checks apply only to type "1" statements with cBohoJonggu "1",
                // no MT018 exemption code, and a start date on or after the later cutoff. With
                // prescriptions and drug days present, visit days minus prescriptions must cover
                // the MT020 total: nNewon 10, nIsreCnt 3 and a total of 8 give 7 < 8, so MSJ093 is
                // written.
                if (nIdSubuChoeSiganHt > 0)
                {
                    if (nIsreCnt > 0)
                    {
                        if (cZM.nTuIlsu > 0)
                        {
                            if (cZM.nNewon - nIsreCnt < nIdSubuChoeSiganHt)
                            {
                                strMsg = "원내조제투약횟수(MT020) 산정범위 초과.(처방내역, 원내투약일수 존재)";
                                WriteError(FORM_ADJUST, "MSJ093", cZM.cIlyun, 5, "", "", strMsg);
                            }
                        }
                        else if (nIdSubuChoeSiganHt > 0)
                        {
                            strMsg = "원내조제투약횟수(MT020) 산정오류(처방내역 존재, 원내투약일수 미존재)";
                            WriteError(FORM_ADJUST, "MSJ096", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                    else if (cZM.nTuIlsu > 0)
                    {
                        // With no prescriptions but with drug days present, the MT020 total only
                        // has to stay within the visit days.
                        if (nIdSubuChoeSiganHt > cZM.nNewon)
                        {
                            strMsg = "원내조제투약횟수(MT020)는 내원일수보다 클 수 없습니다.(처방내역 미존재, 원내투약일수 존재)";
                            WriteError(FORM_ADJUST, "MSJ097", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                    else if (nIdSubuChoeSiganHt > 0)
                    {
                        strMsg = "원내조제투약횟수(MT020) 산정오류(처방내역, 원내투약일수 미존재)";
                        WriteError(FORM_ADJUST, "MSJ098", cZM.cIlyun, 5, "", "", strMsg);
                    }

                }
                else if (cZM.nTuIlsu > 0 && nIsreCnt == 0)
                {
                    // Drug days with neither an MT020 total nor prescriptions are reported as a
                    // missing MT020.
                    strMsg = "원내조제투약횟수(MT020) 미기재.(처방내역 미존재, 원내투약일수 존재)";
                    WriteError(FORM_ADJUST, "MSJ098", cZM.cIlyun, 5, "", "", strMsg);
                }
            }

            // For form H041 the first six characters of the start date must equal those of the
            // claim month.
            if (TrFuncs.MidX(cZC.cJinyymm, 1, 6).CompareTo(TrFuncs.MidX(cZM.cdGesiil, 1, 6)) != 0 && cZM.cSusik == "H041")
            {
                strMsg = "외래진료내역이 청구년월의 범위에 해당하지 않습니다.";
                WriteError(FORM_ADJUST, "MSJ002", cZM.cIlyun, 5, "", "", strMsg);
            }

            // Statements with cGongsang "4" or "7", or with cBohoJonggu "9", must have no patient
            // share.
            if (cZM.cGongsang == "4" || cZM.cGongsang == "7" || cZM.cBohoJonggu == "9")
            {
                if (cZM.mBonin > 0)
                {
                    strMsg = "보훈환자, 외국인/노숙자에 대한 본인부담금 발생오류";
                    WriteError(FORM_ADJUST, "MSJ070", cZM.cIlyun, 5, "", "", strMsg);
                }

                // Unless the global file version is "062" or the sheet version is one of "065" to
                // "069", cGongsang "4" or "7" is reported as not allowed for that version.
                if (gstrSamFileVer != "062"
                    && cZC.cVersion != "065"
                    && cZC.cVersion != "066"
                    && cZC.cVersion != "067"
                    && cZC.cVersion != "068"
                    && cZC.cVersion != "069")
                {
                    if (cZM.cGongsang == "4" || cZM.cGongsang == "7")
                    {
                        strMsg = "060, 061버젼에 보훈관련 공상등구분값 기재";
                        WriteError(FORM_ADJUST, "MSJ003", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
            }

            // For the listed versions, strBohum must agree with cGongsang and cBohoJonggu. Only
            // the first rule broken is reported, because the branches are chained.
            if (gstrSamFileVer == "062"
                    || cZC.cVersion == "065"
                    || cZC.cVersion == "066"
                    || cZC.cVersion == "067"
                    || cZC.cVersion == "068"
                    || cZC.cVersion == "069")
            {
                if (strBohum == "2" && cZM.cGongsang == "7")
                {
                    strMsg = "보호진료자격에 공상등구분값 중 보훈국비환자(상이처, 무자격) 구분값(7) 기재";
                    WriteError(FORM_ADJUST, "MSJ071", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (strBohum == "4" && cZM.cGongsang != "0")
                {
                    strMsg = "외국인/노숙자 진료자격에 공상등구분값 기재오류(정상 : 0)";
                    WriteError(FORM_ADJUST, "MSJ073", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (strBohum == "4" && cZM.cBohoJonggu != "9")
                {
                    strMsg = "외국인/노숙자 진료자격에 의료급여종별구분값 기재오류(정상 : 9)";
                    WriteError(FORM_ADJUST, "MSJ074", cZM.cIlyun, 5, "", "", strMsg);
                }
            }

            // The trimmed cBojangKiho must be seven characters long. Only when it is does a
            // strBohum "4" statement get the extra nosukJaJohapGihoCheck test.
            if (cZM.cBojangKiho.Trim().Length != 7)
            {
                strMsg = "의료급여 기관기호 신기관기호 기재(자리수부족 / 초과) 또는 미기재 오류";
                WriteError(FORM_ADJUST, "MSJ004", cZM.cIlyun, 5, "", "", strMsg);
            }
            else if (strBohum == "4"
                    && nosukJaJohapGihoCheck(cZM.cBojangKiho.Trim()) == false)
            {
                strMsg = "외국인/노숙자관련 보장기관기호 기재오류";
                WriteError(FORM_ADJUST, "MSJ075", cZM.cIlyun, 5, "", "", strMsg);
            }

            if (cZM.cName.Trim() == "")
            {
                strMsg = "세대주 성명을 기재하지 않았습니다.";
                WriteError(FORM_ADJUST, "MSJ005", cZM.cIlyun, 5, "", "", strMsg);
            }

            if (cZM.cSujin.Trim() == "")
            {
                strMsg = "수진자를 기재하지 않았습니다.";
                WriteError(FORM_ADJUST, "MSJ006", cZM.cIlyun, 5, "", "", strMsg);
            }

            // The resident-number checks run only when loginInfo.blLocal is set and cUserGubun is
            // not "1".
            if (TrPublic.loginInfo.blLocal && TrPublic.loginInfo.cUserGubun != "1")
            {
                if (strBohum == "4")
                {
                    // For strBohum "4" from the fixed claim month onward: if "19" plus the first
                    // six characters forms a valid date, the last seven characters must be one of
                    // the two accepted patterns. An all-zero number is reported. Before that
                    // month, any value other than all zeros gets a caution.
                    if (cZC.cJinyymm.CompareTo("200607") >= 0)
                    {
                        if (TrFuncs.IsValidDateTime("19" + TrFuncs.MidX(cZM.cJumin, 1, 6)))
                        {
                            if (TrFuncs.MidX(cZM.cJumin, 7, 7) != "5000000" && TrFuncs.MidX(cZM.cJumin, 7, 7) != "6000000")
                            {
                                strMsg = "외국인/노숙자 주민번호 기재오류";
                                WriteError(FORM_ADJUST, "MSJ088", cZM.cIlyun, 5, "", "", strMsg);
                            }
                        }
                        else if (cZM.cJumin == "0000000000000")
                        {
                            strMsg = "외국인/노숙자 주민번호 기재오류";
                            WriteError(FORM_ADJUST, "MSJ088", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                    else if (cZM.cJumin.Trim() != "0000000000000")
                    {
                        strMsg = "외국인/노숙자 진료인 경우는 주민번호를 기재하지 않습니다.(자리수를 [0]으로 처리)";
                        WriteError(FORM_CAUTION, "MSJ076", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (cZM.cJumin.Trim().Length != 13
                         || TrFuncs.IsNumeric(cZM.cJumin) != 0
                         || cZM.cJumin.Trim() == "")
                {
                    // Other coverages need 13 numeric characters. IsRegiNo is applied only when
                    // characters 8 to 13 are not all zeros.
                    strMsg = "수진자 주민번호 미기재 또는 기재(자리수)오류";
                    WriteError(FORM_ADJUST, "MSJ007", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (TrFuncs.MidX(cZM.cJumin, 8, 6) != "000000")
                {
                    if (IsRegiNo(cZM.cJumin.Trim(), '2') == false)
                    {
                        strMsg = "수진자 주민번호 착오 (주민번호 : " + TrFuncs.MidX(cZM.cJumin, 1, 6) + "-" + TrFuncs.MidX(cZM.cJumin, 7, 7) + ")";
                        WriteError(FORM_ADJUST, "MSJ008", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else
                {
                    TrFuncs.GetAgeJuminNum(ref cZM.cJumin, ref cZM.cdGesiil, ref nAge);
                }
            }

            // The start date must be present and form a valid date. A blank value is only a
            // caution; a malformed one is an error.
            if (cZM.cdGesiil.Trim() == "")
            {
                strMsg = "진료개시일을 기재하지 않았습니다.";
                WriteError(FORM_CAUTION, "MSJ009", cZM.cIlyun, 5, "", "", strMsg);
            }
            else if (!TrFuncs.IsValidDateTime(cZM.cdGesiil))
            {
                strMsg = "진료개시일 형식이 잘못되었습니다.";
                WriteError(FORM_ADJUST, "MSJ077", cZM.cIlyun, 5, "", "", strMsg);
            }

            // Zero visit days, or zero days in the month, are errors unless the statement's claim
            // type is "2".
            if (cZM.nNewon == 0 && cZM.cChungGubun != "2")
            {
                strMsg = "내원일수/입원일수가 0이거나 기재하지 않았습니다.";
                WriteError(FORM_ADJUST, "MSJ010", cZM.cIlyun, 5, "", "", strMsg);
            }

            if (cZM.nYoyang == 0 && cZM.cChungGubun != "2")
            {
                strMsg = "당월요양일수(당월진료기간)가 0이거나 기재하지 않았습니다.";
                WriteError(FORM_ADJUST, "MSJ011", cZM.cIlyun, 5, "", "", strMsg);
            }
            else if(cZM.nNewon > 0 || cZM.nYoyang != cZM.nTuIlsu)
            { 
                //당월진료기간
                if (cZM.cChungGubun == "2")
                {
                    // Claim type "2" with nonzero days in the month is reported when there are
                    // visit days, or when the days differ from the drug days.
                    strMsg = "당월진료기간 및 내원(입원)일수 기재 내역 확인";
                    WriteError(FORM_ADJUST, "MSJ012", cZM.cIlyun, 5, "", "", strMsg);
                }
            }

            // When both counts are positive and visit days exceed the days in the month, both this
            // check and the next one report it, under two different codes.
            if (cZM.nYoyang > 0 && cZM.nNewon > 0 && cZM.nNewon > cZM.nYoyang)
            {
                strMsg = "내원일수(입원일수)가 당월급여(진료)일수보다 큽니다.";
                WriteError(FORM_ADJUST, "MSJ013", cZM.cIlyun, 5, "", "", strMsg);
            }

            if (cZM.nYoyang != 0 && cZM.nNewon > cZM.nYoyang)
            {
                strMsg = "내원일수(입원일수) > 당월급여(진료)일수";
                WriteError(FORM_ADJUST, "MSJ016", cZM.cIlyun, 5, "", "", strMsg);
            }

            // Splitting an empty strPatinum gives one empty part, so nTemp is 0 when no
            // confirmation number was accepted. "A|B" gives 2.
            string[] parts = strPatinum.Split("|".ToCharArray());
            //진료확인번호 갯수
            nTemp = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Trim() != "")
                    ++nTemp;
            }

            // For type "1" statements on or after the first cutoff, the number of confirmation
            // numbers must equal the visit days. For other types after that cutoff, at least one
            // must exist. Both are cautions.
            if (strJinType == "1" && TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) >= 0)
            {
                if (nTemp != cZM.nNewon)
                {
                    strMsg = "진료확인번호의 갯수와 내원일수가 일치하지 않습니다.";
                    WriteError(FORM_CAUTION, "MSJ090", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else if (TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) >= 0
                    && nTemp == 0)
            {
                strMsg = "의료급여에 대해서는 진료확인번호가 존재하여야 합니다.";
                WriteError(FORM_CAUTION, "MSJ090", cZM.cIlyun, 5, "", "", strMsg);
            }

            // For H040 and H042 without drug days, visit days and days in the month must be equal.
            // With drug days they must add up exactly: nYoyang 30, nNewon 20 and nTuIlsu 10 pass,
            // while nTuIlsu 5 gives 30 − 20 = 10 > 5 and MSJ015.
            if (cZM.cSusik == "H040" || cZM.cSusik == "H042")
            {
                if (cZM.nTuIlsu == 0)
                {
                    if (cZM.nNewon != cZM.nYoyang)
                    {
                        strMsg = "내원일수(입원일수) 또는 당월급여(진료)일수 확인: 투약일수 미존재";
                        WriteError(FORM_ADJUST, "MSJ014", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (cZM.nNewon <= cZM.nYoyang)
                {
                    // The range test catches drug days that are too few or exceed the days in the
                    // month. Within that range the sum must still equal nYoyang exactly.
                    if ((cZM.nYoyang - cZM.nNewon) <= cZM.nTuIlsu && cZM.nTuIlsu <= cZM.nYoyang)
                    {
                        if (cZM.nTuIlsu + cZM.nNewon != cZM.nYoyang)
                        {
                            strMsg = "진료일수와 입원일수, 투약일수와의 관계내역 확인";
                            WriteError(FORM_ADJUST, "MSJ015", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                    else
                    {
                        strMsg = "진료일수와 입원일수, 투약일수와의 관계내역 확인";
                        WriteError(FORM_ADJUST, "MSJ015", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else
                {
                    strMsg = "내원일수(입원일수) > 당월급여(진료)일수";
                    WriteError(FORM_ADJUST, "MSJ016", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            //서식번호가 외래인 경우 또는 기타 다른 경우
            else if (cZM.nTuIlsu <= cZM.nYoyang && cZM.nYoyang <= (cZM.nTuIlsu + cZM.nNewon))
            {
                // Other forms reach this point only when nTuIlsu ≤ nYoyang ≤ nTuIlsu + nNewon;
                // nTuIlsu 3, nNewon 2 and nYoyang 4 qualify. A single H041 visit with drug days
                // must have drug days equal to the days in the month.
                if (cZM.nNewon == 1 && cZM.cSusik == "H041")
                {
                    if (cZM.nTuIlsu > 0 && cZM.nYoyang != cZM.nTuIlsu)
                    {
                        strMsg = "1일 내원에 대한 원내투약일수와 당월급여(진료)일수가 같지 않습니다.";
                        WriteError(FORM_ADJUST, "MSJ017", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (cZM.nTuIlsu > 0)
                {
                    if (cZM.nTuIlsu + cZM.nNewon < cZM.nYoyang || cZM.nTuIlsu > cZM.nYoyang)
                    {
                        strMsg = "당월급여(진료)일수 산정 오류";
                        WriteError(FORM_ADJUST, "MSJ018", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }

                // For H041, drug days require an MS003 exception code, and no drug days forbid
                // one. The same pair of rules runs again after MSJ021 below, so the exception code
                // is checked whichever way the day-range test goes.
                if (cZM.nTuIlsu > 0)
                {
                    if (strExCode.Trim() == "" && cZM.cSusik == "H041")
                    {
                        strMsg = "예외구분코드를 기재하지 않았습니다.";
                        WriteError(FORM_ADJUST, "MSJ019", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (strExCode.Trim() != "" && cZM.cSusik == "H041")
                {
                    strMsg = "예외구분코드 기재오류";
                    WriteError(FORM_ADJUST, "MSJ020", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else
            {
                // Reached when the days in the month fall outside the drug-days to
                // drug-days-plus-visits range.
                strMsg = "내원일수(입원일수) 또는 당월급여(진료)일수 확인";
                WriteError(FORM_ADJUST, "MSJ021", cZM.cIlyun, 5, "", "", strMsg);

                if (cZM.nTuIlsu > 0)
                {
                    if (strExCode.Trim() == "" && cZM.cSusik == "H041")
                    {
                        strMsg = "예외구분코드를 기재하지 않았습니다.";
                        WriteError(FORM_ADJUST, "MSJ019", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (strExCode.Trim() != "" && cZM.cSusik == "H041")
                {
                    strMsg = "예외구분코드 기재오류";
                    WriteError(FORM_ADJUST, "MSJ020", cZM.cIlyun, 5, "", "", strMsg);
                }
            }

            // Prescription rows and total prescription days must appear together: rows without
            // days give MSJ022, and days without rows give MSJ023.
            if (cZChL.Count > 0)
            {
                if (cZM.nCheIlsu == 0)
                {
                    strMsg = "원외처방 총처방일수를 기재하지 않았습니다.";
                    WriteError(FORM_ADJUST, "MSJ022", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else if (cZM.nCheIlsu > 0)
            {
                strMsg = "처방전 내역을 기재하지 않았습니다.";
                WriteError(FORM_ADJUST, "MSJ023", cZM.cIlyun, 5, "", "", strMsg);
            }

            // For H040 statements that are not split claims, the fee class must follow the visit
            // days. A count of 1 to 180 needs "1", 181 to 360 needs "2", and 361 or more needs
            // "3". Zero visit days is not checked, and a mismatch is only a caution for classes
            // "1" and "3".
            if (cZM.cSusik == "H040" && cZM.cChungGubun != "3")
            {
                if (cZM.cSuGubun == "1" || cZM.cSuGubun == "2" || cZM.cSuGubun == "3")
                {
                    if (cZM.nNewon > 0 && cZM.nNewon < 181) //1 ~ 180
                    {
                        if (cZM.cSuGubun != "1")
                        {
                            strMsg = "적용수가구분(1) 입원일수기간(1일 - 180일)에 따른 적용값 오류(입원일수 적용수가구분에 대한 명세서 분리건은 무시)";
                            WriteError(FORM_CAUTION, "MSJ024", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                    else if (cZM.nNewon > 180 && cZM.nNewon < 361) //181 ~ 360
                    {
                        if (cZM.cSuGubun != "2")
                        {
                            strMsg = "적용수가구분(2) 입원일수기간(181일 - 360일)에 따른 적용값 오류(입원일수 적용수가구분에 대한 명세서 분리건은 무시)";
                            WriteError(FORM_ADJUST, "MSJ025", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                    else if (cZM.nNewon > 360) //361 일 ~ 
                    {
                        if (cZM.cSuGubun != "3")
                        {
                            strMsg = "적용수가구분(3) 입원일수기간(361일 - )에 따른 적용값 오류(입원일수 적용수가구분에 대한 명세서 분리건은 무시)";
                            WriteError(FORM_CAUTION, "MSJ026", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                }
                else if (cZM.cSuGubun == "7")
                {
                    // Class "7" is refused for start dates before its cutoff. It also allows at
                    // most 6 visit days, which must equal the days in the month. Each of these
                    // rules is reported on its own.
                    if (cZM.cdGesiil.CompareTo("20020301") < 0)
                    {
                        strMsg = "적용수가구분 미기재 또는 기재오류";
                        WriteError(FORM_ADJUST, "MSJ027", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    if (cZM.nNewon > 6)
                    {
                        strMsg = "외박인 경우는 6일을 초과할 수 없습니다.";
                        WriteError(FORM_ADJUST, "MSJ028", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    if (cZM.nNewon != cZM.nYoyang)
                    {
                        strMsg = "외박인 경우 입원일수와 당월급여일수가 다를 수 없습니다.";
                        WriteError(FORM_ADJUST, "MSJ029", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else
                {
                    strMsg = "적용수가구분 미기재 또는 기재오류";
                    WriteError(FORM_ADJUST, "MSJ027", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else if (cZM.cSusik == "H041" && cZM.cSuGubun.Trim() != "")
            {
                // H041 statements must leave the fee class blank.
                strMsg = "적용수가구분 미기재 또는 기재오류";
                WriteError(FORM_ADJUST, "MSJ030", cZM.cIlyun, 5, "", "", strMsg);
            }

            //#본인부담금
            if (cZM.mBonin < 0)
            {
                strMsg = "본인부담금 산정오류(본인부담금 < 0)";
                WriteError(FORM_ADJUST, "MSJ080", cZM.cIlyun, 5, "", "", strMsg);
            }
            else if (cZM.mBonin > 0)
            {
                // A positive patient share must be a multiple of 10: 12340 passes and 12345 is
                // reported.
                if (cZM.mBonin % 10 != 0)
                {
                    strMsg = "본인부담금(원미만 표시) 기재오류";
                    WriteError(FORM_ADJUST, "MSJ031", cZM.cIlyun, 5, "", "", strMsg);
                }
            }

            //#청구액
            if (cZM.mChung > 0)
            {
                // A positive claim amount is refused for cGongsang "7" with strBohum "3".
                // Otherwise it must be a multiple of 10. A negative claim amount is reported
                // separately.
                if (cZM.cGongsang == "7" && strBohum == "3")
                {
                    strMsg = "청구액 기재오류(보훈환자 상이처, 무자격자는 기재를 안함)";
                    WriteError(FORM_ADJUST, "MSJ078", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (cZM.mChung % 10 != 0)
                {
                    strMsg = "청구액 (원미만 표시) 기재오류";
                    WriteError(FORM_ADJUST, "MSJ032", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else if (cZM.mChung < 0)
            {
                strMsg = "청구액 산정오류(청구액 < 0)";
                WriteError(FORM_ADJUST, "MSJ079", cZM.cIlyun, 5, "", "", strMsg);
            }

            // These amount checks run only for global file version "062" or sheet versions "065"
            // to "069".
            if (gstrSamFileVer == "062"
                || cZC.cVersion == "065"
                || cZC.cVersion == "066"
                || cZC.cVersion == "067"
                || cZC.cVersion == "068"
                || cZC.cVersion == "069")
            {
                //# 보훈청구액
                if (cZM.mBohoonChung < 0)
                {
                    strMsg = "보훈청구액 산정오류(보훈청구액 < 0)";
                    WriteError(FORM_ADJUST, "MSJ081", cZM.cIlyun, 5, "", "", strMsg);
                }

                //#진료비총액
                if (cZM.mJinChong < 0)
                {
                    strMsg = "진료비총액 산정오류(진료비총액 < 0)";
                    WriteError(FORM_ADJUST, "MSJ082", cZM.cIlyun, 5, "", "", strMsg);
                }

                //#보훈환자 (상이처, 무자격)
                if (cZM.cGongsang == "4" || cZM.cGongsang == "7")
                {
                    // For cGongsang "4" or "7", a claim amount above 3,000,000 gives only a
                    // caution. Other cases must leave both amounts blank under strBohum "2", and
                    // leave this claim amount blank under strBohum "4".
                    if (cZM.mBohoonChung > 3000000)
                    {
                        strMsg = "보훈청구액 지원금액인 300만원 초과, 진료연장승인여부 확인하세요";
                        WriteError(FORM_CAUTION, "MSJ083", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else
                {
                    if (cZM.mBohoonChung > 0 || cZM.mJinChong > 0)
                    {
                        if (strBohum == "2")
                        {
                            strMsg = "보훈청구액, 진료비총액 기재오류(일반진료인 경우는 기재를 안함)";
                            WriteError(FORM_ADJUST, "MSJ084", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }

                    if (cZM.mBohoonChung > 0 && strBohum == "4")
                    {
                        strMsg = "보훈청구액 기재오류(외국인/노숙자 진료인 경우는 기재를 안함)";
                        WriteError(FORM_ADJUST, "MSJ085", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
            }

            // A cBohoJonggu "2" statement whose claim amount equals its total is reported. For "1"
            // before the first cutoff, the two must be equal.
            if (cZM.mChong == cZM.mChung && cZM.cBohoJonggu == "2")
            {
                strMsg = "의료급여 2종 청구액 산정오류(청구액 = 총진료비)";
                WriteError(FORM_ADJUST, "MSJ033", cZM.cIlyun, 5, "", "", strMsg);
            }

            if (cZM.mChung != cZM.mChong && (cZM.cBohoJonggu == "1" && TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) < 0))
            {
                strMsg = "의료급여 1종 청구액 산정오류(정상:청구액 = 총진료비) ";
                WriteError(FORM_ADJUST, "MSJ091", cZM.cIlyun, 5, "", "", strMsg);
            }

            if (cZM.mChong > 0)
            {
                lTemp = 0;
                // The hospital rate row is looked up with strYkiho and the claim month. With no
                // rows, lTemp stays 0 and both total checks are skipped.
                dt = clsPBT.get_HospInfor(strYkiho, cZC.cJinyymm);
                if (dt.Rows.Count > 0)
                {
                    lTemp = TrFuncs.StrToLong(dt.Rows[0]["dOutIldang"].ToString(), true);
                }

                if (strJinType == "1")
                {
                    #region <외래 산출방식>
                    if (lTemp > 0)
                    {
                        // The expected total for type "1" depends on drug days and prescription
                        // days. With rate 10000, nNewon 4, nTuIlsu 6 and nCheIlsu 2, it is
                        // 10000×(6−2) + 10000×4 = 80000. With nCheIlsu 0 it is 10000×6 + 10000×4 =
                        // 100000, and with nCheIlsu 7 it is 10000×4.
                        if (cZM.nCheIlsu >= cZM.nTuIlsu)
                        {
                            lTemp2 = lTemp * (cZM.nNewon);
                        }
                        else if (cZM.nTuIlsu > 0 && cZM.nCheIlsu > 0)
                        {
                            lTemp2 = lTemp * (cZM.nTuIlsu - cZM.nCheIlsu) + lTemp * (cZM.nNewon);
                        }
                        else
                        {
                            lTemp2 = lTemp * (cZM.nTuIlsu) + lTemp * (cZM.nNewon);
                        }

                        if (lTemp2 != cZM.mChong)
                        {
                            strMsg = "총진료비 산정오류 ( " + lTemp2 + " )";
                            WriteError(FORM_ADJUST, "MSJ092", cZM.cIlyun, 5, 0, "", strMsg, lTemp2.ToString());
                        }
                    }
                    #endregion
                }
                else if (dt.Rows.Count > 0)
                {

                    // The inpatient rate column is chosen by type "3" first, then by fee class
                    // "1", "2", "3" or "7". Any other class leaves lTemp3 at 0, and no total check
                    // runs.
                    if (strJinType == "3")
                    {
                        lTemp3 = TrFuncs.StrToLong(dt.Rows[0]["dIbwonNot"].ToString(), true);
                    }
                    else if (cZM.cSuGubun == "1")
                    {
                        lTemp3 = TrFuncs.StrToLong(dt.Rows[0]["dIbwon1"].ToString(), true);
                    }
                    else if (cZM.cSuGubun == "2")
                    {
                        lTemp3 = TrFuncs.StrToLong(dt.Rows[0]["dIbwon2"].ToString(), true);
                    }
                    else if (cZM.cSuGubun == "3")
                    {
                        lTemp3 = TrFuncs.StrToLong(dt.Rows[0]["dIbwon3"].ToString(), true);
                    }
                    else if (cZM.cSuGubun == "7")
                    {
                        lTemp3 = TrFuncs.StrToLong(dt.Rows[0]["dIbwonNight"].ToString(), true);
                    }

                    if (lTemp > 0 && lTemp3 > 0)
                    {
                        // Visit days are priced at the chosen column and the remaining days at the
                        // outpatient rate. With lTemp3 50000, lTemp 10000, nNewon 20 and nYoyang
                        // 25, the expected total is 1000000 + 50000 = 1050000.
                        lTemp2 = (lTemp3) * cZM.nNewon + (lTemp) * (cZM.nYoyang - cZM.nNewon);
                        if (lTemp2 != cZM.mChong)
                        {
                            strMsg = "총진료비 산정오류";
                            WriteError(FORM_ADJUST, "MSJ092", cZM.cIlyun, 5, 0, "", strMsg, lTemp2.ToString());
                        }
                    }
                }
            }

            // A cBohoJonggu "4" statement must have no patient share.
            if (cZM.cBohoJonggu == "4" && cZM.mBonin > 0)
            {
                strMsg = "행려환자에게 본인부담금이 발생하였습니다.";
                WriteError(FORM_ADJUST, "MSJ034", cZM.cIlyun, 5, "", "", strMsg);
            }

            // The form number must match the visit type: "1" needs H041, "2" needs H040 and "3"
            // needs H042. An empty type is not checked.
            if (strJinType == "1")
            {
                if (cZM.cSusik != "H041")
                {
                    strMsg = "일반내역의  외래관련 서식번호 기재오류(정상 : H041)";
                    WriteError(FORM_ADJUST, "MSJ035", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else if (strJinType == "2")
            {
                if (cZM.cSusik != "H040")
                {
                    strMsg = "일반내역의 입원관련 서식번호 기재오류(정상 : H040)";
                    WriteError(FORM_ADJUST, "MSJ036", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else if (strJinType == "3")
            {
                if (cZM.cSusik != "H042")
                {
                    strMsg = "일반내역의 낮병동관련 서식번호 기재오류(정상 : H042)";
                    WriteError(FORM_ADJUST, "MSJ037", cZM.cIlyun, 5, "", "", strMsg);
                }
            }


            //#청구구분
            if (cZC.cChungGubun == "1" || cZC.cChungGubun == "2")
            {
                // Sheet claim type "1" needs the statement to carry "1" and a reason code, and
                // cdIpwonil must be blank. Sheet type "2" only needs the statement to carry "2".
                if (cZC.cChungGubun == "1")
                {
                    if (cZM.cChungGubun != "1")
                    {
                        strMsg = "일반내역의 청구구분의 코드 불일치 또는 미기재 오류 (청구서 : " + cZC.cChungGubun + ", 명세서 : " + cZM.cChungGubun + ")";
                        WriteError(FORM_ADJUST, "MSJ038", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    if (cZM.cPreJibul.Trim() == "")
                    {
                        strMsg = "일반내역 청구구분의 사유코드 미기재 오류";
                        WriteError(FORM_ADJUST, "MSJ043", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    if (cZM.cdIpwonil.Trim() != "")
                    {
                        strMsg = "보완청구일 경우 최초입원개시일은 미기재";
                        WriteError(FORM_CAUTION, "MSJ087", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (cZC.cChungGubun == "2" && cZM.cChungGubun != "2")
                {
                    strMsg = "일반내역의 청구구분의 코드 불일치 또는 미기재 오류 (청구서 : " + cZC.cChungGubun + ", 명세서 : " + cZM.cChungGubun + ")";
                    WriteError(FORM_ADJUST, "MSJ038", cZM.cIlyun, 5, "", "", strMsg);
                }

                // For sheet types "1" and "2", the previous receipt number must be present and
                // numeric, and the previous serial must be present, numeric and above zero.
                if (cZM.cPreJubsunum.Trim() == "")
                {
                    strMsg = "일반내역의 청구구분의 접수번호 미기재 오류";
                    WriteError(FORM_ADJUST, "MSJ039", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (TrFuncs.IsNumeric(cZM.cPreJubsunum.Trim()) != 0)
                {
                    strMsg = "일반내역의 접수번호 기재 오류";
                    WriteError(FORM_ADJUST, "MSJ040", cZM.cIlyun, 5, "", "", strMsg);
                }

                if (cZM.cPreIlyun.Trim() == "")
                {
                    strMsg = "일반내역의 청구구분의 일련번호 미기재 오류";
                    WriteError(FORM_ADJUST, "MSJ041", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (TrFuncs.IsNumeric(cZM.cPreIlyun.Trim()) != 0
                         || TrFuncs.StrToInt(cZM.cPreIlyun) <= 0)
                {
                    strMsg = "일반내역의 일련번호 기재 오류";
                    WriteError(FORM_ADJUST, "MSJ042", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else if (cZC.cChungGubun.Trim() == "")
            {
                // With a blank sheet type, a statement of type "3" (split claim) needs a valid
                // eight-character cdIpwonil when the visit type is "2", and a blank one when the
                // visit type is "1". It also needs the same previous receipt and serial fields,
                // and must leave the reason code blank.
                if (cZM.cChungGubun == "3")
                {
                    if ((cZM.cdIpwonil.Trim() == "" || cZM.cdIpwonil.Trim().Length != 8 || TrFuncs.IsValidDateTime(cZM.cdIpwonil) == false)
                        && strJinType == "2")
                    {
                        strMsg = "최초입원개시일 기재형식 오류 또는 미기재";
                        WriteError(FORM_ADJUST, "MSJ044", cZM.cIlyun, 5, "", "", strMsg);
                    }
                    else if (strJinType == "1" && cZM.cdIpwonil.Trim() != "")
                    {
                        strMsg = "외래일 경우 최초입원개시일은 미기재";
                        WriteError(FORM_CAUTION, "MSJ045", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    if (cZM.cPreJubsunum.Trim() == "")
                    {
                        strMsg = "일반내역의 청구구분의 접수번호 미기재 오류";
                        WriteError(FORM_ADJUST, "MSJ039", cZM.cIlyun, 5, "", "", strMsg);
                    }
                    else if (TrFuncs.IsNumeric(cZM.cPreJubsunum.Trim()) != 0)
                    {
                        strMsg = "일반내역의 접수번호 기재 오류";
                        WriteError(FORM_ADJUST, "MSJ040", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    if (cZM.cPreIlyun.Trim() == "")
                    {
                        strMsg = "일반내역의 청구구분의 일련번호 미기재 오류";
                        WriteError(FORM_ADJUST, "MSJ041", cZM.cIlyun, 5, "", "", strMsg);
                    }
                    else if (TrFuncs.IsNumeric(cZM.cPreIlyun.Trim()) != 0
                             || TrFuncs.StrToInt(cZM.cPreIlyun) <= 0)
                    {
                        strMsg = "일반내역의 일련번호 기재 오류";
                        WriteError(FORM_ADJUST, "MSJ042", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    if (cZM.cPreJibul.Trim() != "")
                    {
                        strMsg = "일반내역 청구구분의 사유코드 미기재 오류(분리청구는 미기재)";
                        WriteError(FORM_ADJUST, "MSJ046", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (cZM.cChungGubun.Trim() == "")
                {
                    // A statement with no claim type must leave all four previous-claim fields
                    // blank.
                    if (cZM.cPreJubsunum.Trim() != "" || cZM.cPreIlyun.Trim() != "" || cZM.cPreJibul.Trim() != "" || cZM.cdIpwonil.Trim() != "")
                    {
                        strMsg = "일반내역의 청구구분 기재사항 확인";
                        WriteError(FORM_ADJUST, "MSJ086", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else if (cZM.cChungGubun.Trim() != "")
                {
                    // Any other statement claim type under a blank sheet type is refused.
                    strMsg = "원청구시 일반내역의 청구 구분란에는 기재 불가";
                    WriteError(FORM_ADJUST, "MSJ047", cZM.cIlyun, 5, "", "", strMsg);
                }
            }
            else
            {
                // Sheet claim types other than blank, "1" or "2" are refused outright.
                strMsg = "청구서 내역의 청구구분 기재오류";
                WriteError(FORM_ADJUST, "MSJ048", cZM.cIlyun, 5, "", "", strMsg);
            }

            //일반내역의 청구번호, 종별 비교
            if (cZC.cChungnum.Trim() != cZM.cChungnum.Trim())
            {
                // The two claim numbers are compared after trimming, so differences in surrounding
                // spaces alone are not reported.
                strMsg = "청구서의 청구번호와 일반내역의 청구번호 불일치";
                WriteError(FORM_ADJUST, "MSJ049", cZM.cIlyun, 5, "", "", strMsg);
            }

            if (cZM.cBohoJonggu.Trim() == "")
            {
                strMsg = "일반내역의 의료보호종별구분 미기재";
                WriteError(FORM_ADJUST, "MSJ050", cZM.cIlyun, 5, "", "", strMsg);
            }
            else
            {
                // This chain of category rules reports only the first one that matches. A
                // cBohoJonggu "6" statement with no disability amount and a positive patient share
                // gets MSJ051 only.
                if ((cZM.cBohoJonggu == "6" || cZM.cBohoJonggu == "8") && cZM.mJangae == 0)
                {
                    strMsg = "의료보호의 장애인종별에 대한 장애인의료비 미기재";
                    WriteError(FORM_ADJUST, "MSJ051", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if ((cZM.cBohoJonggu == "6" || cZM.cBohoJonggu == "8") && cZM.mBonin > 0)
                {
                    strMsg = "장애인종별에 본인부담금 발생";
                    WriteError(FORM_ADJUST, "MSJ052", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (cZM.cBohoJonggu == "1" && cZM.mBonin > 0 && TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) < 0)
                {
                    strMsg = "급여1종에 본인부담금 발생";
                     WriteError(FORM_ADJUST, "MSJ053", cZM.cIlyun, 5, "", "", strMsg); 
                }
                else if (cZM.cBohoJonggu == "1" && cZM.mBonin == 0 && TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) >= 0 && bSChk == false && strJinType == "1" && cZM.cGongsang == "0") //20071127 추가
                {
                    strMsg = "급여 1종 본인부담금 미발생(본인면제코드 미존재)";
                    WriteError(FORM_ADJUST, "MSJ088", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (cZM.cBohoJonggu == "1" && cZM.mBonin > 0 && TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) >= 0 && bSChk == true && strJinType == "1" && cZM.cGongsang == "0") //20071127 추가
                {
                    strMsg = "급여 1종 본인부담금 발생(본인면제코드 존재)";
                    WriteError(FORM_ADJUST, "MSJ089", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if ((cZM.cBohoJonggu == "1" || cZM.cBohoJonggu == "2" || cZM.cBohoJonggu == "4" || cZM.cBohoJonggu == "9")
                         && cZM.mJangae > 0)
                {
                    strMsg = "장애인의료비 발생 오류";
                    WriteError(FORM_ADJUST, "MSJ054", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if ((cZM.cBohoJonggu == "1" || cZM.cBohoJonggu == "4" || cZM.cBohoJonggu == "6" || cZM.cBohoJonggu == "8" || cZM.cBohoJonggu == "9")
                         && cZM.mDebul > 0)
                {
                    strMsg = "의료급여 2종환자이외에 대불금 기재";
                    WriteError(FORM_ADJUST, "MSJ055", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (strJinType == "1" && cZM.mDebul > 0)
                {
                    //# 외래일경우 대불금 발생안함.
                    strMsg = "외래명세서에 대불금 기재(입원일 경우에만 발생)";
                    WriteError(FORM_ADJUST, "MSJ056", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (cZM.cBohoJonggu == "2" && cZM.mDebul < 0)
                {
                    strMsg = "대불금 기재오류(대불금이 0보다 작음)";
                    WriteError(FORM_ADJUST, "MSJ057", cZM.cIlyun, 5, "", "", strMsg);
                }
                else if (cZM.cBohoJonggu == "2" && cZM.mDebul > 0)
                {
                    // For cBohoJonggu "2" with a positive deferred amount, total minus claim must
                    // be at least 200000 and, except for split claims, larger than that amount.
                    // Total 500000, claim 250000 and amount 300000 give MSJ059; an amount of
                    // 100000 passes.
                    if (cZM.mChong - cZM.mChung < 200000)
                    {
                        strMsg = "본인부담금 20만원 미만에 대불금 기재";
                        WriteError(FORM_ADJUST, "MSJ058", cZM.cIlyun, 5, "", "", strMsg);
                    }
                    else if (cZM.mChong - cZM.mChung <= cZM.mDebul && cZM.cChungGubun != "3")
                    {
                        //# 분리청구는 대불금이 총진료비보다 커도 무방
                        strMsg = "법정 본인부담금 보다 대불금 기재내역이 큽니다.";
                        WriteError(FORM_ADJUST, "MSJ059", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }

                // Runs whatever the chain above reported: a positive disability amount must be a
                // multiple of 10.
                if (cZM.mJangae > 0 && (cZM.mJangae % 10) > 0)
                {
                    strMsg = "장애인(대불금) 기금(원미만 표시) 기재오류";
                    WriteError(FORM_ADJUST, "MSJ060", cZM.cIlyun, 5, "", "", strMsg);
                }

                // Only the listed cBohoJonggu values are accepted; "3" and "7" are among those
                // refused.
                if (cZM.cBohoJonggu != "1" && cZM.cBohoJonggu != "2" && cZM.cBohoJonggu != "4" && cZM.cBohoJonggu != "5" && cZM.cBohoJonggu != "6" && cZM.cBohoJonggu != "8" && cZM.cBohoJonggu != "9")
                {
                    strMsg = "의료보호종별구분 기재 오류";
                    WriteError(FORM_ADJUST, "MSJ061", cZM.cIlyun, 5, "", "", strMsg);
                }
            }

            //본인부담금체크
            if (strJinType == "1"
                && cZM.cBohoJonggu == "1"
                && bSChk == false
                && TrFuncs.StrNCmp(cZM.cdGesiil, "20070701", 8) >= 0
                && cZM.nNewon > 0
                && cZM.cGongsang != "4"
                && cZM.cGongsang != "7") //20071127 추가
            {
                // The expected patient share applies to type "1" statements with cBohoJonggu "1",
                // no exemption code, a start date on or after the first cutoff, visit days
                // present, and cGongsang other than "4" or "7". The cha_kiho result chooses
                // between the 2000/2500 and 1500/2000 amount schedules.
                if (cha_kiho(cZC.cSamkiho))
                {
                    // When prescriptions cover every visit day, each visit day is charged at the
                    // lower amount. For example, nNewon 3 and nIsreCnt 3 give 3 × 2000 = 6000.
                    if (cZM.nNewon == nIsreCnt || cZM.nNewon < nIsreCnt)
                    {
                        lBoninAmt = cZM.nNewon * 2000;
                    }
                    else if (cZM.nNewon > nIsreCnt)
                    {
                        // From the later cutoff, days with a prescription and days without one
                        // both use the lower amount, and MT020 days use the higher one. With
                        // nNewon 5, nIsreCnt 2 and an MT020 total of 1, that is 2×2000 + 2×2000 +
                        // 1×2500 = 10500. Before the cutoff every day without a prescription uses
                        // the higher amount: 3×2500 + 2×2000 = 11500.
                        if (TrFuncs.StrNCmp(cZM.cdGesiil, "20080401", 8) >= 0)
                        {
                            nTemp = TrFuncs.StrToInt((cZM.nNewon - nIsreCnt).ToString(), true);

                            lBoninAmt = nIsreCnt * 2000;
                            nTemp -= nIdSubuChoeSiganHt;
                            lBoninAmt += nTemp * 2000;
                            lBoninAmt += (nIdSubuChoeSiganHt) * 2500;
                        }
                        else
                        {
                            lBoninAmt = ((cZM.nNewon) - nIsreCnt) * 2500;
                            lBoninAmt += nIsreCnt * 2000;
                        }
                    }

                    if (cZM.mBonin != lBoninAmt)
                    {
                        strMsg = "본인부담금 확인(" + lBoninAmt + ") ";
                        WriteError(FORM_ADJUST, "MSJ094", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    // The expected claim amount is the total minus the expected patient share. It
                    // is compared only when the stated claim amount is positive.
                    lBoninAmt = cZM.mChong - lBoninAmt;

                    if (lBoninAmt != cZM.mChung && cZM.mChung > 0)
                    {
                        strMsg = "청구액 확인(총진료비 - 법정본인부담금 확인)(청구액:" + lBoninAmt + ")";
                        WriteError(FORM_ADJUST, "MSJ096", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
                else
                {
                    // Same arithmetic as the branch above with the 1500 and 2000 amounts. For
                    // example, nNewon 5, nIsreCnt 2 and an MT020 total of 1 after the later cutoff
                    // give 2×1500 + 2×1500 + 1×2000 = 8000.
                    if (cZM.nNewon == nIsreCnt || cZM.nNewon < nIsreCnt)
                    {
                        lBoninAmt = cZM.nNewon * 1500;
                    }
                    else if (cZM.nNewon > nIsreCnt)
                    {
                        if (TrFuncs.StrNCmp(cZM.cdGesiil, "20080401", 8) >= 0)
                        {
                            nTemp = TrFuncs.StrToInt((cZM.nNewon - nIsreCnt).ToString(), true);

                            lBoninAmt = nIsreCnt * 1500;
                            nTemp -= nIdSubuChoeSiganHt;
                            lBoninAmt += nTemp * 1500;
                            lBoninAmt += (nIdSubuChoeSiganHt) * 2000;
                        }
                        else
                        {
                            lBoninAmt = (cZM.nNewon - nIsreCnt) * 2000;
                            lBoninAmt += nIsreCnt * 1500;
                        }
                    }

                    if (cZM.mBonin != lBoninAmt)
                    {
                        strMsg = "본인부담금 확인(" + lBoninAmt + ") ";
                        WriteError(FORM_ADJUST, "MSJ094", cZM.cIlyun, 5, "", "", strMsg);
                    }

                    lBoninAmt = cZM.mChong - lBoninAmt;

                    if (lBoninAmt != cZM.mChung && cZM.mChung > 0)
                    {
                        strMsg = "청구액 확인(총진료비 - 법정본인부담금 확인)(청구액:" + lBoninAmt + ")";
                        WriteError(FORM_ADJUST, "MSJ096", cZM.cIlyun, 5, "", "", strMsg);
                    }
                }
            }

            //# 362 부터 추가된 보훈관련 사항 검증
            if (gstrSamFileVer == "062"
                || TrFuncs.StrNCmp(cZC.cVersion, "065", 3) >= 0)
            {
                // Applies to strBohum "3" or "4", and to strBohum "2" with cGongsang "4", for
                // global file version "062" or sheet versions "065" and above.
                if ((strBohum == "2" && cZM.cGongsang == "4") || strBohum == "3" || strBohum == "4")
                {
                    if (strBohum == "4")
                    {
                        if (cZM.mJinChong % 10 != 0)
                        {
                            strMsg = "진료비총액(원미만 표시) 기재오류";
                            WriteError(FORM_ADJUST, "MSJ062", cZM.cIlyun, 5, "", "", strMsg);
                        }
                        else
                        {
                            if (cZM.mJinChong <= 0)
                            {
                                strMsg = "진료비총액 미기재오류";
                                WriteError(FORM_ADJUST, "MSJ063", cZM.cIlyun, 5, "", "", strMsg);
                            }

                            // For strBohum "4", a total that is a multiple of 10 must be positive
                            // and equal the claim amount.
                            if (cZM.mChung != cZM.mJinChong)
                            {
                                strMsg = "진료비총액과 청구액 불일치";
                                WriteError(FORM_ADJUST, "MSJ064", cZM.cIlyun, 5, "", "", strMsg);
                            }
                        }
                    }
                    if ((strBohum == "2" && cZM.cGongsang == "4") || strBohum == "3")
                    {
                        if (cZM.mJinChong % 10 != 0)
                        {
                            strMsg = "진료비총액(원미만 표시) 기재오류";
                            WriteError(FORM_ADJUST, "MSJ062", cZM.cIlyun, 5, "", "", strMsg);
                        }
                        else if (cZM.mJinChong <= 0)
                        {
                            strMsg = "진료비총액 미기재오류";
                            WriteError(FORM_ADJUST, "MSJ063", cZM.cIlyun, 5, "", "", strMsg);
                        }

                        // The claim amount checked here must be a multiple of 10 and equal total
                        // minus patient share minus claim. Total 100000, share 10000 and claim
                        // 30000 require 60000.
                        if (cZM.mBohoonChung % 10 != 0)
                        {
                            strMsg = "보훈청구액(원미만 표시) 기재오류";
                            WriteError(FORM_ADJUST, "MSJ065", cZM.cIlyun, 5, "", "", strMsg);
                        }
                        else if (cZM.mBohoonChung != (cZM.mJinChong - cZM.mBonin - cZM.mChung))
                        {
                            strMsg = "보훈청구액 산정오류";
                            WriteError(FORM_ADJUST, "MSJ066", cZM.cIlyun, 5, "", "", strMsg);
                        }
                    }
                }
            }

            // Returns the class-level bExistError flag, not a local value; this method writes
            // errors only through WriteError.
            return bExistError;
            #endregion x
        }
    }
}
