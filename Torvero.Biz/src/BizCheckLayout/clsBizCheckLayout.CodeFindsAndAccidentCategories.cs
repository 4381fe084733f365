/*
 * Private lookup predicates and list scans of the partial class clsBizCheckLayout. They classify
 * billing codes, diagnosis codes, ingredient codes and institution numbers against fixed lists
 * written into the code. The bool methods answer a membership question for one string, by exact
 * equality, by prefix slices taken with MidX, or by ordered ranges tested through the sign of
 * StrNCmp. The void methods walk a clsZJinList by index, read each entry's cHang, cGubun and
 * cCode, and report through ref parameters, mostly stopping at the first hit. Suga_ilDang_Find
 * also reads the class field bJabo, and several checks change their answer by a date or version
 * string passed in. No method here writes class state; results leave only through return values
 * and ref arguments.
 */
using System;
using System.Windows.Forms;
using Torvero;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {

        /// <summary>
        /// Returns true when strCode is one of the listed codes, with two date gates. AN100 counts
        /// only when CurJinryoil's first eight characters order before the first cutoff string, and
        /// J2000, J0041, J0042 and J0043 only before the second. The outer chain is tried first,
        /// and its final else holds every other list. Example: AN100 with a date at or after the
        /// first cutoff fails the first test, matches nothing later and returns false.
        /// </summary>
        private bool Suga_ilDang_Find(string strCode, string CurJinryoil)
        {
            bool result = false;
            if((strCode == "AN100") && (TrFuncs.StrNCmp(CurJinryoil, "20140801", 8) < 0)) {
                result = true;
            } else if((strCode == "F6151") || (strCode == "F6152") || (strCode == "F6153") || (strCode == "F6154") || (strCode == "F6190") || (strCode == "F6191")) {
                result = true;
            }else if(strCode == "E7040") {
                result = true;
            } else if (strCode == "E7200") {
                result = true;
            } else if ((strCode == "F7201") || (strCode == "F7202")) {
                result = true;
            } else if (strCode == "E7222") {
                result = true;
            } else if (strCode == "E7233") {
                result = true;
            } else if (strCode == "F7225") {
                result = true;
            } else if (strCode == "F7233") {
                result = true;
            } else if ((strCode == "E7230") || (strCode == "E7240")) {
                result = true;
            } else if ((strCode == "E6544") || (strCode == "E6547")) {
                result = true;
            } else if (strCode == "B001") {
                result = true;
            } else if (strCode == "EX871" || strCode == "EX874") {
                result = true;
            } else if (strCode == "E9030") {
                result = true;
            } else if (strCode == "FX661") {
                result = true;
            } else if (strCode == "F6040") {
                result = true;
            } else {
                // These J codes are accepted only before the second cutoff, and the method returns
                // at once instead of continuing through the chain.
                if( TrFuncs.StrNCmp ( CurJinryoil, "20150901", 8) < 0 ) {
                    if ((strCode == "J2000") || (strCode == "J0041")  || (strCode == "J0042") || (strCode == "J0043"))
                    {
                        result = true;
                        return result;
                    }
                }
                // The MM group below also holds an ordered range: a code strictly after MM040 and
                // strictly before MM050 over five characters. So MM045 qualifies, while MM040 and
                // MM050 themselves do not.
                if( (strCode == "KK020" ) || ( strCode == "KK151"))
                {
                    result = true;
                }else if((strCode == "MM020") || ( strCode == "MM030" )
                    || ( strCode == "MM090" )
                    || ((TrFuncs.StrNCmp ( strCode, "MM040",5) > 0) && ( TrFuncs.StrNCmp ( strCode ,"MM050",5) < 0 ))

                    || (strCode == "MM101") || (strCode =="MM102") || (strCode =="MM103")
                    || (strCode == "MM190") || (strCode == "MM085") || (strCode == "MM114")
                    || (strCode == "MM131") || (strCode == "MM132") || (strCode == "MM290") || (strCode == "MM300") || (strCode == "MM310")
                    || (strCode == "MM320") || (strCode == "MM331") || (strCode == "MM332") || (strCode == "MM333") || (strCode == "MM334")
                    || (strCode == "MM341") || (strCode == "MM342") || (strCode == "MM343") || (strCode == "MM344")
                    || (strCode == "MM350") || (strCode == "MM360") || (strCode == "MM380") || (strCode == "MM400")
                    || (strCode == "MM049" ) || (strCode == "MM170" )

                    || (strCode == "MM220" ) || (strCode == "MX121") || ( strCode == "MM420") || (strCode == "MM430")
                    || (strCode == "MX031") || (strCode == "MX032") || (strCode == "MX034") || ( strCode == "MX036")
                    )
                {
                    result = true;
                }
                else if (strCode == "M5901")
                {
                    result = true;
                }
                else if (strCode == "M5902")
                {
                    result = true;
                }
                else if (strCode == "M5903")
                {
                    result = true;
                }
                else if (strCode == "M5920")
                {
                    result = true;
                }
                else if ((strCode == "M0131") || (strCode == "M0141") || (strCode == "M0143")
                    || (strCode == "M0151") || (strCode == "M0153") || (strCode == "M0155")
                    || (strCode == "M5970"))
                {
                    result = true;
                }
                else if ((strCode == "N0046") || (strCode == "N0047") || (strCode == "N0061")
                    || (strCode == "N0062") || (strCode == "N0063") || (strCode == "N0064")
                    || (strCode == "N0655") || (strCode == "N0181") || (strCode == "N0182")
                    || (strCode == "N0183") || (strCode == "N0184"))
                {
                    result = true;
                }

                else if (strCode == "O2002")
                {
                    result = true;
                }
                else if ((strCode == "Q2660") || (strCode == "Q2661"))
                {
                    result = true;
                }
                else if ((strCode == "Q7032") || (strCode == "Q7034") || (strCode == "Q7052")
                   || (strCode == "Q7054") || (strCode == "Q7059") || (strCode == "Q7062")
                  || (strCode == "Q7075"))
                {
                    result = true;
                }
                else if ((strCode == "R3490") || (strCode == "R3655") || (strCode == "R3780")
                    || (strCode == "R4379"))
                {
                    result = true;
                }
                else if ((strCode == "O7032") || (strCode == "O7034") || (strCode == "O7052")
                   || (strCode == "O7054") || (strCode == "O7062") || (strCode == "O7074")
                   || (strCode == "O7075"))
                {
                    result = true;
                }
                else if (strCode == "M0040")
                {
                    result = true;
                }
                else if (strCode == "M5858")
                {
                    result = true;
                }
                else if (strCode == "M5868")
                {
                    result = true;
                }
                else if (strCode == "M5880")
                {
                    result = true;
                }
                else if ((strCode == "LA223") || (strCode == "LA225") || (strCode == "M5877"))
                {
                    result = true;
                }
                else if (strCode == "LA227")
                {
                    result = true;
                }

                else if ((strCode == "HD083") || (strCode == "HD084") || (strCode == "HD087") || (strCode == "HD088")) {
                    result = true;
                }
                else if ((TrFuncs.StrNCmp(strCode, "AR", 2) == 0) || (TrFuncs.StrNCmp(strCode, "AU1", 3) == 0) 
                    || (((TrFuncs.StrNCmp(strCode, "NN", 2) == 0) && ((strCode != "NN073") && (strCode != "NN100")))))
                {
                    // Prefix tests: any code starting with AR or AU1 matches, and so does any code
                    // starting with NN except NN073 and NN100. So NN011 is true, while NN100 goes
                    // on to the later branches and ends false.
                    result = true;
                }
                else if (strCode == "O9991")
                {
                    result = true;
                }
                else if (bJabo )
                {
                    // Reached only when bJabo is set and no earlier list matched, so these codes
                    // count only under that flag. Inside, a code that is not listed leaves result
                    // at its initial false.
                    if ((strCode == "FZ731") || (strCode == "VB041") || (strCode == "VB042") || (strCode == "VB043")
                    || (strCode == "VB044") || (strCode == "VB051") || (strCode == "VB052") || (strCode == "VB053")
                    || (strCode == "VB054") || (strCode == "VB061") || (strCode == "VB062") || (strCode == "VB063")
                    || (strCode == "VB064"))
                    {
                        result = true;
                    }
                    else if ((strCode == "60031") || (strCode == "60032") || (strCode == "60033") || (strCode == "60034") || (strCode == "60041") || (strCode == "60042") || (strCode == "60043") || (strCode == "60044")
                       || (strCode == "60061") || (strCode == "60062") || (strCode == "60063") || (strCode == "60064") || (strCode == "60071") || (strCode == "60072") || (strCode == "60073") || (strCode == "60074"))
                    {
                        result = true;
                    }
                    else if (strCode == "VG010")
                    {
                        result = true;
                    }
                } else {
                    // Reached for any unmatched code while bJabo is clear. result is already false
                    // at this point, so this line only makes the outcome explicit.
                    result = false;
                }
            }

            return result;
        }
        // 암코드 중 경과실 제한 심평원 변경
        private bool CanCerStage_No_SangByung_Check(string strCode, ref bool CanCerStage_No_SangByungYN)
        {
            // strCode is narrowed to the three-character slice MidX takes from position 1, so C509
            // is tested as C50. The caller's string is untouched because the parameter is passed
            // by value.
            strCode = TrFuncs.MidX(strCode, 1, 3);
            // The return value and the flag run opposite. A listed prefix sets the ref flag and
            // returns false; any other prefix returns true and leaves the flag as the caller set
            // it, so the caller must initialise it.
            if (strCode == "C00" || strCode == "C01" || strCode == "C02" || strCode == "C03" || strCode == "C04" ||
                strCode == "C05" || strCode == "C06" || strCode == "C07" || strCode == "C08" || strCode == "C10" ||
                strCode == "C11" || strCode == "C13" || strCode == "C15" || strCode == "C16" || strCode == "C18" ||
                strCode == "C19" || strCode == "C20" || strCode == "C21" || strCode == "C22" || strCode == "C23" ||
                strCode == "C24" || strCode == "C25" || strCode == "C30" || strCode == "C31" || strCode == "C32" ||
                strCode == "C34" || strCode == "C40" || strCode == "C43" || strCode == "C44" || strCode == "C50" ||
                strCode == "C53" || strCode == "C54" || strCode == "C56" || strCode == "C61" || strCode == "C62" ||
                strCode == "C64" || strCode == "C65" || strCode == "C67" || strCode == "C73" || strCode == "C74" ||
                strCode == "C75") {
                    CanCerStage_No_SangByungYN = true;
                    return false;
            } else {
                return true;
            }

        }

        /// <summary>
        /// Looks for an entry with cHang 02, trimmed cGubun 1 and a two-character code prefix of
        /// AB, AD, AG, AJ, AK or AQ. The first such entry sets bIpwonRyo_Find and stops the scan.
        /// If none is found, that flag is never written and keeps whatever the caller passed in.
        /// </summary>
        private void ipWonRyo_Find(clsZJinList cZJinList, ref bool bIpwonRyo_Find, ref bool bJinRyoNaeyuk_Read_Ok)
        {
            // The read flag is set before the loop, so it is true after every call, even for an
            // empty list.
            bJinRyoNaeyuk_Read_Ok = true;
            for (int i = 0; i < cZJinList.Count; i++) {
                if (cZJinList[i].cHang == "02") {
                    string strCode = TrFuncs.MidX(cZJinList[i].cCode, 1, 2);
                    // cGubun is trimmed here, so a padded 1 still counts, unlike the untrimmed
                    // checks in the other scans.
                    if (cZJinList[i].cGubun.Trim() == "1") {
                        if (strCode == "AB" || strCode == "AD" || strCode == "AG" || strCode == "AJ" || strCode == "AK" || strCode == "AQ")
                        {
                            bIpwonRyo_Find = true; // 기본입원료 실제 진료내역에 있을시.
                            return;
                        }
                    }
                }
            }
        }
        // 장애가산 코드 검색
        private void Jangae_Gasan_Find(clsZJinList cZjinList, ref string bUHCode_List, ref bool bJangae_Gubun)
        {
            // Both outputs are reset first, so results from an earlier call never carry over. This
            // loop always runs to the end, because it must collect every UH code.
            bUHCode_List = string.Empty;
            bJangae_Gubun = false;
            for (int i = 0; i < cZjinList.Count; i++) {
                if (cZjinList[i].cHang == "01") {
                    // An entry with cHang 01 raises bJangae_Gubun when its code orders at or after
                    // AA1 in its first three characters and its sixth character is 9. Later
                    // entries cannot clear the flag.
                    if ((TrFuncs.StrNCmp(cZjinList[i].cCode, "AA1", 3) >= 0) || (TrFuncs.StrNCmp(cZjinList[i].cCode, "AA2", 3) >= 0) ){
                        if (TrFuncs.MidX(cZjinList[i].cCode, 6, 1) == "9") {
                            bJangae_Gubun = true;
                        }
                    }
                }
                // Checked for every entry regardless of cHang, with cGubun required to equal 1
                // exactly, without trimming. Each hit appends the five-character slice and a
                // slash, so two hits UH001 and UH002 give UH001/UH002/. A repeated code is
                // appended twice.
                if (TrFuncs.StrNCmp(cZjinList[i].cCode, "UH", 2) == 0 && cZjinList[i].cGubun == "1") {
                    bUHCode_List = bUHCode_List + TrFuncs.MidX(cZjinList[i].cCode, 1, 5) + "/";
                }
            }
        }
        //검사료비급항목 장애가산
        private void Jangae_Bunman_Find(clsZJinList cZJinList, ref bool bJSBunman_Jangae)
        {
            // Resets the flag, then sets it and returns on the first entry with cGubun exactly 1
            // whose code starts with RA3 or RA4. An empty list, or no match, leaves it false.
            bJSBunman_Jangae = false;
            for (int i = 0; i < cZJinList.Count; i++) {
                if (cZJinList[i].cGubun == "1") {
                    if (TrFuncs.StrNCmp(cZJinList[i].cCode, "RA3", 3) == 0 ||
                        TrFuncs.StrNCmp(cZJinList[i].cCode, "RA4", 3) == 0) {
                        bJSBunman_Jangae = true;
                        return;
                    }
                }
            }
        }
        // 첫방문관련 코드검색
        // (1) - 초진활력징후 (2) - 초진항목 (3) - 물리치료 (4) - 약물 (5) - 추나료
        private void Jinryo_FirstCk(clsZJinList cZJinList, ref bool nReturn_Value, int nGubun)
        {
            // nGubun picks one of five tests, each applied to every entry in the same loop. Any
            // other value matches nothing, so nReturn_Value stays at the false set on entry. Every
            // case except case 2 stops at its first hit.
            string outCode = string.Empty;
            nReturn_Value = false;
            for (int i = 0; i < cZJinList.Count; i++) {
                if (nGubun == 1) {
                    // Case 1 needs cGubun exactly 1, not trimmed, and the code AC105 compared over
                    // five characters.
                    if (cZJinList[i].cGubun == "1" && TrFuncs.StrNCmp(cZJinList[i].cCode, "AC105", 5) == 0) {
                        nReturn_Value = true;
                        return;
                    }
                } else if (nGubun == 2) {
                    outCode = cZJinList[i].cCode;
                    // Case 2 is strict: the first entry whose trimmed cHang is not 01, 07 or X
                    // forces false and ends the scan, even if an NN011, NN012 or NN013 code was
                    // seen before. True needs every entry inside those three hangs and at least
                    // one of the NN codes. For example, entries (01 NN011, 07 other) give true,
                    // and (01 NN011, 02 other) give false.
                    if (cZJinList[i].cHang.Trim() != "01" && cZJinList[i].cHang.Trim() != "07" && cZJinList[i].cHang.Trim() != "X") {
                        nReturn_Value = false;
                        return;
                    }
                    if (TrFuncs.StrNCmp(outCode, "NN011", 5) == 0 || TrFuncs.StrNCmp(outCode, "NN013", 5) == 0 || TrFuncs.StrNCmp(outCode, "NN012", 5) == 0) {
                        nReturn_Value = true;
                    }
                } else if (nGubun == 3) { // 물리치료료 설정
                    // The physiotherapy case needs trimmed cGubun 1, trimmed cHang A and a trimmed
                    // code starting with X5.
                    if (cZJinList[i].cGubun.Trim() == "1" && cZJinList[i].cHang.Trim() == "A") {
                        if (TrFuncs.MidX(cZJinList[i].cCode.Trim(), 1, 2) == "X5") {
                            nReturn_Value = true;
                            return;
                        }
                    }
                } else if (nGubun == 4) { // 약물
                    // The medication case matches a trimmed cGubun of 1 and a code starting with
                    // AV, whatever the cHang.
                    if (cZJinList[i].cGubun.Trim() == "1" && TrFuncs.StrNCmp(cZJinList[i].cCode, "AV", 2) == 0) {
                        nReturn_Value = true;
                        return;
                    }
                } else if (nGubun == 5) { // 추나
                    // The chuna case looks only at the code prefix U15; cGubun and cHang are not
                    // checked.
                    if (TrFuncs.StrNCmp(cZJinList[i].cCode, "U15", 3) == 0) {
                        nReturn_Value = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match of the nine-character ingredient code against a fixed list.
        /// Trailing spaces make it miss, and a null argument returns false, since string equality
        /// with null yields false.
        /// </summary>
        private bool Find_Boho_No_WoiyongYak(string sSungbunCode)
        {
            if (sSungbunCode == "143302CPL" || sSungbunCode == "482801CPO" || sSungbunCode == "482802CPO" || sSungbunCode == "367902CPL" || sSungbunCode == "367901CPL" || 
                sSungbunCode == "367901CPO" || sSungbunCode == "161904CPO" || sSungbunCode == "161904CPL" || sSungbunCode == "161902CPL" || sSungbunCode == "161902CPO" || 
                sSungbunCode == "174809CPL" ||
                sSungbunCode == "179901CPL" || sSungbunCode == "179903CPL" || sSungbunCode == "179901CPO" || sSungbunCode == "179905CPL" || sSungbunCode == "179904CPO" ||
                sSungbunCode == "214005CPC") { return true; } else { return false; }
        }
        // 비보험
        private bool Find_Bohum_No_WoiyongYak(string sSungbunCode)
        {
            // The same kind of exact match as Find_Boho_No_WoiyongYak, but against its own longer
            // list. The two lists overlap yet differ, so the methods are not interchangeable:
            // 179904CPO is accepted only by the other method, and 179904CPL only by this one.
            if (sSungbunCode == "482801CPO" || sSungbunCode == "482802CPO" || sSungbunCode == "482801CPL" ||
                sSungbunCode == "179901CPL" || sSungbunCode == "179902CPL" || sSungbunCode == "179903CPL" || sSungbunCode == "179904CPL" ||
                sSungbunCode == "179905CPL" || sSungbunCode == "179906CPL" || sSungbunCode == "179907CPL" || 
                sSungbunCode == "179901CPO" || sSungbunCode == "214003COM" || sSungbunCode == "214003CCM" || sSungbunCode == "214005CPC" || sSungbunCode == "174809CPL" || sSungbunCode == "174802COM" ||
                sSungbunCode == "174807CPO" || sSungbunCode == "174808CPO" || sSungbunCode == "174802CCM" || sSungbunCode == "161902CPL" || sSungbunCode == "161904CPL" ||
                sSungbunCode == "161902CPO" || sSungbunCode == "161904CPO" || sSungbunCode == "367901CPL" ||
                sSungbunCode == "367902CPL" || sSungbunCode == "367901CPO" || sSungbunCode == "143303CPL" || sSungbunCode == "143302CPL" || sSungbunCode == "143301CCM" || sSungbunCode == "174802CLT" || sSungbunCode == "340900CCM"
                || sSungbunCode == "122801CCM" || sSungbunCode == "122802CCM") {
                return true;
            } else {
                return false;
            }
        }

        private bool Find_Jusa_Except(string sSungbunCode)
        {
            // Mixes exact matches with inclusive ranges compared over nine characters. A range is
            // an ordering test, not a pattern: 154205BIJ lies between 154201BIJ and 154209BIJ and
            // matches. Because the sixth character already decides, 154205 followed by any three
            // characters matches too. 154209 followed by a suffix ordering after BIJ does not.
            if((TrFuncs.StrNCmp(sSungbunCode,"154201BIJ",9) >= 0 && TrFuncs.StrNCmp(sSungbunCode,"154209BIJ",9) <= 0) 
                || (TrFuncs.StrNCmp(sSungbunCode,"154301BIJ",9) >= 0 && TrFuncs.StrNCmp(sSungbunCode,"154309BIJ",9) <= 0)
                || (TrFuncs.StrNCmp(sSungbunCode,"500301BIJ",9) >= 0 && TrFuncs.StrNCmp(sSungbunCode,"500308BIJ",9) <= 0) 
                || sSungbunCode == "169601BIJ" || sSungbunCode == "431601BIJ" || sSungbunCode == "431701BIJ" || sSungbunCode == "472801BIJ"
                || (TrFuncs.StrNCmp(sSungbunCode,"169701BIJ",9) >= 0 && TrFuncs.StrNCmp(sSungbunCode,"169703BIJ",9) <= 0)
                || (TrFuncs.StrNCmp(sSungbunCode,"175301BIJ",9) >= 0 && TrFuncs.StrNCmp(sSungbunCode,"175304BIJ",9) <= 0)
                || (TrFuncs.StrNCmp(sSungbunCode,"441301BIJ",9) >= 0 && TrFuncs.StrNCmp(sSungbunCode,"441305BIJ",9) <= 0)
                || (TrFuncs.StrNCmp(sSungbunCode,"461801BIJ",9) >= 0 && TrFuncs.StrNCmp(sSungbunCode,"461802BIJ",9) <= 0) 
                || sSungbunCode == "484901BIJ" || sSungbunCode == "484902BIJ" || sSungbunCode == "488701BIJ" || sSungbunCode == "507401BIJ"
                || sSungbunCode == "170101BIJ" || sSungbunCode == "170102BIJ" || sSungbunCode == "170401BIJ" || sSungbunCode == "170402BIJ"
                || sSungbunCode == "348402BIJ" || sSungbunCode == "348403BIJ" || sSungbunCode == "348404BIJ" || sSungbunCode == "348405BIJ" 
                || sSungbunCode == "348413BIJ" || sSungbunCode == "348414BIJ" || sSungbunCode == "348415BIJ"
                ) {
                    return true;
            } else {
                return false;
            }
        }

        // 산재 항목/목 코드 확인
        private bool CheckHangMokSanjae(string pHang, string pMok)
        {
            // Accepts a fixed set of pHang and pMok pairs. Hangs 70A to 70J each allow their own
            // 7-series mok values, and hangs 71A to 71I each allow one mok, 7JA to 7JI with the
            // same last letter. The separate if statements and early returns do not change the
            // outcome, because each pHang can satisfy only one branch. For example, (70H, 7H3)
            // returns true and (71C, 7JA) returns false.
            bool result = false;
            if (pHang == "70A") {
                if (pMok == "7A1" || pMok == "7A2" || pMok == "7A3") {
                    result = true;
                    return result;
                }
            }
            if (pHang == "70B") {
                if (pMok == "7B1" || pMok == "7B2" || pMok == "7B3" || pMok == "7B4" || pMok == "7B5") {
                    result = true;
                    return result;
                }
            }
            if (pHang == "70C") {
                if (pMok == "7C1" || pMok == "7C2" || pMok == "7C3") {
                    result = true;
                    return result;
                }
            }
            if (pHang == "70D") {
                if (pMok == "7D1") {
                    result = true;
                }
            } else if (pHang == "70E") {
                if (pMok == "7E1") {
                    result = true;
                }
            } else if (pHang == "70F") {
                if (pMok == "7F1") {
                    result = true;
                }
            } else if (pHang == "70G") {
                if (pMok == "7G1") {
                    result = true;
                }
            } else if (pHang == "70H") {
                if (pMok == "7H1" || pMok == "7H2" || pMok == "7H3" || pMok == "7H4") {
                    result = true;
                    return result;
                }
            } else if (pHang == "70I") {
                if (pMok == "7I1") {
                    result = true;
                }
            } else if (pHang == "70J") {
                if (pMok == "7J1" || pMok == "7J2") {
                    result = true;
                    return result;
                }
            }
            // A second, independent chain. It is reached for 70-series hangs too, but none of its
            // conditions can match them, so their result is unchanged.
            if (pHang == "71A") {
                if (pMok == "7JA") {
                    result = true;
                }
            } else if (pHang == "71B") {
                if (pMok == "7JB") {
                    result = true;
                }
            } else if (pHang == "71C") {
                if (pMok == "7JC") {
                    result = true;
                }
            } else if (pHang == "71D") {
                if (pMok == "7JD") {
                    result = true;
                }
            } else if (pHang == "71E") {
                if (pMok == "7JE") {
                    result = true;
                }
            } else if (pHang == "71F") {
                if (pMok == "7JF") {
                    result = true;
                }
            } else if (pHang == "71G") {
                if (pMok == "7JG") {
                    result = true;
                }
            } else if (pHang == "71H") {
                if (pMok == "7JH") {
                    result = true;
                }
            } else if (pHang == "71I") {
                if (pMok == "7JI") {
                    result = true;
                }
            }
            return result;

        }
        // 산재 항목/목 코드 확인_New
        private bool CheckHangMokSanjae_New(string pHang, string pMok,string Ver)
        {
            // Ver gates four pairs: (01, 07), (05, 02), (08, 03) and (10, 03) count only when
            // Ver's first three characters order at or after 071. So hang 01, mok 07 with Ver 070
            // is false, and with Ver 072 is true. Range checks compare two characters, so hang 01
            // accepts mok 01 through 06 inclusive for any Ver.
            bool result = false;
            if (pHang == "01") {
                if ((TrFuncs.StrNCmp(pMok, "01",2) >= 0 && TrFuncs.StrNCmp(pMok, "06", 2) <= 0) || (pMok == "07" && (TrFuncs.StrNCmp(Ver, "071", 3) >= 0 )) ) 
                {
                    result = true;
                    return result;
                }
            }
            // The else-if chain starts at hang 02. A hang 01 pair that failed above continues here
            // and matches nothing.
            if (pHang == "02") {
                if (TrFuncs.StrNCmp(pMok, "01", 2) >= 0 && TrFuncs.StrNCmp(pMok, "08", 2) <= 0) 
                {
                    result = true;
                }
            } else if (pHang == "03") {
                if (pMok == "01" || pMok == "02" || pMok == "03") {
                    result = true;
                    return result;
                }
            } else if (pHang == "04") {
                if (TrFuncs.StrNCmp(pMok, "01",2) >= 0 && TrFuncs.StrNCmp(pMok, "06",2) <= 0) {
                    result = true;
                }
            } else if (pHang == "05") {
                // && binds tighter than ||, so mok 01 passes for any Ver, and only mok 02 depends
                // on it.
                if (pMok == "01" || pMok == "02" && (TrFuncs.StrNCmp(Ver, "071", 3) >= 0 )) {
                    result = true;
                    return result;
                }
            }
            if (pHang == "06") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "07") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "08") {
                if (pMok == "01" || pMok == "02" || (pMok == "03" && (TrFuncs.StrNCmp(Ver, "071", 3) >= 0))) {
                    result = true;
                    return result;
                }
            } else if (pHang == "09") {
                // Hang 09 allows mok 01 and 03 but not 02.
                if (pMok == "01" || pMok == "03") {
                    result = true;
                    return result;
                }
            } else if (pHang == "10") {
                if (pMok == "01" || pMok == "02" || (pMok == "03" && (TrFuncs.StrNCmp(Ver, "071", 3) >= 0))) {
                    result = true;
                    return result;
                }
            } else if (pHang.Trim() == "S") {
                if (pMok == "01" || pMok == "02" || pMok == "03") {
                    result = true;
                    return result;
                }
            }

            // A third, independent chain. Hangs 51 to 59 and 99 accept mok 01 only, except 54,
            // which also accepts 02.
            if (pHang.Trim() == "L") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "51") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "52") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "53") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "54") {
                if (pMok == "01" || pMok == "02") {
                    result = true;
                    return result;
                }
            } else if (pHang == "55") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "56") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "57") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "58") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "59") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "99") {
                if (pMok == "01") {
                    result = true;
                }
            }
            return result;

        }

        private bool CheckHangMokSanjae_Han_New(string pHang, string pMok)
        {
            // A variant without a version gate. Hangs 01 and 05 accept mok 01 to 04, hang 04
            // accepts 01 to 05, hang 02 accepts 01 to 07, and hang 03 accepts 01 and 02. Hangs 06,
            // 51, 52, 57, 58, 60 and 99 accept only 01. One if/else chain evaluates at most one
            // branch, and any other hang returns false.
            bool result = false;
            if (pHang == "01") {
                if (TrFuncs.StrNCmp(pMok, "01", 2) >= 0 && TrFuncs.StrNCmp(pMok, "04", 2) <= 0) {
                    result = true;
                }
            } else if (pHang == "02") {
                if (TrFuncs.StrNCmp(pMok, "01", 2) >= 0 && TrFuncs.StrNCmp(pMok, "07", 2) <= 0) {
                    result = true;
                }
            } else if (pHang == "03") {
                if (pMok == "01" || pMok == "02") {
                    result = true;
                    return result;
                }
            } else if (pHang == "04") {
                if (TrFuncs.StrNCmp(pMok, "01", 2) >= 0 && TrFuncs.StrNCmp(pMok, "05", 2) <= 0) {
                    result = true;
                }
            } else if (pHang == "05") {
                if (TrFuncs.StrNCmp(pMok, "01", 2) >= 0 && TrFuncs.StrNCmp(pMok, "04", 2) <= 0) {
                    result = true;
                }
            } else if (pHang == "06") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "51") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "52") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "57") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "58") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "60") {
                if (pMok == "01") {
                    result = true;
                }
            } else if (pHang == "99") {
                if (pMok == "01") {
                    result = true;
                }
            }

            return result;

        }

        private bool Find_YoyangHosp_ChiMae_Yak_Find(string sEffectCode, string sCode)
        {
            // Two independent tests on different inputs: the four-character prefix of sEffectCode,
            // or an exact match of sCode against six listed codes.
            string sTmp = string.Empty;

            sTmp = TrFuncs.MidX(sEffectCode, 1, 4);
            // && binds tighter than ||, so prefix 2264 counts unless the full effect code is
            // 226401ATB, while 1486, 3852, 2245 and 1900 count with any suffix. For example,
            // 226402ATB is true, and 226401ATB is true only when sCode is listed.
            if (sTmp == "1486" || sTmp == "3852" || sTmp == "2245" 
                || sTmp == "1900" || sTmp == "2264" && (sEffectCode != "226401ATB")
                || sCode == "E02170631" || sCode == "E02170641" || sCode == "E02170621"
                || sCode == "646900210" || sCode == "646900220" || sCode == "646900200"
               ) { return true; } else { return false; }
        }

        private bool cha_kiho(string strkiho)
        {
            // Exact match of strkiho against 25 fixed eight-character values. There is no
            // trimming, prefix or range logic, so padding or any other length returns false.
            if (strkiho == "11100010" || strkiho == "11100028" || strkiho == "11100079" || strkiho == "11100117"
                || strkiho == "11100168" || strkiho == "11100184" || strkiho == "11100206" || strkiho == "11100338"
                || strkiho == "11100401" || strkiho == "11100800" || strkiho == "11100915" || strkiho == "11100958"
                || strkiho == "21100021" || strkiho == "21100039" || strkiho == "21100063" || strkiho == "31100309"
                || strkiho == "31100473" || strkiho == "31100554" || strkiho == "32100035" || strkiho == "33100128"
                || strkiho == "34100016" || strkiho == "35100010" || strkiho == "36100013" || strkiho == "37100017"
                || strkiho == "38100215") {
                    return true;
            } else {
                return false;
            }
        }

        private bool NanChiSung_SangByung_Find(string sSang,string sJinStart)
        {
            // Returns true when sSang falls in any of the grouped lists. Every branch sets the
            // same true, and an unmatched code falls through to false. Three test styles are
            // mixed: three-character prefixes through sSangTmp, exact trimmed codes, and inclusive
            // four-character ranges through StrNCmp.
            bool bResult = false;
            string sSangTmp = string.Empty;
            string sSangTmp2 = string.Empty;

            // sSangTmp is the three-character slice and sSangTmp2 the four-character slice, both
            // taken by MidX from position 1.
            sSangTmp = TrFuncs.MidX(sSang, 1, 3);
            sSangTmp2 = TrFuncs.MidX(sSang, 1, 4);
            // 1 - 혈액관련

            if (sSangTmp == "A81" || sSangTmp == "B45" || sSang.Trim() == "D352" ||
                sSang.Trim() == "D550" ||  sSang.Trim() == "D552" || sSang.Trim() == "D595" ||
                sSangTmp == "D60"     || sSangTmp == "D61"     || sSangTmp == "D66" ||
                sSangTmp == "D67"     || sSang.Trim() == "D68" || (TrFuncs.StrNCmp(sSang,"D680",4) >= 0
                && TrFuncs.StrNCmp(sSang,"D684",4) <= 0) || sSang.Trim() == "D691" || sSang.Trim() == "D693" ||
                sSang.Trim() == "D696" || sSangTmp == "D70" ||  sSangTmp == "D71"    || sSangTmp == "D76" ||
                (TrFuncs.StrNCmp(sSangTmp,"D80",3) >= 0 && TrFuncs.StrNCmp(sSangTmp,"D84",3) <= 0) ||
                sSangTmp == "D86") {
                    // D612 matches through the prefix D61, D683 lies inside the D680 to D684
                    // range, and D815 matches the D80 to D84 range applied to the prefix. D685
                    // matches nothing in this group, because only the bare D68 is accepted
                    // exactly.
                    bResult = true;
            // 2 - 내분비, 영양 및 대사질환

            } else if (sSang.Trim() == "E220" || sSang.Trim() == "E230" ||
                sSang.Trim() == "E240" || sSang.Trim() == "E241" || sSang.Trim() == "E243" ||
                sSangTmp == "E25" || (TrFuncs.StrNCmp(sSang.Trim(),"E271",4) >= 0 
                && TrFuncs.StrNCmp(sSang.Trim(),"E272",4) <= 0) || sSang.Trim() == "E274" 
                || sSang.Trim() == "E348" || sSang.Trim() == "E550" || sSangTmp == "E70"
                || sSangTmp == "E71" || sSang.Trim() == "E713" || sSangTmp == "E72"
                || sSangTmp == "E73" || sSangTmp == "E74" || sSang.Trim() == "E752"
                || sSangTmp == "E76" || sSangTmp == "E77" || sSang.Trim() == "E802"
                || sSang.Trim() == "E830" || sSang.Trim() == "E833" || sSangTmp == "E84"
                || sSangTmp == "E85") {
                    // The E271 to E272 range is applied to the trimmed code, while the D and G
                    // ranges compare sSang as given.
                    bResult = true;
            // 3 - 정신및 행동장애
            } else if (sSang.Trim() == "F842") {
                    bResult = true;
            // 4 - 신경계질환

            } else if (sSangTmp == "G10" || sSangTmp == "G11" || sSangTmp == "G12" 
                || sSangTmp == "G13" || sSangTmp == "G20" || sSang.Trim() == "G231"
                || sSang.Trim() == "G318" || sSangTmp == "G35" || sSangTmp == "G41"
                || sSang.Trim() == "G512" || sSang.Trim() == "G564" || sSang.Trim() == "G600" 
                || sSangTmp == "G61" || sSang.Trim() == "G630" || (TrFuncs.StrNCmp(sSang,"G700",4) >= 0 
                && TrFuncs.StrNCmp(sSang,"G702",4) <= 0) || (TrFuncs.StrNCmp(sSang,"G710",4) >= 0 
                && TrFuncs.StrNCmp(sSang,"G713",4) <= 0) || sSang.Trim() == "G908"
                || sSang.Trim() == "G950") {
                    // The G70 and G71 ranges are inclusive over four characters, so G701 matches
                    // while G703 and G714 do not.
                    bResult = true;
            // 5 - 눈및 눈부속기의 질환
            } else if (sSang.Trim() == "H353" || sSang.Trim() == "H355") {
                    bResult = true;
            // 6 - 순환계질환
            } else if (sSang.Trim() == "I270" || (TrFuncs.StrNCmp(sSang,"I420",4) >= 0 
                && TrFuncs.StrNCmp(sSang,"I424",4) <= 0) || sSang.Trim() == "I675"
                || sSang.Trim() == "I731" || sSang.Trim() == "I820") {
                    bResult = true;
            // 10 - 소화기계질환
            } else if (sSangTmp == "K50" || sSangTmp == "K51" 
                || sSang.Trim() == "K743" || sSang.Trim() == "K754") {
                    bResult = true;
            // 12 - 피부 및 피부 밑 조직질환
            } else if (sSang.Trim() == "L100" || sSang.Trim() == "L102" 
                || sSang.Trim() == "L120" || sSang.Trim() == "L121" || sSang.Trim() == "L123") {
                    bResult = true;
            // 13 - 근골격계 및 결합조직질환
            } else if (TrFuncs.StrNCmp(sSangTmp2,"M080",4) >= 0 && TrFuncs.StrNCmp(sSangTmp2,"M083",4) <= 0
                    || (TrFuncs.StrNCmp(sSang,"M300",4) >= 0 && TrFuncs.StrNCmp(sSang,"M302",4) <= 0) 
                    || (TrFuncs.StrNCmp(sSang,"M310",4) >= 0 && TrFuncs.StrNCmp(sSang,"M314",4) <= 0) 
                    || (TrFuncs.StrNCmp(sSang,"M350",4) >= 0 && TrFuncs.StrNCmp(sSang,"M357",4) <= 0) || sSangTmp == "M32"
                    || sSangTmp == "M33"   || sSangTmp == "M34"    || sSang.Trim() == "M352"
                    || sSangTmp == "M45"   || sSangTmp == "M88"    || sSangTmp2 == "M890"
                    || sSangTmp2 == "M941") {
                    // This group's first range tests sSangTmp2, the four-character slice, so M082
                    // matches. M32, M33, M34, M45 and M88 match as three-character prefixes.
                    bResult = true;
            // 14 - 비뇨생식기계 질환
            } else if (sSangTmp == "N18" || sSang.Trim() == "N251") {
                    // N18 accepts any code with that prefix; N251 must match exactly after
                    // trimming.
                    bResult = true;
            } else if (sSang.Trim() == "P220") {
                    bResult = true;

            // 17 - 선천성 기형, 변형 및 염색체 이상
            } else if (sSang.Trim() == "Q043" || sSangTmp == "Q05" || sSang.Trim() == "Q062" 
                || sSang.Trim() == "Q070" || sSang.Trim() == "Q200" || sSang.Trim() == "Q201" 
                || sSang.Trim() == "Q202" || sSang.Trim() == "Q220" || sSang.Trim() == "Q226"
                || sSangTmp == "Q23"  || sSang.Trim() == "Q245" || sSang.Trim() == "Q255" || 
                (TrFuncs.StrNCmp(sSang,"Q260",4) >= 0 && TrFuncs.StrNCmp(sSang,"Q266",4) <= 0)
                || sSang.Trim() == "Q442" || sSang.Trim() == "Q751" || sSang.Trim() == "Q754"
                || sSang.Trim() == "Q774" || sSang.Trim() == "Q775" || sSang.Trim() == "Q777"
                || sSang.Trim() == "Q780" || sSang.Trim() == "Q781" || sSang.Trim() == "Q785"
                || sSangTmp == "Q79"  || sSang.Trim() == "Q811" || sSang.Trim() == "Q812"
                || sSang.Trim() == "Q850" || sSang.Trim() == "Q851" || sSang.Trim() == "Q858"
                || sSang.Trim() == "Q860" || sSang.Trim() == "Q870" || sSang.Trim() == "Q871"
                || sSang.Trim() == "Q874" || sSangTmp == "Q90" || sSangTmp == "Q91"
                || sSang.Trim() == "Q934" || sSang.Trim() == "Q935" || sSangTmp == "Q96"
                || sSang.Trim() == "Q980" || sSang.Trim() == "Q981" || sSang.Trim() == "Q982"
                || sSang.Trim() == "Q984") {
                    // The Q26 range is inclusive, so Q265 matches and Q267 does not.
                    bResult = true;
            // 26 - 코로나19
            } else if(sSang.Trim() == "U880" || sSang.Trim() == "U881") {
                // This is the last group; any code no branch above matched returns false at the
                // end.
                bResult = true;
            }
            return bResult;
        }
    }       
}
