/*
 * Classifies claim codes and item category pairs for the layout checker by matching strings
 * against fixed lists, prefix rules and ranges. Each helper takes a code, and sometimes an age, a
 * start value, a group word or a version string, and returns a bool or an integer. None of them
 * changes state. CheckHangMok reads the class flag bNewDRG, and Find_Code walks a clsZJinList that
 * the caller passes in. Prefixes are cut with TrFuncs.MidX and ranges are tested with
 * TrFuncs.StrNCmp over a fixed number of characters, so range checks follow character order, not
 * numeric value. The helpers do not depend on one another and need no calling order.
 */
using System;

using Torvero.BizSamLoad;
using Torvero;


namespace Torvero.BizCheckLayout
{
    ///////////////////////////////////////////
    // 레이아웃을 체크 하는 클래스
    ///////////////////////////////////////////
    public partial class clsBizCheckLayout
    {

        #region Private Func

        /// <summary>
        /// Tests the whole string for an exact match against a fixed list of five-character codes
        /// that begin with B or C. The test uses ordinal, case-sensitive string ==, so "b0521" and
        /// "B0521 " with a trailing space return false. A null CurCode also returns false, because
        /// == against a literal is null-safe in C#. There is no prefix logic: "B05210" does not
        /// match "B0521".
        /// </summary>
        private bool Jindan_Gumsa_Find(string CurCode)
        {
            // The terms are joined by ||, so evaluation stops at the first hit and the order of
            // entries has no effect on the result. To add a code, add one more equality term.
            if(CurCode =="B0521" || CurCode =="B0550" || CurCode =="B1100" || CurCode =="B1120"
            || CurCode =="B1131" || CurCode =="B1132" || CurCode =="B1140" || CurCode =="B1150" 
            || CurCode =="B1160" || CurCode =="B1180" || CurCode =="B1182" || CurCode =="B1183" 
            || CurCode =="B1185" || CurCode =="B1186" || CurCode =="B1187" || CurCode =="B1188" 
            || CurCode =="B1189" || CurCode =="B1200" || CurCode =="B1210" || CurCode =="B1250" 
            || CurCode =="B1260" || CurCode =="B1641" || CurCode =="B1642" || CurCode =="B1643" 
            || CurCode =="B1644" || CurCode =="B1645" || CurCode =="B1650" || CurCode =="B1691" 
            || CurCode =="B1692" || CurCode =="B1693" || CurCode =="B1694" || CurCode =="B1695" 
            || CurCode =="B1696" || CurCode =="B1697" || CurCode =="B1698" || CurCode =="B1699" 
            || CurCode =="B1701" || CurCode =="B1702" || CurCode =="B1703" || CurCode =="B1704" 
            || CurCode =="B1705" || CurCode =="B1706" || CurCode =="B1707" || CurCode =="B1708" 
            || CurCode =="B1709" || CurCode =="B1712" || CurCode =="B1770" || CurCode =="B1780" 
            || CurCode =="B1781" || CurCode =="B2011" || CurCode =="B2022" || CurCode =="B2030" 
            || CurCode =="B2061" || CurCode =="B2062" || CurCode =="B2080" || CurCode =="B2090" 
            || CurCode =="B2100" || CurCode =="B2110" || CurCode =="B2120" || CurCode =="B3000" 
            || CurCode =="B3001" || CurCode =="B3010" || CurCode =="B3020" || CurCode =="B3030" 
            || CurCode =="B3040" || CurCode =="B3050" || CurCode =="B3060" || CurCode =="B3070" 
            || CurCode =="B3081" || CurCode =="B3082" || CurCode =="B3083" || CurCode =="B3084" 
            || CurCode =="B4053" || CurCode =="B4138" || CurCode =="B4148" || CurCode =="B4160" 
            || CurCode =="C2320" || CurCode =="C3910" || CurCode =="C4431" || CurCode =="C4432"
            || CurCode =="C4433" || CurCode =="C4620" || CurCode =="C4621" || CurCode =="C4852" 
            || CurCode =="C4873" || CurCode =="C4912" || CurCode =="C4913" || CurCode =="C4923" 
            || CurCode =="C4982" || CurCode =="C4983" || CurCode =="C4984" || CurCode =="C4991" 
            || CurCode =="C4992" || CurCode =="C5012" || CurCode =="C5022" || CurCode =="C5111" 
            || CurCode =="C5112" || CurCode =="C5113" || CurCode =="C5114" || CurCode =="C5115" 
            || CurCode =="C5116" || CurCode =="C5117" || CurCode =="C5118" || CurCode =="C5120" 
            || CurCode =="C5130" || CurCode =="C5140" || CurCode =="C5181" || CurCode =="C5182" 
            || CurCode =="C5183" || CurCode =="C5184" || CurCode =="C5190" || CurCode =="C5191" 
            || CurCode =="C5192" || CurCode =="C5195" || CurCode =="C5196" || CurCode =="C5197" 
            || CurCode =="C5200" || CurCode =="C5951" || CurCode =="C5952" || CurCode =="C5953" 
            || CurCode =="C5954" || CurCode =="C5955" || CurCode =="C5956" || CurCode =="C5961" 
            || CurCode =="C5962" || CurCode =="C5971" || CurCode =="C5972" || CurCode =="C5973" 
            || CurCode =="C5974" || CurCode =="C5975" || CurCode =="C5976" || CurCode =="C5977" 
            || CurCode =="C5981" || CurCode =="C5982" || CurCode =="C5983" || CurCode =="C5984" || CurCode =="C5985" 
            || CurCode =="C5986" || CurCode =="C5987" || CurCode =="C5988" || CurCode =="C5989" 
            || CurCode =="C5991" || CurCode =="C5992" || CurCode =="C6001" || CurCode =="C6005" 
            || CurCode =="C6021" || CurCode =="C6081")
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Combines two code lists. The first list counts only when strJinStart passes the gate
        /// below. The second list counts unconditionally. The result is true if either list matches
        /// exactly, so "BX001" returns true for any strJinStart, while "CX274" returns true only
        /// when the gate passes.
        /// </summary>
        private bool Jindan_Gumsa_Find_2(string strCode, string strJinStart)
        {
            // rtnVal starts false and is only ever set to true. The two checks therefore act as a
            // logical OR, and the second check can never undo a match from the first.
            bool rtnVal = false;

            // StrNCmp compares only the first eight characters and must be strictly positive. A
            // strJinStart equal to the literal does not open the gate; it must sort after it.
            if (TrFuncs.StrNCmp(strJinStart, "20051231", 8) > 0)
            {
                // Codes in this list are accepted only when the gate above passed. With the gate
                // closed they fall through to the unconditional list, which does not contain them,
                // so the method returns false for them.
                if (strCode == "CX274"
                    || strCode == "CX496"
                    || strCode == "CY160"
                    || strCode == "CY160"
                    || strCode == "CY161"
                    || strCode == "CY162"
                    || strCode == "CY164"
                    || strCode == "CY165"
                    || strCode == "CY166"
                    || strCode == "CY167"
                    || strCode == "CY169"
                    || strCode == "CY637"
                    || strCode == "C5960"
                    || strCode == "C2371"
                    || strCode == "C2372"
                    || strCode == "C2381"
                    || strCode == "C2382"
                    || strCode == "C4853"
                    || strCode == "C5221"
                    || strCode == "C5222")
                {
                    rtnVal = true;
                }
            }

            // This list is checked even when the gated list already matched. That is harmless,
            // because a miss here leaves rtnVal unchanged.
            if (strCode == "BX001"
            || strCode == "BX044"
            || strCode == "BX088"
            || strCode == "BX182"
            || strCode == "BX305"
            || strCode == "BX410"
            || strCode == "BX411"
            || strCode == "BY031"
            || strCode == "BY032"
            || strCode == "BY301"
            || strCode == "BY302"
            || strCode == "BY303"
            || strCode == "BY309"
            || strCode == "BY422"
            || strCode == "C5959"
            || strCode == "C6006"
            || strCode == "CX223"
            || strCode == "CX224"
            || strCode == "CX229"
            || strCode == "CX271"
            || strCode == "CX425"
            || strCode == "CX442"
            || strCode == "CX446"
            || strCode == "CX454"
            || strCode == "CX497"
            || strCode == "CX564"
            || strCode == "CX565"
            || strCode == "CX568"
            || strCode == "CX572"
            || strCode == "CX574"
            || strCode == "CY051"
            || strCode == "CY052"
            || strCode == "CY053"
            || strCode == "CY054"
            || strCode == "CY055"
            || strCode == "CY056"
            || strCode == "CY059"
            || strCode == "CY168"
            || strCode == "CY251"
            || strCode == "CY281"
            || strCode == "CY282"
            || strCode == "CY283"
            || strCode == "CY284"
            || strCode == "CY285"
            || strCode == "CY286"
            || strCode == "CY347"
            || strCode == "CY348"
            || strCode == "CY396"
            || strCode == "CY397"
            || strCode == "CY424"
            || strCode == "CY425"
            || strCode == "CY443"
            || strCode == "CY444"
            || strCode == "CY445"
            || strCode == "CY446"
            || strCode == "CY447"
            || strCode == "CY448"
            || strCode == "CY449"
            || strCode == "CY450"
            || strCode == "CY451"
            || strCode == "CY452"
            || strCode == "CY471"
            || strCode == "CY472"
            || strCode == "CY473"
            || strCode == "CY474"
            || strCode == "CY477"
            || strCode == "CY478"
            || strCode == "CY479"
            || strCode == "CY531"
            || strCode == "CY532"
            || strCode == "CY533"
            || strCode == "CY534"
            || strCode == "CY539"
            || strCode == "CY551"
            || strCode == "CY561"
            || strCode == "CY562"
            || strCode == "CY570"
            || strCode == "CY571"
            || strCode == "CY572"
            || strCode == "CY573"
            || strCode == "CY574"
            || strCode == "CY575"
            || strCode == "CY576"
            || strCode == "CY621"
            || strCode == "CY622"
            || strCode == "CY623"
            || strCode == "CY624"
            || strCode == "CY625"
            || strCode == "CY626"
            || strCode == "CY627"
            || strCode == "CY628"
            || strCode == "CY629"
            || strCode == "CY630"
            || strCode == "CY631"
            || strCode == "CY632"
            || strCode == "CY633"
            || strCode == "CY634"
            || strCode == "CY635"
            || strCode == "CY636"
            || strCode == "CY671"
            || strCode == "CY672"
            || strCode == "CY673"
            || strCode == "CY674"
            || strCode == "CY675"
            || strCode == "CY676"
            || strCode == "CY679"
            || strCode == "CY691"
            || strCode == "CY692"
            || strCode == "CY751"
            || strCode == "CY752"
            || strCode == "CY901"
            || strCode == "CY902"
            || strCode == "CY903"
            || strCode == "CY904"
            || strCode == "CY911"
            || strCode == "CY912"
            || strCode == "CY913"
            || strCode == "CY914"
            || strCode == "CY915"
            || strCode == "CY916"
            || strCode == "CY917"
            || strCode == "CY918"
            || strCode == "CY951"
            || strCode == "CY952")
            {
                rtnVal = true;
            }

            // Returns true if either list matched exactly, otherwise false.
            return rtnVal;
        }


        /// <summary>
        /// Matches eight-character codes exactly against a fixed list, so a bare five- or
        /// six-character stem such as "CX375" returns false.
        /// </summary>
        private bool Jindan_Gumsa_Find_3(string strCode)
        {
            bool rtnVal = false;

            // The entries come in families that share a six-character stem and end in two digits.
            // CX375 runs from 010 to 440 in steps of ten, plus 690. CX393 has 010, 020, 030 and
            // 190. CY391, CY392, CY401 and CY402 each run from 010 to 140 in steps of ten, plus
            // 390. For example, "CY392070" matches and "CY392075" does not.
            if (strCode == "CX375010"
                || strCode == "CX375020"
                || strCode == "CX375030"
                || strCode == "CX375040"
                || strCode == "CX375050"
                || strCode == "CX375060"
                || strCode == "CX375070"
                || strCode == "CX375080"
                || strCode == "CX375090"
                || strCode == "CX375100"
                || strCode == "CX375110"
                || strCode == "CX375120"
                || strCode == "CX375130"
                || strCode == "CX375140"
                || strCode == "CX375150"
                || strCode == "CX375160"
                || strCode == "CX375170"
                || strCode == "CX375180"
                || strCode == "CX375190"
                || strCode == "CX375200"
                || strCode == "CX375210"
                || strCode == "CX375220"
                || strCode == "CX375230"
                || strCode == "CX375240"
                || strCode == "CX375250"
                || strCode == "CX375260"
                || strCode == "CX375270"
                || strCode == "CX375280"
                || strCode == "CX375290"
                || strCode == "CX375300"
                || strCode == "CX375310"
                || strCode == "CX375320"
                || strCode == "CX375330"
                || strCode == "CX375340"
                || strCode == "CX375350"
                || strCode == "CX375360"
                || strCode == "CX375370"
                || strCode == "CX375380"
                || strCode == "CX375390"
                || strCode == "CX375400"
                || strCode == "CX375410"
                || strCode == "CX375420"
                || strCode == "CX375430"
                || strCode == "CX375440"
                || strCode == "CX375690"
                || strCode == "CX393010"
                || strCode == "CX393020"
                || strCode == "CX393030"
                || strCode == "CX393190"
                || strCode == "CY391010"
                || strCode == "CY391020"
                || strCode == "CY391030"
                || strCode == "CY391040"
                || strCode == "CY391050"
                || strCode == "CY391060"
                || strCode == "CY391070"
                || strCode == "CY391080"
                || strCode == "CY391090"
                || strCode == "CY391100"
                || strCode == "CY391110"
                || strCode == "CY391120"
                || strCode == "CY391130"
                || strCode == "CY391140"
                || strCode == "CY391390"
                || strCode == "CY392010"
                || strCode == "CY392020"
                || strCode == "CY392030"
                || strCode == "CY392040"
                || strCode == "CY392050"
                || strCode == "CY392060"
                || strCode == "CY392070"
                || strCode == "CY392080"
                || strCode == "CY392090"
                || strCode == "CY392100"
                || strCode == "CY392110"
                || strCode == "CY392120"
                || strCode == "CY392130"
                || strCode == "CY392140"
                || strCode == "CY392390"
                || strCode == "CY401010"
                || strCode == "CY401020"
                || strCode == "CY401030"
                || strCode == "CY401040"
                || strCode == "CY401050"
                || strCode == "CY401060"
                || strCode == "CY401070"
                || strCode == "CY401080"
                || strCode == "CY401090"
                || strCode == "CY401100"
                || strCode == "CY401110"
                || strCode == "CY401120"
                || strCode == "CY401130"
                || strCode == "CY401140"
                || strCode == "CY401390"
                || strCode == "CY402010"
                || strCode == "CY402020"
                || strCode == "CY402030"
                || strCode == "CY402040"
                || strCode == "CY402050"
                || strCode == "CY402060"
                || strCode == "CY402070"
                || strCode == "CY402080"
                || strCode == "CY402090"
                || strCode == "CY402100"
                || strCode == "CY402110"
                || strCode == "CY402120"
                || strCode == "CY402130"
                || strCode == "CY402140"
                || strCode == "CY402390")
            {
                rtnVal = true;
            }

            return rtnVal;
        }

        /// <summary>
        /// Decides whether a code belongs to a prefix-defined group. Four prefixes are cut from the
        /// code, and the chain of branches returns true at the first one that accepts. Each
        /// exclusion (AA22, E947, E9412, AN100) applies only inside its own branch. None of the
        /// later branches tests those prefixes, so an excluded code ends up false.
        /// </summary>
        private bool SanJung_Code_Find(string strCode)
        {
            // Defaults to false, which is what a code matching none of the branches returns.
            bool bFind = false;

            // The variable names do not follow prefix length. sTemp1 holds 2 characters, sTemp2
            // holds 5, sTemp3 holds 3 and sTemp4 holds 4, so check the MidX length before editing
            // a branch.
            string sTemp1 = TrFuncs.MidX(strCode, 1, 2);
            string sTemp2 = TrFuncs.MidX(strCode, 1, 5);
            string sTemp3 = TrFuncs.MidX(strCode, 1, 3);
            string sTemp4 = TrFuncs.MidX(strCode, 1, 4);

            // Any code whose first two characters are AA is accepted unless its four-character
            // prefix is AA22. For example, "AA100" returns true and "AA2210" returns false.
            if (sTemp1 == "AA" && sTemp4 != "AA22")
            {
                bFind = true;
            }
            else if (sTemp1 == "C8")
            {
                // Any code beginning with C8 is accepted, whatever follows.
                bFind = true;
            }
            else if (sTemp2 == "E6532"
                  || sTemp3 == "E75"
                  || sTemp3 == "E76"
                  || sTemp3 == "E77"
                  || sTemp4 == "EX96")
            {
                // This branch mixes prefix lengths: one five-character prefix (E6532), three
                // three-character prefixes (E75, E76, E77) and one four-character prefix (EX96).
                // "E7612" matches through E76, while "E6533" matches nothing here.
                bFind = true;
            }
            else if (sTemp2 == "F6101"
                  || sTemp2 == "F6141"
                  || sTemp2 == "F6142"
                  || sTemp2 == "F6144"
                  || sTemp2 == "F6145"
                  || sTemp2 == "FA141"
                  || sTemp2 == "FA142"
                  || sTemp2 == "FA144"
                  || sTemp2 == "FA145")
            {
                // Only these nine five-character prefixes in the F6 and FA families are accepted.
                // Any characters after the fifth are ignored.
                bFind = true;
            }
            else if (sTemp2 == "G0050"
                  || sTemp2 == "G0051"
                  || sTemp2 == "G0430"
                  || sTemp2 == "G0440"
                  || sTemp3 == "G05"
                  || TrFuncs.StrNCmp(sTemp1, "G0", 2) > 0
                  && TrFuncs.StrNCmp(sTemp1, "G9", 2) <= 0)
            {
                // && binds tighter than ||, so the range test stands alone. It accepts a
                // two-character prefix strictly after "G0" and at or before "G9", which covers G1
                // through G9. A code beginning G0 passes only through G0050, G0051, G0430, G0440
                // or the G05 prefix. For example, "G7123" returns true and "G0400" returns false.
                bFind = true;
            }
            else if (TrFuncs.StrNCmp(sTemp4, "HA00", 4) > 0 
                  && TrFuncs.StrNCmp(sTemp4, "HA09", 4) <= 0
                  || sTemp3 == "HA6"
                  || sTemp3 == "HA7")
            {
                // The four-character prefix must fall strictly after HA00 and at or before HA09,
                // or the code must begin with HA6 or HA7. So "HA05" passes, "HA00" fails, and
                // "HA10" fails because it sorts after "HA09".
                bFind = true;
            }
            else if (sTemp3 == "HC0"
                  || sTemp3 == "HC1"
                  || sTemp3 == "HC2"
                  || TrFuncs.StrNCmp(sTemp2, "HC300", 5) > 0
                  && TrFuncs.StrNCmp(sTemp2, "HC340", 5) < 0)
            {
                // HC0, HC1 and HC2 are accepted outright. Otherwise the five-character prefix must
                // lie strictly between HC300 and HC340, so both endpoints fail. "HC310" passes and
                // "HC345" fails.
                bFind = true;
            }
            else if (sTemp1 == "HD")
            {
                // Every code beginning with HD is accepted.
                bFind = true;
            }
            else if (sTemp1 == "HE")
            {
                // Every code beginning with HE is accepted.
                bFind = true;
            }
            else if (sTemp1 == "HX"
                  || sTemp1 == "HY")
            {
                // Every code beginning with HX or HY is accepted.
                bFind = true;
            }
            else if (sTemp1 == "J1")
            {
                // Every code beginning with J1 is accepted. Other J codes, such as J2, fall
                // through to false.
                bFind = true;
            }
            else if (sTemp3 == "L01"
                  || sTemp3 == "L08"
                  || sTemp3 == "L09"
                  || sTemp3 == "L12"
                  || sTemp3 == "LA2"
                  || sTemp3 == "LB3")
            {
                // Only these six three-character L prefixes are accepted, so "L015" passes and
                // "L02x" does not.
                bFind = true;
            }
            else if (sTemp2 == "KK020"
                  || sTemp4 == "KK03"
                  || sTemp2 == "KK051"
                  || sTemp2 == "KK052"
                  || sTemp2 == "KK053"
                  || sTemp4 == "KK06"
                  || sTemp4 == "KK07"
                  || sTemp4 == "KK08"
                  || sTemp4 == "KK09"
                  || sTemp4 == "KK10"
                  || sTemp4 == "KK11"
                  || sTemp4 == "KK12"
                  || sTemp4 == "KK13"
                  || sTemp4 == "KK14"
                  || sTemp2 == "KK151"
                  || sTemp2 == "KK152"
                  || sTemp2 == "KK153"
                  || sTemp2 == "KK154"
                  || sTemp2 == "KK155")
            {
                // The KK rules mix lengths. KK03 and KK06 through KK14 accept any fifth character.
                // KK020, KK051 to KK053 and KK151 to KK155 must match all five characters. So
                // "KK03x" passes, and "KK021" fails.
                bFind = true;
            }
            else if (sTemp3 == "T60"
                  || TrFuncs.StrNCmp(sTemp2, "T6100", 5) > 0
                  && TrFuncs.StrNCmp(sTemp2, "T6200", 5) < 0)
            {
                // Accepts T60 codes, or a five-character prefix strictly between T6100 and T6200,
                // which is T6101 through T6199 in character order.
                bFind = true;
            }
            else if (sTemp2 == "U0010"
                  || sTemp2 == "U0011"
                  || sTemp2 == "U0012"
                  || sTemp2 == "U0050"
                  || sTemp2 == "U0060"
                  || sTemp2 == "U0090"
                  || sTemp2 == "U0101"
                  || sTemp2 == "U0111"
                  || sTemp2 == "U0116"
                  || sTemp2 == "U0119"
                  || sTemp2 == "U0121"
                  || sTemp2 == "U0126"
                  || sTemp2 == "U0131"
                  || sTemp2 == "U0132"
                  || sTemp2 == "U0133"
                  || sTemp2 == "U0134"
                  || sTemp2 == "U0135"
                  || sTemp2 == "U0136"
                  || sTemp2 == "U0137"
                  || sTemp2 == "U0138"
                  || sTemp2 == "U0010"
                  || sTemp2 == "U0151"
                  || sTemp2 == "U0152"
                  || sTemp2 == "U0153"
                  || sTemp2 == "U0154"
                  || sTemp2 == "U0210"
                )
            {
                // Each entry is a five-character prefix, not a whole code, so a longer code such
                // as "U01311" is accepted through U0131.
                bFind = true;
            }
            else if (sTemp1 == "EA"
                || sTemp3 == "E94" && sTemp4 != "E947" && sTemp2 != "E9412")
            {
                // Accepts any EA code. It also accepts an E94 code unless that code starts with
                // E947 or E9412, because && binds tighter than ||. So "E9411" passes, while
                // "E9412" and "E9470" fail.
                bFind = true;
            }
            else if (sTemp1 == "AN" && sTemp2 != "AN100")
            {
                // Accepts AN codes except those whose five-character prefix is AN100.
                bFind = true;
            }
            else if (sTemp4 == "SB16" || sTemp4 == "SB17" || sTemp4 == "SB27" || sTemp4 == "S016"
                || sTemp4 == "S017" || sTemp4 == "SC16" || sTemp4 == "SA16" || sTemp4 == "N007"
                || sTemp4 == "N001" || sTemp4 == "N005" || sTemp4 == "N004" || sTemp4 == "N024"
                || sTemp4 == "NA05"
                || sTemp4 == "NA24"
                || TrFuncs.MidX(strCode, 1, 5) == "N0170"
                || (TrFuncs.StrNCmp(strCode, "N0173", 5) >= 0 && TrFuncs.StrNCmp(strCode, "N0179", 5) <= 0)
                )
            {
                // Four-character S and N prefixes, plus N0170 exactly. StrNCmp over five
                // characters also makes N0173 through N0179 inclusive pass, so "N0175" is accepted
                // and "N0172" is not.
                bFind = true;
            }
            else
            {
                bFind = false;
            }

            // Returns true when any branch accepted the code, otherwise false.
            return bFind;

        }

        /// <summary>
        /// Starts from true and returns false only for specific pairs of a code's first one or two
        /// characters and its sixth character, with nAge deciding some L cases. A code that trims
        /// to five characters is judged by the L age rule alone. Longer codes go through the
        /// sixth-character rules, and any code no rule catches stays true. strCode.Trim() throws on
        /// a null code.
        /// </summary>
        private bool SanJung_Code_Yes_No(string strCode, int nAge)
        {
            // Defaults to true, so a prefix or sixth character that no branch mentions is
            // accepted.
            bool bFind = true;
            // sTemp1 holds the first two characters of the untrimmed code. The length test below
            // is the only place that trims.
            string sTemp1 = TrFuncs.MidX(strCode, 1, 2);

            // Only the length check trims, so leading spaces would shift every MidX position used
            // by the later branches.
            if (TrFuncs.LenX(strCode.Trim()) == 5)//코드길이가 5자리이면
            {
                // A five-character code beginning with L, but not LA, is rejected at age 70 or
                // over. For example, "L1234" gives false at age 72 and true at age 65, and "LA123"
                // is true at any age.
                if (TrFuncs.MidX(sTemp1, 1, 1) == "L" && sTemp1 != "LA" && nAge >= 70)
                {
                    // Five-character codes never reach the sixth-character rules below, because
                    // this outer branch handles them.
                    bFind = false;
                }
                else
                {
                    bFind = true;
                }
            }
            else if (sTemp1 == "AA" && TrFuncs.MidX(strCode, 6, 1) == "6")
            {
                // An AA code whose sixth character is 6 is rejected. For example, "AA1236" returns
                // false and "AA1233" returns true.
                bFind = false;
            }
            else if ((sTemp1 == "C8"
                  || sTemp1 == "E6"
                  || sTemp1 == "E7"
                  || sTemp1 == "EX")
                  && TrFuncs.MidX(strCode, 6, 1) == "3")
            {
                // C8, E6, E7 and EX codes are rejected when their sixth character is 3.
                bFind = false;
            }
            else if ((sTemp1 == "F6"
                  || sTemp1 == "FA")
                  && TrFuncs.MidX(strCode, 6, 1) == "6")
            {
                // F6 and FA codes are rejected when their sixth character is 6.
                bFind = false;
            }
            else if (TrFuncs.MidX(sTemp1, 1, 1) == "G" && TrFuncs.MidX(strCode, 6, 1) == "3")
            {
                // Any code beginning with G is rejected when its sixth character is 3, whatever
                // its second character is.
                bFind = false;
            }
            else if ((sTemp1 == "HA"
                  || sTemp1 == "HC"
                  || sTemp1 == "HD"
                  || sTemp1 == "HE"
                  || sTemp1 == "HX"
                  || sTemp1 == "HY")
                  && TrFuncs.MidX(strCode, 6, 1) == "3")
            {
                // Only the listed H prefixes are rejected with a sixth character of 3. Other H
                // prefixes, such as HB or HG, with a 3 stay true.
                bFind = false;
            }
            else if (TrFuncs.MidX(sTemp1, 1, 1) == "J" && TrFuncs.MidX(strCode, 6, 1) == "6")
            {
                // Any J code is rejected when its sixth character is 6.
                bFind = false;
            }
            else if (sTemp1 == "KK" && TrFuncs.MidX(strCode, 6, 1) == "3")
            {
                // KK codes are rejected when their sixth character is 3. Other K prefixes are not
                // checked.
                bFind = false;
            }
            else if (TrFuncs.MidX(sTemp1, 1, 1) == "L"
                  && (TrFuncs.MidX(strCode, 6, 1) == "1"
                  || TrFuncs.MidX(strCode, 6, 1) == "3"))
            {
                // An L code of six or more characters with a sixth character of 1 or 3 is rejected
                // at any age. This branch checks only the first letter, so LA codes are caught
                // too, unlike in the five-character rule.
                bFind = false;
            }
            else if (TrFuncs.MidX(sTemp1, 1, 1) == "L" && TrFuncs.MidX(strCode, 6, 1) == "4" && nAge < 70)
            {
                // A sixth character of 4 is rejected only under age 70, the opposite direction to
                // the five-character rule. "L12344" returns false at 65 and true at 75, since no
                // later branch catches it.
                bFind = false;
            }
            else if ((TrFuncs.MidX(sTemp1, 1, 1) == "T"
                  || TrFuncs.MidX(sTemp1, 1, 1) == "U")
                  && TrFuncs.MidX(strCode, 6, 1) == "3")
            {
                // T and U codes are rejected when their sixth character is 3.
                bFind = false;
            }
            else if ((sTemp1 == "E9"
                  || sTemp1 == "EA")
                  && TrFuncs.MidX(strCode, 6, 1) == "3")
            {
                // E9 and EA codes are rejected when their sixth character is 3. Other E prefixes,
                // such as E8, stay true.
                bFind = false;
            }

            // Returns false only if some rejection branch fired; otherwise true.
            return bFind;
        }

        /// <summary>
        /// Decides whether a category code pHang with sub-item pMok is allowed. The table used
        /// depends on strVer: the "010" table or the table for all other versions. In the second
        /// table, V and W need a version after "061", U needs "083" or later, and A and B need
        /// "087" or later. bNewDRG widens the W and L entries. An unknown pHang, or a pMok missing
        /// from its list, returns false.
        /// </summary>
        private bool CheckHangMok(string pHang, string pMok, string strVer)
        {
            bool bFind;

            // Stays false unless a listed pair is found.
            bFind = false;

            // The match is exact, so "010 " or "0100" uses the other table.
            if (strVer == "010")
            {
                // In this table pHang is compared without trimming, so a padded value such as "L "
                // finds no branch here and returns false.
                if (pHang == "01")
                {
                    // In this table 98 is allowed under 01, 05, 08 and 10, but the other table
                    // accepts 98 nowhere.
                    if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "98")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "02")
                {
                    // Item 14 is allowed only in this table. The other table and the DRG check
                    // accept only 01 to 04, 10, 11 and 99 under 02.
                    if (pMok == "01"
                        || pMok == "02"
                        || pMok == "03"
                        || pMok == "04"
                        || pMok == "10"
                        || pMok == "11"
                        || pMok == "14"
                        || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "03")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "04")
                {
                    if (pMok == "01" || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "05")
                {
                    if (pMok == "01" || pMok == "98")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "06")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "07")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "08")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "98" || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "09")
                {
                    if (pMok == "01" || pMok == "02")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "10")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "98")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "11")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "L")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "S")
                {
                    // S allows 01 to 03 here, while the other table allows 01 to 05.
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
            }
            else
            {
                // The table for every version other than "010" begins here. Some of its branches
                // also compare strVer against "061", "083" or "087", which are ordered by StrNCmp
                // over three characters.
                if (pHang == "01")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "02")
                {
                    if (pMok == "01"
                        || pMok == "02"
                        || pMok == "03"
                        || pMok == "04"
                        || pMok == "99"
                        || pMok == "10"
                        || pMok == "11")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "03")
                {
                    // Under 03, this table also allows 99, unlike the "010" table and the DRG
                    // HAENGWI table.
                    if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "04")
                {
                    if (pMok == "01" || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "05")
                {
                    // Under 05, only 01 is accepted here. The 98 entry exists only in the "010"
                    // table.
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "06")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "07")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "08")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "09")
                {
                    if (pMok == "01" || pMok == "02")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "10")
                {
                    // Under 10, only 01 and 02 are accepted here, without the 98 entry of the
                    // "010" table.
                    if (pMok == "01" || pMok == "02")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "C")
                {
                    // C and M each accept only 01, and only in this table, compared without
                    // trimming.
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "M")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "V" || pHang =="V ")
                {
                    //2006-11-01, 06.2부터는 V:굴곡도구 W:내비게이션 코드임
                    if (TrFuncs.StrNCmp(strVer, "061", 3) > 0)
                    {
                        // pHang may be "V" or "V ", and it counts only when strVer's first three
                        // characters sort strictly after "061". For example, "062" passes and
                        // "061" returns false.
                        if (pMok == "01" || pMok == "02" || pMok == "03") //굴곡도구
                        {
                            bFind = true;
                        }
                    }
                }
                else if (pHang == "W" || pHang == "W ")
                {
                    //2006-11-01, 06.2부터는 V:굴곡도구 W:내비게이션 코드임
                    if (TrFuncs.StrNCmp(strVer, "061", 3) > 0)
                    {
                        // Same version gate as V. Sub-item 04 is added only when bNewDRG is set,
                        // so "W"/"04" is true with the flag and false without it.
                        if (pMok == "01" || pMok == "02" || pMok == "03" || (bNewDRG && pMok == "04")) //내비게이션
                        {
                            bFind = true;
                        }
                    }
                }
                else if (pHang == "S")
                {
                    // S allows 01 to 05 in this table.
                    if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "04" || pMok == "05")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "L" || pHang == "L ")
                {
                    // StrNCmp checks that the first two characters of pMok fall between "01" and
                    // "92" inclusive, or between "01" and "94" when bNewDRG is set. So "93" passes
                    // only with the flag, and "00" never passes.
                    if ((!bNewDRG && TrFuncs.StrNCmp(pMok, "01", 2) >= 0 && TrFuncs.StrNCmp(pMok, "92", 2) <= 0)
                      || (bNewDRG && TrFuncs.StrNCmp(pMok, "01", 2) >= 0 && TrFuncs.StrNCmp(pMok, "94", 2) <= 0))
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "X")
                {
                    // Trim lets X with spaces on either side match. X accepts 01 and 02.
                    if (pMok == "01" || pMok == "02")
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "T")
                {
                    // T accepts 01 and 02 here, while the DRG HAENGWI table allows only 01.
                    if (pMok == "01" || pMok == "02") //2006-01-27, 보호용 M
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "U" && TrFuncs.StrNCmp(strVer, "083", 3) >= 0)
                {
                    // The version is checked in the branch condition, so a U with a version before
                    // "083" matches none of the later branches and returns false.
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "A" && TrFuncs.StrNCmp(strVer, "087", 3) >= 0)
                {
                    // A and B need a version of "087" or later, with the first three characters
                    // compared inclusively.
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "B" && TrFuncs.StrNCmp(strVer, "087", 3) >= 0)
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "Z")
                {
                    // Z is recognised only in this table and accepts only 01.
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
            }

            // Returns true only when a branch found the pair in its list.
            return bFind;

        }



        // DRG > 의료행위, 약제급여, 치료재료 목 및 세부항목 존재여부 확인
        private bool Check_MokRok_List_Find(string strCheck)
        {
            // Accepts a code whose first two characters fall in one of four inclusive bands: 01 to
            // 12, 21 to 27, 41 to 48 or 61 to 66.
            bool bFind;

            bFind = false;

            // Only two characters are compared, so "0512" passes through its "05" prefix, while
            // "13" and "20" fall into gaps and return false.
            if (TrFuncs.StrNCmp(strCheck, "01", 2) >= 0 
                && TrFuncs.StrNCmp(strCheck, "12", 2) <= 0)
            {
                bFind = true;
            }
            else if (TrFuncs.StrNCmp(strCheck, "21", 2) >= 0 
                && TrFuncs.StrNCmp(strCheck, "27", 2) <= 0)
            {
                bFind = true;
            }
            else if (TrFuncs.StrNCmp(strCheck, "41", 2) >= 0 
                && TrFuncs.StrNCmp(strCheck, "48", 2) <= 0)
            {
                bFind = true;
            }
            else if (TrFuncs.StrNCmp(strCheck, "61", 2) >= 0 
                && TrFuncs.StrNCmp(strCheck, "66", 2) <= 0)
            {
                bFind = true;
            }

            // Returns false for any prefix outside the four bands.
            return bFind;
        }


        /// <summary>
        /// Picks a table by sGubun. "JINRYO" accepts hang 04, 05, 08, 09 and 10 for any pMok.
        /// "HAENGWI" checks hang and mok pairs and does not read bNewDRG. Any other sGubun,
        /// including a differently cased one, returns false.
        /// </summary>
        private bool CheckHangMok_DRG(string pHang, string pMok, string sGubun, string strVer)
        {
            bool bFind;

            bFind = false;

            // The comparison is exact and case-sensitive, so "jinryo" falls to the final false.
            if (sGubun == "JINRYO")
            {
                // For JINRYO only pHang matters; pMok is never read in this branch.
                if (pHang == "04")
                {
                    bFind = true;
                }
                else if (pHang == "05")
                {
                    bFind = true;
                }
                else if (pHang == "08")
                {
                    bFind = true;
                }
                else if (pHang == "09")
                {
                    bFind = true;
                }
                else if (pHang == "10")
                {
                    bFind = true;
                }
            }
            else if (sGubun == "HAENGWI")
            {
                // The HAENGWI rules follow the non-"010" table of CheckHangMok but leave out the
                // L, X, Z, C and M categories. They also drop 99 under 03 and item 02 under T.
                if (pHang == "01")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "02")
                {
                    if (pMok == "01"
                        || pMok == "02"
                        || pMok == "03"
                        || pMok == "04"
                        || pMok == "99"
                        || pMok == "10"
                        || pMok == "11")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "03")
                {
                    // Unlike CheckHangMok, 03 has no 99 here.
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "04")
                {
                    if (pMok == "01" || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "05")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "06")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "07")
                {
                    if (pMok == "01")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "08")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "99")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "09")
                {
                    if (pMok == "01" || pMok == "02")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "10")
                {
                    if (pMok == "01" || pMok == "02")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "S")
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "T")
                {
                    // Only 01 is accepted here, while CheckHangMok also accepts 02.
                    if (pMok == "01") //2006-01-27, 보호용 M
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "U" && TrFuncs.StrNCmp(strVer, "083", 3) >= 0)
                {
                    // U needs a version of "083" or later, the same rule as in CheckHangMok.
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang == "V" || pHang == "V ")
                {
                    //2006-11-01, 06.2부터는 V:굴곡도구 W:내비게이션 코드임
                    if (TrFuncs.StrNCmp(strVer, "061", 3) > 0)
                    {
                        if (pMok == "01" || pMok == "02" || pMok == "03") //굴곡도구
                        {
                            bFind = true;
                        }
                    }
                }
                else if (pHang == "W" || pHang == "W ")
                {
                    //2006-11-01, 06.2부터는 V:굴곡도구 W:내비게이션 코드임
                    if (TrFuncs.StrNCmp(strVer, "061", 3) > 0)
                    {
                        // There is no bNewDRG extension here, so "W"/"04" is always false in this
                        // check.
                        if (pMok == "01" || pMok == "02" || pMok == "03") //내비게이션
                        {
                            bFind = true;
                        }
                    }
                }
                else if (pHang.Trim() == "A" && TrFuncs.StrNCmp(strVer, "087", 3) >= 0)
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
                else if (pHang.Trim() == "B" && TrFuncs.StrNCmp(strVer, "087", 3) >= 0)
                {
                    if (pMok == "01" || pMok == "02" || pMok == "03")
                    {
                        bFind = true;
                    }
                }
            }

            // Returns true only if the group and pair matched.
            return bFind;

        }


        //
        // 원시코드가 1번인지 2번인지 구분한다.
        //
        private int GetOneTwo(string CurCode)
        {
            // 1번인 것을 먼저 구한다.
            string sTemp1 = TrFuncs.MidX(CurCode, 1, 2);
            // Returns 1 when the code's prefix is in the list below, and 2 in every other case, so
            // no other value is possible. The prefix lengths here differ from SanJung_Code_Find:
            // sTemp1 holds 2 characters, sTemp2 holds 3, sTemp3 holds 4 and sTemp4 holds 5.
            string sTemp2 = TrFuncs.MidX(CurCode, 1, 3);
            string sTemp3 = TrFuncs.MidX(CurCode, 1, 4);
            string sTemp4 = TrFuncs.MidX(CurCode, 1, 5);

            // All terms are joined by ||, so their order does not matter. For example, "AA123"
            // returns 1 through AA, and "X2501" returns 1 through its five-character entry.
            // "X2505" returns 2, because X25 is listed only by exact five-character entries.
            // Likewise "B4720" returns 1 and "B4721" returns 2.
            if (sTemp1 == "10"
               ||sTemp1 == "20"
               ||sTemp1 == "30"
               ||sTemp1 == "40"
               ||sTemp1 == "50"
               ||sTemp1 == "60"
               ||sTemp1 == "70"
               ||sTemp1 == "AA"
               ||sTemp1 == "AB"
               ||sTemp1 == "AC"
               ||sTemp1 == "AD"
               ||sTemp1 == "AE"
               ||sTemp1 == "AF"
               ||sTemp1 == "AG"
               ||sTemp1 == "AH"
               ||sTemp1 == "AJ" 
               ||sTemp1 == "AK"
               ||sTemp1 == "AL" 
               ||sTemp1 == "AM" 
               ||sTemp1 == "AN" 
               ||sTemp1 == "AS" 
               ||sTemp1 == "AT"  
               ||sTemp1 == "AU"
               ||sTemp1 == "AQ" 
              ||sTemp3 == "G001"  //입원
              ||sTemp3 == "G002"  //입원
              ||sTemp3 == "GB01"  //입원
              ||sTemp3 == "GB02"  //입원
              ||sTemp3 == "GB03"  //입원
              ||sTemp3 == "GB04"  //입원
              ||sTemp3 == "HA00"  //입원
              ||sTemp3 == "N003"  //입원
              ||sTemp1 == "HB"  //이것두
              ||sTemp1 == "HG"  //이것두
              ||sTemp4 == "B4720"  //입원
              ||sTemp4 == "B9900"  //입원
              ||sTemp4 == "C4760"  //입원
              ||sTemp4 == "E7012"  //입원
              ||sTemp4 == "G0400"  //입원
              ||sTemp4 == "HH123"   //입원
              ||sTemp4 == "KK058"  //입원
              ||sTemp4 == "KK059"  //입원
              ||sTemp4 == "KK158"  //입원
              ||sTemp4 == "L7990" //입원
              ||sTemp4 == "N0569" //입원
              ||sTemp4 == "N0579"  //입원
              ||sTemp4 == "O1439"  //입원
              ||sTemp4 == "O2014"  //입원
              ||sTemp4 == "O2122"  //입원
              ||sTemp4 == "O2124"  //입원
              ||sTemp4 == "O7021"  //입원
              ||sTemp4 == "O7035"  //입원
              ||sTemp4 == "O7041"  //입원
              ||sTemp4 == "O7055"  //입원
              ||sTemp4 == "O7081"  //입원
              ||sTemp4 == "O9991"  //입원
              ||sTemp4 == "Q2531"  //입원
              ||sTemp4 == "Q2678"  //입원
              ||sTemp4 == "R3196"  //입원
              ||sTemp4 == "R3213"  //입원
              ||sTemp4 == "R3219"  //입원
              ||sTemp4 == "R3428"  //입원
              ||sTemp4 == "R3429"  //입원
              ||sTemp4 == "R3504"  //입원
              ||sTemp4 == "R3517"  //입원
              ||sTemp4 == "R3518"  //입원
              ||sTemp4 == "R4142"  //입원
              ||sTemp4 == "R4153"  //입원
              ||sTemp4 == "R4201"  //입원
              ||sTemp4 == "R4222"  //입원
              ||sTemp4 == "R4340"  //입원
              ||sTemp4 == "R4379"  //입원
              ||sTemp4 == "R4382"  //입원
              ||sTemp4 == "R4451"  //입원
              ||sTemp4 == "R4461"  //입원
              ||sTemp4 == "R4502"  //입원
              ||sTemp3 == "U000"  //입원
              ||sTemp2 == "V01"  //이것두
              ||sTemp2 == "W01"  //이것두
              ||sTemp2 == "W02"  //이것두
              ||sTemp2 == "W03"  //이것두
              ||sTemp2 == "W04"  //이것두
              ||sTemp2 == "X10"  //이것두
              ||sTemp2 == "X20"  //이것두
              ||sTemp2 == "X21"  //이것두
              ||sTemp4 == "X2501"  //입원
              ||sTemp4 == "X2502"  //입원
              ||sTemp4 == "X2503"  //입원
              ||sTemp4 == "X2504"  //입원
              ||sTemp4 == "X2511"  //입원
              ||sTemp4 == "X2512"  //입원
              ||sTemp4 == "X2513"  //입원
              ||sTemp4 == "X2514"  //입원
              ||sTemp2 == "X30"  //이것두
              ||sTemp4 == "X4000"  //입원
              ||sTemp4 == "X5020"  //입원
              ||sTemp2 == "X60"  //이것두
              ||sTemp2 == "X90"  //이것두
              ||sTemp1 == "Y0"  //이것두
              ||sTemp1 == "Y1"  //이것두
              ||sTemp1 == "AS"  
              ||sTemp1 == "T0"  //이것두
              ||sTemp1 == "T1"  //이것두
              ||sTemp1 == "Z0"  //이것두
              ||sTemp1 == "Z1"  //이것두
              ||sTemp1 == "Z2"  //이것두
              ||sTemp1 == "Z3"  //이것두
              ||sTemp1 == "Z4"  //이것두
              ||sTemp1 == "Z7"  //이것두
              ||sTemp1 == "Z8"  //이것두
              ||sTemp1 == "Z9"  //이것두
              )
            {
                // Group 1 is any code whose prefix matched an entry.
                return 1;
            }
            
            // 2번들만 발견한다.
            else
            {
                // Every unmatched code, including an empty one, falls to group 2.
                return 2;
            }
        }

        //
        // 원시코드가 일치하는지를 파악한다.
        //
        private bool Find_Code(clsZJinList subZJinList, string strCode, int nStart, int nLen)
        {
            // Cuts the piece at nStart of length nLen from each entry's cCode with MidX and
            // compares it to strCode with ordinal, case-sensitive ==. It returns true at the first
            // equal piece. For example, with nStart 1, nLen 2 and strCode "AA", an entry "AA123"
            // matches. An empty list returns false.
            bool bRes;
            string strTemp;

            // Stays false when no entry matches or the list is empty.
            bRes = false;

            // foreach on a null subZJinList throws, so callers pass an existing list.
            foreach (clsZJin subZJin in subZJinList)
            {
                // strTemp is overwritten on each pass and holds only the current entry's piece.
                strTemp = TrFuncs.MidX(subZJin.cCode, nStart, nLen);

                if (strTemp == strCode)
                {
                    bRes = true;
                    // Stops at the first match, so later entries are never cut or compared.
                    break;
                }
            }
            // Returns true if any entry's piece equalled strCode.
            return bRes;
        }
        #endregion
    }
}
