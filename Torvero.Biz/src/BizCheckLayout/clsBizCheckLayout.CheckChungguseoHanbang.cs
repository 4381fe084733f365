/*
 * Checks the header of an oriental-medicine (한방) claim, held in a clsZChung, and reports each
 * problem it finds through WriteError with a code from CGH001 to CGH028 and a severity of
 * FORM_CAUTION or FORM_ADJUST. It first resets ChungIlyun and sets the shared gstrSamFileVer (and
 * possibly gStrVer_064) from the claim version, and several later checks read gstrSamFileVer, so
 * that step must come first. After that the checks are independent and the method never returns
 * early, so one claim can collect several errors.
 */
using System;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckLayout
{
    /// <summary>
	/// Class : Torvero.BizCheckLayout.clsBizCheckLayout
	/// Discription : 급여,의과,한방,치과,종합전문(병원/보건기간)공통 청구SAM의 내역영역 오류체크를 한다.
	/// </summary>
    public partial class clsBizCheckLayout
    {
        public void CheckChungguseoHanbang(clsZChung cZChung)
        {
            #region Variable Description
            // ChungIlyun(청구액 합계)
            // gstrSamFileVer(SAM 파일의 Version) 
            #endregion
            String x;
            // Clears the shared ChungIlyun field at the start of each call; nothing below reads
            // it.
            ChungIlyun = 0;
            // StrNCmp compares the first three characters, so any version from "063" up counts as
            // "062" for the checks below: "065" gives gstrSamFileVer "062", while "061" stays
            // "061".
            if (TrFuncs.StrNCmp(cZChung.cVersion, "063", 3) >= 0)
            {
                if (cZChung.cVersion == "064")  //패치 표준화 064버전체크
                {
                    // This method only sets the flag to true and never clears it, so the flag
                    // keeps whatever value it had before the call for every version other than
                    // "064".
                    gStrVer_064 = true;
                }
                gstrSamFileVer = "062";
            }
            else
            {
                gstrSamFileVer = cZChung.cVersion;
            }

            // Hospital level '3' is exempt from this check and from several below. hosp_level must
            // have at least one character, or reading its first character throws
            // IndexOutOfRangeException.
            if (gstrSamFileVer == "061" && cZChung.hosp_level[0] != '3')
            {
                x = "청구서내역의 청구서버젼, 명세서버젼 기재 오류(061 -> 060으로 수정)";
                WriteError(FORM_CAUTION, "CGH001", "", 1, "", "", x);
            }
            if (cZChung.cBunya.Trim() != "" && cZChung.cBunya.Trim() != "9" && cZChung.hosp_level[0] != '3')
            {
                WriteError(FORM_CAUTION, "CGH002", "", 1, "", "", "진료분야구분은 공백으로 입력되어야 합니다.");
            }
            // Only forms H010 and H011 are accepted. H010 expects cBohum "4", and H011 expects "1"
            // or "2".
            if (cZChung.cSusik == "H010" || cZChung.cSusik == "H011")
            {
                if (cZChung.cSusik == "H010")
                {
                    if (cZChung.cBohum.Trim() != "4")
                    {
                        if (cZChung.cBohum.Trim() == "7")
                        {
                            // Type "7" raises an error only for older versions. For example, "061"
                            // at a hospital whose level is not '3' gives CGH003, while "064" gives
                            // nothing.
                            if (gstrSamFileVer != "062" && cZChung.cVersion != "065" && cZChung.hosp_level[0] != '3')
                            {
                                WriteError(FORM_ADJUST, "CGH003", "", 1, "", cZChung.cChungDan, "버젼 060, 061에서는 종별구분 7(보훈)을 사용할 수 없습니다.");
                            }
                        }
                        else
                        {
                            // Any H010 type other than "4" or "7" always gets one error: CGH004
                            // for older versions and CGH005 for newer ones.
                            if (gstrSamFileVer != "062" && cZChung.cVersion != "065")
                            {
                                WriteError(FORM_ADJUST, "CGH004", "", 1, "", cZChung.cChungDan, "청구서 내역의 종별(진료)구분 오류 (정상 : 4)");
                            }
                            else
                            {
                                WriteError(FORM_ADJUST, "CGH005", "", 1, "", cZChung.cChungDan, "청구서 내역의 종별(진료)구분 오류");
                            }
                        }
                    }

                }
                else
                {
                    if (cZChung.cBohum.Trim() != "1" && cZChung.cBohum.Trim() != "2")
                    {
                        if (cZChung.cBohum.Trim() == "9")
                        {
                            // Type "9" on form H011 is allowed for "063" and later. Older versions
                            // at hospitals whose level is not '3' get CGH006.
                            if (gstrSamFileVer != "062" && cZChung.cVersion != "065" && cZChung.hosp_level[0] != '3')
                            {
                                WriteError(FORM_ADJUST, "CGH006", "", 1, "", cZChung.cChungDan, "버젼 060, 061에서는 종별구분 9(외국인/노숙자)를 사용할 수 없습니다.");
                            }
                        }
                        else
                        {
                            WriteError(FORM_ADJUST, "CGH007", "", 1, "", cZChung.cChungDan, "청구서 내역의 의료보호 진료구분 오류");
                        }
                    }
                }
            }
            else
            {
                WriteError(FORM_ADJUST, "CGH008", "", 1, "", "", "청구서 내역의 건강보험(의료급여)서식번호 기재 오류");
            }
            // 기재사항 (5)
            if (cZChung.cBohum == "9")
            {
                if (cZChung.cBunya.Trim() == "" && cZChung.hosp_level[0] != '3')
                {
                    WriteError(FORM_CAUTION, "CGH009", "", 1, "", "", "청구서 내역의 외국인/노숙자관련 진료분야구분 오류기재(급여는 [0], 치과는 [6])");
                }
                if (cZChung.cSusik != "H011")
                {
                    WriteError(FORM_ADJUST, "CGH010", "", 1, "", "", "청구서 내역의 외국인/노숙자관련 서식번호 기재 오류");
                }
            }
            else
            {
                if (cZChung.cBunya != "0" && cZChung.cBunya.Trim() != "" && cZChung.cBunya.Trim() != "9" && cZChung.hosp_level[0] != '3')
                {
                    WriteError(FORM_CAUTION, "CGH011", "", 1, "", "", "건강보험, 의료급여, 보훈의 진료분야구분은 space 기재");
                }
            }
            // A writer ID fails when it is blank, when the IsNumeric result is non-zero, or when
            // its trimmed length is not 13. Users whose cUserGubun is "1" are not reported.
            if (cZChung.cJobJumin.Trim() == "" || TrFuncs.IsNumeric(cZChung.cJobJumin) != 0 || cZChung.cJobJumin.Trim().Length != 13)
            {
                if (TrPublic.loginInfo.cUserGubun != "1")
                {
                    WriteError(FORM_ADJUST, "CGH013", "", 1, "", "", "작성자주민번호 기재/미기재 오류");
                }
            }
            if (cZChung.cChungName.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGH014", "", 1, "", "", "청구인 미기재");
            }
            if (cZChung.cJobName.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGH015", "", 1, "", "", "작성자 미기재");
            }
            if (cZChung.cdChungday.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGH016", "", 1, "", "", "청구서내역의 청구일자 미기재 오류 ");
            }
            else if (!TrFuncs.IsValidDateTime(cZChung.cdChungday.Trim()) || TrFuncs.StrNCmp(cZChung.cdChungday.Trim(), TrFuncs.ConvStrYMD(DateTime.Now), 8) > 0)
            {
                WriteError(FORM_ADJUST, "CGH017", "", 1, "", "", "청구서내역의 청구일자 기재 오류");
            }
            if (cZChung.cJinyymm.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGH018", "", 1, "", "", "청구서내역의 진료년월 미기재.");
            }
            else
            {
                // MidX is used here to take the yyyyMM part of today's date.
                String cJinymChk = TrFuncs.MidX(TrFuncs.ConvStrYMD(DateTime.Today), 1, 6);
                if (cZChung.cJinyymm.CompareTo(cJinymChk) > 0)
                {
                    WriteError(FORM_ADJUST, "CGH019", "", 1, "", "", "청구서내역의 진료년월이 현재일의 년월보다 큽니다.");
                }
                else if (cZChung.cJinyymm.CompareTo(TrFuncs.MidX(cZChung.cdChungday, 1, 6)) > 0)
                {
                    WriteError(FORM_ADJUST, "CGH020", "", 1, "", "", "청구서내역의 진료년월이 청구일자의 년월보다 큽니다.");
                }
            }

            // cChungDan is compared without Trim, so only exactly "0" to "6" or an all-blank value
            // passes. " 1" would be reported.
            if (cZChung.cChungDan != "1" &&
                cZChung.cChungDan != "2" &&
                cZChung.cChungDan != "3" &&
                cZChung.cChungDan != "4" &&
                cZChung.cChungDan != "5" &&
                cZChung.cChungDan != "6" &&
                cZChung.cChungDan != "0" &&
                cZChung.cChungDan.Trim() != "")
            {
                WriteError(FORM_ADJUST, "CGH022", "", 1, "", cZChung.cChungDan, "해당 청구가능한 주(월통합) 표시범위 오류");
            }
            // The claim category may be blank, "1" or "2".
            if (cZChung.cChungGubun.Trim() != "" && cZChung.cChungGubun.Trim() != "1" && cZChung.cChungGubun.Trim() != "2")
            {
                x = "청구서 내역의 청구구분 기재오류";
                WriteError(FORM_ADJUST, "CGH023", "", 1, "", "", x);
            }
            // 070 버전 변경사항
            if (cZChung.mSupport > 0 && TrFuncs.StrNCmp(cZChung.cVersion, "080", 3) < 0)
            {
                x = "한방 청구서에 지원금 발생 ";
                WriteError(FORM_CAUTION, "CGH025", "", 1, "", "", x);
            }

            // This passes the claim version as an extra argument, which the earlier calls do not
            // do.
            if (TrFuncs.StrNCmp(cZChung.cJinyymm, "201001", 6) >= 0 && TrFuncs.StrNCmp(cZChung.cVersion, "070", 3) < 0)
            {
                x = "2010.01월부부터 070버전으로 청구하셔야 합니다.";
                WriteError(FORM_CAUTION, "CGH026", "", 1, 0, "", x, cZChung.cVersion);
            }

            //2012-01-01부터 외래 청구단위--> day, old --> month(old는 변경필드에서 제외함)
            if (cZChung.cJinType == "9" && cZChung.cChungDan.Trim() == "")
            {
                // The cutoff is tested against the system clock, not the claim's dates. Once the
                // machine date passes it, every outpatient claim ("9") with a blank cChungDan is
                // reported.
                if (TrFuncs.StrNCmp(System.DateTime.Now.ToString("yyyyMMdd"), "20120101", 8) >= 0)
                {
                    x = "2012/01/01 청구분부터 외래명세서는 방문일자별 청구해야 합니다.";

                    WriteError(FORM_ADJUST, "CGH027", "", 1, "", "", x, "");
                }
            }
            //입원인 경우 청구단위구분은 기재하지 않는다.
            if (cZChung.cJinType == "8" && cZChung.cChungDan.Trim() != "")
            {
                x = "청구단위구분 기재 오류(입원은 청구단위구분 미기재)";

                WriteError(FORM_ADJUST, "CGH028", "", 1, "", "", x, "");
            }
        }
    }
}
