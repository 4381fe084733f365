/*
 * Runs a rule check over one loaded claim held in cSL and reports each finding through WriteError.
 * It first normalises header fields, then scans the diagnosis list, then the prescription list,
 * then the treatment lines, and ends with whole-claim checks. State flows forward between the
 * passes: ymd_suchug, intCount and bChkSang from the diagnosis pass steer later checks.
 * OutSource_Count_List is filled from prescription lines and drawn down by treatment lines, so
 * whatever remains is reported at the end. Shared fields of the partial class (cChungnum, the
 * gifp_ delegates, st_BYaka, st_BSuga, st_BSangs, strSutakKiho) are set or read here, and some
 * fields of objZChung and objZMyung are rewritten in place.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using BizLoadBase;
using BizMasterObject;
using Torvero.BizSamLoad;
using System.Windows.Forms;

namespace Torvero.BizCheckLayout {
    public partial class clsBizCheckLayout {
        /// <summary>
        /// obChkOpt must hold at least three entries: [0] goes to str_Rule_F, [2] to sMaxCost, and
        /// [1] later decides whether KK051–KK054 lines get the daily-quantity check. cZMyungList
        /// must have at least one element, because only index 0 is read. If either master lookup
        /// returns -1, the method returns bExistError at once and skips all later sections.
        /// bExistError is never assigned directly in this method.
        /// </summary>
        public bool SamFileCheckChungGu(clsLayout cSL, clsLoadBase clsPBT, object[] obChkOpt, DataTable dt_HospInfor) {
            str_Rule_F = obChkOpt[0].ToString();
            sMaxCost = obChkOpt[2].ToString();

            // The claim number goes into the shared cChungnum field before any check runs, so it
            // reflects the claim currently being checked.
            cChungnum = cSL.cZChung.cChungnum;
            clsZChung objZChung = cSL.cZChung;
            // Only the first statement entry is checked; any further entries in cZMyungList are
            // not touched here.
            clsZMyung objZMyung = cSL.cZMyungList[0];
            clsZSangList cZSangList = cSL.cZSangList;
            clsZJinList cZJinList = cSL.cZJinList;
            clsZChubangList cZChubangList = cSL.cZChubangList;
            // Holds, per trimmed drug code, the quantity still owed, stored as a string.
            // StringDictionary stores keys in lower case, which is why the final report calls
            // ToUpper.
            StringDictionary OutSource_Count_List = new StringDictionary();
            int i = 0;
            int npj = 0;
            int hr = 0;
            int irow;
            int npSuga;
            int intCount = 0;       //관련 상병 구분 (0:없음, 1:주상병, 2:부상병)
            int jookAge = 0;
            int tmpAge = 0;
            int jinAge = 0;
            int nMinAge;
            int nMaxAge;

            string szMsg;
            string strSex;
            string strJumin;
            string sSangName;
            char cExist;
            char cExistN;
            char cExistYn;

            bool bInsurance;
            bool bChkSang3 = false;     //의약품 관리료 확인 플래그
            bool bool_AL = false;
            bool bAH200 = false;
            bool bAA200_AA2 = false;
            bool bFirstJinryo = false;
            bool bChkSang = false;      //진통제 사용 인정 상병 플래그
            bool bChaKiho = false;
            bool bTuyeRoute_B = false;
            bool bTuyeRoute_C = false;
            bool bGwanryunSusul;
            bool bSusulNext;
            bool bSusulCheck;
            bool bJinryoOpt;

            char cBohumType = ' ';
            string ymd_suchug = "";
            string sPayGubun = "";
            double dQty = 0;

            // Reads the third character (index 2) of cSamkiho, so cSamkiho must be at least three
            // characters long; '3' or '5' sets the shared bYiyuan flag.
            if (objZChung.cSamkiho[2] == '3' || objZChung.cSamkiho[2] == '5')
                bYiyuan = true;
            else
                bYiyuan = false;
            IsHanbang = false;

            // All seven shared delegates are rebound to their tbjbd10 / tbjbd40 handlers on every
            // call. Only gifp_get_sang_sex is invoked directly in this method; the others sit on
            // shared fields ahead of the helper calls below.
            gifp_check_std_fee = new tr_delegate_check_std_fee(tr_auto_check_tbjbd10);
            gifp_get_pay_type_std_fee = new tr_delegate_get_pay_type_std_fee(tr_auto_get_pay_type_tbjbd10);
            gifp_get_master_un_cost_std_fee = new tr_delegate_get_master_un_cost_std_fee(tr_auto_get_master_un_cost_tbjbd10);
            gifp_check_medc = new tr_delegate_check_medc(tr_auto_check_tbjbd40);
            gifp_get_pay_type_medc = new tr_delegate_get_pay_type_medc(tr_auto_get_pay_type_tbjbd40);
            gifp_get_master_un_cost_medc = new tr_delegate_get_master_un_cost_medc(tr_auto_get_master_un_cost_tbjbd40);
            gifp_get_sang_sex = new tr_delegate_get_sang_sex(tr_auto_get_sang_sex);

            // bChaKiho is needed before the insurance block, where it keeps hosp_level unchanged
            // for non-insurance claims.
            bChaKiho = cha_kiho(objZChung.cSamkiho);
            // A version of "063" is rewritten in place to "062"; any other value is left as it is.
            objZChung.cVersion = objZChung.cVersion.Equals("063") ? "062" : objZChung.cVersion;

            // 보험 유형 (1:건강보험, 2:의료급여, 3:보훈, 4:기타)
            if (objZChung.cSusik == "H010" || objZChung.cSusik == "H011") {
                // Trace: with cSusik "H010" and cBohum "7", cBohumType becomes '3'. An unlisted
                // cBohum such as "3" falls to '1', and any cSusik other than H010/H011 gives '1'
                // whatever cBohum holds.
                if (objZChung.cBohum == "4")
                    cBohumType = '1';
                else if (objZChung.cBohum == "7")
                    cBohumType = '3';
                else if (objZChung.cBohum == "1" || objZChung.cBohum == "2" || objZChung.cBohum == "5")
                    cBohumType = '2';
                else if (objZChung.cBohum == "9")
                    cBohumType = '4';
                else
                    cBohumType = '1';
            } else {
                // Every later branch that tests cBohumType for '2' or '4' is therefore unreachable
                // for claims outside the two listed cSusik values.
                cBohumType = '1';
            }

            // Unlike cBohumType, this flag ignores cSusik. A cBohum of 1, 2 or 5 clears it, and
            // then hosp_level is forced to "1" unless cha_kiho matched, which changes the later
            // hosp_level tests on '3'.
            bInsurance = true;
            if (objZChung.cBohum == "5" || objZChung.cBohum == "1" || objZChung.cBohum == "2")
                bInsurance = false;
            if (!bInsurance && !bChaKiho)
                objZChung.hosp_level = "1";

            // Any cJinType outside the listed values leaves cIpGubun as it was loaded. Later
            // checks compare cIpGubun with "1" (treated as inpatient in KK054) and "2" (outpatient
            // in the AG/AF messages).
            switch (objZChung.cJinType) {
                case "1":
                case "3":
                case "A":
                    objZChung.cIpGubun = "1";
                    break;
                case "2":
                case "4":
                    objZChung.cIpGubun = "2";
                    break;
                case "5":
                    objZChung.cIpGubun = "3";
                    break;
            }

            // A blank start date is replaced by today's date as yyyyMMdd. Because this happens
            // first, the later checks that read cdGesiil never see it blank.
            objZMyung.cdGesiil = objZMyung.cdGesiil.Trim().Equals("") ? DateTime.Now.ToString("yyyyMMdd") : objZMyung.cdGesiil;
            // tmpSerial goes up by one on every call, including calls that later return early.
            tmpSerial++;

            // valid_recu_fr_dt uses cdGesiil only when it is eight characters long and passes
            // IsValidDateTime; otherwise it is the claim month cJinyymm with "01" appended.
            lc_valid_yn_recu_fr_dt = 'N';
            if (TrFuncs.LenX(objZMyung.cdGesiil) == 8 && TrFuncs.IsValidDateTime(objZMyung.cdGesiil))
                lc_valid_yn_recu_fr_dt = 'Y';
            if (lc_valid_yn_recu_fr_dt == 'Y')
                valid_recu_fr_dt = objZMyung.cdGesiil;
            else
                valid_recu_fr_dt = objZChung.cJinyymm + "01";

            // MidX is used 1-based here: position 7 of the thirteen-character cJumin. Digits 2, 4,
            // 6 or 8 give "F"; anything else, including a short or blank cJumin, gives "M".
            string strSexDigit = TrFuncs.MidX(objZMyung.cJumin, 7, 1);
            if (strSexDigit == "2" || strSexDigit == "4" || strSexDigit == "6" || strSexDigit == "8")
                strSex = "F";
            else
                strSex = "M";

            /*********************************************************************************
             *   상병 점검 영역
             *********************************************************************************/
            string[] arrExcludedSang = {
                "E66", "E660", "E661", "E662", "E668", "E669", "F520", "F522", "F524", "L671",
                "L68", "L680", "L681", "L682", "L683", "L688", "L689", "L70", "L700", "L708",
                "L709", "L711", "L812", "N484", "R53", "Z00", "Z000", "Z001", "Z014", "Z02",
                "Z020", "Z021", "Z022", "Z023", "Z024", "Z025", "Z026", "Z027", "Z028", "Z029",
                "Z100", "Z101", "Z102", "Z103", "Z108", "Z230", "Z231", "Z232", "Z233", "Z234",
                "Z236", "Z238", "Z25", "Z250", "Z251", "Z258", "Z26", "Z260", "Z268", "Z269",
                "Z27", "Z270", "Z271", "Z272", "Z273", "Z274", "Z278", "Z279", "Z28", "Z280",
                "Z281", "Z282", "Z288", "Z289", "Z311", "Z312", "Z41", "Z412", "Z413", "Z460",
                "Z761", "Z762", "Z763"
            };

            // With no diagnoses, only DI0025 is written. bChkSang and intCount stay false and 0,
            // and ymd_suchug stays blank until it falls back to cdGesiil after the loop.
            if (cZSangList.Count == 0) {
                szMsg = "상병내역 미존재";
                WriteError(FORM_ADJUST, "DI0025", objZMyung.cIlyun, 5, "", "", szMsg);
            } else {
                // Each diagnosis updates three pieces of running state (bChkSang, ymd_suchug,
                // intCount) and then gets its own exclusion, blank, existence and age checks.
                for (int npSang = 0; npSang < cZSangList.Count; npSang++) {
                    clsZSang objZSang = cZSangList[npSang];
                    // inSangRange is inclusive at both ends. Each bound is compared through
                    // StrNCmp with length 3, so a code such as I119 tests its first three
                    // characters against I10 and I13.
                    Func<string, string, bool> inSangRange = (from, to) =>
                        TrFuncs.StrNCmp(objZSang.cSang, from, 3) >= 0 && TrFuncs.StrNCmp(objZSang.cSang, to, 3) <= 0;

                    // bChkSang is set once and never cleared. Diagnoses whose cSangGbn trims to
                    // "3" cannot set it, and a true value later suppresses the painkiller-type
                    // warnings for insurance types '1' and '3'.
                    if (!bChkSang && objZSang.cSangGbn.Trim() != "3") {
                        if (TrFuncs.StrNCmp(objZSang.cSang, "B022", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "E104", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "E114", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "E124", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "E134", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "E144", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "G530", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "G590", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "G632", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "M05", 3) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "M06", 3) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "M080", 4) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "M120", 4) == 0) {
                            // Setting the flag here makes the whole list OR-ed, so later entries
                            // are skipped by the !bChkSang guard.
                            bChkSang = true;
                        }
                    }

                    // ymd_suchug ends as the earliest diagnosis start date. The first entry seeds
                    // it (with cdGesiil as the fallback when cJinGu is "5" and the entry is
                    // blank), and each later valid, smaller date replaces it. A blank seed outside
                    // cJinGu "5" leaves it empty, so the next entry seeds it again.
                    if (ymd_suchug == "") {
                        ymd_suchug = objZSang.cdGesiil;
                        if (objZChung.cJinGu == "5" && ymd_suchug.Trim() == "")
                            ymd_suchug = objZMyung.cdGesiil;
                    } else if (TrFuncs.IsValidDateTime(objZSang.cdGesiil) &&
                        TrFuncs.StrToLong(objZSang.cdGesiil, true) < TrFuncs.StrToLong(ymd_suchug, true)) {
                        ymd_suchug = objZSang.cdGesiil;
                    }

                    // 만성질환 관련 상병 확인
                    if (intCount != 1) {
                        // Once intCount reaches 1 this block is skipped, so 1 is final. While it
                        // is 0 or 2, a chronic-range match overwrites it: 1 for a main diagnosis
                        // (cSangGbn "1"), 2 otherwise.
                        if (inSangRange("I10", "I13") ||
                            inSangRange("E10", "E14") ||
                            inSangRange("F00", "F99") ||
                            inSangRange("G40", "G41") ||
                            inSangRange("A15", "A16") ||
                            inSangRange("I05", "I09") ||
                            inSangRange("I20", "I27") ||
                            inSangRange("I30", "I52") ||
                            inSangRange("I60", "I69") ||
                            inSangRange("G00", "G37") ||
                            inSangRange("G43", "G83") ||
                            inSangRange("C00", "C97") ||
                            inSangRange("D00", "D09") ||
                            inSangRange("E00", "E07") ||
                            inSangRange("K70", "K77") ||
                            inSangRange("D32", "D33") ||
                            inSangRange("D37", "D48") ||
                            TrFuncs.StrNCmp(objZSang.cSang, "B18", 3) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "B19", 3) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "N18", 3) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "I15", 3) == 0 ||
                            TrFuncs.StrNCmp(objZSang.cSang, "A19", 3) == 0) {
                            // Trace: a secondary diagnosis E11 first yields 2, then the I10–I13 /
                            // E10–E14 / I15 rule lifts it to 1. A secondary F32 stays at 2 and can
                            // still be lifted by a later entry.
                            intCount = objZSang.cSangGbn.Equals("1") ? 1 : 2;
                            if (intCount == 2 &&
                                (inSangRange("I10", "I13") || inSangRange("E10", "E14") || TrFuncs.StrNCmp(objZSang.cSang, "I15", 3) == 0)) {
                                intCount = 1;
                            }
                        }
                    }

                    // 급여대상 제외 상병
                    if (Array.IndexOf(arrExcludedSang, objZSang.cSang.Trim()) >= 0 ||
                        TrFuncs.StrNCmp(objZSang.cSang, "Z24", 3) == 0 ||
                        TrFuncs.StrNCmp(objZSang.cSang, "Z71", 3) == 0) {
                        // Reaching here means the trimmed code is exactly in arrExcludedSang or
                        // starts with Z24 or Z71. The sole exception is Z719 as a main diagnosis
                        // with cKwamok "03" and ymd_suchug at or after the cutoff; it is reported
                        // only when Jinryo_FirstCk leaves bFirstJinryo false. Note that ymd_suchug
                        // is the running minimum so far, not the final one.
                        if (TrFuncs.StrNCmp(ymd_suchug, "20130401", 8) >= 0 && objZSang.cSang.Trim() == "Z719" && objZSang.cSangGbn == "1" && objZSang.cKwamok == "03") {
                            // The call updates bFirstJinryo through ref, using the treatment list
                            // and option 2.
                            Jinryo_FirstCk(cZJinList, ref bFirstJinryo, 2);
                            if (!bFirstJinryo) {
                                szMsg = "급여대상 제외 상병입니다. 확인하세요.";
                                WriteError(FORM_ADJUST, "DI0008", objZSang.cIlyun, 2, objZSang.nLine.ToString(), objZSang.cSang, szMsg);
                            }
                        } else {
                            szMsg = "급여대상 제외 상병입니다. 확인하세요.";
                            WriteError(FORM_ADJUST, "DI0008", objZSang.cIlyun, 2, objZSang.nLine.ToString(), objZSang.cSang, szMsg);
                        }
                    }

                    // A blank code gets DI0010 and skips the master lookup, so it can never also
                    // raise DI0009 or DI0031.
                    if (objZSang.cSang.Trim() == "") {
                        szMsg = "상병미기재";
                        WriteError(FORM_ADJUST, "DI0010", objZSang.cIlyun, 2, objZSang.nLine.ToString(), "", szMsg);
                    } else {
                        // The seven ref outputs are reset before each lookup so that values from
                        // the previous diagnosis cannot leak into this one. When the lookup does
                        // not return 1, all the checks inside are skipped.
                        cExist = 'N';
                        cExistN = 'N';
                        cExistYn = 'N';
                        sSangName = "";
                        nMinAge = 0;
                        nMaxAge = 0;
                        if (gifp_get_sang_sex(clsPBT, objZSang.cSang, objZMyung.cdGesiil, strSex, ref cExistYn, ref cExistN, ref cExist, ref sSangName, ref nMinAge, ref nMaxAge) == 1) {
                            // A missing code is reported only when cExist is not 'Y' and st_BSangs is
                            // empty after the lookup.
                            if (cExist != 'Y' && st_BSangs.Count == 0)
                                WriteError(FORM_ADJUST, objZChung.cChungnum, "DI0009", objZSang.cIlyun, 2, objZSang.nLine.ToString(), objZSang.cSang, "상병 코드 미존재");

                            // 연령 비교 상병
                            if (objZMyung.cJumin.Trim().Length == 13) {
                                // Only these codes are age-checked, and only when the trimmed
                                // cJumin is exactly thirteen characters long. H25 and G30 match by
                                // their first three characters; the others must match exactly.
                                if (objZSang.cSang.Trim() == "P835" ||
                                    objZSang.cSang.Trim() == "H911" ||
                                    TrFuncs.MidX(objZSang.cSang.Trim(), 1, 3) == "H25" ||
                                    TrFuncs.MidX(objZSang.cSang.Trim(), 1, 3) == "G30" ||
                                    objZSang.cSang.Trim() == "N40" ||
                                    objZSang.cSang.Trim() == "F980") {
                                    // "20" plus the first six cJumin characters forms an
                                    // eight-character date. When IsValidDateTime rejects it,
                                    // jookAge is set to 29 instead of being computed.
                                    if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(objZMyung.cJumin, 1, 6)))
                                        TrFuncs.GetAgeJuminNum(ref objZMyung.cJumin, ref ymd_suchug, ref jookAge);
                                    else
                                        jookAge = 29;

                                    // The range is inclusive. Because nMinAge and nMaxAge were
                                    // reset to 0 before the lookup, an age outside whatever the
                                    // lookup wrote back triggers DI0031.
                                    if (jookAge < nMinAge || jookAge > nMaxAge) {
                                        szMsg = "연령비교 불확실한 상병입니다. 확인하세요.";
                                        WriteError(FORM_ADJUST, "DI0031", objZSang.cIlyun, 2, objZSang.nLine.ToString(), "", szMsg);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // After the loop, an empty ymd_suchug (no diagnoses, or all blank) falls back to the
            // statement start date, so the age and date checks below always have a value.
            if (ymd_suchug == "")
                ymd_suchug = objZMyung.cdGesiil;

            jookAge = 0;
            // Same age rule as in the treatment loop: compute from the birth part when it forms a
            // valid date. Otherwise, only for types '2' or '4' with one of the listed cJumin
            // markers or cBohoJonggu "4", compute from a substitute number; every other case gets
            // 30.
            if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(objZMyung.cJumin, 1, 6))) {
                TrFuncs.GetAgeJuminNum(ref objZMyung.cJumin, ref ymd_suchug, ref jookAge);
            } else if ((TrFuncs.MidX(objZMyung.cJumin, 8, 2) == "00" ||
                        objZMyung.cBohoJonggu == "4" ||
                        TrFuncs.MidX(objZMyung.cJumin, 3, 1) == "3" ||
                        TrFuncs.MidX(objZMyung.cJumin, 3, 1) == "4" ||
                        TrFuncs.MidX(objZMyung.cJumin, 3, 1) == "5") &&
                       (cBohumType == '2' || cBohumType == '4')) {
                // The substitute keeps the two-digit year, forces month and day to 0101, and
                // appends cJumin characters 7 to 13. For example, a year part of 75 with an
                // invalid month yields "750101" followed by those seven characters.
                strJumin = TrFuncs.MidX(objZMyung.cJumin, 1, 2) + "0101" + TrFuncs.MidX(objZMyung.cJumin, 7, 7);
                TrFuncs.GetAgeJuminNum(ref strJumin, ref ymd_suchug, ref jookAge);
            } else {
                jookAge = 30;
            }

            /*********************************************************************************
             *   처방전 점검 영역
             *********************************************************************************/
            bTuyeRoute_B = false;
            // Both route flags start false before the prescription loop and are passed by ref into
            // every Check_ChuBang_Master call, so they can only accumulate across lines.
            bTuyeRoute_C = false;
            for (npSuga = 0; npSuga < cZChubangList.Count; npSuga++) {
                clsZChubang objZChubang = cZChubangList[npSuga];

                irow = 0;

                // A -1 from the master check ends the whole method at once. The treatment pass and
                // the closing claim-level checks do not run, and OutSource_Count_List is
                // discarded.
                if (Check_ChuBang_Master(clsPBT, ref objZChubang, objZMyung, objZChung, ref irow, ref bTuyeRoute_B, ref bTuyeRoute_C) == -1)
                    return bExistError;

                strMaxAge = string.Empty;
                // 퇴장방지의약품 사용량 집계
                foreach (STRUCT_GM_BYAKA item in st_BYaka) {
                    // A master row matches on the first nine characters of the code and on
                    // cChebangNum, compared over eight characters, lying within its start and end
                    // range inclusive. Every matching row adds the quantity again, so overlapping
                    // rows for one code count it more than once.
                    if (TrFuncs.StrNCmp(item.cCode, objZChubang.cCode, 9) == 0 &&
                        TrFuncs.StrNCmp(item.cdApplyStart, objZChubang.cChebangNum, 8) <= 0 &&
                        TrFuncs.StrNCmp(item.cdApplyEnd, objZChubang.cChebangNum, 8) >= 0) {

                        string strLowCostGbn = item.cLowCostGbn.Trim();
                        // Only low-cost classes "10" and "30" are tallied; other matching rows are
                        // ignored.
                        if (strLowCostGbn == "10" || strLowCostGbn == "30") {
                            string strCode = objZChubang.cCode.Trim();
                            if (!OutSource_Count_List.ContainsKey(strCode)) {
                                // The owed quantity is the product of per-dose amount, doses per
                                // day and total days: 1 × 3 × 7 adds 21.
                                OutSource_Count_List.Add(strCode, (objZChubang.nHwetu * objZChubang.nIltu * objZChubang.nChongtu).ToString());
                            } else {
                                // The string value is parsed, increased and re-added under the
                                // same key. Trace: 21 already stored plus a line of 0.5 × 2 × 5
                                // gives "26".
                                dQty = TrFuncs.StrToDouble(OutSource_Count_List[strCode], true);
                                dQty += objZChubang.nHwetu * objZChubang.nIltu * objZChubang.nChongtu;
                                OutSource_Count_List.Remove(strCode);
                                OutSource_Count_List.Add(strCode, dQty.ToString());
                            }
                        }
                    }
                }

                // objZChubang went by ref into Check_ChuBang_Master, so the effect code is copied
                // back onto the list entry in case the call replaced the local.
                cZChubangList[npSuga].cEffectCode = objZChubang.cEffectCode;

                // Medical-aid claims (type '2') get WW0044 from the cutoff on regardless of
                // bChkSang. Types '1' and '3' use a later cutoff and need bChkSang false. Type '4'
                // gets no check. Any hosp_level starting with '3' is exempt in both cases.
                if (cBohumType == '2' && TrFuncs.StrNCmp(objZChubang.cChebangNum, "20070428", 8) >= 0) {
                    if (Find_Boho_No_WoiyongYak(objZChubang.cEffectCode.Trim()) && objZChung.hosp_level[0] != '3') {
                        szMsg = "진통,진양,수렴,소염제 의약품 사용. 확인하세요.";
                        WriteError(FORM_CAUTION, "WW0044", objZChubang.cIlyun, 4, objZChubang.nLine, objZChubang.cCode, szMsg, "", objZChubang.cChebangNum);
                    }
                } else if (cBohumType == '1' || cBohumType == '3') {
                    if (TrFuncs.StrNCmp(objZChubang.cChebangNum, "20080201", 8) >= 0 && !bChkSang &&
                        Find_Bohum_No_WoiyongYak(objZChubang.cEffectCode.Trim()) && objZChung.hosp_level[0] != '3') {
                        szMsg = "진통,진양,수렴,소염제 의약품 사용. 확인하세요.";
                        WriteError(FORM_CAUTION, "WW0044", objZChubang.cIlyun, 4, objZChubang.nLine, objZChubang.cCode, szMsg, "", objZChubang.cChebangNum);
                    }
                }

                // The three count checks are independent, so one line can raise several of them. A
                // per-dose amount of exactly 0 passes, while 0 doses per day or 0 days fails.
                if (objZChubang.nHwetu < 0) {
                    szMsg = "처방전 1회투약량 기재 오류";
                    WriteError(FORM_ADJUST, "WW0029", objZChubang.cIlyun, 4, objZChubang.nLine, objZChubang.cCode, szMsg, "", objZChubang.cChebangNum);
                }
                if (objZChubang.nIltu < 1) {
                    szMsg = "처방전 1일횟수 기재 오류";
                    WriteError(FORM_ADJUST, "WW0030", objZChubang.cIlyun, 4, objZChubang.nLine, objZChubang.cCode, szMsg, "", objZChubang.cChebangNum);
                }
                if (objZChubang.nChongtu < 1) {
                    szMsg = "처방전 총투약일수 기재 오류";
                    WriteError(FORM_ADJUST, "WW0031", objZChubang.cIlyun, 4, objZChubang.nLine, objZChubang.cCode, szMsg, "", objZChubang.cChebangNum);
                }
            }

            /*********************************************************************************
             *   진료내역 점검 영역
             *********************************************************************************/
            for (i = 0; i < cZJinList.Count; i++) {
                // The four flags are reset on every line. bJinryoOpt stays false, and bSusulNext
                // is never set true in this method, so bSusulCheck is false throughout each pass.
                bGwanryunSusul = false;
                bSusulNext = false;
                bSusulCheck = false;
                bJinryoOpt = false;

                clsZJin item = cZJinList[i];

                // A non-blank cdChangeday for which IsNumeric returns 0 becomes ymd_suchug. A
                // blank one resets ymd_suchug to cdGesiil. Any other value keeps ymd_suchug from
                // the previous line or from the diagnosis pass, so dates carry forward.
                if (item.cdChangeday.Trim() != "" && TrFuncs.IsNumeric(item.cdChangeday.Trim()) == 0)
                    ymd_suchug = item.cdChangeday;
                else if (item.cdChangeday.Trim() == "" || ymd_suchug == "")
                    ymd_suchug = objZMyung.cdGesiil;

                jinAge = 0;
                // jinAge is recomputed for each line against that line's ymd_suchug, using the
                // same valid-date, substitute-number and default-30 rule as above.
                if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(objZMyung.cJumin, 1, 6))) {
                    TrFuncs.GetAgeJuminNum(ref objZMyung.cJumin, ref ymd_suchug, ref jinAge);
                } else if ((TrFuncs.MidX(objZMyung.cJumin, 8, 2) == "00" ||
                            objZMyung.cBohoJonggu == "4" ||
                            TrFuncs.MidX(objZMyung.cJumin, 3, 1) == "3" ||
                            TrFuncs.MidX(objZMyung.cJumin, 3, 1) == "4" ||
                            TrFuncs.MidX(objZMyung.cJumin, 3, 1) == "5") &&
                           (cBohumType == '2' || cBohumType == '4')) {
                    strJumin = TrFuncs.MidX(objZMyung.cJumin, 1, 2) + "0101" + TrFuncs.MidX(objZMyung.cJumin, 7, 7);
                    TrFuncs.GetAgeJuminNum(ref strJumin, ref ymd_suchug, ref jinAge);
                } else {
                    jinAge = 30;
                }

                // strSutakKiho is cleared and then always set to the provider code, so the shared
                // field holds cSamkiho for every line.
                strSutakKiho = string.Empty;

                if (strSutakKiho == string.Empty)
                    strSutakKiho = objZChung.cSamkiho;

                bGwanryunSusul = false;

                // As with prescriptions, a -1 here returns at once and skips the remaining lines
                // and the closing checks.
                if (Check_JInryo(clsPBT, ref item, objZMyung, objZChung, false, dtComCD, bJinryoOpt) == -1)
                    return bExistError;

                // 산정내역유형
                switch (item.cGubun.Trim()) {
                    // For lines of type "1", cJH starts at "1" and is then replaced by the first
                    // st_BSuga row's cJH whenever that list is non-null and non-empty. Since
                    // bSusulCheck is false at this point, that replacement is the branch that
                    // runs.
                    case "1":
                        item.cJH = "1";
                        cZJinList[i].cJH = "1";
                        if (st_BSuga != null) {
                            if (bSusulCheck) {
                                item.cJH = "1";
                                cZJinList[i].cJH = "1";
                            } else {
                                if (st_BSuga.Count > 0) {
                                    item.cJH = st_BSuga[0].cJH;
                                    cZJinList[i].cJH = st_BSuga[0].cJH;
                                }
                            }
                            if (st_BSuga.Count > 0) {
                                // The first row's cSusul of "9" is copied to the statement, the
                                // line and cZMyungList[0]. Once written, it stays "9" for the rest
                                // of the claim.
                                bGwanryunSusul = st_BSuga[0].cSusul.Trim().Equals("9");
                                if (bGwanryunSusul) {
                                    // 관련수술로 청구되는 코드이므로 명세서 수술여부에 "9" (관련수술) 체크
                                    objZMyung.cSusul = "9";
                                    item.cSusul = "9";
                                    cSL.cZMyungList[0].cSusul = "9";
                                }
                            }
                            // sPayGubun takes the pay type of the first master row whose date range
                            // covers ymd_suchug. It keeps its earlier value when no row matches or
                            // the line is not of type "1".
                            for (hr = 0; hr < st_BSuga.Count; hr++) {
                                if (TrFuncs.StrToInt(st_BSuga[hr].cdApplyStart) <= TrFuncs.StrToInt(ymd_suchug) &&
                                    TrFuncs.StrToInt(st_BSuga[hr].cdApplyEnd) >= TrFuncs.StrToInt(ymd_suchug)) {
                                    sPayGubun = st_BSuga[hr].cPayGubun.Trim();
                                    break;
                                }
                            }
                        }
                        break;
                    // Types 2, 3, 4, 7 and 8 always get cJH "1". Any other cGubun keeps whatever
                    // cJH the line already had.
                    case "2":
                    case "7":
                    case "8":
                        item.cJH = "1";
                        cZJinList[i].cJH = "1";
                        break;
                    case "3":
                    case "4":
                        item.cJH = "1";
                        cZJinList[i].cJH = "1";
                        break;
                }
                // Only cJH "2" adds the surcharge. With mAmount 1000 and nGasanyul 20, the value
                // passed to RoundUp with 3 is 1000 × 1.2 = 1200. For every other cJH the amount is
                // copied unchanged. Both the local and the list entry receive the result.
                if (item.cJH == "2")
                    item.mGasanAmt = TrFuncs.RoundUp(item.mAmount * (1 + objZMyung.nGasanyul * 0.01), 3);
                else
                    item.mGasanAmt = item.mAmount;
                cZJinList[i].mGasanAmt = item.mGasanAmt;

                // bAH200 records that an AH200 line was seen; the closing AH200 section relies on
                // it.
                if (TrFuncs.StrNCmp(item.cCode, "AH200", 5) == 0) {
                    bAH200 = true;
                    // Before the cutoff, a missing chronic diagnosis (intCount 0) is an error for
                    // any provider. After the cutoff, only providers whose third cSamkiho
                    // character is '3' are checked: intCount 0 or 2 is an error, and only 1
                    // passes. A ymd_suchug exactly equal to the cutoff passes every branch.
                    if (intCount == 0 && ymd_suchug.CompareTo("20030301") < 0) {
                        szMsg = "만성질환관리료 (AH200) 기재 오류(관련상병 미존재)";
                        WriteError(FORM_ADJUST, "JR0153", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                    } else if (objZChung.cSamkiho[2] == '3') {
                        if (intCount == 0 && ymd_suchug.CompareTo("20030301") > 0) {
                            szMsg = "만성질환관리료 (AH200) 기재 오류(관련상병 미존재)";
                            WriteError(FORM_ADJUST, "JR0153", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                        } else if (intCount == 2 && ymd_suchug.CompareTo("20030301") > 0) {
                            szMsg = "만성질환관리료 (AH200) 기재 오류(주상병일 경우에만 만성질환 관리료 인정)";
                            WriteError(FORM_ADJUST, "JR1007", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                        }
                    }
                }

                // AG and AF codes are errors only on outpatient claims (cIpGubun "2"); they are
                // accepted on inpatient claims.
                if (TrFuncs.MidX(item.cCode, 1, 2) == "AG") {
                    #region 신생아, 모유수유 등 코드 관련 체크
                    if (objZChung.cIpGubun == "2") {
                        szMsg = "신생아, 모자동실, 모유수유 관련 코드 산정 오류(외래불인정)";
                        WriteError(FORM_ADJUST, "JR0016", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                    }
                    #endregion
                } else if (TrFuncs.MidX(item.cCode, 1, 2) == "AF") {
                    #region 낮병동 입원료 관련 체크
                    if (objZChung.cIpGubun == "2") {
                        szMsg = "낮병동 입원료 산정 오류(외래불인정)";
                        WriteError(FORM_ADJUST, "JR0014", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                    }
                    #endregion
                } else if (TrFuncs.MidX(item.cCode, 1, 3) == "AA2") {
                    // Any AA2 line resets the flag, so the last AA2 line in the list decides it:
                    // false when the code is exactly "AA222" or has "9" as its seventh character,
                    // true otherwise. Lines with other prefixes do not touch it.
                    bAA200_AA2 = true;
                    if (item.cCode.Length > 6 && TrFuncs.MidX(item.cCode, 7, 1) == "9") {
                        bAA200_AA2 = false;
                    }
                    if (item.cCode == "AA222") {
                        bAA200_AA2 = false;
                    }
                } else if (TrFuncs.MidX(item.cCode, 1, 2) == "AL") {
                    // bool_AL only ever becomes true; the closing medication-fee check reads it.
                    bool_AL = true;
                }

                // A blank code gets JR0020. The three literal codes JJJJJJ, BBBBBB and HHHHHH skip
                // the whole medication block.
                if (item.cCode.Trim() == "") {
                    szMsg = "표준코드 미기재";
                    WriteError(FORM_ADJUST, "JR0020", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                } else if (item.cCode.Trim() != "JJJJJJ" &&
                    item.cCode.Trim() != "BBBBBB" &&
                    item.cCode.Trim() != "HHHHHH") {
                    #region 의약품 관리료 및 퇴장방지의약품 점검
                    // A drug line (cGubun "3") sets bChkSang3 unless its effect code starts with
                    // the excluded nine-character prefix, its out_cls is "99", or its code is
                    // still listed as owing a low-cost quantity.
                    if (item.cGubun.Trim() == "3") {
                        if (TrFuncs.StrNCmp(item.cEffectCode, "370602CSI", 9) != 0 &&
                            item.out_cls.Trim().CompareTo("99") != 0 &&
                            !OutSource_Count_List.ContainsKey(item.cCode)) {
                            bChkSang3 = true;
                        }

                        // Every master row whose trimmed code matches and whose start/end range
                        // covers ymd_suchug applies. The comparison is a plain string comparison,
                        // which works on equal-length yyyyMMdd values.
                        for (npj = 0; npj < st_BYaka.Count; npj++) {
                            if (st_BYaka[npj].cCode.Trim() == item.cCode.Trim() &&
                                st_BYaka[npj].cdApplyStart.CompareTo(ymd_suchug) <= 0 &&
                                st_BYaka[npj].cdApplyEnd.CompareTo(ymd_suchug) >= 0) {

                                // The effect code is written onto the list entry from the master
                                // row; when several rows match, the last one wins.
                                cZJinList[i].cEffectCode = st_BYaka[npj].cEffectCode.Trim();

                                // 청구된 퇴장방지의약품 사용량 차감
                                if (OutSource_Count_List.ContainsKey(item.cCode.Trim())) {
                                    // Each matching drug line draws down the owed quantity. Trace:
                                    // 26 owed minus a line of 1 × 3 × 7 leaves 5. A later line of
                                    // 5 leaves 0, and the key is not re-added.
                                    dQty = TrFuncs.StrToDouble(OutSource_Count_List[item.cCode.Trim()], true);
                                    dQty -= Convert.ToDouble((item.nHwetu * item.nIltu * item.nChongtu).ToString());
                                    OutSource_Count_List.Remove(item.cCode.Trim());
                                    // Remainders below 0.5, including negatives from over-billing,
                                    // remove the code entirely, so it is not reported as missing
                                    // at the end.
                                    if (dQty >= 0.5)
                                        OutSource_Count_List.Add(item.cCode.Trim(), dQty.ToString());
                                }

                                // JR0308 for type '2' needs the effect code found by
                                // Find_Boho_No_WoiyongYak, cMok "92", and cHang/cMok outside V, W,
                                // U and L.
                                if (cBohumType == '2' && TrFuncs.StrNCmp(ymd_suchug, "20070428", 8) >= 0) {
                                    if (Find_Boho_No_WoiyongYak(st_BYaka[npj].cEffectCode.Trim()) &&
                                        item.cHang != "V" && item.cMok != "W" && item.cMok.Trim() != "U" &&
                                        item.cHang.Trim() != "L" && item.cMok.Trim() == "92") {
                                        szMsg = "의료급여에 진통,진양,수렴,소염제 의약품 사용. 확인하세요.";
                                        WriteError(FORM_CAUTION, "JR0308", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                                    }
                                } else if ((cBohumType == '1' || cBohumType == '3') && TrFuncs.StrNCmp(ymd_suchug, "20080201", 8) >= 0) {
                                    // Types '1' and '3' also need bChkSang false and effect-code
                                    // characters 8–9 equal to PO, PC or PL.
                                    if (!bChkSang && Find_Bohum_No_WoiyongYak(st_BYaka[npj].cEffectCode.Trim()) &&
                                        item.cHang.Trim() != "V" && item.cMok.Trim() != "W" && item.cMok.Trim() != "U" &&
                                        item.cHang.Trim() != "L" && item.cMok.Trim() == "92" &&
                                        (TrFuncs.MidX(st_BYaka[npj].cEffectCode, 8, 2) == "PO" ||
                                         TrFuncs.MidX(st_BYaka[npj].cEffectCode, 8, 2) == "PC" ||
                                         TrFuncs.MidX(st_BYaka[npj].cEffectCode, 8, 2) == "PL")) {
                                        szMsg = "진통,진양,수렴,소염제 의약품 사용. 확인하세요.(비급여)";
                                        WriteError(FORM_CAUTION, "JR0308", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                                    }
                                } else if (TrFuncs.StrNCmp(ymd_suchug, "20110728", 8) >= 0) {
                                    // This branch is reached only when neither earlier date and
                                    // type test held. Because its cutoff is later than both of
                                    // theirs, in practice only type '4' gets here. cGongsang "4"
                                    // or "7" on a V or W line gives JR0421.
                                    if (objZMyung.cGongsang == "4" || objZMyung.cGongsang == "7") {
                                        if (item.cHang.Trim() == "V" || item.cMok.Trim() == "W") {
                                            szMsg = "보훈환자 V항, W항에 진통,진양,수렴,소염제등 파스류 외용약제 사용(E 코드 조정대상). 확인하세요.";
                                            WriteError(FORM_ADJUST, "JR0421", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                                        }
                                    }
                                }
                            }
                        }
                    } else if (item.cGubun.Trim() == "1" && TrFuncs.StrNCmp(item.cCode, "NN040", 5) == 0 && TrFuncs.RoundTrunc(item.nIltu) > 1) {
                        // Reached only for type "1" lines whose code starts with NN040; nIltu is
                        // passed through RoundTrunc before being compared with 1.
                        szMsg = "작업 및 오락요법료 1일 1회 초과 투여횟수 확인하세요.";
                        WriteError(FORM_ADJUST, "JR0383", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                    }
                    #endregion 의약품 관리료 및 퇴장방지의약품 점검
                }

                #region 처치 등 항목 수량 점검
                // Types 3, 4 and 8 are skipped. At most one limit applies per line, chosen by the
                // first five characters, and the tested value is nIltu × nHwetu. For example,
                // E7140 with 4 × 4 = 16 exceeds 15.
                if (item.cGubun != "3" && item.cGubun != "4" && item.cGubun != "8" && bSusulCheck == false) {
                    if (TrFuncs.MidX(item.cCode, 1, 5) == "E7130" && item.nIltu * item.nHwetu > 30) {
                        szMsg = "1일 30종목까지 인정";
                        WriteError(FORM_ADJUST, "JR0058", item.cIlyun, 6, item.nLine, item.cCode, szMsg, string.Empty);
                    } else if (TrFuncs.MidX(item.cCode, 1, 5) == "E7140" && item.nIltu * item.nHwetu > 15) {
                        szMsg = "1일 15종목까지 인정";
                        WriteError(FORM_ADJUST, "JR0059", item.cIlyun, 6, item.nLine, item.cCode, szMsg, string.Empty);
                    } else if (TrFuncs.MidX(item.cCode, 1, 5) == "E7151" && item.nIltu * item.nHwetu > 55) {
                        szMsg = "1일 55종목까지 인정";
                        WriteError(FORM_ADJUST, "JR0060", item.cIlyun, 6, item.nLine, item.cCode, szMsg, string.Empty);
                    } else if (TrFuncs.MidX(item.cCode, 1, 5) == "E7152" && item.nIltu * item.nHwetu > 20) {
                        szMsg = "1일 20종목까지 인정";
                        WriteError(FORM_ADJUST, "JR0061", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                    } else if (TrFuncs.MidX(item.cCode, 1, 5) == "S5600" && item.nIltu * item.nHwetu > 2) {
                        szMsg = "일투여량 기재여부 확인 (2회이상 초과)";
                        WriteError(FORM_ADJUST, "JR0062", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                    }
                }

                // sPayGubun keeps the value from the most recent matching type "1" line, so it can
                // still be "2" here. JR0079 is still raised only on type "1" lines and only for
                // the listed cGongsang values, a blank cGongsang, or cBohoJonggu "9".
                if (item.cCode.Trim() != "" && sPayGubun == "2") {
                    if (objZMyung.cGongsang == "H" ||
                        objZMyung.cGongsang == "C" ||
                        objZMyung.cGongsang == "4" ||
                        objZMyung.cGongsang == "7" ||
                        objZMyung.cGongsang == "0" ||
                        objZMyung.cGongsang.Trim() == "" ||
                        objZMyung.cBohoJonggu == "9") {
                        if (item.cGubun.Trim() == "1") {
                            szMsg = "건강보험/보호진료자격에  산재코드 사용";
                            WriteError(FORM_ADJUST, "JR0079", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                        }
                    }
                }

                if (item.cGubun != "3" && item.cGubun != "4") {
                    if (bSusulCheck == false && item.cGubun == "1" &&
                        Suga_ilDang_Find(TrFuncs.MidX(item.cCode, 1, 5), ymd_suchug) &&
                        item.nIltu * item.nHwetu > 1) {
                        // For type "1" lines that Suga_ilDang_Find recognises, with nIltu × nHwetu
                        // above 1, JR0080 is raised whenever cJinGu is not "5". When cJinGu is
                        // "5", it is raised only if the first eight characters of cdGesiil equal
                        // the literal exactly.
                        if ((objZChung.cJinGu.Trim() == "5" && TrFuncs.StrNCmp(objZMyung.cdGesiil, "20090101", 8) == 0) || objZChung.cJinGu.Trim() != "5") {
                            szMsg = "1일당 표준코드  일투(횟수) 산정 초과";
                            WriteError(FORM_ADJUST, "JR0080", item.cIlyun, 6, item.nLine, item.cCode, szMsg, string.Empty);
                        }
                    }
                    // When obChkOpt[1] is "N" (in any case), codes starting KK051–KK054 skip this
                    // block. Otherwise they enter it, although only KK054 has a rule.
                    if (obChkOpt[1].ToString().ToUpper() != "N" ||
                        (TrFuncs.MidX(item.cCode, 1, 5) != "KK051" &&
                         TrFuncs.MidX(item.cCode, 1, 5) != "KK052" &&
                         TrFuncs.MidX(item.cCode, 1, 5) != "KK053" &&
                         TrFuncs.MidX(item.cCode, 1, 5) != "KK054")) {
                        // KK054 allows one unit per day on outpatient claims and two on inpatient
                        // claims (cIpGubun "1"). Any other cIpGubun is not checked.
                        if (bSusulCheck == false && TrFuncs.MidX(item.cCode, 1, 5) == "KK054") {
                            if (objZChung.cIpGubun == "2" && item.nIltu * item.nHwetu > 1) {
                                szMsg = "일투여량 확인하세요.";
                                WriteError(FORM_ADJUST, "JR0222", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                            } else if (objZChung.cIpGubun == "1" && item.nIltu * item.nHwetu > 2) {
                                szMsg = "일투여량 확인하세요.";
                                WriteError(FORM_ADJUST, "JR0222", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                            }
                        }
                    }
                }

                // AT100 is exempt. The delivery-related codes are matched on their first four or
                // five characters.
                if (item.cCode.Trim() != "AT100") {
                    string find_Code_4 = TrFuncs.MidX(item.cCode, 1, 4);
                    string find_Code_5 = TrFuncs.MidX(item.cCode, 1, 5);
                    // 분만 관련 수가: 성별 및 연령(16 ~ 54세) 확인
                    if (find_Code_4 == "R450" || find_Code_4 == "R451" || find_Code_5 == "R4520" ||
                        find_Code_4 == "R500" || find_Code_4 == "R313" || find_Code_4 == "R314" ||
                        find_Code_4 == "R435" || find_Code_4 == "R436" || find_Code_5 == "R4380" ||
                        find_Code_4 == "RA43" || find_Code_4 == "RA31" || find_Code_4 == "RA36" ||
                        find_Code_4 == "RA38") {
                        // A male patient, by the cJumin digit worked out earlier, gets JR0217
                        // without an age check. A female patient goes on to the age test.
                        if (strSex == "M") {
                            szMsg = "성별과 다른진료내역 산정(남성수진자에 분만관련 수가 산정)";
                            WriteError(FORM_ADJUST, "JR0217", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                        } else {
                            tmpAge = 0;
                            // This age uses cdGesiil rather than the line's ymd_suchug. An
                            // unparseable birth part defaults to 30, which passes.
                            if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(objZMyung.cJumin, 1, 6))) {
                                TrFuncs.GetAgeJuminNum(ref objZMyung.cJumin, ref objZMyung.cdGesiil, ref tmpAge);
                            } else {
                                tmpAge = 30;
                            }

                            // Ages 16 to 54 pass. For example, 15 or 55 raises JR0218.
                            if (tmpAge <= 15 || tmpAge >= 55) {
                                szMsg = "연령 및 진료내역 비교여부 확인";
                                WriteError(FORM_ADJUST, "JR0218", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                            }
                        }
                    } else if (find_Code_5 == "M0151" && strSex == "M") {
                        szMsg = "성별과 다른진료내역 산정";
                        WriteError(FORM_ADJUST, "JR0217", item.cIlyun, 6, item.nLine, item.cCode, szMsg);
                    }
                }
                // bSusulNext is false, so bSusulCheck remains false here too.
                if (bSusulCheck == false) {
                    bSusulCheck = bSusulNext;
                }
                #endregion 처치 등 항목 수량 점검
            }

            #region 만성질환관리료(AH200) 관련 진찰료 점검
            // Before the cutoff, any AH200 needs a qualifying AA2 line. From the cutoff on, only
            // hosp_level "3" needs one. Without AH200, a main chronic diagnosis on a level "3"
            // outpatient claim that has a qualifying AA2 line gets the JR0171 caution instead.
            if (bAH200) {
                if (TrFuncs.StrNCmp(objZMyung.cdGesiil, "20030301", 8) < 0) {
                    if (!bAA200_AA2) {
                        szMsg = "만성질환관리료 관련 진찰료 확인";
                        WriteError(FORM_ADJUST, "JR0154", objZMyung.cIlyun, 5, "", "", szMsg);
                    }
                } else if (objZChung.hosp_level == "3" && !bAA200_AA2) {
                    szMsg = "만성질환관리료 관련 진찰료 확인";
                    WriteError(FORM_ADJUST, "JR0154", objZMyung.cIlyun, 5, "", "", szMsg);
                }
            } else if (intCount == 1 && TrFuncs.StrNCmp(objZMyung.cdGesiil, "20030301", 8) > 0) {
                // This applies only when cdGesiil is strictly after the cutoff; a start date equal
                // to it raises nothing in either branch.
                if (bAA200_AA2 && objZChung.hosp_level == "3" && objZChung.cIpGubun == "2") {
                    szMsg = "만성질환관리료 산정 및 청구가능  확인요";
                    WriteError(FORM_CAUTION, "JR0171", objZMyung.cIlyun, 5, "", "", szMsg);
                }
            }
            #endregion 만성질환관리료(AH200) 관련 진찰료 점검

            #region 의약품 관리료 관련 점검
            // The omission is raised once per claim, and only for outpatient claims after the
            // cutoff: some drug line must have set bChkSang3, no AL line may be present, and
            // cChungGubun must be neither "2" nor "8".
            if (objZMyung.cdGesiil.CompareTo("20011231") > 0 && objZChung.cIpGubun == "2") {
                if (bChkSang3 && !bool_AL && objZMyung.cChungGubun.Trim() != "2" && objZMyung.cChungGubun.Trim() != "8") {
                    szMsg = "의약품 관리료 미기재";
                    WriteError(OMISSION, "JR0142", objZMyung.cIlyun, 5, "", "", szMsg);
                }
            }
            #endregion 의약품 관리료 관련 점검

            #region 퇴장방지 의약품 장려금 산정누락 점검
            // Only one MS0325 message is written, however many codes remain, because of the break.
            // StringDictionary enumeration order is not defined, so which leftover code is named
            // can vary. ToUpper restores upper case on the lowercased key.
            foreach (string nlist in OutSource_Count_List.Keys) {
                szMsg = "퇴장방지 의약품 장려금 산정누락 누락코드 : " + nlist.ToUpper();
                WriteError(FORM_CAUTION, "MS0325", objZMyung.cIlyun, 5, "", "", szMsg, "누락코드:" + nlist.ToUpper());
                break;
            }
            #endregion

            // A start date equal to the literal is rewritten to the first day of the claim month
            // just before returning, after all checks have used the original value.
            objZMyung.cdGesiil = objZMyung.cdGesiil.Trim().Equals("20010101") ? objZChung.cJinyymm + "01" : objZMyung.cdGesiil;

            // Findings are reported only through WriteError calls; the caller receives bExistError
            // as it stands at this point.
            return bExistError;
        }
    }
}
