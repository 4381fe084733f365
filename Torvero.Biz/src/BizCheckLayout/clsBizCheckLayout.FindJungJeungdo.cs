/*
 * Decides whether a diagnosis code and a claim code form an allowed pair, and sets a caller-owned
 * flag to true when they do. FindJungJeungdo trims the diagnosis to its leading characters and
 * runs it through three groups: independent range tests, a long if/else-if chain, and a second
 * if/else-if chain. Each test compares the claim code with the one or few codes allowed for that
 * diagnosis. The visit start date, an eight-character yyyyMMdd string, turns some pairings on or
 * off, and the patient's age matters in one branch. The flag is only ever set to true and never
 * cleared.
 */
using System;

using Torvero;

using System.Windows.Forms;


namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// Leaves FindJungJeungdoOK true if any test in the three groups matches, and otherwise
        /// leaves it as the caller passed it, so the caller must reset it to false before each
        /// call. Tests in the first group don't stop after a match, so several can set the flag;
        /// the result is the same. strJinStart is read only in branches with a date cutoff, and
        /// CurAge only in the M05 branch.
        /// </summary>
        void FindJungJeungdo(string strSangByung, string strCurTuSuk, ref bool FindJungJeungdoOK, string strJinStart, int CurAge)
        {
            // Only the part that MidX returns from position 1 with length 5 is examined, with
            // spaces trimmed, so a code padded to that width, such as "C509 ", is compared as
            // "C509". Every test below works on this value, not on strSangByung.
            string strSyCodeCou = TrFuncs.MidX(strSangByung, 1, 5).Trim();

            // Three-character prefix ranges plus two exact four-character codes. For example,
            // "C509" has the prefix "C50", which lies between "C00" and "C97", so claim V193 sets
            // the flag. D760 is matched here independently of the D76 branch further down.
            if ((TrFuncs.StrNCmp(strSyCodeCou, "C00", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "C97", 3) <= 0) ||
                (TrFuncs.StrNCmp(strSyCodeCou, "D00", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "D09", 3) <= 0) ||
                (TrFuncs.StrNCmp(strSyCodeCou, "D32", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "D33", 3) <= 0) ||
                (TrFuncs.StrNCmp(strSyCodeCou, "D37", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "D48", 3) <= 0) ||
                 TrFuncs.StrNCmp(strSyCodeCou, "D760", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "L412", 4) == 0)
            {
                // The claim code is compared with C# ordinal equality, so "v193" or "V193 " would
                // not match; the same holds for every == test on strCurTuSuk below.
                if (strCurTuSuk == "V193")
                {
                    // The flag is only ever set to true here and everywhere else, so a mismatch
                    // never clears a match found by an earlier test or set by the caller.
                    FindJungJeungdoOK = true;
                }
            }

            // Either a listed diagnosis or one in T312..T319 allows V247.
            if (TrFuncs.StrNCmp(strSyCodeCou, "T202", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T212", 4) == 0 ||
                TrFuncs.StrNCmp(strSyCodeCou, "T222", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T232", 4) == 0 ||
                TrFuncs.StrNCmp(strSyCodeCou, "T242", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T252", 4) == 0 ||
                TrFuncs.StrNCmp(strSyCodeCou, "T302", 4) == 0 ||
                (TrFuncs.StrNCmp(strSyCodeCou, "T312", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T319", 4) <= 0))
                    if (strCurTuSuk == "V247")
                    {
                        FindJungJeungdoOK = true;
                    }

            // This list mirrors the V247 list with a final digit of 3, and its range starts one
            // lower at T311. A code such as "T315" passes both this test and the V247 test, so
            // either claim code sets the flag for it.
            if (TrFuncs.StrNCmp(strSyCodeCou, "T203", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T213", 4) == 0 ||
                TrFuncs.StrNCmp(strSyCodeCou, "T223", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T233", 4) == 0 ||
                TrFuncs.StrNCmp(strSyCodeCou, "T243", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T253", 4) == 0 ||
                TrFuncs.StrNCmp(strSyCodeCou, "T303", 4) == 0 ||
                (TrFuncs.StrNCmp(strSyCodeCou, "T311", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T319", 4) <= 0))
                    if (strCurTuSuk == "V248")
                    {
                        FindJungJeungdoOK = true;
                    }

            // Each bounded pair covers just two four-character codes, for example "T202" and
            // "T203". The last operand has no parentheses, but && binds tighter than ||, so it
            // still reads as the range T260 to T264.
            if ((TrFuncs.StrNCmp(strSyCodeCou, "T202", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T203", 4) <= 0) ||
                (TrFuncs.StrNCmp(strSyCodeCou, "T212", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T213", 4) <= 0) ||
                (TrFuncs.StrNCmp(strSyCodeCou, "T232", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T233", 4) <= 0) ||
                (TrFuncs.StrNCmp(strSyCodeCou, "T252", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T253", 4) <= 0) ||
                 TrFuncs.StrNCmp(strSyCodeCou, "T260", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T264", 4) <= 0)
                if (strCurTuSuk == "V249")
                {
                    FindJungJeungdoOK = true;
                }

            // Two ranges, T271 to T273 and T281 to T283, joined by ||, with && binding first;
            // "T280" falls below the second range and fails.
            if (TrFuncs.StrNCmp(strSyCodeCou, "T271", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T273", 4) <= 0  ||
                TrFuncs.StrNCmp(strSyCodeCou, "T281", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "T283", 4) <= 0)
                if (strCurTuSuk == "V250")
                {
                    FindJungJeungdoOK = true;
                }

            // Any code whose first three characters compare equal to N18 allows either of two
            // claim codes.
            if (TrFuncs.StrNCmp(strSyCodeCou, "N18", 3) == 0)
                if (strCurTuSuk == "V001" || strCurTuSuk == "V003")
                {
                    FindJungJeungdoOK = true;
                }

            // Two exact four-character codes share the single claim code V005; T861 is separate
            // from the T862/T863, T864 and T869 tests below.
            if (TrFuncs.StrNCmp(strSyCodeCou, "N165", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T861", 4) == 0)
                if (strCurTuSuk == "V005")
                {
                    FindJungJeungdoOK = true;
                }

            // A three-character range D66 to D69, or exact M362. A code such as D691, D693 or D696
            // passes here for V009 and is also tested again in the chain below for its own claim
            // code.
            if ((TrFuncs.StrNCmp(strSyCodeCou, "D66", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "D69", 3) <= 0) ||
                 TrFuncs.StrNCmp(strSyCodeCou, "M362", 4) == 0)
                if (strCurTuSuk == "V009")
                {
                    FindJungJeungdoOK = true;
                }

            // Independent single-code tests follow; each one is checked whether or not an earlier
            // test already matched.
            if (TrFuncs.StrNCmp(strSyCodeCou, "T864", 4) == 0)
                if (strCurTuSuk == "V013")
                {
                    FindJungJeungdoOK = true;
                }

            if (TrFuncs.StrNCmp(strSyCodeCou, "T869", 4) == 0)
                if (strCurTuSuk == "V014")
                {
                    FindJungJeungdoOK = true;
                }

            if (TrFuncs.StrNCmp(strSyCodeCou, "T862", 4) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "T863", 4) == 0)
                if (strCurTuSuk == "V015")
                {
                    FindJungJeungdoOK = true;
                }

            // Here the claim code itself is range-checked: with a Z52 prefix, any claim code from
            // V073 to V078 by four-character comparison qualifies, for example V075.
            if (TrFuncs.StrNCmp(strSyCodeCou, "Z52", 3) == 0)
                if (TrFuncs.StrNCmp(strCurTuSuk, "V073", 4) >= 0 && TrFuncs.StrNCmp(strCurTuSuk, "V078", 4) <= 0)
                {
                    FindJungJeungdoOK = true;
                }

            // Same pattern for Z94, with claim codes V081 to V088 accepted.
            if (TrFuncs.StrNCmp(strSyCodeCou, "Z94", 3) == 0 )
                if (TrFuncs.StrNCmp(strCurTuSuk, "V081", 4) >= 0 && TrFuncs.StrNCmp(strCurTuSuk, "V088", 4) <= 0)
                {
                    FindJungJeungdoOK = true;
                }

            // Start of the first else-if chain. Only the first branch whose diagnosis test passes
            // is entered, and if its claim code differs, nothing further in this chain is tried.
            // For example, "E72" enters here and, with any claim outside these three, ends the
            // chain without a match.
            if (TrFuncs.StrNCmp(strSyCodeCou, "E70", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "E77", 3) <= 0)
            {
                // Three different claim codes are accepted for the E70 to E77 range.
                if (strCurTuSuk == "V117" || strCurTuSuk == "V024" || strCurTuSuk == "V025")
                {
                    FindJungJeungdoOK = true;
                }
            } 
            else if ((TrFuncs.StrNCmp(strSyCodeCou, "G10", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "G13", 3) <= 0) || TrFuncs.StrNCmp(strSyCodeCou, "G70", 3) == 0 || TrFuncs.StrNCmp(strSyCodeCou, "G71", 3) == 0)
            {
                // Entered for the G10 to G13 prefix range or for an exact three-character G70 or
                // G71 prefix, and it accepts either V123 or V012.
                if (strCurTuSuk == "V123" || strCurTuSuk == "V012")
                {
                    FindJungJeungdoOK = true;
                }
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "Q96") {
                if (strCurTuSuk == "V021") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "G35") {
                if (strCurTuSuk == "V022") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "D60" || TrFuncs.MidX(strSyCodeCou, 1, 3) == "D61") {
                // Either of two three-character prefixes leads to the same claim code V023.
                if (strCurTuSuk == "V023") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "A183" || strSyCodeCou == "K930") {
                // Exact match on the whole trimmed code, so "A1830" would not enter. strSyCodeCou
                // is already trimmed, so comparing K930 without Trim gives the same result.
                if (strCurTuSuk == "V101") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "A81") {
                if (strCurTuSuk == "V102") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "B20", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "B24", 3) <= 0) {
                // Three-character range B20 to B24, so any code with a prefix in that span enters.
                if (strCurTuSuk == "V103") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "B25") {
                if (strCurTuSuk == "V104") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "B45") {
                if (strCurTuSuk == "V105") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "D691") {
                // Exact D691. Because the chain runs separately from the D66 to D69 test above,
                // D691 can also pair with V009 there.
                if (strCurTuSuk == "V106") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "D696") {
                // Exact D696, which likewise also falls in the D66 to D69 range tested earlier for
                // V009.
                if (strCurTuSuk == "V107") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "D70") {
                if (strCurTuSuk == "V108") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "D71") {
                if (strCurTuSuk == "V109") {
                    FindJungJeungdoOK = true;
                }	
            }
            // 20080101 이 후 부터 해당 경증 청구 가능
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "D76" && TrFuncs.StrNCmp(strJinStart, "20080101", 8) >= 0) {
                // This branch is reached only for a D76 prefix on or after the branch's date
                // cutoff, with the date compared on eight characters. Inside it, only D761, D762
                // and D763 qualify. Another D76 code from that date on enters the branch, fails
                // here, and ends the chain without a match. Before the cutoff, the code passes
                // through the remaining tests, none of which take a D76 prefix.
                if (TrFuncs.MidX(strSyCodeCou, 1, 4) == "D761" ||
                    TrFuncs.MidX(strSyCodeCou, 1, 4) == "D762" ||
                    TrFuncs.MidX(strSyCodeCou, 1, 4) == "D763") {
                    if (strCurTuSuk == "V110") {
                        FindJungJeungdoOK = true;
                    }
                }
            }
            else if ((TrFuncs.StrNCmp(strSyCodeCou, "D80", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "D84", 3) <= 0) || TrFuncs.MidX(strSyCodeCou, 1, 3) == "D86") {
                // A three-character range D80 to D84, or the single prefix D86.
                if (strCurTuSuk == "V111") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E220") {
                if (strCurTuSuk == "V112") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E221") {
                if (strCurTuSuk == "V113") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "E24") {
                if (strCurTuSuk == "V114") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "E25") {
                if (strCurTuSuk == "V115") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E271" || strSyCodeCou.Trim() == "E272" || strSyCodeCou == "E274") {
                if (strCurTuSuk == "V116") {
                    // Only E271, E272 and E274 enter; E273 falls through to later branches. E274
                    // is compared without Trim, which is equivalent because the value is already
                    // trimmed.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E802") {
                if (strCurTuSuk == "V118") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E830") {
                if (strCurTuSuk == "V119") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "E84") {
                if (strCurTuSuk == "V120") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "E85") {
                if (strCurTuSuk == "V121") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "F842") {
                if (strCurTuSuk == "V122") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "G10", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "G13", 3) <= 0) {
                if (strCurTuSuk == "V123") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "G20") {
                if (strCurTuSuk == "V124") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "G41") {
                if (strCurTuSuk == "V125") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "G61") {
                if (strCurTuSuk == "V126") {
                    FindJungJeungdoOK = true;
                }	
            }

            else if ((TrFuncs.StrNCmp(strSyCodeCou, "I420", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "I423", 4) <= 0)
                          || (strSyCodeCou == "I424" && TrFuncs.StrNCmp(strJinStart, "20090520", 8) >= 0)) {
                // I420 to I423 qualify at any date; I424 qualifies only when strJinStart is on or
                // after this test's cutoff. The eight-character text comparison orders a yyyyMMdd
                // string by date.
                if (strCurTuSuk == "V127") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "I675") {
                if (strCurTuSuk == "V128") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "I731") {
                if (strCurTuSuk == "V129") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "K50") {
                if (strCurTuSuk == "V130") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "K51") {
                if (strCurTuSuk == "V131") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "L100") {
                if (strCurTuSuk == "V132") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "M080", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "M083", 4) <= 0) {
                // Four-character range M080 to M083; M084 falls outside it.
                if (strCurTuSuk == "V133") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "M300", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "M302", 4) <= 0) {
                if (strCurTuSuk == "V134") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "M310", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "M314", 4) <= 0) {
                if (strCurTuSuk == "V135") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "M32") {
                if (strCurTuSuk == "V136") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "M33") {
                if (strCurTuSuk == "V137") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "M34") {
                if (strCurTuSuk == "V138") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "M350", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "M357", 4) <= 0) {
                // Four-character range M350 to M357.
                if (strCurTuSuk == "V139") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "M45") {
                if (strCurTuSuk == "V140") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "N251") {
                if (strCurTuSuk == "V141") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "P22") {
                if (strCurTuSuk == "V142") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q070") {
                if (strCurTuSuk == "V143") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "Q200", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "Q202", 4) <= 0) {
                // Four-character range Q200 to Q202. Q204 is tested separately in the second chain
                // for V225.
                if (strCurTuSuk == "V144") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q220") {
                if (strCurTuSuk == "V145") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q226") {
                if (strCurTuSuk == "V146") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "Q23") {
                if (strCurTuSuk == "V147") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q245") {
                if (strCurTuSuk == "V148") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q255") {
                if (strCurTuSuk == "V149") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "Q260", 4) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "Q266", 4) <= 0) {
                // Four-character range Q260 to Q266.
                if (strCurTuSuk == "V150") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q751") {
                if (strCurTuSuk == "V151") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q774") {
                if (strCurTuSuk == "V152") {
                    // Exact Q774. Because the second chain has a Q77 prefix test, Q774 can also
                    // pair with V228 there.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q775") {
                if (strCurTuSuk == "V153") {
                    // Exact Q775, which can likewise also pair with V228 through the Q77 prefix
                    // test in the second chain.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q781") {
                if (strCurTuSuk == "V154") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "Q79") {
                if (strCurTuSuk == "V155") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q850") {
                if (strCurTuSuk == "V156") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q860") {
                if (strCurTuSuk == "V157") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q871") {
                if (strCurTuSuk == "V158") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "Q90") {
                if (strCurTuSuk == "V159") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "Q91") {
                if (strCurTuSuk == "V160") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "D352") {
                if (strCurTuSuk == "V162") {
                    // Exact D352; other D35 codes pass through this chain unmatched.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "D550") {
                if (strCurTuSuk == "V163") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "D552") {
                if (strCurTuSuk == "V164") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E230") {
                if (strCurTuSuk == "V165") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E348") {
                if (strCurTuSuk == "V166") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G512") {
                if (strCurTuSuk == "V167") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G564") {
                if (strCurTuSuk == "V168") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G600") {
                if (strCurTuSuk == "V169") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G630") {
                if (strCurTuSuk == "V170") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G908") {
                if (strCurTuSuk == "V171") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G950") {
                if (strCurTuSuk == "V172") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "I820") {
                if (strCurTuSuk == "V173") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "K743") {
                if (strCurTuSuk == "V174") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "K754") {
                if (strCurTuSuk == "V175") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "L123") {
                if (strCurTuSuk == "V176") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "M890") {
                if (strCurTuSuk == "V177") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "M941") {
                if (strCurTuSuk == "V178") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q05") {
                if (strCurTuSuk == "V179") {
                    // Exact equality with the three-character "Q05", so a four-character code such
                    // as "Q051" does not enter, unlike the MidX prefix tests.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q062") {
                if (strCurTuSuk == "V180") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q442") {
                if (strCurTuSuk == "V181") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q754") {
                if (strCurTuSuk == "V182") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q780") {
                if (strCurTuSuk == "V183") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q811" || strSyCodeCou.Trim() == "Q812") {
                if (strCurTuSuk == "V184") {
                    // Either Q811 or Q812 leads to V184.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q870") {
                if (strCurTuSuk == "V185") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q874") {
                if (strCurTuSuk == "V186") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "D595") {
                if (strCurTuSuk == "V187") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "D693") {
                if (strCurTuSuk == "V188") {
                    // Exact D693, which also falls in the D66 to D69 range tested earlier for
                    // V009.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E833") {
                if (strCurTuSuk == "V189") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G231") {
                if (strCurTuSuk == "V190") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "H353") {
                if (strCurTuSuk == "V201") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "I270") {
                if (strCurTuSuk == "V202") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q777" && TrFuncs.StrNCmp(strJinStart, "20080601", 8) < 0) {		// V203 : 경증질환과 중증이상질환의 본인부담금 차등지원
                // Q777 enters only when strJinStart is before this test's cutoff. From that date
                // on it skips this branch. The second chain's Q77 prefix test still checks Q777
                // against V228 whatever the date.
                if (strCurTuSuk == "V203") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q851") {
                if (strCurTuSuk == "V204") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q934") {
                if (strCurTuSuk == "V205") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if ((TrFuncs.StrNCmp(strSyCodeCou, "A15", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "A19", 3) <= 0  && TrFuncs.StrNCmp(strJinStart, "20080101", 8)<0)
                   || (TrFuncs.StrNCmp(strJinStart, "20080101", 8)>=0  && (TrFuncs.MidX(strSyCodeCou, 1, 4) == "U880" || TrFuncs.MidX(strSyCodeCou, 1, 4) == "U881"))){
                // A15 to A19 by prefix range qualify only before the cutoff; from the cutoff on,
                // only U880 and U881 qualify. For example, an A16 code dated after the cutoff
                // skips this branch.
                if (strCurTuSuk == "V206") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "E550") {		// V207 : 경증질환과 중증이상질환의 본인부담금 차등지원
                if (strCurTuSuk == "V207") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "G318") {
                if (strCurTuSuk == "V208") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if ((TrFuncs.StrNCmp(strJinStart, "20110101", 8) < 0 && strSyCodeCou.Trim() == "H355") ||
                     (TrFuncs.StrNCmp(strJinStart, "20110101", 8) >= 0 && 
                               (strSyCodeCou.Trim() == "H3551" || strSyCodeCou.Trim() == "H3558")) ||
                      (TrFuncs.StrNCmp(strJinStart, "20140201", 8) >= 0 && TrFuncs.MidX(strSyCodeCou, 1, 5) == "H3559")) {
                // Before the first cutoff, only exact H355 qualifies. From that cutoff, H3551 and
                // H3558 qualify instead. From the later cutoff, H3559 is also accepted, alongside
                // H3551 and H3558, because the later date also passes the earlier test.
                if (strCurTuSuk == "V209") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "L102") {
                if (strCurTuSuk == "V210") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "L120") {
                if (strCurTuSuk == "V211") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "L121") {
                if (strCurTuSuk == "V212") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "M88") {
                if (strCurTuSuk == "V213") {
                    // Any code with the M88 prefix enters; M890 is tested separately above for
                    // V177.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q043") {
                if (strCurTuSuk == "V214") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q785") {
                if (strCurTuSuk == "V215") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q858") {
                if (strCurTuSuk == "V216") {
                    // Exact Q858 in the first chain. The second chain tests Q858 for V216 again.
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q935") {
                if (strCurTuSuk == "V217") {
                    FindJungJeungdoOK = true;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q980" || strSyCodeCou.Trim() == "Q981" || strSyCodeCou.Trim() == "Q982" || strSyCodeCou.Trim() == "Q984") {
                if (strCurTuSuk == "V218") {
                    // Q980, Q981, Q982 and Q984 enter; Q983 does not.
                    FindJungJeungdoOK = true;
                }	
            }
            // ##############################################################################################################
            if (strSyCodeCou.Trim() == "D593") {
                // Second else-if chain. It runs whatever the first chain did, so a code can be
                // checked here as well, for example Q858 for V216. Each match here sets the flag
                // and returns at once.
                if (strCurTuSuk == "V219") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "D644") {
                if (strCurTuSuk == "V220") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "E791") {
                if (strCurTuSuk == "V221") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "J840") {
                if (strCurTuSuk == "V222") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "M05") {
                // From this cutoff on, V223 is allowed at any age.
                if (TrFuncs.StrNCmp(strJinStart, "20090201", 8) >= 0) {
                    if (strCurTuSuk == "V223") {
                        FindJungJeungdoOK = true;
                        return;
                    }
                }
                else {
                    // Before the cutoff, V223 is allowed only for CurAge under 6 or 65 and over.
                    // For example, 5 and 70 pass, and 6 and 64 fail.
                    if ((CurAge < 6 || CurAge >= 65) && strCurTuSuk == "V223") {
                        FindJungJeungdoOK = true;
                        return;
                    }
                }
            }
            else if (strSyCodeCou.Trim() == "M611") {
                if (strCurTuSuk == "V224") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q204") {
                if (strCurTuSuk == "V225") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "I278" || strSyCodeCou.Trim() == "Q218") {
                // Two unrelated exact codes, I278 and Q218, share the claim code V226.
                if (strCurTuSuk == "V226") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q641") {
                if (strCurTuSuk == "V227") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (TrFuncs.MidX(strSyCodeCou, 1, 3) == "Q77") {
                // The Q77 prefix covers any Q77 code, including Q774, Q775 and Q777, which the
                // first chain pairs with other claim codes.
                if (strCurTuSuk == "V228") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q782") {
                if (strCurTuSuk == "V229") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q784") {
                if (strCurTuSuk == "V230") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q858") {
                // Repeats the first chain's Q858/V216 pairing, so such a pair sets the flag in
                // both chains.
                if (strCurTuSuk == "V216") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "D56") {
                // Exact three-character "D56", so "D560" does not enter.
                if (strCurTuSuk == "V232") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "G404") {
                if (strCurTuSuk == "V233") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "G474") {
                if (strCurTuSuk == "V234") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "I780") {
                if (strCurTuSuk == "V235") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "J841") {
                if (strCurTuSuk == "V236") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "M071" || strSyCodeCou.Trim() == "M072" || strSyCodeCou.Trim() == "M073") {
                // Any one of M071, M072 or M073 leads to V237.
                if (strCurTuSuk == "V237") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "M317") {
                if (strCurTuSuk == "V238") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q031") {
                if (strCurTuSuk == "V239") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q046") {
                if (strCurTuSuk == "V240") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q383") {
                if (strCurTuSuk == "V241") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q786") {
                if (strCurTuSuk == "V242") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q872") {
                if (strCurTuSuk == "V243") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q873") {
                if (strCurTuSuk == "V244") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q992") {
                if (strCurTuSuk == "V245") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (TrFuncs.StrNCmp(strSyCodeCou, "A15", 3) >= 0 && TrFuncs.StrNCmp(strSyCodeCou, "A19", 3) <= 0 && TrFuncs.StrNCmp(strJinStart, "20100101", 8) >= 0) {
                // A15 to A19 from this later cutoff. Combined with the first chain, such a code
                // pairs with V206 before the earlier cutoff, with V246 from this cutoff on, and
                // with neither in between.
                if (strCurTuSuk == "V246") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "D686") {
                if (strCurTuSuk == "V253") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "E268") {
                if (strCurTuSuk == "V254") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "E831") {
                if (strCurTuSuk == "V255") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "F803") {
                if (strCurTuSuk == "V256") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "G230") {
                if (strCurTuSuk == "V257") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "G723") {
                if (strCurTuSuk == "V258") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "G731") {
                if (strCurTuSuk == "V259") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "H3501") {
                // Exact five-character H3501; the first chain tests H353 and the H355 variants
                // separately.
                if (strCurTuSuk == "V260") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "H498") {
                if (strCurTuSuk == "V261") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "K830") {
                if (strCurTuSuk == "V262") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "N04") {
                // Exact three-character "N04", so "N040" does not enter.
                if (strCurTuSuk == "V263") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q611") {
                if (strCurTuSuk == "V264") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q750") {
                if (strCurTuSuk == "V265") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q783") {
                if (strCurTuSuk == "V266") {
                    FindJungJeungdoOK = true;
                    return;
                }	
            }
            else if (strSyCodeCou.Trim() == "Q878" && strCurTuSuk == "V267") {
                // The last branch folds the claim test into its condition and sets the flag
                // without a return, because nothing follows in the method.
                FindJungJeungdoOK = true;
            }
        }
    }
}
