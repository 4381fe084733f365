/*
 * Validates the header record of a claim form, passed in as a clsZChung, before its detail lines
 * are checked. Each rule is tested on its own and nothing returns early, so one header can log
 * several errors, sometimes more than one for the same field. Every failure goes through
 * WriteError with FORM_ADJUST, an error code, position 1 and an optional suggested value. The
 * method also sets the class fields bJabo, ChungIlyun and bYiyuan, which other members of this
 * partial class share.
 */
using System;

namespace Torvero.BizCheckLayout;

public partial class clsBizCheckLayout
{
    public void CheckChungguseoJabo(BizSamLoad.clsZChung cZChung)
    {
        // These shared fields are reset at the start of each header, so values from an earlier
        // call do not carry over.
        bJabo = true;
        ChungIlyun = 0;

        string strMsg, strRefVal;

        // This and the next check can both fire. A wrong form number logs CG0002, and the
        // C010-specific type check logs CG0010 with "8" as the suggested value.
        if (cZChung.cSusik == "C010" && cZChung.cBohum != "8")
        {
            strMsg = "청구서 내역의 종별(진료)구분 오류 (정상 : 8)";
            strRefVal = "8";
            WriteError(FORM_ADJUST, "CG0010", "", 1, "", "", strMsg, strRefVal);
        }
        if (cZChung.cSusik != "C010")
        {
            strMsg = "청구서 내역의 보험 서식번호 기재 오류";
            WriteError(FORM_ADJUST, "CG0002", "", 1, "", "", strMsg);
        }
        // The third character of cSamkiho is read only when the trimmed code is not blank. A
        // non-blank code must therefore have at least three characters.
        if (cZChung.cBunya != "2" && cZChung.cBunya != "6" && cZChung.cBunya != "9" && cZChung.cSamkiho.Trim() != "")
        {
            if (cZChung.cSamkiho[2] == '1' || cZChung.cSamkiho[2] == '4' || cZChung.cSamkiho[2] == '9')
            {
                strMsg = "청구서 내역의 진료분야구분 오류기재";
                WriteError(FORM_ADJUST, "CG0005", "", 1, "", "", strMsg);
            }
        }
        // These are the first of two passes relating cJinType to cJinGu. The second pass comes
        // later, so a type such as "9" under cJinGu "1" logs both CG0006 and CG0039.
        if (cZChung.cJinGu == "1")
        {
            if (cZChung.cJinType == "4" || cZChung.cJinType == "9")
            {
                strMsg = "청구서의 외래 진료형태구분 기재오류";
                WriteError(FORM_ADJUST, "CG0006", "", 1, "", "", strMsg);
            }
            else if (cZChung.cJinType == "3" || cZChung.cJinType == "8")
            {
                strMsg = "청구서의 입원 진료형태구분 기재오류";
                WriteError(FORM_ADJUST, "CG0007", "", 1, "", "", strMsg);
            }
        }
        else if (cZChung.cJinGu == "2")
        {
            if (cZChung.cJinType == "2" || cZChung.cJinType == "9")
            {
                strMsg = "청구서의 치과외래 진료형태구분 기재오류";
                WriteError(FORM_ADJUST, "CG0008", "", 1, "", "", strMsg);
            }
            else if (cZChung.cJinType == "1" || cZChung.cJinType == "8" || cZChung.cJinType == "A")
            {
                strMsg = "청구서의 치과입원 진료형태구분 기재오류";
                WriteError(FORM_ADJUST, "CG0009", "", 1, "", "", strMsg);
            }
        }
        else if (cZChung.cJinGu == "9")
        {
            if (cZChung.cJinType == "2" || cZChung.cJinType == "4")
            {
                strMsg = "청구서의 한방외래 진료형태구분 기재오류";
                WriteError(FORM_ADJUST, "CHG028", "", 1, "", "", strMsg);
            }
            else if (cZChung.cJinType == "1" || cZChung.cJinType == "3" || cZChung.cJinType == "A")
            {
                strMsg = "청구서의 한방입원 진료형태구분 기재오류";
                WriteError(FORM_ADJUST, "CGH029", "", 1, "", "", strMsg);
            }
        }
        // The author's resident-number check is skipped when the logged-in user's cUserGubun is
        // "1".
        if (TrPublic.loginInfo.cUserGubun != "1")
        {
            // Blank, fewer than six trimmed characters, or a nonzero IsNumeric result all count as
            // one failure.
            if (cZChung.cJobJumin.Trim() == "" || TrFuncs.IsNumeric(cZChung.cJobJumin) != 0 || cZChung.cJobJumin.Trim().Length < 6)
            {
                strMsg = "작성자주민번호 기재/미기재 오류";
                WriteError(FORM_ADJUST, "CG0011", "", 1, "", "", strMsg);
            }
            else if (!TrFuncs.IsValidDateTime("19" + TrFuncs.MidX(cZChung.cJobJumin, 1, 6)))
            {
                strMsg = "작성자주민번호 기재/미기재 오류";
                WriteError(FORM_ADJUST, "CG0011", "", 1, "", "", strMsg);
            }
        }
        if (cZChung.cChungName.Trim() == "")
        {
            strMsg = "청구인 미기재";
            WriteError(FORM_ADJUST, "CG0012", "", 1, "", "", strMsg);
        }
        if (cZChung.cJobName.Trim() == "")
        {
            strMsg = "작성자 미기재";
            WriteError(FORM_ADJUST, "CG0013", "", 1, "", "", strMsg);
        }
        // In both date errors the suggested value is today's date as yyyyMMdd, taken from the
        // system clock.
        if (cZChung.cdChungday.Trim() == "")
        {
            strRefVal = DateTime.Now.ToString("yyyyMMdd");
            strMsg = "청구서내역의 청구일자 미기재 오류 ";
            WriteError(FORM_ADJUST, "CG0014", "", 1, "", "", strMsg, strRefVal);
        }
        else if (!TrFuncs.IsValidDateTime(cZChung.cdChungday.Trim())
            || TrFuncs.StrNCmp(cZChung.cdChungday.Trim(), TrFuncs.ConvStrYMD(DateTime.Now), 8) > 0)
        {
            strRefVal = DateTime.Now.ToString("yyyyMMdd");
            strMsg = "청구서내역의 청구일자 기재 오류";
            WriteError(FORM_ADJUST, "CG0015", "", 1, "", "", strMsg, strRefVal);
        }
        // Only "0" through "6" or a blank are accepted. The raw value is passed to WriteError so
        // it appears in the error.
        if (cZChung.cChungDan != "1" && cZChung.cChungDan != "2" && cZChung.cChungDan != "3"
            && cZChung.cChungDan != "4" && cZChung.cChungDan != "5" && cZChung.cChungDan != "6"
            && cZChung.cChungDan != "0" && cZChung.cChungDan.Trim() != "")
        {
            strMsg = "해당 청구가능한 주(월통합) 표시범위 오류";
            WriteError(FORM_ADJUST, "CG0016", "", 1, "", cZChung.cChungDan, strMsg);
        }
        // A blank claim type is allowed; otherwise only "1", "2" or "8" pass.
        if (cZChung.cChungGubun.Trim() != ""
            && cZChung.cChungGubun != "1" && cZChung.cChungGubun != "2"
            && cZChung.cChungGubun != "8")
        {
            strMsg = "청구서 내역의 청구구분 기재오류";
            WriteError(FORM_ADJUST, "CG0017", "", 1, "", cZChung.cChungGubun, strMsg);
        }
        // Zero and negative counts are both reported.
        if (cZChung.nGunsu <= 0)
        {
            strMsg = "청구 건수가 0건입니다.";
            WriteError(FORM_ADJUST, "CG0018", "", 1, "", cZChung.nGunsu.ToString(), strMsg);
        }
        // Any cJinGu other than "1", "2" or "9" reaches this check. Such a value skips both
        // type-matching blocks, because neither has a final else.
        if (cZChung.cJinGu != "1" && cZChung.cJinGu != "2" && cZChung.cJinGu != "9")
        {
            strMsg = "청구서의 청구진료구분 미기재";
            WriteError(FORM_ADJUST, "CG0023", "", 1, "", cZChung.cJinGu, strMsg);
        }
        if (cZChung.cReceive.Trim() != "1")
        {
            strMsg = "청구서의 수신기관 기재 오류 (정상 : 1)";
            WriteError(FORM_ADJUST, "CG0024", "", 1, "", cZChung.cJinyymm, strMsg, "1");
        }
        // bYiyuan is set here whether or not any errors were logged.
        if (cZChung.hosp_level == "3")
            bYiyuan = true;
        else bYiyuan = false;

        if (cZChung.cJinyymm.Trim() == "")
        {
            strMsg = "청구서내역의 진료년월 미기재";
            WriteError(FORM_ADJUST, "CG0038", "", 1, "", cZChung.cJinyymm, strMsg);
        }
        else if (cZChung.cJinyymm.CompareTo(TrFuncs.MidX(TrFuncs.ConvStrYMD(DateTime.Today), 1, 6)) > 0)
        {
            strMsg = "청구서내역의 진료년월이 현재일의 년월보다 큽니다.";
            WriteError(FORM_ADJUST, "CG0036", "", 1, "", cZChung.cJinyymm, strMsg);
        }
        else if (cZChung.cJinyymm.CompareTo(TrFuncs.MidX(cZChung.cdChungday, 1, 6)) > 0)
        {
            strMsg = "청구서내역의 진료년월이 청구일자의 년월보다 큽니다.";
            WriteError(FORM_ADJUST, "CG0037", "", 1, "", cZChung.cJinyymm, strMsg);
        }

        // These lists are the allowed types for each cJinGu. Any other value logs CG0039, with the
        // type both in the message and as the value.
        if (cZChung.cJinGu == "1")
        {
            if (cZChung.cJinType != "1" && cZChung.cJinType != "2" && cZChung.cJinType != "A" && cZChung.cJinType != "P" && cZChung.cJinType != "B")
            {
                strMsg = "진료구분과 무관한 진료형태(" + cZChung.cJinType + ")값 기재";
                WriteError(FORM_ADJUST, "CG0039", "", 1, "", cZChung.cJinType, strMsg);
            }
        }
        else if (cZChung.cJinGu == "2")
        {
            if (cZChung.cJinType != "3" && cZChung.cJinType != "4")
            {
                strMsg = "진료구분과 무관한 진료형태(" + cZChung.cJinType + ")값 기재";
                WriteError(FORM_ADJUST, "CG0039", "", 1, "", cZChung.cJinType, strMsg);
            }
        }
        else if (cZChung.cJinGu == "9")
        {
            if (cZChung.cJinType != "8" && cZChung.cJinType != "9")
            {
                strMsg = "진료구분과 무관한 진료형태(" + cZChung.cJinType + ")값 기재";
                WriteError(FORM_ADJUST, "CG0039", "", 1, "", cZChung.cJinType, strMsg);
            }
        }

        // For types "2", "4" and "9", a blank cChungDan is an error only once the system date
        // reaches the fixed cutoff. The check looks at the current clock, not at the claim date.
        if (cZChung.cJinType == "2" || cZChung.cJinType == "4" || cZChung.cJinType == "9")
        {
            if (cZChung.cChungDan.Trim() == "")
            {
                if (TrFuncs.StrNCmp(DateTime.Now.ToString("yyyyMMdd"), "20120101", 8) >= 0)
                {
                    strMsg = "2012/01/01 청구분부터 외래명세서는 방문일자별 청구해야 합니다.";
                    WriteError(FORM_ADJUST, "CG0049", "", 1, "", "", strMsg, "");
                }
            }
        }
        // Types "1", "3" and "8" must leave cChungDan blank, the opposite of the rule above.
        if (cZChung.cJinType == "1" || cZChung.cJinType == "3" || cZChung.cJinType == "8")
        {
            if (cZChung.cChungDan.Trim() != "")
            {
                strMsg = "청구단위구분 기재 오류(입원은 청구단위구분 미기재)";
                WriteError(FORM_ADJUST, "CG0050", "", 1, "", "", strMsg, "");
            }
        }
        // The insurer code must exactly match one of twenty two-character codes. A blank, a code
        // padded with spaces or any other value logs CCC001.
        if (cZChung.cJabo_code != "01" &&
            cZChung.cJabo_code != "02" &&
            cZChung.cJabo_code != "03" &&
            cZChung.cJabo_code != "04" &&
            cZChung.cJabo_code != "05" &&
            cZChung.cJabo_code != "08" &&
            cZChung.cJabo_code != "09" &&
            cZChung.cJabo_code != "10" &&
            cZChung.cJabo_code != "13" &&
            cZChung.cJabo_code != "17" &&
            cZChung.cJabo_code != "21" &&
            cZChung.cJabo_code != "22" &&
            cZChung.cJabo_code != "23" &&
            cZChung.cJabo_code != "24" &&
            cZChung.cJabo_code != "25" &&
            cZChung.cJabo_code != "30" &&
            cZChung.cJabo_code != "41" &&
            cZChung.cJabo_code != "42" &&
            cZChung.cJabo_code != "43" &&
            cZChung.cJabo_code != "45")
        {
            strMsg = "보험회사 코드 기재 오류";
            WriteError(FORM_ADJUST, "CCC001", "", 1, "", "", strMsg, "");
        }
    }
}
