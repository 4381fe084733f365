/*
 * Validates an industrial-accident claim header and its caregiving-fee records, and records each
 * problem through WriteError instead of stopping. CheckKeumAek_Sanjae compares the header's total,
 * inpatient, outpatient, dental and Korean-medicine counts and amounts with running totals held in
 * this instance's fields. Its outcome therefore depends on what those fields hold when it is
 * called. CheckChungguseoSanjae_New checks the header fields on their own (form number, claim
 * division, receiver, care-type codes, sums, claim date and claim number) and then walks the
 * caregiving list entry by entry. Both methods keep going after a failure, so one call can record
 * many errors.
 */
using System;

using Torvero.BizSamLoad;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        // 청구서와 명세서 합계의 건수, 청구액이 일치하는지를 확인하기 위함입니다.
        //
        public void CheckKeumAek_Sanjae(clsZChung cZChung)
        {
            // Each comparison below is independent, so a header that disagrees on several totals
            // gets one error per mismatch. Every message shows the header value first and the
            // detail-side value second. This count is checked against tmpSerial, which this method
            // reads but never changes.
            if (cZChung.nGunsu != this.tmpSerial)
                WriteError(FORM_ADJUST, "ERS001", "", 1, "", "", "청구서와 명세서의 건수가 불일치합니다.(청구서 건수 : " + 
                    cZChung.nGunsu + "  명세세 건수 : " + this.tmpSerial + ")");

            // The total claimed amount must equal app_amt exactly. A difference of a single unit,
            // such as 120000 against 119990, reports ERS002.
            if (cZChung.mChung != this.app_amt)
                WriteError(FORM_ADJUST, "ERS002", "", 1, "", "", "청구서와 명세서의 청구액이 불일치합니다.(청구서 금액 : " + 
                    cZChung.mChung + "  명세세 합계금액 : " + this.app_amt + ")");

            // 입원건수
            if (cZChung.nIpGunsu != this.app_bohoon)// nWeGunsu + nIpGunsu = nGunsu
                WriteError(FORM_ADJUST, "ERS005", "", 1, "", "", "청구서와 명세서의 입원 건수가 불일치합니다.(청구서 건수 : " + 
                    cZChung.nIpGunsu + "  명세세 합계건수 : " + this.app_bohoon + ")");

            // The inpatient amount is matched against app_jinryo. These lines fix which instance
            // field pairs with which header field, so changing the field that accumulates a total
            // also means changing the comparison here.
            if (cZChung.nIpChung != this.app_jinryo)
                WriteError(FORM_ADJUST, "ERS006", "", 1, "", "", "청구서와 명세서의 입원 청구액이 불일치합니다.(청구서 금액 : " + 
                    cZChung.nIpChung + "  명세세 합계금액 : " + this.app_jinryo + ")");

            // 외래건수
            if (cZChung.nWeGunsu != this.app_total_amt)// nWeGunsu + nIpGunsu = nGunsu
                WriteError(FORM_ADJUST, "ERS007", "", 1, "", "", "청구서와 명세서의 외래 건수가 불일치합니다.(청구서 건수 : "
                    + cZChung.nWeGunsu + "  명세세 합계건수 : " + this.app_total_amt + ")");

            // The outpatient amount is compared with app_himself_amt.
            if (cZChung.nWeChung != this.app_himself_amt)
                WriteError(FORM_ADJUST, "ERS008", "", 1, "", "", "청구서와 명세서의 외래 청구액이 불일치합니다.(청구서 금액 : " + 
                    cZChung.nWeChung + "  명세세 합계금액 : " + this.app_himself_amt + ")");


            // 치과입원 건수
            if (cZChung.nIpCGunsu != this.app_support)//nWeCGunsu + nIpCGunsu = nCGunsu
                WriteError(FORM_ADJUST, "ERS009", "", 1, "", "", "청구서와 명세서의 치과입원 건수가 불일치합니다.(청구서 건수 : " + 
                    cZChung.nIpCGunsu + "  명세세 합계건수 : " + this.app_support + ")");

            // The dental inpatient amount is compared with nYakSangHanChaAek_Total_Add.
            if (cZChung.nIpCChung != this.nYakSangHanChaAek_Total_Add)
                WriteError(FORM_ADJUST, "ERS010", "", 1, "", "", "청구서와 명세서의 치과입원 청구액이 불일치합니다.(청구서 금액 : " + 
                    cZChung.nIpCChung + "  명세세 합계금액 : " + this.nYakSangHanChaAek_Total_Add + ")");


            // 치과외래 건수
            if (cZChung.nWeCGunsu != this.app_caped_amt)//nWeCGunsu + nIpCGunsu = nCGunsu
                WriteError(FORM_ADJUST, "ERS011", "", 1, "", "", "청구서와 명세서의 치과외래 건수가 불일치합니다.(청구서 건수 : " + 
                    cZChung.nWeCGunsu + "  명세세 합계건수 : " + this.app_caped_amt + ")");

            // The dental outpatient amount is compared with app_himself_amt_max.
            if (cZChung.nWeCChung != this.app_himself_amt_max)
                WriteError(FORM_ADJUST, "ERS012", "", 1, "", "", "청구서와 명세서의 치과외래 청구액이 불일치합니다.(청구서 금액 : " + 
                    cZChung.nWeCChung + "  명세세 합계금액 : " + this.app_himself_amt_max + ")");


            // 한방입원 건수
            if (cZChung.nIpHGunsu != this.app_100bonin)//nWeHGunsu + nIpHGunsu = nHGunsu
                WriteError(FORM_ADJUST, "ERS013", "", 1, "", "", "청구서와 명세서의 한방입원 건수가 불일치합니다.(청구서 금액 : " + 
                    cZChung.nIpHGunsu + "  명세세 합계금액 : " + this.app_100bonin + ")");

            // The Korean-medicine inpatient amount is compared with app_bohoonbonin. Together with
            // ERS013 above, it covers both the count and the amount of that care type.
            if (cZChung.nIpHChung != this.app_bohoonbonin)
                WriteError(FORM_ADJUST, "ERS014", "", 1, "", "", "청구서와 명세서의 한방입원 청구액이 불일치합니다.(청구서 금액 : " + 
                    cZChung.nIpHChung + "  명세세 합계금액 : " + this.app_bohoonbonin + ")");


            // 한방외래 건수
            if (cZChung.nWeHGunsu != this.app_100underchong)//nWeHGunsu + nIpHGunsu = nHGunsu
                WriteError(FORM_ADJUST, "ERS015", "", 1, "", "", "청구서와 명세서의 한방외래 건수가 불일치합니다.(청구서 금액 : " + 
                    cZChung.nWeHGunsu + "  명세세 합계금액 : " + this.app_100underchong + ")");

            // This is the last pair: the Korean-medicine outpatient amount against
            // app_100underbonin. Nothing is returned, so callers learn of mismatches only through
            // what WriteError recorded.
            if (cZChung.nWeHChung != this.app_100underbonin)
                WriteError(FORM_ADJUST, "ERS016", "", 1, "", "", "청구서와 명세서의 한방외래 청구액이 불일치합니다.(청구서 금액 : " + 
                    cZChung.nWeHChung + "  명세세 합계금액 : " + this.app_100underbonin + ")");
        }


        // 입원일 기준으로 건강보험, 산재보험, 업무상 재해요법, 예방접종 청구서만 확인 합니다.
        // 간병내역서 까지...
        //
        public void CheckChungguseoSanjae_New(clsZChung cZChung, clsZChungGanho cZGanho, clsZChungGanhoList cZGanhoList)
        {
            // Cleared at the start of every call. Nothing later in this method reads or sets it.
            this.ChungIlyun = 0;

            String strErrMsg;


            // Only M110, M120 and M130 are accepted. M140, for example, reports CGS001 here. None
            // of the three pairings tested for CGS040 then matches, so that later check stays
            // silent for it.
            if (cZChung.cSusik != "M110" && cZChung.cSusik != "M120" && cZChung.cSusik != "M130")
            {
                strErrMsg = "청구서 내역의 서식번호 기재 오류)";
                WriteError(FORM_ADJUST, "CGS001", "", 1, "", "", strErrMsg);
            }

            // 청구구분
            if (cZChung.cChungGubun != "0" && cZChung.cChungGubun != "1" && cZChung.cChungGubun != "2")
            {
                strErrMsg = "청구구분을 잘못 기재하였습니다.(정상:0, 1, 2)";
                WriteError(FORM_ADJUST, "CGS002", "", 1, "", "", strErrMsg);
            }

            // Because of Trim, a name made only of spaces counts as missing.
            if (cZChung.cChungName.Trim() == "")
                WriteError(FORM_ADJUST, "CGS003", "", 1, "", "", "청구인을 기재하지 않았습니다.");

            // The receiver code must be exactly "2". Anything else, including blank, reports
            // CGS039.
            if (cZChung.cReceive != "2")
            {
                strErrMsg = "청구서의 수신기관 기재오류 (정상 : 2) ";
                WriteError(FORM_ADJUST, "CGS039", "", 1, "", "", strErrMsg);
            }

            // Each accepted form number fixes the business division: M110 needs 1, M120 needs 2
            // and M130 needs 3. M120 with division 1, for example, reports CGS040.
            if ((cZChung.cSusik == "M110" && cZChung.cGubun != "1") || (cZChung.cSusik == "M120" && cZChung.cGubun != "2") || (cZChung.cSusik == "M130" && cZChung.cGubun != "3"))
            {
                strErrMsg = "청구서의 서식번호에 대한 사업구분값이 일치하지 않습니다. 확인하세요.";
                WriteError(FORM_ADJUST, "CGS040", "", 1, "", "", strErrMsg);
            }

            // Each of the six care-type slots must carry its own fixed code: inpatient 1,
            // outpatient 2, dental inpatient 3, dental outpatient 4, Korean-medicine inpatient 5
            // and Korean-medicine outpatient 6. A single slot out of place reports CGS041.
            if (cZChung.cIpJinGu != "1" || cZChung.cWeJinGu != "2" || cZChung.cIpCJinGu != "3" || cZChung.cWeCJinGu != "4" || cZChung.cIpHJinGu != "5" || cZChung.cWeHJinGu != "6")
            {
                strErrMsg = "사업구분과 무관한 진료형태 기재";
                WriteError(FORM_ADJUST, "CGS041", "", 1, "", "", strErrMsg);
            }
            else if ((cZChung.cIpJinGu == "1" || cZChung.cIpJinGu == "2" || cZChung.cIpJinGu == "3" || cZChung.cIpJinGu == "4") && (cZChung.cWeJinGu == "5" || cZChung.cWeJinGu == "6" || cZChung.cIpCJinGu == "5" || cZChung.cIpCJinGu == "6" || cZChung.cWeCJinGu == "5" || cZChung.cWeCJinGu == "6") ||
                ((cZChung.cIpJinGu == "5" || cZChung.cIpJinGu == "6") && (cZChung.cWeJinGu != "5" && cZChung.cWeJinGu != "6" && cZChung.cIpCJinGu != "5" && cZChung.cIpCJinGu != "6" && cZChung.cWeCJinGu != "5" || cZChung.cWeCJinGu != "6")))
            {
                strErrMsg = "진료형태 구분값에 양방과 한방이 존재 합니다. 분리작성하세요.";
                WriteError(FORM_ADJUST, "CGS045", "", 1, "", "", strErrMsg);
            }

            // The six per-care-type counts must add up to the total count. For example, 3 + 2 + 0
            // + 0 + 1 + 0 = 6 passes only when nGunsu is 6.
            if (cZChung.nIpGunsu + cZChung.nWeGunsu + cZChung.nWeCGunsu + cZChung.nIpCGunsu + cZChung.nIpHGunsu + cZChung.nWeHGunsu != cZChung.nGunsu)
            {
                strErrMsg = "진료형태의 청구건수 합과 청구건수 계가 일치하지 않습니다.";
                WriteError(FORM_ADJUST, "CGS042", "", 1, "", "", strErrMsg);
            }

            // The same rule applies to amounts: the six per-care-type amounts must add up to
            // mChung.
            if (cZChung.nIpChung + cZChung.nWeChung + cZChung.nIpCChung + cZChung.nWeCChung + cZChung.nIpHChung + cZChung.nWeHChung != cZChung.mChung)
            {
                strErrMsg = "진료형태의 청구금액 합과 청구금액 계가 일치하지 않습니다.";
                WriteError(FORM_ADJUST, "CGS043", "", 1, "", "", strErrMsg);
            }

            //진료형태별 청구금액 및 청구건수 기재여부
            if (cZChung.nWeGunsu == 0 && cZChung.nWeHGunsu == 0 && cZChung.nWeCGunsu == 0 && cZChung.nIpGunsu == 0 && cZChung.nIpHGunsu == 0 && cZChung.nIpCGunsu == 0)
            {
                // When every count is zero, the sum check above still passes if nGunsu is also
                // zero. This separate test is what catches a header with no counts at all.
                strErrMsg = "청구건수 미기재 오류";
                WriteError(FORM_ADJUST, "CGS055", "", 1, "", "", strErrMsg);
            }

            if (cZChung.nWeChung == 0 && cZChung.nWeHChung == 0 && cZChung.nWeCChung == 0 && cZChung.nIpChung == 0 && cZChung.nIpHChung == 0 && cZChung.nIpCChung == 0)
            {
                // This mirrors the count test for amounts. All six zero reports CGS056 even when
                // mChung is zero too.
                strErrMsg = "청구액 미기재 오류";
                WriteError(FORM_ADJUST, "CGS056", "", 1, "", "", strErrMsg);
            }

            if (cZChung.cJobName.Trim() == "")
            {
                strErrMsg = "작성자 미기재";
                WriteError(FORM_ADJUST, "CGS044", "", 1, "", "", strErrMsg);
            }

            // A blank date, or one that StrToInt turns into 0, is reported as missing and skips
            // the format and future-date checks. As a result, at most one of CGS017, CGS018 and
            // CGS036 is reported.
            if (cZChung.cdChungday.Trim() == "" || TrFuncs.StrToInt(cZChung.cdChungday) == 0)
            {
                WriteError(FORM_ADJUST, "CGS017", "", 1, "", "", "청구서내역의 청구일자를 기재하지 않았습니다.");
            }
            else
            {
                // A nonzero IsNumeric result, or a date that IsValidDateTime rejects, counts as a
                // format error. Only a date that passes both reaches the future check, which
                // compares its first eight characters with today's date from ConvStrYMD and flags
                // it when it sorts later.
                if (TrFuncs.IsNumeric(cZChung.cdChungday) != 0 || !TrFuncs.IsValidDateTime(cZChung.cdChungday))
                {
                    WriteError(FORM_ADJUST, "CGS018", "", 1, "", "", "청구서내역의 청구일자 기재형식(문자기재, 형식오류)이 잘못되었습니다.");
                }
                else
                {
                    // 청구일이 오늘 일자보다 큰 경우...
                    if ((TrFuncs.StrNCmp(cZChung.cdChungday, TrFuncs.ConvStrYMD(DateTime.Today), 8) > 0))
                        WriteError(FORM_ADJUST, "CGS036", "", 1, "", "", "청구서내역의 청구일자가 현재일보다 큽니다.");
                }
            }

            // A code made only of spaces counts as missing.
            if (cZChung.cSamkiho.Trim() == "")
            {
                WriteError(FORM_ADJUST, "CGS038", "", 1, "", "", "의료기관코드를 기재하지 않았습니다.");
            }

            // The trimmed claim number must be 10 characters long. Its first six characters with
            // "01" appended must also form a valid date, so those six are read as a year and month
            // and checked as that month's first day. A number whose month part is 13 fails.
            if (TrFuncs.LenX(cZChung.cChungnum.Trim()) != 10 || !TrFuncs.IsValidDateTime(TrFuncs.MidX(cZChung.cChungnum, 1, 6) + "01"))
            {
                strErrMsg = "청구서의 청구번호 기재오류(자리수,날짜형식)";
                WriteError(FORM_ADJUST, "CGS054", "", 1, "", "", strErrMsg);
            }

            // The seventh character marks the form: A for M120 and B for M130. M110 puts no
            // requirement on it.
            if ((cZChung.cSusik == "M120" && TrFuncs.MidX(cZChung.cChungnum, 7, 1) != "A") || (cZChung.cSusik == "M130" && TrFuncs.MidX(cZChung.cChungnum, 7, 1) != "B"))
            {
                strErrMsg = "청구서의 서식번호와 청구번호 구분 불일치(후유:A, 진폐:B)";
                WriteError(FORM_ADJUST, "CGS058", "", 1, "", "", strErrMsg);
            }


            // Caregiving records are checked only when the list has entries, so an empty list adds
            // no errors. Only the first entry's claim number is compared with the header. These
            // errors are written with 8 and the entry's nLine instead of 1 and blank, which points
            // at that record's line.
            if (cZGanhoList.Count > 0)
            {
                if (cZChung.cChungnum != cZGanhoList[0].cChungnum)
                {
                    strErrMsg = "청구서내역의 청구번호와 간병내역 청구서의 청구번호가 일치하지 않습니다.";
                    WriteError(FORM_ADJUST, "CGS046", "", 8, cZGanhoList[0].nLine, "", strErrMsg);
                }

                // 간병 기간
                for (int z = 0; z < cZGanhoList.Count; z++)
                {
                    // When a period is given, the eight characters from position 1 and the eight
                    // from position 9 are taken as the start and end dates. The three tests are
                    // chained with else-if, so an entry reports at most one of CGS047, CGS048 and
                    // CGS049. The start-after-end test runs only when both dates are valid and not
                    // later than today.
                    if (cZGanhoList[z].cChungGigan.Trim() != "")
                    {
                        if ((!TrFuncs.IsValidDateTime(TrFuncs.MidX(cZGanhoList[z].cChungGigan, 1, 8))) || (TrFuncs.StrNCmp(TrFuncs.MidX(cZGanhoList[z].cChungGigan, 1, 8), TrFuncs.ConvStrYMD(DateTime.Now), 8) > 0))
                        {
                            strErrMsg = "간병료 청구서내역의 간병료청구기간 시작일자(From) 기재오류(날짜 형식 오류 or 청구일보다 큰 경우)";
                            WriteError(FORM_ADJUST, "CGS047", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                        }
                        else if ((!TrFuncs.IsValidDateTime(TrFuncs.MidX(cZGanhoList[z].cChungGigan, 9, 8))) || (TrFuncs.StrNCmp(TrFuncs.MidX(cZGanhoList[z].cChungGigan, 9, 8), TrFuncs.ConvStrYMD(DateTime.Now), 8) > 0))
                        {
                            strErrMsg = "간병료 청구서내역의 간병료청구기간 종료일자(To) 기재오류(날짜 형식 오류 or 청구일보다 큰 경우)";
                            WriteError(FORM_ADJUST, "CGS048", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                        }
                        else if (TrFuncs.StrNCmp(TrFuncs.MidX(cZGanhoList[z].cChungGigan, 1, 8), TrFuncs.MidX(cZGanhoList[z].cChungGigan, 9, 16), 8) > 0)
                        {
                            strErrMsg = "간병료 청구서내역의 간병료청구기간 시작일이 종료일보다 큽니다.";
                            WriteError(FORM_ADJUST, "CGS049", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                        }
                    }
                    else if(z == 0 && cZGanhoList[z].cChungGigan.Trim() == "")
                    {
                        // A blank period is an error only for the first entry. Later entries with
                        // a blank period are accepted here, but they must then leave the level,
                        // ratio, bed count and caregiver count empty or zero.
                        strErrMsg = "간병료 청구서내역의 간병료청구기간 미기재";
                        WriteError(FORM_ADJUST, "CGS057", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                    }

                    // With a period given, the nursing level must start with a character from "1" to "7". When the
                    // period is blank, any nonblank level above "0" is rejected.
                    if ((cZGanhoList[z].cChungGigan.Trim() != "" && (TrFuncs.StrNCmp(cZGanhoList[z].cGanhoLevel, "1", 1) < 0 || TrFuncs.StrNCmp(cZGanhoList[z].cGanhoLevel, "7", 1) > 0)) || ((cZGanhoList[z].cChungGigan.Trim() == "") && cZGanhoList[z].cGanhoLevel.Trim() != "" && TrFuncs.StrNCmp(cZGanhoList[z].cGanhoLevel, "0", 1) > 0))
                    {
                        // With a period given, a level of 8 or 0 reports CGS050. With a blank
                        // period, a level of 0 or spaces passes.
                        strErrMsg = "간병료 청구서내역의 간호인력확보수준(간호등급) 구분값 기재오류";
                        WriteError(FORM_ADJUST, "CGS050", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                    }

                    // With a period given, the bed-to-caregiver ratio code must start with "1" to "4". The blank-period
                    // rule is the same as for the nursing level.
                    if ((cZGanhoList[z].cChungGigan.Trim() != "" && (TrFuncs.StrNCmp(cZGanhoList[z].cBdCaRate, "1", 1) < 0 || TrFuncs.StrNCmp(cZGanhoList[z].cBdCaRate, "4", 1) > 0)) || ((cZGanhoList[z].cChungGigan.Trim() == "") && cZGanhoList[z].cBdCaRate.Trim() != "" && TrFuncs.StrNCmp(cZGanhoList[z].cBdCaRate, "0", 1) > 0))
                    {
                        // With a period given, a ratio code of 5 or 0 reports CGS051.
                        strErrMsg = "간병료 청구서내역의 병상수 대 간병인수 비율 구분값 기재오류";
                        WriteError(FORM_ADJUST, "CGS051", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                    }

                    // The bed count follows the period: it must be nonzero when a period is given
                    // and zero when the period is blank. A blank-period entry with 12 beds reports
                    // CGS052.
                    if ((cZGanhoList[z].cChungGigan.Trim() != "" && cZGanhoList[z].nBedCnt == 0) ||
                        ((cZGanhoList[z].cChungGigan.Trim() == "") && cZGanhoList[z].nBedCnt > 0))
                    {
                        strErrMsg = "간병료 청구서내역의 간병 병상수 기재오류";
                        WriteError(FORM_ADJUST, "CGS052", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                    } 

                    // The caregiver count follows the same rule as the bed count. Every check in
                    // the loop runs for every entry, so one record can add several errors.
                    if ((cZGanhoList[z].cChungGigan.Trim() != "" && cZGanhoList[z].nCareCnt == 0) ||
                        ((cZGanhoList[z].cChungGigan.Trim() == "") && cZGanhoList[z].nCareCnt > 0))
                    {
                        strErrMsg = "간병료 청구서내역의 간병인수 기재오류";
                        WriteError(FORM_ADJUST, "CGS053", "", 8, cZGanhoList[z].nLine, "", strErrMsg);
                    }
                }   // for(   z    )
            }
        }
    }
}
