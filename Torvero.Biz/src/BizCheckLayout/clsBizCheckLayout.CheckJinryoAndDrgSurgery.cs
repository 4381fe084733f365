/*
 * Checks one prescribed line item against date windows and code tables, and classifies diagnosis
 * and surgery codes for claim layout checks. Check_JInryo works out two dates from the line and
 * its parent claim: a window end and a counting start. It then runs a fixed chain of checks that
 * share a running counter and a Y/N flag. The chain stops at the first error, or at the first
 * check that leaves the flag at 'Y'. getAge_Option turns a birth string and a reference date into
 * an age in years, months, weeks or days. The two lookup methods test codes against hard-coded
 * ranges and exact lists and read no shared state.
 */
using System;
using System.Data;

using BizLoadBase;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// Returns -1 as soon as any called check returns -1, otherwise 1; the result of a line is
        /// carried by what the checks write into cZJin, jCnt and valid_yn, not by the return value.
        /// The window end tmp_fr_dt is computed first, then the counting start fr_dt. tmp_fr_dt is
        /// then raised to fr_dt when it is earlier, so the master check never gets a window that
        /// ends before the counting start.
        /// </summary>
        private int Check_JInryo(clsLoadBase clsPBT, ref clsZJin cZJin, clsZMyung cZMyung, clsZChung cZChung, bool bExistSangweE, DataTable dtComCD, bool bJT011)
        {
            string strErrCode = string.Empty, strMsg = string.Empty;
            int jCnt;
            char sangwe_check;
            char just_remainder;
            string tmp_fr_dt = "";
            int k;

            // Stays 'N' unless the change day is an eight-character valid date; a 'Y' makes the
            // change day the counting start below.
            just_remainder = 'N';
            
            if (cZJin.cdChangeday.Trim().Length == 8)
            {
                if (TrFuncs.IsValidDateTime(cZJin.cdChangeday.Trim()))
                {
                    tmp_fr_dt = "";

                    #region [TR옵션 : 조제일 체크]
                    // For cIpGubun "2" the window ends on the last day marked '9' in vcNewon,
                    // where index k is day k+1 of the cdGesiil month; e.g. cdGesiil 20240305 with
                    // the last '9' at index 14 gives 20240315. With no '9', tmp_fr_dt stays empty
                    // and is replaced by fr_dt later.
                    if ("2" == cZChung.cIpGubun )     // 외래일 경우 진료의 끝나는 일자에 적용을 한다.
                    {
                        for( k = cZMyung.vcNewon.Length-1; k >= 0; k-- )
                        {
                            if( '9' == cZMyung.vcNewon.ToString()[k] )
                            {
                                tmp_fr_dt = TrFuncs.MidX(cZMyung.cdGesiil, 1, 6) + (k+1).ToString("00");
                                break;
                            }
                        }
                    }
                    else if (false==bChungBohum && true==bExistSangweE || (cZMyung.nNewon == 0 && cZMyung.cChungGubun.Trim() == "2"))
                    {
                        // && binds tighter than ||, so this branch runs for (not bChungBohum and
                        // bExistSangweE), or for nNewon 0 with cChungGubun "2". The window then
                        // ends on the change day itself.
                        tmp_fr_dt = TrFuncs.MidX(cZJin.cdChangeday, 1, 8);
                    }
                    else if ( cZMyung.nNewon != 0 )
                    {
                        //끝나는일자 + ( N원치료 - 1 )
                        tmp_fr_dt = TrFuncs.AddXDay(cZMyung.cdGesiil.ToString(), cZMyung.nNewon-1 );
                    }
                    else
                    {
                        // nNewon is 0 here, so the window is just the start day cdGesiil.
                        tmp_fr_dt = cZMyung.cdGesiil.ToString();
                    }
                    #endregion

                    // Both tests compare yyyyMMdd strings as text, which orders them by date. The
                    // first catches a change day inside cdGesiil..tmp_fr_dt, the second one after
                    // tmp_fr_dt. So just_remainder stays 'N' only for a change day before cdGesiil
                    // that is also not after the window end.
                    if (cZJin.cdChangeday.ToString().CompareTo(cZMyung.cdGesiil) >= 0 && cZJin.cdChangeday.ToString().CompareTo(tmp_fr_dt) <= 0)
                    {
                        just_remainder = 'Y';
                    }
                    else if (0 < TrFuncs.StrNCmp(cZJin.cdChangeday, tmp_fr_dt, 8))
                    {
                        just_remainder = 'Y';
                    }
                }
            }
            else
            {
                //진료일자 미정일 경우
                tmp_fr_dt = "";

                // With no fixed change day the outpatient scan also accepts '1' as a marked day,
                // so the window end can land on a day that the dated branch above would pass over.
                if ("2"==cZChung.cIpGubun )     // 외래일 경우 진료의 끝나는 일자에 적용을 한다.
                {
                    for( k = cZMyung.vcNewon.Length-1; k >= 0; k-- )
                    {
                        if( '9' == cZMyung.vcNewon[k] || '1' == cZMyung.vcNewon[k])
                        {
                            tmp_fr_dt = TrFuncs.MidX(cZMyung.cdGesiil.ToString(), 1, 6) + (k+1).ToString("00");
                            break;
                        }
                    }
                }
                else
                {
                    //끝나는일자 + ( N원치료 - 1 )
                    tmp_fr_dt = TrFuncs.AddXDay(cZMyung.cdGesiil.ToString(), cZMyung.nNewon-1);
                }
            }

            #region [ TR옵션 : 적용시작 적용일 기산법 ]
            // 19000101 means that no start has been chosen yet; below it is replaced by the first
            // day of the claim month cJinyymm. If lc_valid_yn_recu_fr_dt is neither 'Y' nor 'N',
            // that value stays and the month start applies.
            string fr_dt = "19000101";

            // The second condition is an AL code whose fourth character reads as 5 or more,
            // together with an eight-character change day and cIpGubun "1"; a fourth character '7'
            // qualifies, '3' does not.
            if (just_remainder == 'Y' ||     // 당일조제약 처방시
                 (TrFuncs.StrNCmp(cZJin.cCode, "AL", 2) == 0 && TrFuncs.StrToInt(TrFuncs.MidX(cZJin.cCode, 4, 1), true) >= 5 &&
                  cZJin.cdChangeday.Trim().Length == 8 && cZChung.cIpGubun == "1"))   // 보훈자 사용시 진료일자 
            {//기산법을 "조제일"로 적용한다.
                fr_dt = cZJin.cdChangeday.ToString();
            }
            else if (lc_valid_yn_recu_fr_dt == 'Y')
            {//기산법을 "적용시작일"로 적용한다.
                fr_dt = cZMyung.cdGesiil;
            }
            else if (lc_valid_yn_recu_fr_dt == 'N')
            {// 항상 기산
                fr_dt = "19000101";
            }

            // Example: cJinyymm 202403 with no start chosen gives 20240301.
            if (fr_dt == "19000101")
            {
                fr_dt = cZChung.cJinyymm + "01";
            }

            // tmp_fr_dt ends as the later of itself and fr_dt, or as fr_dt when it is empty or not
            // a valid date; e.g. fr_dt 20240301 and tmp_fr_dt 20240215 give 20240301.
            if (! TrFuncs.IsValidDateTime(tmp_fr_dt))
            {
                tmp_fr_dt = fr_dt;
            }
            else if (TrFuncs.StrNCmp(fr_dt, tmp_fr_dt, 8) > 0)
            {
                tmp_fr_dt = fr_dt;
            }
            #endregion

            // jCnt starts at zero for each line item and is passed by ref through every check
            // below.
            jCnt = 0;
            // When sangwe_check is 'Y' the master, pay-type and yoyang checks are all skipped, and
            // only the un_cost check can run.
            if (IsHanbang && '3' == cZJin.cGubun[0] && 'C' == cZJin.cCode.ToString()[0]) // 한방은 제외 
            {
                sangwe_check = 'Y';
            }
            else
            {
                sangwe_check = 'N';
            }
            
            // Starts at 'Y' and is passed by ref; a check that leaves it at 'Y' ends this method
            // with 1 wherever it is tested below.
            char valid_yn = 'Y';      // 대치코드 체크하는 경우, 이미 처방된 경우 제조번호 체크는 정상적으로 하도록
            //2008.01.01 부터 진료 중 신청시 입원일자로 기준을 잡는다.
            if (TrFuncs.StrNCmp(fr_dt, "20080101", 8) >= 0 &&
                TrFuncs.IsValidDateTime(cZMyung.cdIpwonil.Trim()) &&
                TrFuncs.StrNCmp(cZJin.cCode, "AL", 2) == 0 && cZMyung.cChungGubun.Trim() == "3")
            {
                // Compares the fourth character of the code with "5" as one-character text. This
                // changes fr_dt only after tmp_fr_dt is final, so the admission date reaches the
                // pay-type, yoyang and un_cost checks but not the master check.
                if (TrFuncs.StrNCmp(cZJin.cCode[3].ToString(), "5", 1) >= 0)    // AL5001
                {
                    fr_dt = cZMyung.cdIpwonil.Trim();
                }

            }

            if (sangwe_check == 'N')
            {
                #region [1. Master 에 없는 코드 처방]
                // Uses the window end tmp_fr_dt, while every later check uses fr_dt.
                if (this.tr_auto_check_master_not_exist(clsPBT, ref jCnt, ref cZJin, cZMyung, cZChung, tmp_fr_dt, ref valid_yn) == -1)
                {
                    return -1;
                }

                // If valid_yn is still 'Y' after the master check, processing ends with 1, so the
                // pay-type check runs only when the master check changed it.
                if (valid_yn == 'Y')
                {
                    return 1;
                }
                #endregion

                #region [2. 유효성 체크 ]
                // The valid_yn this check writes is not tested here; it is passed on to the yoyang
                // check when that one runs.
                if (this.tr_auto_check_pay_type(clsPBT, ref jCnt, ref cZJin, cZMyung, cZChung, fr_dt, ref valid_yn) == -1)
                {
                    return -1;
                }

                // The yoyang table check runs only with str_Rule_F "Y" and a login database other
                // than MSSQL.
                if ("Y" == str_Rule_F.Trim() && TrPublic.loginInfo.iUseGubun != (int)TRUSEGUBUN.MSSQL)
                {
                    //Cef 의 경우 제외
                    bool isNotCef;
                    // isNotCef is false only for a cGubun starting with '3' whose code starts or
                    // ends with J; e.g. cGubun "3" with code "J1234" skips the yoyang check, while
                    // code "A1234" runs it.
                    isNotCef = '3' != cZJin.cGubun[0]
                          || ('3' == cZJin.cGubun[0] && TrFuncs.StrNCmp(cZJin.cCode, "J", 1) != 0
                                                     && TrFuncs.RMidX(cZJin.cCode.Trim(), 1, 1) != "J");
                    
                    if (isNotCef)
                    {
                        if (this.tr_auto_check_yoyang_table(clsPBT, ref jCnt, ref cZJin, cZChung, fr_dt, ref valid_yn) == -1)
                        {
                            return -1;
                        }

                        if (valid_yn == 'Y')
                        {
                            return 1;
                        }
                    }
                }
                #endregion
            }
            
            // The un_cost check runs whenever the database is not SYBASE, even when sangwe_check
            // skipped the earlier checks; it gets no valid_yn, so only its -1 result matters here.
            if( (int)TRUSEGUBUN.SYBASE != TrPublic.loginInfo.iUseGubun)
            {
                if (this.tr_auto_check_un_cost(clsPBT, ref jCnt, ref cZJin, cZMyung, cZChung, fr_dt) == -1)
                {
                    return -1;
                }
            }

            // Reaching here means no check returned -1.
            return 1;
        }

        /// <summary>
        /// Returns the age at cFrdtPrm (yyyyMMdd) of someone whose birth string is yyMMdd followed
        /// by a century character. nIndex 1 gives years, 2 months, 3 whole weeks and 4 days. The
        /// result is -1 when either date is invalid, and 0 for a zero day count or any other
        /// nIndex.
        /// </summary>
        private int getAge_Option(string cFrdtPrm, string cBirthPrm, int nIndex)
        {
            int nJinYY;
            int nJinMM;
            int nJinDD;
            int nBirthYY;
            int nBirthMM;
            int nBirthDD;
            string century = "0";

            // The seventh character picks the century prefix: 1, 2, 5 and 6 give 19; 3, 4, 7 and 8
            // give 20; 0 and 9 give 18; anything else falls back to 19.
            switch (TrFuncs.MidX(cBirthPrm, 7, 1))
            {
                case "1":
                case "2":
                case "5":
                case "6":
                    century = "19";
                    break;
                case "3":
                case "4":
                case "7":
                case "8":
                    century = "20";
                    break;
                case "0":
                case "9":
                    century = "18";
                    break;
                default:
                    century = "19";
                    break;
            }

            nJinYY = TrFuncs.StrToInt(TrFuncs.MidX(cFrdtPrm, 1, 4));
            nJinMM = TrFuncs.StrToInt(TrFuncs.MidX(cFrdtPrm, 5, 2));
            nJinDD = TrFuncs.StrToInt(TrFuncs.MidX(cFrdtPrm, 7, 2));
            nBirthYY = TrFuncs.StrToInt(century + TrFuncs.MidX(cBirthPrm, 1, 2));
            nBirthMM = TrFuncs.StrToInt(TrFuncs.MidX(cBirthPrm, 3, 2));
            nBirthDD = TrFuncs.StrToInt(TrFuncs.MidX(cBirthPrm, 5, 2));

            // Checks the century-prefixed birth date and the first eight characters of cFrdtPrm.
            // The parts parsed above are used only once both dates pass.
            if (!TrFuncs.IsValidDateTime(TrFuncs.MidX(century + cBirthPrm, 1, 8)) ||
                !TrFuncs.IsValidDateTime(TrFuncs.MidX(cFrdtPrm, 1, 8)))
            {
                return -1;
            }

            if (nIndex == 1)
                return TrFuncs.GetAge(TrFuncs.MidX(century + cBirthPrm, 1, 8), TrFuncs.MidX(cFrdtPrm, 1, 8));
            else if (nIndex == 2 || nIndex == 3 || nIndex == 4)
            {
                // Month age counts calendar months and ignores days: birth 199003xx and reference
                // 200005xx give (12-3) + (2000-1990)*12 - 12 + 5 = 122.
                int nBirthMM12 = 12 - nBirthMM;
                int nTmpAgeM = nBirthMM12 + (nJinYY - nBirthYY) * 12 - 12 + nJinMM;
                if (nIndex == 2)
                    return nTmpAgeM;

                // The day count starts from the rebuilt yyyyMMdd birth date, so the century chosen
                // above takes part.
                int nDayCnt = TrFuncs.GetDayCnt(nBirthYY.ToString() + nBirthMM.ToString("00") + nBirthDD.ToString("00"), cFrdtPrm);
                if (nDayCnt == 0)
                    return 0;

                if (nIndex == 4)
                {
                    return nDayCnt;
                }
                else
                {
                    // nDayCnt / 7 is integer division before RoundTrunc sees it, so 20 days give 2
                    // weeks.
                    return (int)TrFuncs.RoundTrunc(nDayCnt / 7);
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns true when the first four characters of strCode fall in one of the listed ranges
        /// or exact codes, or, for J00 and K30, when the first three characters match whatever
        /// follows. Only the leading characters are compared, so a longer code such as A0951 passes
        /// the A090 to A099 range.
        /// </summary>
        private bool Find_CT002_SangByungCode(string strCode, ref bool DangNyo_SangByung)
        {
            bool bFind_CT002_SangByungCode = false;
            string strCode3 = "";
            string strCode4 = "";

            strCode3 = TrFuncs.MidX(strCode, 1, 3);
            strCode4 = TrFuncs.MidX(strCode, 1, 4);

            if (TrFuncs.StrNCmp(strCode, "A090", 4) >= 0 && TrFuncs.StrNCmp(strCode, "A099", 4) <= 0)
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ((TrFuncs.StrNCmp(strCode, "B352", 4) >= 0 && TrFuncs.StrNCmp(strCode, "B356", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "B358", 4) >= 0 && TrFuncs.StrNCmp(strCode, "B359", 4) <= 0))
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ((TrFuncs.StrNCmp(strCode, "E112", 4) >= 0 && TrFuncs.StrNCmp(strCode, "E119", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "E780", 4) >= 0 && TrFuncs.StrNCmp(strCode, "E789", 4) <= 0))
            {
                bFind_CT002_SangByungCode = true;

                // E112 to E119 and E780 to E789 both return true, but only the E11 range sets
                // DangNyo_SangByung. The flag is never set to false here, so the caller must set
                // its starting value.
                if (TrFuncs.StrNCmp(strCode, "E112", 4) >= 0 && TrFuncs.StrNCmp(strCode, "E119", 4) <= 0)
                {
                    DangNyo_SangByung = true;
                }
            }
            else if ((TrFuncs.StrNCmp(strCode, "H000", 4) >= 0 && TrFuncs.StrNCmp(strCode, "H001", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "H040", 4) >= 0 && TrFuncs.StrNCmp(strCode, "H049", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "H100", 4) >= 0 && TrFuncs.StrNCmp(strCode, "H109", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "H250", 4) >= 0 && TrFuncs.StrNCmp(strCode, "H259", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "H520", 4) >= 0 && TrFuncs.StrNCmp(strCode, "H527", 4) <= 0) ||
                      "H601" == strCode4 || "H603" == strCode4 || "H605" == strCode4 ||
                      "H608" == strCode4 || "H609" == strCode4)
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ("I100" == strCode4 || "I109" == strCode4)
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ("J00" == strCode3 ||
                     (TrFuncs.StrNCmp(strCode, "J010", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J019", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "J020", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J029", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "J030", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J039", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "J040", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J042", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "J060", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J069", 4) <= 0) ||
                      "J209" == strCode4 ||
                     (TrFuncs.StrNCmp(strCode, "J300", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J304", 4) <= 0) ||
                      "J311" == strCode4 || "J312" == strCode4 ||
                     (TrFuncs.StrNCmp(strCode, "J320", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J329", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "J450", 4) >= 0 && TrFuncs.StrNCmp(strCode, "J459", 4) <= 0))
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ((TrFuncs.StrNCmp(strCode, "K210", 4) >= 0 && TrFuncs.StrNCmp(strCode, "K219", 4) <= 0) ||
                      "K253" == strCode4 || "K257" == strCode4 || "K259" == strCode4 || "K273" == strCode4 || "K277" == strCode4 || "K279" == strCode4 ||
                     (TrFuncs.StrNCmp(strCode, "K290", 4) >= 0 && TrFuncs.StrNCmp(strCode, "K299", 4) <= 0) ||
                      "K30" == strCode3 ||
                      "K522" == strCode4 || "K523" == strCode4 || "K528" == strCode4 || "K529" == strCode4 ||
                     (TrFuncs.StrNCmp(strCode, "K580", 4) >= 0 && TrFuncs.StrNCmp(strCode, "K589", 4) <= 0) ||
                     (TrFuncs.StrNCmp(strCode, "K590", 4) >= 0 && TrFuncs.StrNCmp(strCode, "K592", 4) <= 0) ||
                      "K594" == strCode4 || "K598" == strCode4 || "K599" == strCode4 || "K760" == strCode4 || "K769" == strCode4)
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ("L208" == strCode4 || "L209" == strCode4 || "L238" == strCode4 || "L239" == strCode4 ||
                     (TrFuncs.StrNCmp(strCode, "L500", 4) >= 0 && TrFuncs.StrNCmp(strCode, "L509", 4) <= 0))
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ((TrFuncs.StrNCmp(strCode, "M130", 4) >= 0 && TrFuncs.StrNCmp(strCode, "M139", 4) <= 0) ||
                      "M478" == strCode4 || "M479" == strCode4 || "M509" == strCode4 || "M513" == strCode4 || "M514" == strCode4 ||
                      "M518" == strCode4 || "M519" == strCode4 || "M548" == strCode4 || "M549" == strCode4 || "M652" == strCode4 || "M653" == strCode4 || "M658" == strCode4 || "M659" == strCode4 ||
                      "M750" == strCode4 || "M752" == strCode4 || "M759" == strCode4 || "M778" == strCode4 || "M779" == strCode4 || "M791" == strCode4 || "M794" == strCode4 || "M796" == strCode4 || "M798" == strCode4 || "M799" == strCode4 ||
                     (TrFuncs.StrNCmp(strCode, "M810", 4) >= 0 && TrFuncs.StrNCmp(strCode, "M819", 4) <= 0))
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ("N300" == strCode4 || "N309" == strCode4 || "N411" == strCode4 || "N760" == strCode4 || "N762" == strCode4 || "N951" == strCode4 || "N952" == strCode4 || "N959" == strCode4)
            {
                bFind_CT002_SangByungCode = true;
            }
            else if ((TrFuncs.StrNCmp(strCode, "S335", 4) >= 0 && TrFuncs.StrNCmp(strCode, "S337", 4) <= 0) ||
                      "S636" == strCode4 || "S637" == strCode4 || "S836" == strCode4 || "S935" == strCode4 || "S936" == strCode4)
            {
                bFind_CT002_SangByungCode = true;
            }

            // A code outside every group, including any other leading letter, returns false and
            // leaves the flag unchanged.
            return bFind_CT002_SangByungCode;
        }

        /// <summary>
        /// Returns 1 when strCode is in the surgery list for strDRGNo, else 0. C05, D11, G08 and
        /// G09 are matched on the first three characters of strDRGNo, the rest on the whole string,
        /// so G1020 matches none of the G10x lists. strCode is matched exactly, except that G102
        /// also accepts any code starting with Q288.
        /// </summary>
        private int DRG_SUSUL_Check(string strDRGNo, string strCode)
        {
            string strDrgCode;

            strDrgCode = TrFuncs.MidX(strDRGNo, 1, 3);

            // The prefix branches come first, so any DRG number that starts with one of these four
            // families is decided here.
            if (strDrgCode == "C05")
            {
                if ("S5111" == strCode || "S5119" == strCode || "S5110" == strCode || "S5117" == strCode ||
                    "S5116" == strCode || "S5118" == strCode || "S5050" == strCode || "S5070" == strCode || "S5122" == strCode)
                {
                    return 1;
                }
            }
            else if (strDrgCode == "D11")
            {
                if ("Q2280" == strCode || "Q2281" == strCode || "Q2300" == strCode || "Q2310" == strCode)
                {
                    return 1;
                }
            }
            else if (strDrgCode == "G08")
            {
                if ("Q2850" == strCode || "Q2861" == strCode || "Q2862" == strCode || "Q2863" == strCode)
                {
                    return 1;
                }
            }
            else if (strDrgCode == "G09")
            {
                if ("Q2755" == strCode || "Q2756" == strCode || "Q2757" == strCode)
                {
                    return 1;
                }
            }
            else if ("G102" == strDRGNo)
            {
                if (TrFuncs.StrNCmp(strCode, "Q288", 4) == 0 || "Q2910" == strCode || "Q2933" == strCode ||
                    "Q2936" == strCode || "Q2950" == strCode || "Q2974" == strCode || "Q2975" == strCode ||
                    "Q2976" == strCode || "Q2977" == strCode || "Q2978" == strCode || "Q2991" == strCode ||
                    "Q2992" == strCode || "Q3002" == strCode || "Q3003" == strCode || "Q3012" == strCode ||
                    "Q3013" == strCode || "Q3014" == strCode || "Q3020" == strCode || "Q3062" == strCode ||
                    "Q3063" == strCode || "R4085" == strCode || "R4086" == strCode || "R4087" == strCode)
                {
                    return 1;
                }
            }
            else if ("G104" == strDRGNo)
            {
                if ("Q2881" == strCode || "Q2882" == strCode || "Q2933" == strCode || "Q2950" == strCode || "Q2978" == strCode ||
                    "Q2991" == strCode || "Q3012" == strCode || "Q3062" == strCode)
                {
                    return 1;
                }
            }
            else if ("G105" == strDRGNo)
            {
                if ("Q3017" == strCode)
                {
                    return 1;
                }
            }
            else if ("G106" == strDRGNo)
            {
                if ("Q2883" == strCode || "Q2910" == strCode || "Q2936" == strCode || "Q2974" == strCode || "Q2975" == strCode ||
                    "Q2976" == strCode || "Q2977" == strCode || "Q2992" == strCode || "Q3002" == strCode || 
                    "Q3003" == strCode || "Q3013" == strCode || "Q3014" == strCode || "Q3020" == strCode || "Q3063" == strCode ||
                    "R4085" == strCode || "R4086" == strCode || "R4087" == strCode)
                {
                    return 1;
                }
            }
            else if ("N041" == strDRGNo || "N042" == strDRGNo)
            {
                // N041 and N042 share a single list.
                if ("R4130" == strCode || "R4143" == strCode || "R4144" == strCode || "R4145" == strCode || "R4146" == strCode || "R4183" == strCode || "R4202" == strCode ||
                    "R4203" == strCode || "R4221" == strCode || "R4223" == strCode || "R4482" == strCode)
                {
                    return 1;
                }
            }
            else if ("N043" == strDRGNo)
            {
                if ("R4331" == strCode || "R4332" == strCode || "R4400" == strCode || "R4405" == strCode || "R4411" == strCode || "R4412" == strCode ||
                    "R4413" == strCode || "R4421" == strCode || "R4430" == strCode || "C8534" == strCode || "R4121" == strCode || "R4122" == strCode || 
                    "R4224" == strCode || "RZ564" == strCode || "RZ565" == strCode)
                {
                    return 1;
                }
            }
            else if ("N044" == strDRGNo)
            {
                if ("C8534" == strCode || "R4125" == strCode || "R4126" == strCode || "R4121" == strCode || "R4122" == strCode || "R4123" == strCode || "R4224" == strCode ||
                    "R4331" == strCode || "R4332" == strCode || "R4400" == strCode || "R4405" == strCode || "R4411" == strCode || "R4412" == strCode || "R4413" == strCode || "R4421" == strCode ||
                    "R4430" == strCode || "R4435" == strCode)
                {
                    return 1;
                }
            }
            else if ("N045" == strDRGNo)
            {
                if ("C8534" == strCode || "R4121" == strCode || "R4122" == strCode || "R4224" == strCode || "RZ564" == strCode || "RZ565" == strCode)
                {
                    return 1;
                }
            }
            else if ("N046" == strDRGNo || "N048" == strDRGNo)
            {
                // N046 and N048 share this list; N048 also accepts R4435 below, which N046
                // rejects.
                if ("R4331" == strCode || "R4332" == strCode || "R4400" == strCode || "R4405" == strCode || "R4411" == strCode || "R4412" == strCode ||
                    "R4413" == strCode || "R4421" == strCode || "R4430" == strCode)
                {
                    return 1;
                }

                if ("N048" == strDRGNo && "R4435" == strCode)
                {
                    return 1;
                }
            }
            else if ("N047" == strDRGNo)
            {
                if ("C8534" == strCode || "R4125" == strCode || "R4126" == strCode || "R4121" == strCode || "R4122" == strCode || "R4123" == strCode || "R4224" == strCode)
                {
                    return 1;
                }
            }
            else if ("O016" == strDRGNo)
            {
                if ("R4517" == strCode || "R4518" == strCode || "R4514" == strCode)
                {
                    return 1;
                }
            }
            else if ("O017" == strDRGNo)
            {
                if ("R4519" == strCode || "R4520" == strCode || "R4516" == strCode)
                {
                    return 1;
                }
            }

            // Reached for an unlisted DRG number, or for a code that is not in its DRG's list.
            return 0;
        }
    }
}
