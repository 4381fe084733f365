/*
 * Holds two kinds of claim-line checks for the layout checker. DRG_SANG_Check decides from fixed
 * code lists and ranges whether a diagnosis code counts for a given DRG number, and can flag the
 * pair through bNoCheck. The three tr_auto_check_* methods test one detail line (cZJin) against
 * master data through lookup delegates and helper methods, reading the shared flags IsHanbang,
 * IsSanjae and bJabo and the cached st_BYaka list. Each returns -1 when one of its lookups returns
 * -1 and 1 otherwise; a failing line raises ip_ln_no_pr_adjst_no, and the first two methods also
 * write an error with WriteError under FORM_ADJUST and report through cp_skip_yn. Dates are
 * eight-digit strings such as 20010101, compared as text.
 */
using System;
using System.Data;
using Torvero.BizSamLoad;
using BizLoadBase;
using BizMasterObject;
using TankSecurity;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// Returns true when strSang falls in the list for strDRGNo's group; a DRG number outside
        /// every branch, or a code matching nothing, gives false. Matching uses leading pieces of
        /// strSang of five, four, three and two characters, so one list can mix exact codes and
        /// whole families: "H1" in the C05 list accepts any code starting H1. Paired StrNCmp tests
        /// bound a piece between two codes inclusively. bNoCheck is only ever set to true, in the
        /// N04 branch; otherwise it keeps the caller's value.
        /// </summary>
        bool DRG_SANG_Check(string strDRGNo, string strSang, ref bool bNoCheck)
        {
            // MidX is called from position 1 with lengths 5 down to 2; each piece is compared only
            // against codes of its own length.
            string strSang5 = TrFuncs.MidX(strSang, 1, 5);
            string strSang4 = TrFuncs.MidX(strSang, 1, 4);
            string strSang3 = TrFuncs.MidX(strSang, 1, 3);
            string strSang2 = TrFuncs.MidX(strSang, 1, 2);

            // A StrNCmp result of 0 over three characters accepts every DRG number beginning with
            // C05; the D111, G08x, G10x and O01x branches compare whole numbers, while G09 and N04
            // use this prefix form.
            if (TrFuncs.StrNCmp(strDRGNo, "C05", 3) == 0)
            {
                // Ranges mix piece lengths: the H group needs strSang2 at least H0 and strSang4 at
                // most H026, so H011 passes ("H0" >= "H0", "H011" <= "H026") while H031 fails.
                // E503 passes through the E500..E507 range.
                if (strSang4 == "A185" || strSang4 == "A503" || strSang4 == "A543" || strSang4 == "A740" ||
                    strSang4 == "B005" || strSang4 == "B023" || strSang4 == "B580" || strSang4 == "B691" ||
                    strSang4 == "B940" || strSang4 == "C431" || strSang4 == "C441" || strSang4 == "D031" ||
                    strSang4 == "D041" || strSang4 == "D092" || strSang4 == "D221" || strSang4 == "D231" ||
                    strSang4 == "E103" || strSang4 == "E113" || strSang4 == "E123" || strSang4 == "E133" ||
                    strSang4 == "E143" || strSang4 == "G245" || strSang4 == "T495" || strSang4 == "T852" ||
                    strSang4 == "G453" || strSang4 == "S001" || strSang4 == "S002" || strSang4 == "S011" ||
                    strSang4 == "S023" || strSang4 == "T853" || strSang4 == "Z525" || strSang3 == "A71" ||
                    strSang3 == "B30" || strSang3 == "C69" || strSang3 == "D31" || strSang3 == "S05" ||
                    strSang3 == "T15" || strSang3 == "T26" || strSang2 == "H1" || strSang2 == "H2" ||
                    strSang2 == "H3" || strSang2 == "H4" || strSang2 == "H5" || strSang5 == "B0180" ||
                    strSang5 == "S0284" ||
                    ((TrFuncs.StrNCmp(strSang4, "E500", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "E507", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang2, "H0", 2) >= 0) && (TrFuncs.StrNCmp(strSang4, "H026", 4) <= 0) &&
                     (strSang5 != "H0452")) ||
                    ((TrFuncs.StrNCmp(strSang3, "Q10", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Q15", 3) <= 0)))
                {
                    return true;
                }
            }
            else if (strDRGNo == "D111")
            {
                // Some families carry exclusions: any code starting J0 matches except J041, and
                // the Q16..Q18 range leaves out Q183 and Q189, so Q170 matches but Q183 does not.
                if (strSang4 == "A186" || strSang4 == "A545" || strSang4 == "A564" || strSang4 == "A665" ||
                    strSang4 == "A690" || strSang4 == "A691" || strSang4 == "B002" || strSang4 == "B053" ||
                    strSang4 == "B085" || strSang4 == "B370" || strSang4 == "C390" || strSang4 == "C462" ||
                    strSang4 == "C754" || strSang4 == "C755" || strSang4 == "C760" || strSang4 == "D000" ||
                    strSang4 == "D020" || strSang4 == "D140" || strSang4 == "D141" || strSang4 == "D165" ||
                    strSang4 == "D355" || strSang4 == "D356" || strSang4 == "D370" || strSang4 == "D380" ||
                    strSang4 == "J101" || strSang4 == "J111" || strSang4 == "M950" || strSang4 == "M951" ||
                    strSang4 == "Q351" || strSang4 == "Q355" || strSang4 == "Q357" || strSang4 == "R682" ||
                    strSang4 == "Q359" || strSang4 == "R040" || strSang4 == "R041" || strSang4 == "R065" ||
                    strSang4 == "R067" || strSang4 == "R070" || strSang4 == "R196" || strSang4 == "S015" ||
                    strSang4 == "S022" || strSang4 == "S024" || strSang4 == "S030" || strSang4 == "S034" ||
                    strSang4 == "S046" || strSang4 == "S081" || strSang4 == "S092" || strSang4 == "S110" ||
                    strSang4 == "S112" || strSang4 == "S128" || strSang4 == "T180" || strSang4 == "T280" ||
                    strSang4 == "T285" || strSang4 == "T700" || strSang4 == "T701" || strSang4 == "T753" ||
                    strSang4 == "Z900" || strSang5 == "B3782" || strSang5 == "B3783" || strSang5 == "D1804" ||
                    strSang5 == "E1062" || strSang5 == "E1162" || strSang5 == "E1262" || strSang5 == "E1362" ||
                    strSang5 == "E1462" || strSang3 == "R42" || strSang3 == "R49" || strSang2 == "C0" ||
                    strSang2 == "H6" || strSang2 == "H7" || strSang2 == "H8" || strSang2 == "H9" ||
                    strSang2 == "J3" || strSang2 == "K0" || strSang2 == "K1" ||
                    ((strSang2 == "J0") && (strSang4 != "J041")) ||
                    ((TrFuncs.StrNCmp(strSang4, "A360", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "A362", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "S012", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "S013", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "C10", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "C14", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "C30", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "C32", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "D10", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "D11", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "Q16", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Q18", 3) <= 0) &&
                     (strSang4 != "Q183") && (strSang4 != "Q189")) ||
                    ((TrFuncs.StrNCmp(strSang3, "Q30", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Q32", 3) <= 0) &&
                     (strSang4 != "Q314")) ||
                    ((TrFuncs.StrNCmp(strSang3, "Q36", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Q38", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "T16", 3) >= 0) && (TrFuncs.StrNCmp(strSang4, "T173", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang5, "S0252", 5) >= 0) && (TrFuncs.StrNCmp(strSang5, "S0259", 5) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang5, "S0262", 5) >= 0) && (TrFuncs.StrNCmp(strSang5, "S0269", 5) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang5, "S0282", 5) >= 0) && (TrFuncs.StrNCmp(strSang5, "S0283", 5) <= 0)))
                {
                    return true;
                }
            }
            else if ((strDRGNo == "G081") || (strDRGNo == "G083"))
            {
                // For G081 and G083 only these three codes count; the same three are the ones
                // refused below for G082 and G084.
                if (strSang4 == "C181" || strSang4 == "K352" || strSang4 == "K353")
                {
                    return true;
                }
            }
            else if ((strDRGNo == "G082") || (strDRGNo == "G084") || TrFuncs.StrNCmp(strDRGNo, "G09", 3) == 0 ||
                     (strDRGNo == "G102") || (strDRGNo == "G104") || (strDRGNo == "G105") || (strDRGNo == "G106"))
            {
                // Besides exact codes, whole families are taken (K2, K4, K6, and K5 except K511),
                // and mixed-length ranges such as A03 up to A064 cover A03x, A04x, A05x and A060
                // to A064.
                if (strSang4 == "A020" || strSang4 == "A183" || strSang4 == "A213" || strSang4 == "A222" ||
                    strSang4 == "A421" || strSang4 == "A511" || strSang4 == "A546" || strSang4 == "A563" ||
                    strSang4 == "C451" || strSang4 == "C762" || strSang4 == "D191" || strSang4 == "D139" ||
                    strSang4 == "D175" || strSang4 == "D483" || strSang4 == "D484" || strSang4 == "E164" ||
                    strSang4 == "E741" || strSang4 == "E743" || strSang4 == "E841" || strSang4 == "I774" ||
                    strSang4 == "I880" || strSang4 == "I982" || strSang4 == "I983" || strSang4 == "K352" ||
                    strSang4 == "K353" || strSang4 == "K358" || strSang4 == "N805" || strSang4 == "N822" ||
                    strSang4 == "N823" || strSang4 == "N824" || strSang4 == "Q458" || strSang4 == "Q459" ||
                    strSang4 == "Q893" || strSang4 == "R933" || strSang4 == "R935" || strSang4 == "S396" ||
                    strSang4 == "T281" || strSang4 == "T282" || strSang4 == "T286" || strSang4 == "T287" ||
                    strSang4 == "T855" || strSang4 == "T915" || strSang4 == "Z465" || strSang5 == "A1882" ||
                    strSang5 == "B3780" || strSang5 == "B3781" || strSang5 == "D1803" || strSang2 == "K2" ||
                    strSang2 == "K4" || strSang2 == "K6" || strSang3 == "A00" || strSang3 == "B68" ||
                    strSang3 == "D12" || strSang3 == "D20" || strSang3 == "E73" || strSang3 == "I84" ||
                    strSang3 == "I85" || strSang3 == "Q39" ||
                    ((TrFuncs.StrNCmp(strSang4, "C481", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "C488", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "D001", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "D002", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "D130", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "D133", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "Q792", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "Q795", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "S363", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "S366", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "T181", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "T189", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "Z431", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "Z434", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "Z903", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "Z904", 4) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "C784", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "C788", 4) <= 0) &&
                     (strSang4 != "C787")) ||
                    ((TrFuncs.StrNCmp(strSang4, "D371", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "D379", 4) <= 0) &&
                     (strSang4 != "D376")) ||
                    ((TrFuncs.StrNCmp(strSang3, "A03", 3) >= 0) && (TrFuncs.StrNCmp(strSang4, "A064", 4) <= 0)) ||
                    ((strSang3 == "C26") && (strSang4 != "C261")) ||
                    ((strSang3 == "D01") && (strSang4 != "D015")) ||
                    ((strSang3 == "R19") && (strSang4 != "R196")) ||
                    ((strSang2 == "K5") && (strSang4 != "K511")) ||
                    ((strSang2 == "K9") && (strSang4 != "K915")) ||
                    ((TrFuncs.StrNCmp(strSang3, "A07", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "A09", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "B70", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "B71", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "B76", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "B82", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "B80", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "B79", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "C15", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "C19", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "C20", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "C21", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "K30", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "K31", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "K36", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "K38", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "Q40", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Q43", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "R10", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "R15", 4) <= 0)))
                {
                    // The list above is shared by the whole group; G082 and G084 alone then drop
                    // C181, K352 and K353.
                    if ((strDRGNo == "G082") || (strDRGNo == "G084"))
                    {
                        // Example: for G084, K358 matches the list and is not one of the three, so
                        // the result is true; K352 also matches the list but gets false here,
                        // while for G091 the same K352 returns true at the end of the block.
                        if (strSang4 != "C181" && strSang4 != "K352" && strSang4 != "K353")
                        {
                            return true;
                        }

                        // Returning false here ends the method, so no later branch can accept
                        // these three codes for G082 or G084.
                        return false;
                    }

                    // Every other DRG number in this group accepts each listed code, C181 and K352
                    // included.
                    return true;
                }
            }
            else if (TrFuncs.StrNCmp(strDRGNo, "N04", 3) == 0)
            {
                // Any DRG number starting N04 checks this list first; a match returns true at
                // once, so the second test below runs only for codes that miss it.
                if (strSang4 == "A510" || strSang4 == "A560" || strSang4 == "A561" || strSang4 == "A562" ||
                    strSang4 == "A568" || strSang4 == "A601" || strSang4 == "A609" || strSang4 == "A638" ||
                    strSang4 == "B373" || strSang4 == "E894" || strSang4 == "F525" || strSang4 == "I862" ||
                    strSang4 == "I863" || strSang4 == "L292" || strSang4 == "L293" || strSang4 == "R102" ||
                    strSang4 == "S302" || strSang4 == "S314" || strSang4 == "S315" || strSang4 == "S380" ||
                    strSang4 == "S382" || strSang4 == "T192" || strSang4 == "T193" || strSang4 == "T833" ||
                    strSang4 == "Z310" || strSang4 == "Z437" || strSang4 == "Z641" || strSang4 == "Z907" ||
                    strSang3 == "A55" || strSang3 == "A64" || strSang3 == "E28" || strSang3 == "O01" ||
                    strSang3 == "Q56" || strSang2 == "N7" ||
                    ((strSang2 == "N8") && (strSang4 != "N822") && (strSang4 != "N823") && (strSang4 != "N824")) ||
                    (strSang5 == "A5900" || strSang5 == "A5902" || strSang5 == "A5908" || strSang5 == "B3748" ||
                     ((TrFuncs.StrNCmp(strSang5, "A1815", 5) >= 0) && (TrFuncs.StrNCmp(strSang5, "A1817", 5) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang5, "A6002", 5) >= 0) && (TrFuncs.StrNCmp(strSang5, "A6008", 5) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang4, "A540", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "A542", 4) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang4, "N992", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "N994", 4) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang4, "S374", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "S379", 4) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang4, "Z301", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "Z305", 4) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang3, "D25", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "D28", 3) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang3, "N90", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "N97", 3) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang3, "Q50", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Q52", 3) <= 0)) ||
                     ((TrFuncs.StrNCmp(strSang3, "Q96", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Q99", 3) <= 0))))
                {
                    return true;
                }

                // Codes in this second set do not make the method return true; they only raise
                // bNoCheck, and false is still returned at the end. Example: with DRG N041 and
                // code C561, the first list misses, strSang3 "C56" hits here, bNoCheck becomes
                // true and the result is false.
                if (strSang3 == "C56" || ((TrFuncs.StrNCmp(strSang4, "C570", 4) >= 0) &&
                                          (TrFuncs.StrNCmp(strSang4, "C574", 4) <= 0)) || strSang4 == "C796" ||
                    strSang4 == "D391" || ((TrFuncs.StrNCmp(strSang3, "C51", 3) >= 0) &&
                                           (TrFuncs.StrNCmp(strSang3, "C55", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang4, "C577", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "C579", 4) <= 0)) ||
                    strSang3 == "C58" || strSang4 == "C763" || strSang5 == "C7981" || strSang3 == "D06" ||
                    ((TrFuncs.StrNCmp(strSang4, "D070", 4) >= 0) && (TrFuncs.StrNCmp(strSang4, "D073", 4) <= 0)) ||
                    strSang4 == "D390" || ((TrFuncs.StrNCmp(strSang4, "D392", 4) >= 0) &&
                                           (TrFuncs.StrNCmp(strSang4, "D399", 4) <= 0)))
                {
                    bNoCheck = true;
                }
            }
            else if ((strDRGNo == "O016") || (strDRGNo == "O017"))
            {
                // For O016 and O017 the families O1 to O4 and O6 to O8 count through two-character
                // pieces, O9 counts except O987, and O00 and O02 to O08 are taken by
                // three-character tests.
                if (strSang3 == "A34" || strSang3 == "F53" || strSang3 == "O00" || strSang3 == "Z39" ||
                    strSang4 == "Z640" || strSang2 == "O1" || strSang2 == "O2" || strSang2 == "O3" ||
                    strSang2 == "O4" || strSang2 == "O6" || strSang2 == "O7" || strSang2 == "O8" ||
                    ((strSang2 == "O9") && (strSang4 != "O987")) ||
                    ((TrFuncs.StrNCmp(strSang3, "O02", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "O08", 3) <= 0)) ||
                    ((TrFuncs.StrNCmp(strSang3, "Z32", 3) >= 0) && (TrFuncs.StrNCmp(strSang3, "Z36", 3) <= 0)))
                {
                    return true;
                }
            }

            // Reached for unknown DRG numbers, unmatched codes, and N04 codes that only set
            // bNoCheck.
            return false;
        }

        /// <summary>
        /// Checks that the line's code exists in the master data for its class (first character of
        /// cGubun) on cd_adpt_dt, fills cZJin.vcCodeName and, for drugs, more fields from st_BYaka.
        /// A line whose lumpsum flag ends as 'N' is counted, usually gets a JR0071 error, and is
        /// marked to skip. Returns -1 only when a lookup returns -1; every other path, including an
        /// empty code, returns 1.
        /// </summary>
        int tr_auto_check_master_not_exist(clsLoadBase clsPBT, ref int ip_ln_no_pr_adjst_no, ref clsZJin cZJin,
                                           clsZMyung cZMyung, clsZChung cZChung, string cd_adpt_dt, ref char cp_skip_yn)
        {
            // cBunryu is a local copy, so remapping it to 'X' below changes which case runs
            // without touching cZJin.cGubun.
            char cBunryu = cZJin.cGubun[0];

            // cp_skip_yn is set before any early return, so even the empty-code and failure exits
            // leave it 'Y' for class P and 'N' otherwise.
            if (cBunryu == 'P')
            {
                cp_skip_yn = 'Y'; //al取 저장하기 전 보험자부담금 만들때 필요
            }
            else
            {
                cp_skip_yn = 'N';
            }

            // Under IsHanbang the allowed classes depend on the date: before 20010101 classes 1,
            // 2, 3, 7 and P stay, from that date 8 replaces 7. Anything else becomes 'X' and falls
            // to the default case, as class 7 also does since it has no case of its own. Example:
            // class '4' on 20050301 becomes 'X', giving 'N' and an error.
            if (IsHanbang)
            {
                if (String.Compare(cd_adpt_dt.ToString(), "20010101") < 0)
                {
                    if (cBunryu != '1' && cBunryu != '2' && cBunryu != '3' && cBunryu != '7' && cBunryu != 'P')
                    {
                        cBunryu = 'X';
                    }
                }
                else
                {
                    if (cBunryu != '1' && cBunryu != '2' && cBunryu != '3' && cBunryu != '8' && cBunryu != 'P')
                    {
                        cBunryu = 'X';
                    }
                }
            }

            // sLumpsum_yn starts as 'Y'; the lookups receive it by ref and the rules in the switch
            // may set it to 'N', which decides the block after the switch. res_fp_code_name starts
            // empty, so paths that look nothing up store an empty name.
            char sLumpsum_yn = 'Y';
            string res_fp_code_name = "";
            string out_rate_cls = "";
            string out_rate_cls1 = " ";

            // An empty code has nothing to look up, so the line passes with 1 and no count.
            if (cZJin.cCode.Trim() == "")
            {
                return 1;
            }

            switch (cBunryu)
            {
                case '1':
                    // The standard fee lookup sets sLumpsum_yn and the code name by ref; -1 from
                    // the delegate is passed straight up.
                    if (gifp_check_std_fee.Invoke(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt.ToString(), ref sLumpsum_yn,
                                                  ref res_fp_code_name) == -1)
                    {
                        return -1;
                    }

                    // For ordinary claims (not IsHanbang, IsSanjae or bJabo) a code starting with
                    // a digit is also marked not found when cGongsang is not 1, 4, 7, 8 or 9 and
                    // cBohoJonggu is not 9, whatever the lookup returned. Example: cGongsang "2"
                    // and cBohoJonggu "1" give 'N'.
                    if (!IsHanbang && !IsSanjae && !bJabo) //2016.04.26 - 본인부담율이표준수가에 없을 경우 정액완료처리
                    {
                        if (cZJin.cCode.ToString()[0] >= '0' && cZJin.cCode.ToString()[0] <= '9')
                        {
                            if (cZMyung.cGongsang.Trim() != "1" && cZMyung.cGongsang.Trim() != "4" &&
                                cZMyung.cGongsang.Trim() != "7" && cZMyung.cGongsang.Trim() != "8" &&
                                cZMyung.cGongsang.Trim() != "9" && cZMyung.cBohoJonggu != "9")
                            {
                                sLumpsum_yn = 'N';
                            }
                        }
                    }

                    cZJin.vcCodeName = res_fp_code_name;
                    break;

                // Class 2 is accepted without a lookup and leaves vcCodeName as it was.
                case '2':
                    break;

                case '3':
                    // The drug lookup works like the fee lookup but also returns two rate classes
                    // by ref.
                    if (gifp_check_medc.Invoke(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt.ToString(), ref sLumpsum_yn,
                                               ref res_fp_code_name,
                                               ref out_rate_cls, ref out_rate_cls1) == -1)
                    {
                        return -1;
                    }

                    // After the lookup, st_BYaka is scanned for entries with the same trimmed code
                    // whose apply start and end (first eight characters) enclose cd_adpt_dt. The
                    // loop does not stop at a hit, so when several entries match, the last one's
                    // values are the ones kept in cZJin.
                    if (st_BYaka.Count > 0)
                    {
                        for (int i = 0; i < st_BYaka.Count; i++)
                        {
                            // Example: start 20200101, end 20201231 and cd_adpt_dt 20200615 match,
                            // since start <= date and end >= date; an entry ending 20200614 does
                            // not.
                            if (st_BYaka[i].cCode.Trim() == cZJin.cCode.Trim() &&
                                (TrFuncs.StrNCmp(st_BYaka[i].cdApplyStart, cd_adpt_dt, 8) <= 0) &&
                                (TrFuncs.StrNCmp(st_BYaka[i].cdApplyEnd, cd_adpt_dt, 8) >= 0))
                            {
                                cZJin.cEffectCode = st_BYaka[i].cEffectCode.Trim();
                                cZJin.cEffectBunru = st_BYaka[i].cEffectBunru.Trim();
                                cZJin.cATCCode = st_BYaka[i].cGeCode;
                                cZJin.vcDanwi = st_BYaka[i].vcDanwi;
                                cZJin.vcKukek = st_BYaka[i].vcKukek;
                                cZJin.cTuyeRoute = st_BYaka[i].cTuyeRoute;
                            }
                        }
                    }

                    cZJin.vcCodeName = res_fp_code_name;
                    break;

                case '4':
                    // Class 4 is split by the code's first character: D to G go through
                    // tr_auto_check_tbjbe20, H to M are accepted without lookup, and any other
                    // first character is marked not found.
                    if (cZJin.cCode.ToString()[0] >= 'D' && cZJin.cCode.ToString()[0] <= 'G')
                    {
                        if (tr_auto_check_tbjbe20(clsPBT, cZJin.cCode.Trim().ToString(), cd_adpt_dt.ToString(),
                                                  ref sLumpsum_yn, ref res_fp_code_name) == -1)
                        {
                            return -1;
                        }
                    }
                    else if (cZJin.cCode.ToString()[0] >= 'H' && cZJin.cCode.ToString()[0] <= 'M')
                    {
                        ;
                    }
                    else
                    {
                        sLumpsum_yn = 'N';
                    }

                    // The name is written on every class 4 path; on the H to M path it is still
                    // the empty starting value.
                    cZJin.vcCodeName = res_fp_code_name;
                    break;

                case '8':
                    // Class 8 goes through tr_auto_check_tbjbf30 with the same by-ref outputs as
                    // the other lookups.
                    if (tr_auto_check_tbjbf30(clsPBT, cZJin.cCode.Trim().ToString(), cd_adpt_dt.ToString(),
                                              ref sLumpsum_yn, ref res_fp_code_name) == -1)
                    {
                        return -1;
                    }

                    cZJin.vcCodeName = res_fp_code_name;
                    break;

                case 'P': //보험자부담금
                    if (cZMyung.cGongsang.Trim() != "1") //공상이 아니면 보험자부담금 없음
                    {
                        sLumpsum_yn = 'N';
                    }

                    // Class P has no master lookup; a line with cGongsang 1 keeps 'Y' with an
                    // empty name, and cp_skip_yn is already 'Y' from the start of the method.
                    cZJin.vcCodeName = "";
                    break;

                // Default covers 'X' from the IsHanbang remap, class 7 and any class without a
                // case; such lines are always counted and given an empty name.
                default:
                    sLumpsum_yn = 'N';
                    cZJin.vcCodeName = "";
                    break;
            }


            // Only a line left at 'N' is counted and marked to skip; a line that passed keeps the
            // cp_skip_yn value set at the top.
            if (sLumpsum_yn == 'N')
            {
                ip_ln_no_pr_adjst_no++;

                // Lines with cHang V or W are still counted and marked to skip but get no error
                // written.
                if (cZJin.cHang.Trim() != "V" && cZJin.cHang.Trim() != "W")
                {
                    //처치및수술은 표준코드검사 안함
                    if (cZJin.cHang.Trim() == "L" && (cZJin.cMok.Trim() == "56" || cZJin.cMok.Trim() == "92" ||
                                                      cZJin.cMok.Trim() == "93"))
                    {
                        ;
                    }
                    else
                    {
                        // The error carries the line's cIlyun, nLine and code so it can be traced
                        // to the detail line.
                        WriteError(FORM_ADJUST, "JR0071", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "표준코드 Not Found");
                        //개별부담 급여 표준코드 미등록
                    }
                }

                // Setting 'Y' overrides the earlier value, including the 'N' given to non-P
                // classes at the start.
                cp_skip_yn = 'Y';
            }

            return 1;
        }

        /// <summary>
        /// Reads the pay type (cFp_type) of the line's code for class 1, 3, 4 or 8 and decides from
        /// it, the date and the shared flags whether the code may be billed. A refused line raises
        /// ip_ln_no_pr_adjst_no, gets an error whose code and message follow cFp_type, and has
        /// cp_skip_yn set to 'Y'. Drug pay type A sets cp_skip_yn to 'A' while the line stays
        /// accepted. Returns -1 only when a lookup returns -1.
        /// </summary>
        int tr_auto_check_pay_type(clsLoadBase clsPBT, ref int ip_ln_no_pr_adjst_no, ref clsZJin cZJin,
                                   clsZMyung cZMyung, clsZChung cZChung, string cd_adpt_dt, ref char cp_skip_yn)
        {
            char sLumpsum_yn;
            string sLumpsum, cFp_type, out_rate_cls = string.Empty;
            string out_rate_cls1 = string.Empty;

            // cp_skip_yn is reset on entry, so a blank code or class returns 1 with 'N'.
            cp_skip_yn = 'N';

            // cFp_type starts as "0" and keeps it on paths with no lookup: class 4 codes starting
            // H to M, class W and unknown classes.
            cFp_type = "0";
            sLumpsum_yn = 'Y';

            if (cZJin.cCode.Trim() == "" || cZJin.cGubun.Trim() == "")
            {
                return 1;
            }

            switch (cZJin.cGubun[0])
            {
                case '1':
                    sLumpsum = cZJin.cCode;

                    if (gifp_get_pay_type_std_fee.Invoke(clsPBT, sLumpsum, cd_adpt_dt, ref cFp_type) == -1)
                    {
                        return -1;
                    }

                    // Outside IsHanbang and bJabo, types 1 and 4 are refused, and type 3 from
                    // 19991115 unless cHang is U. Example: type 3 on 19991201 with cHang "B" gives
                    // 'N' and JR0028; the same on 19991101 is accepted. Under IsHanbang or bJabo
                    // only type 1 is refused.
                    if (!IsHanbang && !bJabo)
                    {
                        if (cFp_type.Equals("1"))
                        {
                            sLumpsum_yn = 'N';
                        }

                        if (cFp_type.Equals("3") && (String.Compare(cd_adpt_dt, "19991115") >= 0) &&
                            cZJin.cHang.Trim() != "U")
                        {
                            sLumpsum_yn = 'N';
                        }

                        if (cFp_type.Equals("4"))
                        {
                            sLumpsum_yn = 'N';
                        }
                    }
                    else
                    {
                        if (cFp_type.Equals("1"))
                        {
                            sLumpsum_yn = 'N';
                        }
                    }

                    break;

                case '3':
                    if (gifp_get_pay_type_medc.Invoke(clsPBT, cZJin.cCode, cd_adpt_dt, ref cFp_type) == -1)
                    {
                        return -1;
                    }
                    // Under bJabo, types 1, 2, 3, 5, 7 and 9 are refused; the two branches set the
                    // same flag.
                    if (bJabo)
                    {
                        if (cFp_type.Equals("3") || cFp_type.Equals("9"))
                        {
                            //본인부담코드
                            sLumpsum_yn = 'N';
                        }
                        else if (cFp_type.Equals("1") || cFp_type.Equals("2") ||
                                 cFp_type.Equals("5") || cFp_type.Equals("7"))
                        {
                            sLumpsum_yn = 'N';
                        }
                    }
                    else if (!IsHanbang)
                    {
                        // Ordinary claims refuse the same six types, plus type 8 when cGongsang is
                        // not 1 and cHang is not W, or when cGongsang is 1 and out_cls is "99".
                        // Example: type 8, cGongsang "1", out_cls "10" stays accepted.
                        if (cFp_type.Equals("3") || cFp_type.Equals("9"))
                        {
                            //본인부담코드
                            sLumpsum_yn = 'N';
                        }
                        else if (cFp_type.Equals("1") || cFp_type.Equals("2") ||
                                 cFp_type.Equals("5") || cFp_type.Equals("7"))
                        {
                            sLumpsum_yn = 'N';
                        }
                        else if (cFp_type.Equals("8") && cZMyung.cGongsang.Trim() != "1" &&
                                 cZJin.cHang.Trim() != "W")
                        {
                            sLumpsum_yn = 'N';
                        }
                        else if (cFp_type.Equals("8") && cZMyung.cGongsang.Trim() == "1" &&
                                 cZJin.out_cls.CompareTo("99") == 0)
                        {
                            sLumpsum_yn = 'N';
                            //징구제외횟수
                        }

                        // Type A matches none of the refusal tests, so sLumpsum_yn stays 'Y' and
                        // the 'A' set here is what the caller receives.
                        if (cFp_type.Equals("A"))
                        {
                            cp_skip_yn = 'A';
                        }
                    }
                    else
                    {
                        // Under IsHanbang without bJabo only types 1, 3 and 9 are refused.
                        if (cFp_type.Equals("1"))
                        {
                            sLumpsum_yn = 'N';
                        }
                        else if (cFp_type.Equals("3") || cFp_type == "9")
                        {
                            //본인부담코드
                            sLumpsum_yn = 'N';
                        }
                    }

                    break;

                case '4':
                    // Only D to G codes call a lookup here; outside IsHanbang their types 1, 3 and
                    // 9 are refused. Codes starting with letters outside D to M are accepted.
                    if (cZJin.cCode[0] >= 'D' && cZJin.cCode[0] <= 'G')
                    {
                        if (tr_auto_get_pay_type_tbjbe20(clsPBT, cZJin.cCode, cd_adpt_dt, ref cFp_type) == -1)
                        {
                            return -1;
                        }

                        if (!IsHanbang)
                        {
                            if (cFp_type.Equals("1"))
                            {
                                sLumpsum_yn = 'N';
                            }
                            else if (cFp_type.Equals("3") || cFp_type.Equals("9"))
                            {
                                sLumpsum_yn = 'N';
                            }
                        }
                    }
                    else if (cZJin.cCode[0] >= 'H' && cZJin.cCode[0] <= 'M')
                    {
                        if (!IsHanbang)
                        {
                            if (cFp_type.Equals("1"))
                            {
                                sLumpsum_yn = 'N';
                            }
                        }
                    }

                    break;

                case '8':
                    if (tr_auto_get_pay_type_tbjbf30(clsPBT, cZJin.cCode, cd_adpt_dt, ref cFp_type) == -1)
                    {
                        return -1;
                    }

                    // Ordinary claims refuse class 8 types 1, 3, 8 and 9.
                    if (!IsHanbang)
                    {
                        if (cFp_type.Equals("1"))
                        {
                            sLumpsum_yn = 'N';
                        }
                        else if (cFp_type.Equals("3") || cFp_type.Equals("9"))
                        {
                            //본인부담코드
                            sLumpsum_yn = 'N';
                        }
                        else if (cFp_type.Equals("8"))
                        {
                            sLumpsum_yn = 'N';
                        }
                    }

                    // Under IsHanbang the test keeps only the listed types and refuses the rest:
                    // before 20010501 only type 6 is accepted, from that date types 5 and 6.
                    // Example: type 5 on 20010430 is refused with JR0030, on 20010501 accepted.
                    if (IsHanbang)
                    {
                        if (String.Compare(cd_adpt_dt, "20010501") < 0)
                        {
                            if (!cFp_type.Equals("6")) //급여정지가 아니면
                            {
                                sLumpsum_yn = 'N';
                            }
                        }
                        else
                        {
                            if (!cFp_type.Equals("6") && !cFp_type.Equals("5")) //급여정지가 아니면
                            {
                                sLumpsum_yn = 'N';
                            }
                        }
                    }

                    break;

                // Class W is accepted explicitly with no lookup.
                case 'W':
                    sLumpsum_yn = 'Y';
                    break;

                default:
                    break;
            }

            // The error code and message come from cFp_type alone, whatever class produced the
            // refusal: types 1, 2, 4, 6, 7 and any other value share JR0025 with differing texts,
            // 5 gives JR0030, and 3 or 9 give JR0028.
            if (sLumpsum_yn == 'N')
            {
                // The counter is raised before the bJabo exit below, so a bJabo line with type 3
                // or 9 is counted even though no error is written.
                ip_ln_no_pr_adjst_no++;

                string strEtcMsg = "";
                string strErrorCode = "";

                switch (cFp_type)
                {
                    case "1":
                        strErrorCode = "JR0025";
                        strEtcMsg = "삭제된 표준코드 기재";
                        break;

                    case "2":
                        strErrorCode = "JR0025";
                        strEtcMsg = "삭제된 표준코드 기재(공상제외)";
                        break;

                    case "3":
                    case "9":
                        {
                            //9:조영제급여본인부담금

                            if (bJabo)
                            {
                                // This exit leaves cp_skip_yn at the 'N' set on entry.
                                return 1;
                            }

                            strEtcMsg = "본인부담 표준코드 기재";
                            strErrorCode = "JR0028";
                        }

                        break;

                    case "4":
                        strErrorCode = "JR0025";
                        strEtcMsg = "미생산 표준코드 기재";
                        break;

                    case "5":
                        strErrorCode = "JR0030";
                        strEtcMsg = "급여정지된 표준코드 기재";
                        break;

                    case "6":
                        strErrorCode = "JR0025";
                        strEtcMsg = "산정불가 표준코드 기재";
                        break;

                    case "7":
                        strErrorCode = "JR0025";
                        strEtcMsg = "삭제된 표준코드 기재(비급여전환)";
                        break;

                    default:
                        strErrorCode = "JR0025";
                        strEtcMsg = "해당 표준코드에 급여 여부를 확인하세요.";
                        break;
                }

                WriteError(FORM_ADJUST, strErrorCode, cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, strEtcMsg);

                cp_skip_yn = 'Y';
            }

            return 1;
        }

        /// <summary>
        /// Checks the exception type (out_cls) of a class 3 or class 4 line on a non-IsHanbang
        /// claim whose cZChung.cIpGubun is "2". Returns -1 only when
        /// tr_auto_check_exist_excep_type_cd returns -1, otherwise 1. Its only mark on a line is a
        /// raised ip_ln_no_pr_adjst_no when out_cls is not found in dtComCD or starts with the NUL
        /// character; it writes no error and cp_skip_yn always stays 'N'.
        /// </summary>
        int tr_auto_check_excep_type_cd(clsLoadBase clsPBT, ref int ip_ln_no_pr_adjst_no, ref clsZJin cZJin,
                                        clsZChung cZChung, string cd_adpt_dt, DataTable dtComCD, ref char cp_skip_yn)
        {
            char cExcepExist = 'N';
            cp_skip_yn = 'N';

            // Lines of other classes, IsHanbang claims and other cIpGubun values return 1 without
            // any check.
            if ((cZJin.cGubun[0] == '3') || (cZJin.cGubun[0] == '4'))
            {
                if (!IsHanbang)
                {
                    if (cZChung.cIpGubun == "2")
                    {
                        //재가사용 불가능. 대상에서 destory 2012.02.10 
                        if (valid_recu_fr_dt.CompareTo("20000801") < 0)
                        {
                            //	2000.08.01일 전까지는 처방국가코드 틀린것에 대하여 체크만 하고 반영은 하지 않는다.
                            return 1;
                        }

                        //척추수술과 같이 정식산정되는 항목과 보험자 부담분이 다르므로 체크하지 않음
                        if (cZJin.out_cls.Trim().CompareTo("99") == 0)
                        {
                            return 1;
                        }

                        string sWhere;
                        DataRow[] dr;
                        // From 20011115, class 3 lines first go through
                        // tr_auto_check_exist_excep_type_cd with the trimmed code and out_cls; a
                        // -1 there is passed up.
                        if ((cd_adpt_dt.CompareTo("20011115") >= 0) && (cZJin.cGubun[0] == '3'))
                        {
                            cExcepExist = 'N';
                            if (tr_auto_check_exist_excep_type_cd(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt,
                                                                  cZJin.out_cls.Trim(), ref cExcepExist) == -1)
                            {
                                return -1;
                            }

                            // This scans the cached st_BYaka entries for this code. Any such
                            // entry with route "B" ends the check for the line.
                            for (int i = 0; i < st_BYaka.Count; i++)
                            {
                                if (st_BYaka[i].cTuyeRoute.CompareTo("B") == 0)
                                {
                                    return 1; //상한관리
                                }
                            }
                        }

                        //약제가 아닌 수가항목은 조사대상 제외
                        if (cZJin.cGubun[0] == '4')
                        {
                            // Only D to F and H to M are excluded; class 4 codes starting with G
                            // or any other letter go on to the out_cls lookup.
                            if ((cZJin.cCode[0] >= 'D' && cZJin.cCode[0] <= 'F') ||
                                (cZJin.cCode[0] >= 'H' && cZJin.cCode[0] <= 'M'))
                            {
                                return 1;
                            }
                        }

                        // Filter for DataTable.Select on the cCode column; doubling single quotes
                        // keeps an out_cls containing a quote from breaking the expression.
                        // Example: out_cls 41 gives (cCode = '41').
                        sWhere = "(cCode = '" + cZJin.out_cls.Trim().Replace("'", "''") + "')";
                        dr = dtComCD.Select(sWhere);
                        // The counter is raised when dtComCD has no row for out_cls, or when
                        // out_cls is non-blank and begins with the NUL character.
                        if ((cZJin.out_cls.Trim().Length != 0 && cZJin.out_cls[0] == 0) || dr.Length == 0)
                        {
                            ip_ln_no_pr_adjst_no++;
                        }
                        else
                        {
                            // For found class 3 lines with out_cls 41, 43, 45, 51 or 53 the
                            // exception lookup runs (a second time when the date is from
                            // 20011115); only a -1 from it changes the result.
                            if (cZJin.cGubun[0] == '3')
                            {
                                if (cZJin.out_cls.Trim().CompareTo("41") == 0 ||
                                    cZJin.out_cls.Trim().CompareTo("43") == 0 ||
                                    cZJin.out_cls.Trim().CompareTo("45") == 0 ||
                                    cZJin.out_cls.Trim().CompareTo("51") == 0 ||
                                    cZJin.out_cls.Trim().CompareTo("53") == 0)
                                {
                                    cExcepExist = 'N';
                                    if (tr_auto_check_exist_excep_type_cd(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt,
                                                                          cZJin.out_cls.Trim(), ref cExcepExist) == -1)
                                    {
                                        return -1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return 1;
        }
    }
}
