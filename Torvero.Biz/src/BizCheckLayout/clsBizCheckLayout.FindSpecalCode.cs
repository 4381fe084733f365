/*
 * Derives, from the leading characters of strSangByung, a list of V-prefixed codes and returns it
 * through strCurSpeciaCode. It also sets two caller-owned flags: FindSpecialCode when any rule
 * matches, and NewSpeciaCode when strCurTuSuk equals a code the matching rule yields or falls in a
 * fixed set checked first. Matching runs as three consecutive groups of tests. A match in the
 * first group jumps to the EndProc label, after which the second and third groups are still
 * evaluated and can replace the result. Some rules also depend on strJinStart, compared as an
 * eight-character string against literal cut-offs, and one depends on CurAge. Neither flag is ever
 * cleared here, so callers own their reset between calls.
 */
using System;
using System.Data.SqlClient;
using BizLoadBase;
using System.Windows.Forms;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout 
    {
        /// <summary>
        /// 상병코드를 참조하여 특정기호를 찾는다.
        /// </summary>
        private void FindSpecalCode(string strSangByung, string strCurTuSuk,
                                  ref string strCurSpeciaCode, ref bool FindSpecialCode, ref bool NewSpeciaCode,
                                  string strJinStart,int CurAge)
        {
            // Every test below reads only strCode, the trimmed result of
            // TrFuncs.MidX(strSangByung, 1, 5), so nothing beyond what that call returns affects
            // matching. Branches either test a prefix through MidX(strCode, 1, 3) or MidX(strCode,
            // 1, 4), order it with StrNCmp over three or four characters, or compare the whole of
            // strCode with an exact three-, four- or five-character value.
            string strCode = TrFuncs.MidX(strSangByung, 1, 5).Trim();

            // Cleared before any test so that input matching no rule ends with an empty string,
            // even if the caller passed something in; the two bool outputs get no such reset and
            // keep their incoming values unless a match raises them.
            strCurSpeciaCode = "";

            // Raises NewSpeciaCode from strCurTuSuk alone, before strCode is looked at, so it can
            // end true even when no rule below matches. The ranges use string.CompareTo, which
            // compares under the current culture; for V plus three digits that follows the digits.
            // V101 passes the first range (above V100, not above V160), while V161, V201 and V206
            // fall outside every range here because those lower bounds are strict.
            if (strCurTuSuk == "V012" || strCurTuSuk == "V021" || strCurTuSuk == "V022" || strCurTuSuk == "V023"
                || strCurTuSuk == "V024" || strCurTuSuk == "V025"
                || (strCurTuSuk.CompareTo("V100") > 0 && strCurTuSuk.CompareTo("V160") <= 0)
                || (strCurTuSuk.CompareTo("V161") > 0 && strCurTuSuk.CompareTo("V186") <= 0)
                || (strCurTuSuk.CompareTo("V187") >= 0 && strCurTuSuk.CompareTo("V190") <= 0)
                || (strCurTuSuk.CompareTo("V201") > 0 && strCurTuSuk.CompareTo("V205") <= 0)
                || (strCurTuSuk.CompareTo("V206") > 0 && strCurTuSuk.CompareTo("V218") <= 0)
                )
            {
                // Only ever assigned true anywhere in this method, so a true left over from an
                // earlier call survives unless the caller resets it.
                NewSpeciaCode = true;
            }

            //첫자리 확인한다.
            //E70~E77
            if (TrFuncs.StrNCmp(strCode, "E70", 3) >= 0 && TrFuncs.StrNCmp(strCode, "E77", 3) <= 0)
            {
                //V117 || V024 || V025
                if (strCurTuSuk == "V117" || strCurTuSuk == "V024" || strCurTuSuk == "V025")
                    NewSpeciaCode = true;

                // Like NewSpeciaCode, FindSpecialCode is only raised here, never lowered, so a
                // false result depends on the caller having set it false beforehand.
                FindSpecialCode = true;
                // Three codes joined with a comma and a space. The branch takes any strCode whose
                // first three characters order from E70 through E77 under StrNCmp, so E71 and E771
                // both land here. NewSpeciaCode was raised just above only when strCurTuSuk equals
                // one of these three.
                strCurSpeciaCode = "V117" + ", V024" + ", V025";

                // Skips the rest of the first group of tests and lands on EndProc; the tests after
                // that label still run against the same strCode.
                goto EndProc;
            } //G10~G13, G70, G71
            else if ((TrFuncs.StrNCmp(strCode, "G10", 3) >= 0 && TrFuncs.StrNCmp(strCode, "G13", 3) <= 0)
                || TrFuncs.StrNCmp(strCode, "G70", 3) == 0
                || TrFuncs.StrNCmp(strCode, "G71", 3) == 0)
            {
                //V123 || V012
                if (strCurTuSuk == "V123" || strCurTuSuk == "V012")
                    NewSpeciaCode = true;

                // Reached when the first three characters order from G10 through G13 or equal G70
                // or G71, as for G122 or G710.
                FindSpecialCode = true;
                // Two codes joined with a comma and a space; they are the same two values
                // strCurTuSuk is checked against just above.
                strCurSpeciaCode = "V123" + ", V012";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "Q96")
            {
                //V021
                if (strCurTuSuk == "V021")
                    NewSpeciaCode = true;

                // A three-character prefix test, so any strCode beginning Q96, such as Q969,
                // yields V021 regardless of what follows.
                FindSpecialCode = true;
                strCurSpeciaCode = "V021";
                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "G35")
            {
                //V022
                if (strCurTuSuk == "V022")
                    NewSpeciaCode = true;

                // Any strCode beginning G35 lands here; only strCurTuSuk V022 raises
                // NewSpeciaCode.
                FindSpecialCode = true;
                strCurSpeciaCode = "V022";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "D60" || TrFuncs.MidX(strCode, 1, 3) == "D61")
            {
                //V023
                if (strCurTuSuk == "V023")
                    NewSpeciaCode = true;

                // Either D60 or D61 as the first three characters yields the single code V023, so
                // D601 and D619 give the same result.
                FindSpecialCode = true;
                strCurSpeciaCode = "V023";

                goto EndProc;
            }
            else if (strCode.Trim() == "A183" || strCode.Trim() == "K930")
            {
                //V101
                if (strCurTuSuk == "V101")
                    NewSpeciaCode = true;

                // Unlike the prefix branches, this compares the whole trimmed strCode, so exactly
                // A183 or K930 matches and a longer code such as A1830 does not.
                FindSpecialCode = true;
                strCurSpeciaCode = "V101";

                goto EndProc;

            } //A81
            else if (TrFuncs.MidX(strCode, 1, 3) == "A81")
            {
                //V102
                if (strCurTuSuk == "V102")
                    NewSpeciaCode = true;

                // Prefix A81; A810 and A819 both give V102.
                FindSpecialCode = true;
                strCurSpeciaCode = "V102";

                goto EndProc;

            } //B20~B24
            else if (TrFuncs.StrNCmp(strCode, "B20", 3) >= 0 && TrFuncs.StrNCmp(strCode, "B24", 3) <= 0)
            {
                //V103
                if (strCurTuSuk == "V103")
                    NewSpeciaCode = true;

                // Three-character range B20 through B24: B22 and B249 match, while B25 fails here
                // and is caught by the next test instead.
                FindSpecialCode = true;
                strCurSpeciaCode = "V103";

                goto EndProc;

            } //B25
            else if (TrFuncs.MidX(strCode, 1, 3) == "B25")
            {
                //V104
                if (strCurTuSuk == "V104")
                    NewSpeciaCode = true;

                // Prefix B25 yields V104; it cannot overlap the preceding range because that range
                // stops at B24.
                FindSpecialCode = true;
                strCurSpeciaCode = "V104";

                goto EndProc;
            } //B45
            else if (TrFuncs.MidX(strCode, 1, 3) == "B45")
            {
                //V105
                if (strCurTuSuk == "V105")
                    NewSpeciaCode = true;

                // Prefix B45 yields V105.
                FindSpecialCode = true;
                strCurSpeciaCode = "V105";
                goto EndProc;

            }
            else if (strCode.Trim() == "D691")
            {
                //V106
                if (strCurTuSuk == "V106")
                    NewSpeciaCode = true;

                // Exact D691 only; D6910 would fall through to later tests.
                FindSpecialCode = true;
                strCurSpeciaCode = "V106";
                goto EndProc;
            }
            else if (strCode.Trim() == "D696")
            {
                //V107
                if (strCurTuSuk == "V107")
                    NewSpeciaCode = true;

                // Exact D696 only, a sibling of the exact D691 test above with a different result
                // code.
                FindSpecialCode = true;
                strCurSpeciaCode = "V107";
                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "D70")
            {
                //V108
                if (strCurTuSuk == "V108")
                    NewSpeciaCode = true;

                // Prefix D70 yields V108.
                FindSpecialCode = true;
                strCurSpeciaCode = "V108";
                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "D71")
            {
                //V109
                if (strCurTuSuk == "V109")
                    NewSpeciaCode = true;

                // Prefix D71 yields V109.
                FindSpecialCode = true;
                strCurSpeciaCode = "V109";
                goto EndProc;
            }
            else if ((TrFuncs.MidX(strCode, 1, 3) == "D76" && TrFuncs.StrNCmp(strJinStart, "20080101", 8) >= 0)
                && (TrFuncs.MidX(strCode, 1, 4) == "D761" || TrFuncs.MidX(strCode, 1, 4) == "D762"
                || TrFuncs.MidX(strCode, 1, 4) == "D763"))
            {
                //V110
                if (strCurTuSuk == "V110")
                    NewSpeciaCode = true;

                // All three parts must hold: prefix D76, a four-character form of D761, D762 or
                // D763, and strJinStart ordering at or after the literal cut-off. A D761 before
                // that cut-off, or a D764 at any time, matches nothing in this group and also
                // nothing after EndProc.
                FindSpecialCode = true;
                strCurSpeciaCode = "V110";

                goto EndProc;
            }
            else if ((TrFuncs.StrNCmp(strCode, "D80", 3) >= 0 && TrFuncs.StrNCmp(strCode, "D84", 3) <= 0)
                || TrFuncs.MidX(strCode, 1, 3) == "D86")
            {
                //V111
                if (strCurTuSuk == "V111")
                    NewSpeciaCode = true;

                // Range D80 through D84 or the single prefix D86; D85 lies outside both, so D851
                // continues on to the later tests.
                FindSpecialCode = true;
                strCurSpeciaCode = "V111";

                goto EndProc;
            }
            else if (strCode.Trim() == "E220")
            {
                //V112
                if (strCurTuSuk == "V112")
                    NewSpeciaCode = true;

                // Exact E220 gives V112, while the next test's exact E221 gives V113; these are
                // separate rules despite the shared prefix.
                FindSpecialCode = true;
                strCurSpeciaCode = "V112";
                goto EndProc;
            }
            else if (strCode.Trim() == "E221")
            {
                //V113
                if (strCurTuSuk == "V113")
                    NewSpeciaCode = true;

                // Exact E221 only; E222 matches neither of these two tests.
                FindSpecialCode = true;
                strCurSpeciaCode = "V113";
                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "E24")
            {
                //V114
                if (strCurTuSuk == "V114")
                    NewSpeciaCode = true;

                // Prefix E24 yields V114.
                FindSpecialCode = true;
                strCurSpeciaCode = "V114";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "E25")
            {
                //V115
                if (strCurTuSuk == "V115")
                    NewSpeciaCode = true;

                // Prefix E25 yields V115.
                FindSpecialCode = true;
                strCurSpeciaCode = "V115";

                goto EndProc;
            }
            else if (strCode.Trim() == "E271" ||
                        strCode.Trim() == "E272" ||
                        strCode.Trim() == "E274")
                         
            {
                //V116
                if (strCurTuSuk == "V116")
                    NewSpeciaCode = true;

                // Exactly E271, E272 or E274; E273 is not listed and matches nothing in this
                // group.
                FindSpecialCode = true;
                strCurSpeciaCode = "V116";

                goto EndProc;
            } //E802
            else if (strCode.Trim() == "E802")
            {
                //V118
                if (strCurTuSuk == "V118")
                    NewSpeciaCode = true;

                // Exact E802 gives V118.
                FindSpecialCode = true;
                strCurSpeciaCode = "V118";

                goto EndProc;
            }
            else if (strCode.Trim() == "E830")
            {
                //V119
                if (strCurTuSuk == "V119")
                    NewSpeciaCode = true;

                // Exact E830 gives V119; E833 is handled separately further down with V189.
                FindSpecialCode = true;
                strCurSpeciaCode = "V119";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "E84")
            {
                //V120
                if (strCurTuSuk == "V120")
                    NewSpeciaCode = true;

                // Prefix E84 yields V120.
                FindSpecialCode = true;
                strCurSpeciaCode = "V120";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "E85")
            {
                //V121
                if (strCurTuSuk == "V121")
                    NewSpeciaCode = true;

                // Prefix E85 yields V121.
                FindSpecialCode = true;
                strCurSpeciaCode = "V121";

                goto EndProc;
            }
            else if (strCode.Trim() == "F842")
            {
                //V122
                if (strCurTuSuk == "V122")
                    NewSpeciaCode = true;

                // Exact F842 gives V122.
                FindSpecialCode = true;
                strCurSpeciaCode = "V122";

                goto EndProc;
            } //G10~G13
            else if (TrFuncs.StrNCmp(strCode, "G10", 3) >= 0 && TrFuncs.StrNCmp(strCode, "G13", 3) <= 0)
            {
                //V123
                if (strCurTuSuk == "V123")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                strCurSpeciaCode = "V123";

                goto EndProc;
            } //G20
            else if (TrFuncs.MidX(strCode, 1, 3) == "G20")
            {
                //V124
                if (strCurTuSuk == "V124")
                    NewSpeciaCode = true;

                // Prefix G20 yields V124.
                FindSpecialCode = true;
                strCurSpeciaCode = "V124";

                goto EndProc;
            } //G41
            else if (TrFuncs.MidX(strCode, 1, 3) == "G41")
            {
                //V125
                if (strCurTuSuk == "V125")
                    NewSpeciaCode = true;

                // Prefix G41 yields V125.
                FindSpecialCode = true;
                strCurSpeciaCode = "V125";

                goto EndProc;
            } //G61
            else if (TrFuncs.MidX(strCode, 1, 3) == "G61")
            {
                //V126
                if (strCurTuSuk == "V126")
                    NewSpeciaCode = true;

                // Prefix G61 yields V126.
                FindSpecialCode = true;
                strCurSpeciaCode = "V126";

                goto EndProc;
            } //I420~I424
            else if ((TrFuncs.StrNCmp(strCode, "I420", 4) >= 0 && TrFuncs.StrNCmp(strCode, "I424", 4) <= 0)
                || (strCode == "I424" && TrFuncs.StrNCmp(strJinStart, "20090520", 8) >= 0))
            {
                //V127
                if (strCurTuSuk == "V127")
                    NewSpeciaCode = true;

                // Compared over four characters, so I420 through I424 match, including I4221; I425
                // does not.
                FindSpecialCode = true;
                strCurSpeciaCode = "V127";

                goto EndProc;
            } //I675
            else if (strCode.Trim() == "I675")
            {
                //V128
                if (strCurTuSuk == "V128")
                    NewSpeciaCode = true;

                // Exact I675 gives V128.
                FindSpecialCode = true;
                strCurSpeciaCode = "V128";

                goto EndProc;
            } //I731
            else if (strCode.Trim() == "I731")
            {
                //V129
                if (strCurTuSuk == "V129")
                    NewSpeciaCode = true;

                // Exact I731 gives V129.
                FindSpecialCode = true;
                strCurSpeciaCode = "V129";

                goto EndProc;
            } //K50
            else if (TrFuncs.MidX(strCode, 1, 3) == "K50")
            {
                //V130
                if (strCurTuSuk == "V130")
                    NewSpeciaCode = true;

                // Prefix K50 yields V130, and the next test's prefix K51 yields V131.
                FindSpecialCode = true;
                strCurSpeciaCode = "V130";

                goto EndProc;
            } //K51
            else if (TrFuncs.MidX(strCode, 1, 3) == "K51")
            {
                //V131
                if (strCurTuSuk == "V131")
                    NewSpeciaCode = true;

                // Prefix K51 yields V131.
                FindSpecialCode = true;
                strCurSpeciaCode = "V131";

                goto EndProc;
            } //L100
            else if (strCode.Trim() == "L100")
            {
                //V132
                if (strCurTuSuk == "V132")
                    NewSpeciaCode = true;

                // Exact L100 gives V132; L102 is tested separately further down with V210.
                FindSpecialCode = true;
                strCurSpeciaCode = "V132";

                goto EndProc;
            } //M080~M083
            else if (TrFuncs.StrNCmp(strCode, "M080", 4) >= 0 && TrFuncs.StrNCmp(strCode, "M083", 4) <= 0)
            {
                //V133
                if (strCurTuSuk == "V133")
                    NewSpeciaCode = true;

                // Four-character range M080 through M083 includes M081 and M082; M084 falls
                // through.
                FindSpecialCode = true;
                strCurSpeciaCode = "V133";

                goto EndProc;
            }
            else if (TrFuncs.StrNCmp(strCode, "M300", 4) >= 0 && TrFuncs.StrNCmp(strCode, "M302", 4) <= 0)
            {
                //V134
                if (strCurTuSuk == "V134")
                    NewSpeciaCode = true;

                // Four-character range M300 through M302; M303 falls through.
                FindSpecialCode = true;
                strCurSpeciaCode = "V134";

                goto EndProc;
            }
            else if (TrFuncs.StrNCmp(strCode, "M310", 4) >= 0 && TrFuncs.StrNCmp(strCode, "M314", 4) <= 0)
            {
                //V135
                if (strCurTuSuk == "V135")
                    NewSpeciaCode = true;

                // Four-character range M310 through M314; M317 is outside it and is matched after
                // EndProc with V238.
                FindSpecialCode = true;
                strCurSpeciaCode = "V135";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "M32")
            {
                //V136
                if (strCurTuSuk == "V136")
                    NewSpeciaCode = true;

                // Prefix M32 yields V136.
                FindSpecialCode = true;
                strCurSpeciaCode = "V136";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "M33")
            {
                //V137
                if (strCurTuSuk == "V137")
                    NewSpeciaCode = true;

                // Prefix M33 yields V137.
                FindSpecialCode = true;
                strCurSpeciaCode = "V137";

                goto EndProc;
            }
            else if (TrFuncs.MidX(strCode, 1, 3) == "M34")
            {
                //V138
                if (strCurTuSuk == "V138")
                    NewSpeciaCode = true;

                // Prefix M34 yields V138.
                FindSpecialCode = true;
                strCurSpeciaCode = "V138";

                goto EndProc;
            } //M350~M357
            else if (TrFuncs.StrNCmp(strCode, "M350", 4) >= 0 && TrFuncs.StrNCmp(strCode, "M357", 4) <= 0)
            {
                //V139
                if (strCurTuSuk == "V139")
                    NewSpeciaCode = true;

                // Four-character range M350 through M357; M358 falls through.
                FindSpecialCode = true;
                strCurSpeciaCode = "V139";

                goto EndProc;
            } //M45
            else if (TrFuncs.MidX(strCode, 1, 3) == "M45")
            {
                //V140
                if (strCurTuSuk == "V140")
                    NewSpeciaCode = true;

                // Prefix M45 yields V140.
                FindSpecialCode = true;
                strCurSpeciaCode = "V140";

                goto EndProc;
            } //N251
            else if (strCode.Trim() == "N251")
            {
                //V141
                if (strCurTuSuk == "V141")
                    NewSpeciaCode = true;

                // Exact N251 gives V141.
                FindSpecialCode = true;
                strCurSpeciaCode = "V141";

                goto EndProc;
            } //P22
            else if (TrFuncs.MidX(strCode, 1, 3) == "P22")
            {
                //V142
                if (strCurTuSuk == "V142")
                    NewSpeciaCode = true;

                // Prefix P22 yields V142.
                FindSpecialCode = true;
                strCurSpeciaCode = "V142";

                goto EndProc;
            } //Q070
            else if (strCode.Trim() == "Q070")
            {
                //V143
                if (strCurTuSuk == "V143")
                    NewSpeciaCode = true;

                // Exact Q070 gives V143.
                FindSpecialCode = true;
                strCurSpeciaCode = "V143";

                goto EndProc;
            } //Q200~Q202
            else if (TrFuncs.StrNCmp(strCode, "Q200", 4) >= 0 && TrFuncs.StrNCmp(strCode, "Q202", 4) <= 0)
            {
                //V144
                if (strCurTuSuk == "V144")
                    NewSpeciaCode = true;

                // Four-character range Q200 through Q202; Q204 is matched after EndProc with V225
                // instead.
                FindSpecialCode = true;
                strCurSpeciaCode = "V144";

                goto EndProc;
            } //Q220
            else if (strCode.Trim() == "Q220")
            {
                //V145
                if (strCurTuSuk == "V145")
                    NewSpeciaCode = true;

                // Exact Q220 gives V145.
                FindSpecialCode = true;
                strCurSpeciaCode = "V145";

                goto EndProc;
            } //Q226
            else if (strCode.Trim() == "Q226")
            {
                //V146
                if (strCurTuSuk == "V146")
                    NewSpeciaCode = true;

                // Exact Q226 gives V146.
                FindSpecialCode = true;
                strCurSpeciaCode = "V146";

                goto EndProc;
            } //Q23
            else if (TrFuncs.MidX(strCode, 1, 3) == "Q23")
            {
                //V147
                if (strCurTuSuk == "V147")
                    NewSpeciaCode = true;

                // Prefix Q23 yields V147.
                FindSpecialCode = true;
                strCurSpeciaCode = "V147";

                goto EndProc;
            } //Q245
            else if (strCode.Trim() == "Q245")
            {
                //V148
                if (strCurTuSuk == "V148")
                    NewSpeciaCode = true;

                // Exact Q245 gives V148.
                FindSpecialCode = true;
                strCurSpeciaCode = "V148";

                goto EndProc;
            } //Q255
            else if (strCode.Trim() == "Q255")
            {
                //V149
                if (strCurTuSuk == "V149")
                    NewSpeciaCode = true;

                // Exact Q255 gives V149.
                FindSpecialCode = true;
                strCurSpeciaCode = "V149";

                goto EndProc;
            } //Q260~Q266
            else if (TrFuncs.StrNCmp(strCode, "Q260", 4) >= 0 && TrFuncs.StrNCmp(strCode, "Q266", 4) <= 0)
            {
                //V150
                if (strCurTuSuk == "V150")
                    NewSpeciaCode = true;

                // Four-character range Q260 through Q266; Q268 falls through.
                FindSpecialCode = true;
                strCurSpeciaCode = "V150";

                goto EndProc;
            } // Q751
            else if (strCode.Trim() == "Q751")
            {
                //V151
                if (strCurTuSuk == "V151")
                    NewSpeciaCode = true;

                // Exact Q751 gives V151; Q750 and Q754 are separate exact tests with other
                // results.
                FindSpecialCode = true;
                strCurSpeciaCode = "V151";

                goto EndProc;
            } //Q774
            else if (strCode.Trim() == "Q774")
            {
                //V152
                if (strCurTuSuk == "V152")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Two codes joined by a bare comma, without the space used in the E70 to E77
                // branch, so a caller splitting this list has to allow for both separators.
                strCurSpeciaCode = "V152" + ",V228";

                goto EndProc;
            } //Q775
            else if (strCode.Trim() == "Q775")
            {
                //V153
                if (strCurTuSuk == "V153")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Same two-code form as the Q774 branch, with V153 first and the same bare comma
                // separator.
                strCurSpeciaCode = "V153" + ",V228";

                goto EndProc;
            } //Q781
            else if (strCode.Trim() == "Q781")
            {
                //V154
                if (strCurTuSuk == "V154")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q781 gives V154.
                strCurSpeciaCode = "V154";

                goto EndProc;
            } //Q79
            else if (TrFuncs.MidX(strCode, 1, 3) == "Q79")
            {
                //V155
                if (strCurTuSuk == "V155")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Prefix Q79 yields V155.
                strCurSpeciaCode = "V155";

                goto EndProc;
            } //Q850
            else if (strCode.Trim() == "Q850")
            {
                //V156
                if (strCurTuSuk == "V156")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q850 gives V156; Q851 and Q858 have their own tests below.
                strCurSpeciaCode = "V156";

                goto EndProc;
            } //Q860
            else if (strCode.Trim() == "Q860")
            {
                //V157
                if (strCurTuSuk == "V157")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q860 gives V157.
                strCurSpeciaCode = "V157";

                goto EndProc;
            } //Q871
            else if (strCode.Trim() == "Q871")
            {
                //V158
                if (strCurTuSuk == "V158")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q871 gives V158.
                strCurSpeciaCode = "V158";

                goto EndProc;
            } //Q90
            else if (TrFuncs.MidX(strCode, 1, 3) == "Q90")
            {
                //V159
                if (strCurTuSuk == "V159")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Prefix Q90 yields V159.
                strCurSpeciaCode = "V159";

                goto EndProc;
            } //Q91
            else if (TrFuncs.MidX(strCode, 1, 3) == "Q91")
            {
                //V160
                if (strCurTuSuk == "V160")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Prefix Q91 yields V160.
                strCurSpeciaCode = "V160";

                goto EndProc;
            } //'F20~F29
            else if (TrFuncs.StrNCmp(strCode, "F20", 3) >= 0 && TrFuncs.StrNCmp(strCode, "F29", 3) <= 0)
            {
                //V161
                if (strCurTuSuk == "V161")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Three-character range F20 through F29, so F25 and F209 both give V161; this
                // branch is also the only one yielding V161, which the opening NewSpeciaCode check
                // leaves out.
                strCurSpeciaCode = "V161";

                goto EndProc;
            } //'D352
            else if (strCode.Trim() == "D352")
            {
                //V162
                if (strCurTuSuk == "V162")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact D352 gives V162.
                strCurSpeciaCode = "V162";

                goto EndProc;
            } //'D550
            else if (strCode.Trim() == "D550")
            {
                //V163
                if (strCurTuSuk == "V163")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact D550 gives V163, while exact D552 in the next test gives V164; D551
                // matches neither.
                strCurSpeciaCode = "V163";

                goto EndProc;
            } //'D552
            else if (strCode.Trim() == "D552")
            {
                //V164
                if (strCurTuSuk == "V164")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact D552 gives V164.
                strCurSpeciaCode = "V164";

                goto EndProc;
            } //'E230
            else if (strCode.Trim() == "E230")
            {
                //V165
                if (strCurTuSuk == "V165")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact E230 gives V165.
                strCurSpeciaCode = "V165";

                goto EndProc;
            } //'E348
            else if (strCode.Trim() == "E348")
            {
                //V166
                if (strCurTuSuk == "V166")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact E348 gives V166.
                strCurSpeciaCode = "V166";

                goto EndProc;
            } //'G512
            else if (strCode.Trim() == "G512")
            {
                //V167
                if (strCurTuSuk == "V167")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G512 gives V167.
                strCurSpeciaCode = "V167";

                goto EndProc;
            } //'G564
            else if (strCode.Trim() == "G564")
            {
                //V168
                if (strCurTuSuk == "V168")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G564 gives V168.
                strCurSpeciaCode = "V168";

                goto EndProc;
            } //'G600
            else if (strCode.Trim() == "G600")
            {
                //V169
                if (strCurTuSuk == "V169")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G600 gives V169.
                strCurSpeciaCode = "V169";

                goto EndProc;
            } //'G630
            else if (strCode.Trim() == "G630")
            {
                //V170
                if (strCurTuSuk == "V170")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G630 gives V170.
                strCurSpeciaCode = "V170";

                goto EndProc;
            } //'G908
            else if (strCode.Trim() == "G908")
            {
                //V171
                if (strCurTuSuk == "V171")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G908 gives V171.
                strCurSpeciaCode = "V171";

                goto EndProc;

            } //'G950
            else if (strCode.Trim() == "G950")
            {
                //V172
                if (strCurTuSuk == "V172")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G950 gives V172.
                strCurSpeciaCode = "V172";

                goto EndProc;
            } //'I820
            else if (strCode.Trim() == "I820")
            {
                //V173
                if (strCurTuSuk == "V173")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact I820 gives V173.
                strCurSpeciaCode = "V173";

                goto EndProc;
            } //'K743
            else if (strCode.Trim() == "K743")
            {
                //V174
                if (strCurTuSuk == "V174")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact K743 gives V174.
                strCurSpeciaCode = "V174";

                goto EndProc;
            } //'K754
            else if (strCode.Trim() == "K754")
            {
                //V175
                if (strCurTuSuk == "V175")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact K754 gives V175.
                strCurSpeciaCode = "V175";

                goto EndProc;
            } //'L123
            else if (strCode.Trim() == "L123")
            {
                //V176
                if (strCurTuSuk == "V176")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact L123 gives V176.
                strCurSpeciaCode = "V176";

                goto EndProc;
            } //'M890
            else if (strCode.Trim() == "M890")
            {
                //V177
                if (strCurTuSuk == "V177")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact M890 gives V177.
                strCurSpeciaCode = "V177";

                goto EndProc;
            } //'M941
            else if (strCode.Trim() == "M941")
            {
                //V178
                if (strCurTuSuk == "V178")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact M941 gives V178.
                strCurSpeciaCode = "V178";

                goto EndProc;
            } //'Q05
            else if (strCode.Trim() == "Q05")
            {
                //V179
                if (strCurTuSuk == "V179")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // The test compares the whole trimmed strCode with a three-character value, so
                // only a strCode of exactly Q05 matches, and Q050 does not.
                strCurSpeciaCode = "V179";

                goto EndProc;
            } //'Q062
            else if (strCode.Trim() == "Q062")
            {
                //V180
                if (strCurTuSuk == "V180")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q062 gives V180.
                strCurSpeciaCode = "V180";
                goto EndProc;
            } //'Q442
            else if (strCode.Trim() == "Q442")
            {
                //V181
                if (strCurTuSuk == "V181")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q442 gives V181.
                strCurSpeciaCode = "V181";

                goto EndProc;
            } //'Q754
            else if (strCode.Trim() == "Q754")
            {
                //V182
                if (strCurTuSuk == "V182")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q754 gives V182.
                strCurSpeciaCode = "V182";

                goto EndProc;
            } //'Q780
            else if (strCode.Trim() == "Q780")
            {
                //V183
                if (strCurTuSuk == "V183")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q780 gives V183.
                strCurSpeciaCode = "V183";

                goto EndProc;
            } //'Q811~Q812
            else if (strCode.Trim() == "Q811" || strCode.Trim() == "Q812")
            {
                //V184
                if (strCurTuSuk == "V184")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exactly Q811 or Q812; Q810 and Q813 match nothing here.
                strCurSpeciaCode = "V184";

                goto EndProc;
            } //'Q870
            else if (strCode.Trim() == "Q870")
            {
                //V185
                if (strCurTuSuk == "V185")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q870 gives V185.
                strCurSpeciaCode = "V185";

                goto EndProc;
            } //'Q874
            else if (strCode.Trim() == "Q874")
            {
                //V186
                if (strCurTuSuk == "V186")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact Q874 gives V186, the upper bound of the second range in the opening
                // NewSpeciaCode check.
                strCurSpeciaCode = "V186";

                goto EndProc;
            } //'D595
            else if (strCode.Trim() == "D595")
            {
                //V187
                if (strCurTuSuk == "V187")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact D595 gives V187; D593 is matched after EndProc with V219.
                strCurSpeciaCode = "V187";

                goto EndProc;
            } //'D693
            else if (strCode.Trim() == "D693")
            {
                //V188
                if (strCurTuSuk == "V188")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact D693 gives V188.
                strCurSpeciaCode = "V188";
                goto EndProc;
            } //'E833
            else if (strCode.Trim() == "E833")
            {
                //V189
                if (strCurTuSuk == "V189")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact E833 gives V189.
                strCurSpeciaCode = "V189";
                goto EndProc;
            } //'G231
            else if (strCode.Trim() == "G231")
            {
                //V190
                if (strCurTuSuk == "V190")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G231 gives V190; G230 is matched in the last group with V257.
                strCurSpeciaCode = "V190";
                goto EndProc;
            } //'H353
            else if (strCode.Trim() == "H353")
            {
                //V201
                if (strCurTuSuk == "V201")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact H353 gives V201, a value the opening NewSpeciaCode range check does not
                // include, so only this branch can raise the flag for it.
                strCurSpeciaCode = "V201";
                goto EndProc;
            } //'I270
            else if (strCode.Trim() == "I270")
            {
                //V202
                if (strCurTuSuk == "V202")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact I270 gives V202; I278 is matched after EndProc with V226.
                strCurSpeciaCode = "V202";
                goto EndProc;
            } //'Q777
            else if (strCode.Trim() == "Q777" &&
                        TrFuncs.StrNCmp(strJinStart, "20080601", 8) < 0)
            {
                //V203
                if (strCurTuSuk == "V203")
                    NewSpeciaCode = true;

                // Q777 yields V203 only while strJinStart orders before the literal cut-off. At or
                // after it this test fails, and the Q77 prefix test after EndProc is where the
                // code can match.
                FindSpecialCode = true;
                strCurSpeciaCode = "V203";
                goto EndProc;
            } //'Q851
            else if (strCode.Trim() == "Q851")
            {
                //V204
                if (strCurTuSuk == "V204")
                    NewSpeciaCode = true;

                // Exact Q851 gives V204.
                FindSpecialCode = true;
                strCurSpeciaCode = "V204";
                goto EndProc;
            } //'Q934
            else if (strCode.Trim() == "Q934")
            {
                //V205
                if (strCurTuSuk == "V205")
                    NewSpeciaCode = true;

                // Exact Q934 gives V205.
                FindSpecialCode = true;
                strCurSpeciaCode = "V205";
                goto EndProc;
            } //'A15~A19
            else if ((TrFuncs.StrNCmp(strCode, "A15", 3) >= 0 
                      && TrFuncs.StrNCmp(strCode, "A19", 3) <= 0 
                      && TrFuncs.StrNCmp(strJinStart, "20080101", 8) < 0 ) ||
                    (TrFuncs.StrNCmp(strJinStart, "20080101", 8) >= 0 && 
                     (TrFuncs.MidX(strCode, 1, 4) == "U880" ||
                      TrFuncs.MidX(strCode, 1, 4) == "U881")
                    ))
            {
                //V206
                if (strCurTuSuk == "V206")
                    NewSpeciaCode = true;

                // Two routes lead here. One is the three-character range A15 through A19 while
                // strJinStart orders before the literal. The other is a four-character U880 or
                // U881 prefix at or after that same literal. An A16 at or after the cut-off fails
                // here, reaches EndProc with nothing set, and can still match the A15 to A19 test
                // in the last group.
                FindSpecialCode = true;
                strCurSpeciaCode = "V206";
                goto EndProc;
            } //'E550
            else if (strCode.Trim() == "E550")
            {
                //V207
                if (strCurTuSuk == "V207")
                    NewSpeciaCode = true;

                // Exact E550 gives V207.
                FindSpecialCode = true;
                strCurSpeciaCode = "V207";
                goto EndProc;
            } //'G318
            else if (strCode.Trim() == "G318")
            {
                //V208
                if (strCurTuSuk == "V208")
                    NewSpeciaCode = true;

                // Exact G318 gives V208.
                FindSpecialCode = true;
                strCurSpeciaCode = "V208";
                goto EndProc;
            } //'H355
            else if ((TrFuncs.StrNCmp(strJinStart, "20110101", 8) < 0 &&
                      strCode.Trim() == "H355" ) ||
                     (TrFuncs.StrNCmp(strJinStart, "20110101", 8) >= 0 &&
                      (strCode.Trim() == "H3551" ||
                        strCode.Trim() == "H3558")) ||
                     (TrFuncs.StrNCmp(strJinStart, "20140201", 8) >= 0 &&
                      strCode.Trim() == "H3559")
                     )
            {
                //V209
                if (strCurTuSuk == "V209")
                    NewSpeciaCode = true;

                // H355 counts before the first cut-off, H3551 or H3558 from that cut-off on, and
                // H3559 from the later one. Because these compare the whole trimmed strCode, an
                // H3559 dated between the two cut-offs matches nothing here or anywhere later.
                FindSpecialCode = true;
                strCurSpeciaCode = "V209";
                goto EndProc;
            } //'L102
            else if (strCode.Trim() == "L102")
            {
                //V210
                if (strCurTuSuk == "V210")
                    NewSpeciaCode = true;

                // Exact L102 gives V210.
                FindSpecialCode = true;
                strCurSpeciaCode = "V210";
                goto EndProc;
            } //'L120
            else if (strCode.Trim() == "L120")
            {
                //V211
                if (strCurTuSuk == "V211")
                    NewSpeciaCode = true;

                // Exact L120 gives V211, and exact L121 in the next test gives V212.
                FindSpecialCode = true;
                strCurSpeciaCode = "V211";
                goto EndProc;
            } //'L121
            else if (strCode.Trim() == "L121")
            {
                //V212
                if (strCurTuSuk == "V212")
                    NewSpeciaCode = true;

                // Exact L121 gives V212.
                FindSpecialCode = true;
                strCurSpeciaCode = "V212";
                goto EndProc;
            } //'M88
            else if (TrFuncs.MidX(strCode, 1, 3) == "M88")
            {
                //V213
                if (strCurTuSuk == "V213")
                    NewSpeciaCode = true;

                // Prefix M88 yields V213; M890 is caught earlier by its exact test with V177, so
                // this prefix only sees what that left.
                FindSpecialCode = true;
                strCurSpeciaCode = "V213";
                goto EndProc;
            } //'Q043
            else if (strCode.Trim() == "Q043")
            {
                //V214
                if (strCurTuSuk == "V214")
                    NewSpeciaCode = true;

                // Exact Q043 gives V214.
                FindSpecialCode = true;
                strCurSpeciaCode = "V214";
                goto EndProc;
            } //'Q785
            else if (strCode.Trim() == "Q785")
            {
                //V215
                if (strCurTuSuk == "V215")
                    NewSpeciaCode = true;

                // Exact Q785 gives V215.
                FindSpecialCode = true;
                strCurSpeciaCode = "V215";
                goto EndProc;
            } //'Q858
            else if (strCode.Trim() == "Q858")
            {
                //V216
                if (strCurTuSuk == "V216")
                    NewSpeciaCode = true;

                // Exact Q858 gives V216; the same code gets the same result again after EndProc.
                FindSpecialCode = true;
                strCurSpeciaCode = "V216";
                goto EndProc;
            } //'Q935
            else if (strCode.Trim() == "Q935")
            {
                //V217
                if (strCurTuSuk == "V217")
                    NewSpeciaCode = true;

                // Exact Q935 gives V217.
                FindSpecialCode = true;
                strCurSpeciaCode = "V217";
                goto EndProc;
            } //'Q980,Q981,Q982,Q984
            else if (strCode.Trim() == "Q980" || strCode.Trim() == "Q981"
                      || strCode.Trim() == "Q982" || strCode.Trim() == "Q984")
            {
                //V218
                if (strCurTuSuk == "V218")
                    NewSpeciaCode = true;

                // Exactly Q980, Q981, Q982 or Q984; Q983 is not listed and falls through to
                // EndProc with nothing set.
                FindSpecialCode = true;
                strCurSpeciaCode = "V218";
                goto EndProc;
            } //'D593
            // Control reaches this label both by falling out of the first group with no match and
            // through every goto above, so the tests below always run. When one matches, its
            // assignments replace whatever the first group set, and the method returns.
            EndProc:
            if (strCode.Trim() == "D593")
            {
                //V219
                if (strCurTuSuk == "V219")
                    NewSpeciaCode = true;

                // From here on each match ends with return, so the last group of tests is skipped
                // once any of these succeeds.
                FindSpecialCode = true;
                // Exact D593 gives V219.
                strCurSpeciaCode = "V219";

                // Returning here skips the A15 to A19 test and every later test.
                return;
            } //'D644
            else if (strCode.Trim() == "D644")
            {
                //V220
                if (strCurTuSuk == "V220")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact D644 gives V220.
                strCurSpeciaCode = "V220";

                return;

            } //'E791
            else if (strCode.Trim() == "E791")
            {
                //V221
                if (strCurTuSuk == "V221")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact E791 gives V221.
                strCurSpeciaCode = "V221";

                return;
            } //'J840
            else if (strCode.Trim() == "J840")
            {
                //V222
                if (strCurTuSuk == "V222")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact J840 gives V222; J841 is matched a few tests later with V236.
                strCurSpeciaCode = "V222";

                return;
            } //'M05
            else if (TrFuncs.MidX(strCode, 1, 3) == "M05")
            {
                //V223
                if (TrFuncs.StrNCmp(strJinStart, "20090201", 8) >= 0)
                {
                    // At or after the literal cut-off, any strCode beginning M05 gives V223
                    // whatever CurAge holds.
                    if (strCurTuSuk == "V223")
                        NewSpeciaCode = true;

                    FindSpecialCode = true;
                    strCurSpeciaCode = "V223";

                    return;

                }
                //M05 만 체크한다.
                else if (CurAge < 6 ||
                    CurAge >= 65)
                {
                    // Before the cut-off, only CurAge under 6 or 65 and over qualifies: 5 or 70
                    // yields V223. With 30, this block ends without a return and control passes to
                    // the A15 to A19 test, which a code starting M05 cannot satisfy, so
                    // strCurSpeciaCode stays empty.
                    if (strCurTuSuk == "V223")
                        NewSpeciaCode = true;

                    FindSpecialCode = true;
                    strCurSpeciaCode = "V223";

                    return;
                }

            } //M611
            else if (strCode.Trim() == "M611")
            {
                //V224
                if (strCurTuSuk == "V224")
                    NewSpeciaCode = true;

                // Exact M611 gives V224.
                FindSpecialCode = true;
                strCurSpeciaCode = "V224";

                return;
            } //Q204
            else if (strCode.Trim() == "Q204")
            {
                //V225
                if (strCurTuSuk == "V225")
                    NewSpeciaCode = true;

                // Exact Q204 gives V225.
                FindSpecialCode = true;
                strCurSpeciaCode = "V225";

                return;
            } //I278,Q218
            else if (strCode.Trim() == "I278" || strCode.Trim() == "Q218")
            {
                //V226
                if (strCurTuSuk == "V226")
                    NewSpeciaCode = true;

                // Either I278 or Q218 gives the same single code V226.
                FindSpecialCode = true;
                strCurSpeciaCode = "V226";

                return;
            } //Q641
            else if (strCode.Trim() == "Q641")
            {
                //V227
                if (strCurTuSuk == "V227")
                    NewSpeciaCode = true;

                // Exact Q641 gives V227.
                FindSpecialCode = true;
                strCurSpeciaCode = "V227";

                return;
            } //Q77
            else if (TrFuncs.MidX(strCode, 1, 3) == "Q77")
            {
                //V228
                if (strCurTuSuk == "V228")
                    NewSpeciaCode = true;

                // Prefix Q77 covers every strCode beginning Q77, including Q771 and Q779, and any
                // that arrive here by the goto from the first group.
                FindSpecialCode = true;
                // A single code here, with no second entry appended.
                strCurSpeciaCode = "V228";

                return;
            } //Q782
            else if (strCode.Trim() == "Q782")
            {
                //V229
                if (strCurTuSuk == "V229")
                    NewSpeciaCode = true;

                // Exact Q782 gives V229.
                FindSpecialCode = true;
                strCurSpeciaCode = "V229";

                return;
            } //Q784
            else if (strCode.Trim() == "Q784")
            {
                //V230
                if (strCurTuSuk == "V230")
                    NewSpeciaCode = true;

                // Exact Q784 gives V230.
                FindSpecialCode = true;
                strCurSpeciaCode = "V230";

                return;
            } //Q858
            else if (strCode.Trim() == "Q858")
            {
                //V216
                if (strCurTuSuk == "V216")
                    NewSpeciaCode = true;

                // The result for Q858 is the same V216 the first group already produced, so a Q858
                // match leaves the output unchanged and returns.
                FindSpecialCode = true;
                strCurSpeciaCode = "V216";

                return;
            }  //D56
            else if (strCode.Trim() == "D56")
            {
                //V232 
                if (strCurTuSuk == "V232")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact three-character D56 only; D560 and longer codes do not match.
                strCurSpeciaCode = "V232";

                return;
            }  //G404
            else if (strCode.Trim() == "G404")
            {
                //V233 
                if (strCurTuSuk == "V233")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G404 gives V233.
                strCurSpeciaCode = "V233";

                return;
            }  //G474
            else if (strCode.Trim() == "G474")
            {
                //V234 
                if (strCurTuSuk == "V234")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact G474 gives V234.
                strCurSpeciaCode = "V234";

                return;
            }  //I780
            else if (strCode.Trim() == "I780")
            {
                //V235 
                if (strCurTuSuk == "V235")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact I780 gives V235.
                strCurSpeciaCode = "V235";

                return;
            }  //J841
            else if (strCode.Trim() == "J841")
            {
                //V236 
                if (strCurTuSuk == "V236")
                    NewSpeciaCode = true;

                FindSpecialCode = true;
                // Exact J841 gives V236.
                strCurSpeciaCode = "V236";

                return;
            }  //M071,M072,M073
            else if (strCode.Trim() == "M071" || strCode.Trim() == "M072" ||
                strCode.Trim() == "M073" )
            {
                //V237 
                if (strCurTuSuk == "V237")
                    NewSpeciaCode = true;

                // Exactly M071, M072 or M073; M070 and M074 fall through.
                FindSpecialCode = true;
                strCurSpeciaCode = "V237";

                return;
            }  //M317
            else if (strCode.Trim() == "M317")
            {
                //V238
                if (strCurTuSuk == "V238")
                    NewSpeciaCode = true;

                // Exact M317 gives V238.
                FindSpecialCode = true;
                strCurSpeciaCode = "V238";

                return;
            }  //Q031
            else if (strCode.Trim() == "Q031")
            {
                //V239
                if (strCurTuSuk == "V239")
                    NewSpeciaCode = true;

                // Exact Q031 gives V239.
                FindSpecialCode = true;
                strCurSpeciaCode = "V239";

                return;
            }  //Q046
            else if (strCode.Trim() == "Q046")
            {
                //V240
                if (strCurTuSuk == "V240")
                    NewSpeciaCode = true;

                // Exact Q046 gives V240.
                FindSpecialCode = true;
                strCurSpeciaCode = "V240";

                return;
            }  //Q383
            else if (strCode.Trim() == "Q383")
            {
                //V241
                if (strCurTuSuk == "V241")
                    NewSpeciaCode = true;

                // Exact Q383 gives V241.
                FindSpecialCode = true;
                strCurSpeciaCode = "V241";

                return;
            }  //Q786
            else if (strCode.Trim() == "Q786")
            {
                //V242
                if (strCurTuSuk == "V242")
                    NewSpeciaCode = true;

                // Exact Q786 gives V242.
                FindSpecialCode = true;
                strCurSpeciaCode = "V242";

                return;
            }  //Q872
            else if (strCode.Trim() == "Q872")
            {
                //V243           
                if (strCurTuSuk == "V243")
                    NewSpeciaCode = true;

                // Exact Q872 gives V243, and exact Q873 in the next test gives V244.
                FindSpecialCode = true;
                strCurSpeciaCode = "V243";

                return;
            }  //Q873
            else if (strCode.Trim() == "Q873")
            {
                //V244           
                if (strCurTuSuk == "V244")
                    NewSpeciaCode = true;

                // Exact Q873 gives V244.
                FindSpecialCode = true;
                strCurSpeciaCode = "V244";

                return;
            }  //Q992
            else if (strCode.Trim() == "Q992")
            {
                //V245          
                if (strCurTuSuk == "V245")
                    NewSpeciaCode = true;

                // Exact Q992 gives V245.
                FindSpecialCode = true;
                strCurSpeciaCode = "V245";

                return;
            }  //A15~A19
            // A separate if, not part of the chain above, reached only when nothing after EndProc
            // returned. It takes A15 through A19 over three characters, and only when strJinStart
            // orders at or after its literal. An A16 dated before the earlier cut-off in the first
            // group took V206 there and fails here, while one dated between the two cut-offs
            // matches neither and ends empty.
            if (TrFuncs.StrNCmp(strCode, "A15", 3) >= 0
                && TrFuncs.StrNCmp(strCode, "A19", 3) <= 0
                && TrFuncs.StrNCmp(strJinStart, "20100101", 8) >= 0)
            {
                //V246         
                if (strCurTuSuk == "V246")
                    NewSpeciaCode = true;

                // Yields V246, and raises NewSpeciaCode only for an exactly equal strCurTuSuk,
                // since V246 is beyond every range in the opening check.
                FindSpecialCode = true;
                strCurSpeciaCode = "V246";

                return;
            }

            else if (strCode.Trim() == "D686")
            {
                //V253
                if (strCurTuSuk == "V253")
                    NewSpeciaCode = true;

                // Exact D686 gives V253.
                FindSpecialCode = true;
                strCurSpeciaCode = "V253";

                return;
            }
            else if (strCode.Trim() == "E268")
            {
                //V254
                if (strCurTuSuk == "V254")
                    NewSpeciaCode = true;

                // Exact E268 gives V254.
                FindSpecialCode = true;
                strCurSpeciaCode = "V254";

                return;
            }
            else if (strCode.Trim() == "F803")
            {
                //V256
                if (strCurTuSuk == "V256")
                    NewSpeciaCode = true;

                // Exact F803 gives V256.
                FindSpecialCode = true;
                strCurSpeciaCode = "V256";

                return;
            }

            else if (strCode.Trim() == "G230")
            {
                //V257
                if (strCurTuSuk == "V257")
                    NewSpeciaCode = true;

                // Exact G230 gives V257.
                FindSpecialCode = true;
                strCurSpeciaCode = "V257";

                return;
            }
            else if (strCode.Trim() == "G723")
            {
                //V258
                if (strCurTuSuk == "V258")
                    NewSpeciaCode = true;

                // Exact G723 gives V258.
                FindSpecialCode = true;
                strCurSpeciaCode = "V258";

                return;
            }
            else if (strCode.Trim() == "G731")
            {
                //V259
                if (strCurTuSuk == "V259")
                    NewSpeciaCode = true;

                // Exact G731 gives V259.
                FindSpecialCode = true;
                strCurSpeciaCode = "V259";

                return;
            }
            else if (strCode.Trim() == "H3501")
            {
                //V260
                if (strCurTuSuk == "V260")
                    NewSpeciaCode = true;

                // A five-character exact test, so the whole of H3501 must be present in strCode;
                // H350 alone does not match.
                FindSpecialCode = true;
                strCurSpeciaCode = "V260";

                return;
            }
            else if (strCode.Trim() == "H498")
            {
                //V261
                if (strCurTuSuk == "V261")
                    NewSpeciaCode = true;

                // Exact H498 gives V261.
                FindSpecialCode = true;
                strCurSpeciaCode = "V261";

                return;
            }
            else if (strCode.Trim() == "K830")
            {
                //V262
                if (strCurTuSuk == "V262")
                    NewSpeciaCode = true;

                // Exact K830 gives V262.
                FindSpecialCode = true;
                strCurSpeciaCode = "V262";

                return;
            }
            else if (strCode.Trim() == "N04")
            {
                //V263
                if (strCurTuSuk == "V263")
                    NewSpeciaCode = true;

                // Exact three-character N04 only; N040 falls through.
                FindSpecialCode = true;
                strCurSpeciaCode = "V263";

                return;
            }
            else if (strCode.Trim() == "Q611")
            {
                //V264
                if (strCurTuSuk == "V264")
                    NewSpeciaCode = true;

                // Exact Q611 gives V264.
                FindSpecialCode = true;
                strCurSpeciaCode = "V264";

                return;
            }
            else if (strCode.Trim() == "Q750")
            {
                //V265
                if (strCurTuSuk == "V265")
                    NewSpeciaCode = true;

                // Exact Q750 gives V265.
                FindSpecialCode = true;
                strCurSpeciaCode = "V265";

                return;
            }
            else if (strCode.Trim() == "Q783")
            {
                //V266
                if (strCurTuSuk == "V266")
                    NewSpeciaCode = true;

                // Exact Q783 gives V266.
                FindSpecialCode = true;
                strCurSpeciaCode = "V266";

                return;
            }
            else if (strCode.Trim() == "Q878")
            {
                //V267
                if (strCurTuSuk == "V267")
                    NewSpeciaCode = true;

                // Exact Q878 gives V267.
                FindSpecialCode = true;
                strCurSpeciaCode = "V267";

                // If no test in any group matched, the method ends here with strCurSpeciaCode
                // empty. FindSpecialCode is left as passed in, and NewSpeciaCode is left as passed
                // in or as the opening check set it.
                return;
            }
                

        }//Func

    }//class
} //namespace
