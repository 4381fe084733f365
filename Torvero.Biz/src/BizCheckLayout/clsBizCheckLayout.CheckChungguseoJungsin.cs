/*
 * Validates one claim-header record field by field and reports each problem through WriteError,
 * with an error code and a FORM_CAUTION or FORM_ADJUST severity. It first sets the shared
 * gstrSamFileVer from the record's version, so the version checks below read the normalized value.
 * No check returns early, so every rule runs and one record can produce several errors.
 */
using System;
using Torvero;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout 
    {
        /// <summary>
        /// 청구서 내역 레코드를 검증한다.
        /// </summary>
        public void CheckChungguseoJungsin(clsZChung cZChung)
        {
            // Reset on every call; nothing else in this method reads or changes it.
            ChungIlyun = 0;

            //20110101 청구서 마지막 버전 063, 064은 062과 같은 버전으로 보고 검증함 
            if (cZChung.cVersion == "063" || cZChung.cVersion == "064") {
                // Versions 063 and 064 are checked as 062, so a 064 record passes the 062-only
                // rules below.
                gstrSamFileVer = "062"; 
            } else {
                gstrSamFileVer = cZChung.cVersion;
            }
            // This tests the raw cVersion, not gstrSamFileVer, and only raises a caution.
            if (cZChung.cVersion == "061")
            {
                string sMsg = "청구서내역의 청구서버젼, 명세서버젼 기재 오류(061 -> 060으로 수정)";
                WriteError(FORM_CAUTION, "CGJ001", "", 1, "", "", sMsg);
            }

            if (cZChung.cSusik == "H011")
            {
                if (cZChung.cBohum == "9")
                {
                    // Passes only when the normalized version is 062 (raw 062, 063 or 064) or the
                    // raw version is 065; a 060 record with cBohum 9 gets CGJ002.
                    if (gstrSamFileVer != "062" && cZChung.cVersion != "065")
                    {
                        WriteError(FORM_CAUTION, "CGJ002", "", 1, "", "", "버젼 060, 061에서는 종별구분 9(외국인/노숙자)를 사용할 수 없습니다.");
                    }
                }
                else if (cZChung.cBohum == "7")
                {
                    if (gstrSamFileVer != "062" && cZChung.cVersion != "065")
                    {
                        WriteError(FORM_CAUTION, "CGJ003", "", 1, "", "", "버젼 060, 061에서는 종별구분 7(보훈)을 사용할 수 없습니다.");
                    }
                }
                else if (cZChung.cBohum != "1" && cZChung.cBohum != "2")
                {
                    // Any cBohum other than 9, 7, 1 or 2 under H011 is a hard adjustment error.
                    WriteError(FORM_ADJUST, "CGJ004", "", 1, "", "", "청구서 내역의 의료보호 진료구분 오류");
                }
            }
            else
            {
                // Raised for any cSusik other than H011, whatever cBohum holds.
                WriteError(FORM_ADJUST, "CGJ005", "", 1, "", "", "청구서 내역의 의료급여 서식번호 기재 오류");
            }

            if (cZChung.cBohum == "9")
            {
                if (cZChung.cBunya.Trim() == "")
                {
                    WriteError(FORM_CAUTION, "CGJ006", "", 1, "", "", "청구서 내역의 외국인/노숙자관련 진료분야구분 오류기재(급여는 0)");
                }
                if (cZChung.cSusik != "H011")
                {
                    // This condition overlaps CGJ005, so a cBohum 9 record with another cSusik
                    // gets both errors.
                    WriteError(FORM_ADJUST, "CGJ007", "", 1, "", "", "청구서 내역의 외국인/노숙자관련 서식번호 기재 오류");
                }
            }
            else if (cZChung.cBunya.Trim() != "" && cZChung.cJinType != "H")
            {
                // cJinType H is exempt and may carry a non-blank cBunya.
                WriteError(FORM_CAUTION, "CGJ008", "", 1, "", "", "진료분야구분은 공백으로 입력되어야 합니다.");
            }

            if (cZChung.cJobJumin.Trim() == "" || TrFuncs.IsNumeric(cZChung.cJobJumin) != 0 || cZChung.cJobJumin.Trim().Length != 13)
            {
                //2010.06.24 작성자가 직원이면, CHECK안한다.
                if (TrPublic.loginInfo.cUserGubun != "1")
                {
                    // The check fails when the field is blank, IsNumeric returns nonzero, or the
                    // trimmed length is not 13; it is skipped when loginInfo.cUserGubun is "1".
                    WriteError(FORM_ADJUST, "CGJ009", "", 1, "", "", "작성자주민번호 형식이 올바르지 않습니다.");
                }
            }
            if (cZChung.cChungName.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGJ010", "", 1, "", "", "청구인을 기재하지 않았습니다.");
            }
            if (cZChung.cJobName.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGJ011", "", 1, "", "", "작성자를 기재하지 않았습니다.");
            }
            if (cZChung.cJinType.Trim() != "3" && cZChung.cJinType.Trim() != "4" && cZChung.cJinType.Trim() != "5" && cZChung.cJinType.Trim() != "H")
            {
                // H is also accepted, although the message lists only 3, 4 and 5.
                WriteError(FORM_ADJUST, "CGJ013", "", 1, "", "", "진료형태 기재 오류 (3,4,5 중 하나이어야 합니다.)");
            }
            if (cZChung.cdChungday.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGJ014", "", 1, "", "", "청구서내역의 청구일자를 기재하지 않았습니다.");
            }
            else
            {
                if (TrFuncs.IsValidDateTime(cZChung.cdChungday.Trim()) == false || TrFuncs.StrNCmp(cZChung.cdChungday.Trim(), TrFuncs.ConvStrYMD(DateTime.Now), 8) > 0)
                {
                    // Fails on an invalid date or when the first 8 characters sort after today's
                    // ConvStrYMD string, so a claim date in the future is rejected.
                    WriteError(FORM_ADJUST, "CGJ015", "", 1, "", "", "청구서내역의 청구일자의 형식이 올바르지 않습니다.");
                }
            }

            if (cZChung.cJinyymm.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGJ016", "", 1, "", "", "청구서내역의 진료년월을 기재하지 않았습니다.");
            }
            else
            {
                // Six characters from position 1 of today's ConvStrYMD string, used as the
                // year-month bound.
                string cTodayYM = TrFuncs.MidX(TrFuncs.ConvStrYMD(DateTime.Today), 1, 6);
                // The comparison uses the untrimmed cJinyymm; the claim-date check runs only when
                // this one passes, so at most one of CGJ017 and CGJ018 is written.
                if (cZChung.cJinyymm.CompareTo(cTodayYM) > 0)
                {
                    WriteError(FORM_ADJUST, "CGJ017", "", 1, "", "", "청구서내역의 진료년월이 현재일의 년월보다 큽니다.");
                }
                else if (cZChung.cJinyymm.CompareTo(TrFuncs.MidX(cZChung.cdChungday, 1, 6)) > 0)
                {
                    WriteError(FORM_ADJUST, "CGJ018", "", 1, "", "", "청구서내역의 진료년월이 청구일자의 년월보다 큽니다.");
                }
            }

            // The approval number is required only when cJinyymm sorts at or after the cutoff over
            // 6 characters; earlier months may leave it blank.
            if (cZChung.vcExmRecNum.Trim() == "" && TrFuncs.StrNCmp(cZChung.cJinyymm, "200804", 6) >= 0)
            {
                string sMsg;
                sMsg = "청구서 내역의 검사승인번호 미기재";
                WriteError(FORM_ADJUST, "CGJ020", "", 1, "", "", sMsg);
            }

            if (cZChung.mSupport > 0)
            {
                string sMsg;
                sMsg = "정신과 정액 청구서에 지원금 발생 ";
                // Any positive mSupport raises a caution.
                WriteError(FORM_CAUTION, "CGJ021", "", 1, "", "", sMsg);
            }

            if (cZChung.cJinType == "4" || cZChung.cJinType == "5")
            {
                if (cZChung.cChungDan.Trim() == "")
                {
                    // The cutoff is compared with the current system date, not with cdChungday or
                    // cJinyymm, so the same record can pass or fail depending on when it is
                    // checked.
                    if (TrFuncs.StrNCmp(DateTime.Now.ToString("yyyyMMdd"), "20120101", 8) >= 0)
                    {
                        string sMsg = "2012/01/01 청구분부터 외래명세서는 방문일자별 청구해야 합니다.";
                        WriteError(FORM_ADJUST, "CGJ022", "", 1, "", "", sMsg, "");
                    }
                }
            }

            //2010.04.14 - 입원명세서의 경우 청구단위구분 기재 오류
            if (cZChung.cJinType == "3")
            {
                // For cJinType 3 cChungDan must be blank, the reverse of the 4 and 5 rule above.
                if (cZChung.cChungDan.Trim() != "")
                {
                    string sMsg = "청구단위구분 기재 오류(입원은 청구단위구분 미기재)";
                    WriteError(FORM_ADJUST, "CGJ023", "", 1, "", "", sMsg, "");
                }
            }
        }
    }
}
