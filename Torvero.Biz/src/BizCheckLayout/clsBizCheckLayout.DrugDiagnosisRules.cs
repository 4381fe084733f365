/*
 * Rule checks for the check-layout class. Two predicates test every entry of a clsZSangList
 * against fixed code tables, chosen by a rule code or by a group number. Smaller predicates test
 * single codes, or pHang and pMok pairs, against fixed sets. One routine turns a day string or a
 * day total into three capped counts, one fills a caller's dictionary from a text file next to the
 * executable, and one picks a replacement code from the st_BYakalow list. The predicates return on
 * the first match, so the order of list entries changes no true-or-false result. Only
 * low_Hamryang_Check reads shared state: it reads st_BYakalow after tr_auto_select_lowyaka returns
 * 1.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Torvero.BizSamLoad;
using TankSecurity;
using BizLoadBase;
using TankDTS;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        #region yakga_hangzump_sang_part
                     
        /// <summary>
        /// Returns true when any entry's cSang, cut to 3, 4 or 5 leading characters, appears in the
        /// table chosen by strCode. Each strCode value owns a separate branch, so the same code
        /// (E061, for example) can count for several strCode values independently. An empty list,
        /// or a strCode outside the listed values, finds no match and ends in false.
        /// </summary>
        private bool GijunYak_SangByung_Yes_No(string strCode , clsZSangList cZSangList )
        {
            // The loop stops at the first matching entry. With cZSangList empty it does not run
            // and the method returns false, and a null list fails at Count.
            for (int i = 0; i < cZSangList.Count; i++)
            {
                string lcSang5 = "";
                string lcSang4 = "";
                string lcSang3 = "";

                clsZSang clsZS = cZSangList[i];

                // The names run opposite to the lengths: lcSang5 gets the 3-character slice,
                // lcSang4 the 4-character one and lcSang3 the 5-character one. Each table entry is
                // compared with the slice of its own length, so for a cSang starting with G2510,
                // lcSang4 is G251 and lcSang3 is G2510.
                lcSang5 = TrFuncs.MidX(clsZS.cSang, 1, 3);
                lcSang4 = TrFuncs.MidX(clsZS.cSang, 1, 4);
                lcSang3 = TrFuncs.MidX(clsZS.cSang, 1, 5);

                // strCode does not change inside the loop, so the same branch is taken for every
                // entry; only the slices of the current entry differ from one pass to the next.
                if (strCode == "B0001000")
                {
                    // B410 to B415 is an inclusive string range: a slice of B412 gives a
                    // non-negative Compare against the lower bound and a non-positive one against
                    // the upper bound, so it matches, while B416 fails the upper bound. The
                    // non-short-circuit & evaluates both Compare calls, which has no side effects
                    // here.
                    if (lcSang4 == "E132" ||
                        lcSang4 == "I050" ||
                        lcSang4 == "C211" ||
                        (string.Compare(lcSang4, "B410") >= 0 & string.Compare(lcSang4, "B415") <= 0) ||
                        lcSang4 == "I100" ||
                        lcSang4 == "I062" ||
                        lcSang4 == "I061" ||
                        lcSang4 == "K051" ||
                        lcSang4 == "K010" ||
                        lcSang4 == "K011" ||
                        lcSang4 == "C222")
                    {
                        return true;
                    }

                }
                else if (strCode == "B0002000")
                {
                    // G2510 is tested on the 5-character slice, so only codes starting with
                    // exactly G2510 qualify; a code whose first four characters are G251 but whose
                    // fifth differs does not match this branch.
                    if (lcSang4 == "H350" ||
                        lcSang4 == "E024" ||
                        lcSang4 == "E041" ||
                        lcSang4 == "E061" ||
                        lcSang4 == "E071" ||
                        lcSang4 == "C013" ||
                        lcSang4 == "G201" ||
                        lcSang3 == "G2510" ||
                        lcSang4 == "G280" ||
                        lcSang4 == "J012")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0003000")
                {
                    if (lcSang4 == "G258" ||
                        lcSang4 == "G257" ||
                        lcSang3 == "G2510" ||
                        lcSang4 == "G272" ||
                        lcSang4 == "G275" ||
                        lcSang4 == "H265" ||
                        lcSang4 == "H267" ||
                        lcSang4 == "H260")
                    {
                        return true;
                    }

                }
                else if (strCode == "B0004000")
                {
                    if (lcSang3 == "H1617" ||
                        lcSang4 == "C221" ||
                        lcSang4 == "E061" ||
                        lcSang3 == "E0755" ||
                        lcSang4 == "J060" ||
                        lcSang4 == "J061" ||
                        lcSang4 == "J062" ||
                        lcSang3 == "H1312" ||
                        lcSang3 == "H1313" ||
                        lcSang4 == "J120" ||
                        lcSang4 == "J130" ||
                        lcSang4 == "J171")
                    {
                        return true;
                    }

                }
                else if (strCode == "B0005000")
                {
                    if (lcSang4 == "K170" ||
                        lcSang4 == "K177")
                    {
                        return true;
                    }

                }
                else if (strCode == "B0006000")
                {
                    if (lcSang4 == "D692" ||
                        lcSang4 == "B122" ||
                        lcSang4 == "D687" ||
                        lcSang4 == "E106" ||
                        lcSang4 == "E231" ||
                        lcSang4 == "E233" ||
                        lcSang4 == "E235" ||
                        lcSang3 == "J1011")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0007000")
                {
                    // B28 is tested on the 3-character slice, so every code starting with B28
                    // satisfies B0007000 whatever follows. The other entries here need all four
                    // characters to match.
                    if (lcSang4 == "D681" ||
                        lcSang4 == "D685" ||
                        lcSang4 == "D691" ||
                        lcSang4 == "B135" ||
                        lcSang4 == "D684" ||
                        lcSang5 == "B28")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0008000")
                {
                    if (lcSang4 == "G398" ||
                        lcSang4 == "G374" ||
                        lcSang3 == "G3721" ||
                        lcSang3 == "G3722" ||
                        lcSang3 == "G3723" ||
                        lcSang3 == "G3724")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0009000")
                {
                    if (lcSang4 == "H260" ||
                        lcSang4 == "K294" ||
                        lcSang4 == "E242")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0010000")
                {
                    // The E111 to E115 range is inclusive on 4-character slices, so E111, E113 and
                    // E115 match and E116 does not. The 5-character entry E1011 is checked
                    // separately through lcSang3.
                    if (lcSang4 == "I042" ||
                        lcSang4 == "B230" ||
                        lcSang4 == "E041" ||
                        lcSang4 == "E043" ||
                        (string.Compare(lcSang4, "E111") >= 0 & string.Compare(lcSang4, "E115") <= 0) ||
                        lcSang3 == "E1011" ||
                        lcSang4 == "E102" ||
                        lcSang4 == "I040" ||
                        lcSang4 == "I041" ||
                        lcSang4 == "I043" ||
                        lcSang4 == "D705" ||
                        lcSang4 == "D711" ||
                        lcSang4 == "D793" ||
                        lcSang4 == "D682" ||
                        lcSang4 == "D842" ||
                        lcSang4 == "C110" ||
                        lcSang4 == "D684" ||
                        lcSang3 == "C1113" ||
                        lcSang4 == "B124" ||
                        lcSang4 == "B125")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0011000")
                {
                    if (lcSang4 == "E024" ||
                        lcSang4 == "E041" ||
                        lcSang3 == "E0740" ||
                        lcSang3 == "E0741" ||
                        lcSang3 == "E0755" ||
                        lcSang4 == "E102" ||
                        lcSang4 == "E106" ||
                        lcSang3 == "E1012" ||
                        lcSang4 == "E092" ||
                        lcSang4 == "E093" ||
                        lcSang4 == "E021")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0012000")
                {
                    if (lcSang4 == "I030" ||
                        lcSang4 == "I031" ||
                        lcSang4 == "I032" ||
                        lcSang4 == "D871" ||
                        lcSang3 == "D8511" ||
                        lcSang4 == "I090" ||
                        lcSang4 == "D797" ||
                        lcSang4 == "D685" ||
                        lcSang4 == "D684" ||
                        lcSang4 == "D691" ||
                        lcSang4 == "D705" ||
                        lcSang4 == "D843")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0013000")
                {
                    if (lcSang3 == "D1002" ||
                        lcSang4 == "D841" ||
                        lcSang4 == "D684" ||
                        lcSang4 == "D881" ||
                        lcSang4 == "K051")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0014000")
                {
                    if (lcSang4 == "F013" ||
                        lcSang4 == "F043" ||
                        lcSang4 == "F041" ||
                        lcSang4 == "F060" ||
                        lcSang4 == "C011" ||
                        lcSang4 == "C012" ||
                        lcSang3 == "C0113" ||
                        lcSang4 == "G256" ||
                        lcSang4 == "C046" ||
                        lcSang4 == "C049" ||
                        lcSang4 == "C048" ||
                        lcSang3 == "C0411" ||
                        lcSang4 == "C226" ||
                        lcSang4 == "K013" ||
                        lcSang4 == "K051" ||
                        lcSang4 == "I081" ||
                        lcSang4 == "I041" ||
                        lcSang4 == "I040")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0015000")
                {
                    if (lcSang4 == "D692" ||
                        lcSang4 == "G195" ||
                        lcSang4 == "D687" ||
                        lcSang4 == "C017" ||
                        lcSang3 == "C0113" ||
                        lcSang4 == "C014" ||
                        lcSang4 == "C015" ||
                        lcSang3 == "C0111" ||
                        lcSang4 == "D796" ||
                        lcSang4 == "C021" ||
                        lcSang4 == "C022" ||
                        lcSang4 == "C023" ||
                        lcSang4 == "D791")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0016000")
                {
                    if (lcSang4 == "D704" ||
                        lcSang4 == "D572" ||
                        lcSang4 == "D791" ||
                        lcSang4 == "C201")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0017000")
                {
                    if (lcSang4 == "C152" ||
                        lcSang4 == "C153" ||
                        lcSang4 == "D691" ||
                        lcSang4 == "D796" ||
                        lcSang4 == "G358")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0018000")
                {
                    // B0018000 has a single entry, matched only when the 5-character slice is
                    // exactly E0743.
                    if (lcSang3 == "E0743")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0019000")
                {
                    // J040 through J047 is one inclusive range on the 4-character slice: J047 is
                    // inside and J048 falls outside. Any single entry of this table is enough for
                    // a true result.
                    if (lcSang4 == "D683" ||
                        lcSang4 == "D691" ||
                        lcSang4 == "D705" ||
                        lcSang4 == "D581" ||
                        lcSang4 == "D687" ||
                        lcSang4 == "D844" ||
                        lcSang4 == "D858" ||
                        lcSang4 == "F043" ||
                        lcSang3 == "E0752" ||
                        lcSang4 == "E111" ||
                        (string.Compare(lcSang4, "J040") >= 0 & string.Compare(lcSang4, "J047") <= 0) ||
                        lcSang4 == "K125" ||
                        lcSang4 == "K132" ||
                        lcSang4 == "K178" ||
                        lcSang4 == "K211" ||
                        lcSang4 == "K261" ||
                        lcSang4 == "K271" ||
                        lcSang4 == "K144" ||
                        lcSang4 == "K240" ||
                        lcSang4 == "G324" ||
                        lcSang4 == "G224" ||
                        lcSang4 == "G190" ||
                        lcSang4 == "G182" ||
                        lcSang4 == "H070" ||
                        lcSang4 == "K120" ||
                        lcSang4 == "K302" ||
                        lcSang4 == "F300" ||
                        lcSang4 == "F013")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0020000")
                {
                    if (lcSang4 == "K291" ||
                        lcSang4 == "K300" ||
                        lcSang4 == "K305" ||
                        lcSang4 == "K287")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0021000")
                {
                    if (lcSang4 == "C203" ||
                        lcSang4 == "C204" ||
                        lcSang4 == "D911" ||
                        lcSang4 == "E244")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0022000")
                {
                    if (lcSang4 == "D797" ||
                        lcSang4 == "D791" ||
                        lcSang4 == "E061" ||
                        lcSang4 == "E063" ||
                        lcSang4 == "E066" ||
                        lcSang4 == "E071" ||
                        lcSang3 == "E0730" ||
                        lcSang3 == "E0735" ||
                        lcSang3 == "E0755" ||
                        lcSang3 == "E0741" ||
                        lcSang4 == "D771" ||
                        lcSang4 == "D772")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0023000")
                {
                    if (lcSang3 == "E0755" ||
                        lcSang4 == "B124" ||
                        lcSang3 == "G2510" ||
                        lcSang3 == "E0740" ||
                        lcSang3 == "E0741" ||
                        lcSang4 == "E061" ||
                        lcSang4 == "E065")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0024000")
                {
                    if (lcSang4 == "D683" ||
                        lcSang4 == "D581" ||
                        lcSang4 == "D687" ||
                        lcSang4 == "D692" ||
                        lcSang3 == "D8513" ||
                        lcSang4 == "D858" ||
                        lcSang4 == "B240" ||
                        lcSang4 == "D871")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0025000")
                {
                    // F220 to F227 is an inclusive 4-character range; the remaining entries are
                    // exact 4-character matches.
                    if ((string.Compare(lcSang4, "F220") >= 0 & string.Compare(lcSang4, "F227") <= 0) ||
                        lcSang4 == "F010" ||
                        lcSang4 == "F011" ||
                        lcSang4 == "F014" ||
                        lcSang4 == "F015" ||
                        lcSang4 == "F013" ||
                        lcSang4 == "F060" ||
                        lcSang4 == "F061")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0026000")
                {
                    if (lcSang4 == "C226" ||
                        lcSang3 == "C1111" ||
                        lcSang3 == "C1104" ||
                        lcSang3 == "C1105" ||
                        lcSang4 == "C110" ||
                        lcSang4 == "H315" ||
                        lcSang4 == "G256" ||
                        lcSang4 == "G377" ||
                        lcSang3 == "G3910")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0027000")
                {
                    if (lcSang4 == "G363" ||
                        lcSang4 == "G364" ||
                        lcSang3 == "E1625" ||
                        lcSang4 == "G300")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0028000")
                {
                    if (lcSang4 == "B241" ||
                        lcSang4 == "B230" ||
                        lcSang4 == "D684" ||
                        lcSang4 == "B130" ||
                        lcSang4 == "B124" ||
                        lcSang4 == "B123" ||
                        lcSang4 == "B226" ||
                        lcSang4 == "B227" ||
                        lcSang4 == "B132" ||
                        lcSang4 == "E071" ||
                        lcSang4 == "E073" ||
                        lcSang3 == "E0714" ||
                        lcSang3 == "E0735" ||
                        lcSang3 == "E0757" ||
                        lcSang4 == "K100" ||
                        lcSang4 == "K174" ||
                        lcSang4 == "K300" ||
                        lcSang4 == "B121" ||
                        lcSang4 == "E112" ||
                        lcSang4 == "E095" ||
                        lcSang3 == "E0918" ||
                        lcSang4 == "I081" ||
                        lcSang4 == "K052" ||
                        lcSang4 == "K270")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0029000")
                {
                    if (lcSang4 == "E022" ||
                        lcSang4 == "E093" ||
                        lcSang4 == "E114" ||
                        lcSang4 == "E234" ||
                        lcSang4 == "G281" ||
                        lcSang4 == "J060" ||
                        lcSang4 == "J061" ||
                        lcSang4 == "J069" ||
                        lcSang4 == "E065" ||
                        lcSang4 == "E061" ||
                        lcSang4 == "E063" ||
                        lcSang4 == "G041" ||
                        lcSang4 == "E102" ||
                        lcSang4 == "E103" ||
                        lcSang3 == "E1012")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0030000")
                {
                    if (lcSang3 == "D8515" ||
                        lcSang3 == "D8516" ||
                        lcSang4 == "D911")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0031000")
                {
                    if (lcSang3 == "E0755" ||
                        lcSang4 == "B125" ||
                        lcSang4 == "H070" ||
                        lcSang3 == "E0761" ||
                        lcSang3 == "E0743" ||
                        lcSang4 == "E063")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0032000")
                {
                    if (lcSang4 == "B120" ||
                        lcSang4 == "B131" ||
                        lcSang4 == "D684" ||
                        lcSang4 == "B124" ||
                        lcSang4 == "B230" ||
                        lcSang4 == "B240" ||
                        lcSang4 == "I160")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0033000")
                {
                    if (lcSang4 == "B130" ||
                        lcSang4 == "B135" ||
                        lcSang4 == "B120" ||
                        lcSang4 == "B121" ||
                        lcSang4 == "B122" ||
                        lcSang4 == "B123")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0034000")
                {
                    if (lcSang4 == "B230" ||
                        lcSang4 == "B121" ||
                        lcSang4 == "B134" ||
                        lcSang4 == "H070" ||
                        lcSang4 == "H072" ||
                        lcSang4 == "H074" ||
                        lcSang4 == "H075" ||
                        lcSang4 == "H016")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0035000")
                {
                    if (lcSang4 == "K212" ||
                        lcSang4 == "K240" ||
                        lcSang4 == "K241" ||
                        lcSang4 == "K242" ||
                        lcSang4 == "K243" ||
                        lcSang4 == "K210")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0036000")
                {
                    if (lcSang4 == "E062" ||
                        lcSang4 == "E064" ||
                        lcSang3 == "E0742" ||
                        lcSang4 == "H101" ||
                        lcSang4 == "F201")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0037000")
                {
                    if (lcSang4 == "F037" ||
                        lcSang4 == "F030" ||
                        lcSang4 == "F013" ||
                        lcSang4 == "F043" ||
                        lcSang4 == "F041" ||
                        lcSang4 == "F046" ||
                        lcSang4 == "F047" ||
                        lcSang4 == "F040" ||
                        lcSang4 == "F042")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0038000")
                {
                    // The 5-character entries C1106, J1011 and J1010 sit among 4-character ones.
                    // Each entry is compared with the slice of its own length, so the order of
                    // terms inside the condition does not affect the result.
                    if (lcSang4 == "B131" ||
                        lcSang3 == "C1106" ||
                        lcSang3 == "J1011" ||
                        lcSang4 == "J061" ||
                        lcSang4 == "J106" ||
                        lcSang4 == "J108" ||
                        lcSang4 == "J111" ||
                        lcSang4 == "J262" ||
                        lcSang4 == "J260" ||
                        lcSang4 == "J264" ||
                        lcSang4 == "J066" ||
                        lcSang4 == "J067" ||
                        lcSang3 == "J1010" ||
                        lcSang4 == "J100" ||
                        lcSang4 == "J102" ||
                        lcSang4 == "K050" ||
                        lcSang4 == "J239" ||
                        lcSang4 == "J170" ||
                        lcSang4 == "J171" ||
                        lcSang4 == "J173" ||
                        lcSang4 == "K080" ||
                        lcSang4 == "K082" ||
                        lcSang4 == "K084" ||
                        lcSang4 == "K051" ||
                        lcSang4 == "D686")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0039000")
                {
                    if (lcSang4 == "D858" ||
                        lcSang4 == "D855" ||
                        lcSang4 == "D859" ||
                        lcSang3 == "D8513" ||
                        lcSang4 == "K128" ||
                        lcSang4 == "D685" ||
                        lcSang4 == "D688" ||
                        lcSang4 == "D689" ||
                        lcSang4 == "D681" ||
                        lcSang4 == "D683" ||
                        lcSang4 == "D794" ||
                        lcSang4 == "D852")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0040000")
                {
                    if (lcSang4 == "D692" ||
                        lcSang4 == "D687" ||
                        lcSang4 == "D796" ||
                        lcSang4 == "K160" ||
                        lcSang4 == "K302" ||
                        lcSang4 == "J070" ||
                        lcSang4 == "J040" ||
                        lcSang4 == "H350" ||
                        lcSang4 == "B122" ||
                        lcSang4 == "D791")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0041000")
                {
                    if (lcSang4 == "K012" ||
                        lcSang4 == "K014" ||
                        lcSang4 == "K091" ||
                        lcSang4 == "K094" ||
                        lcSang4 == "K096")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0042000")
                {
                    if (lcSang4 == "J239" ||
                        lcSang3 == "G2510" ||
                        lcSang3 == "C0119" ||
                        lcSang4 == "C013" ||
                        lcSang4 == "E061" ||
                        lcSang4 == "E065" ||
                        lcSang4 == "E071" ||
                        lcSang3 == "E0714" ||
                        lcSang3 == "E0716" ||
                        lcSang3 == "E0717")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0043000")
                {
                    if (lcSang4 == "B230" ||
                        lcSang4 == "B241" ||
                        lcSang4 == "B231")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0044000")
                {
                    if (lcSang3 == "E0754" ||
                        lcSang4 == "C244" ||
                        lcSang4 == "C154" ||
                        lcSang4 == "E298" ||
                        lcSang4 == "E242" ||
                        lcSang3 == "E0752" ||
                        lcSang4 == "E093")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0045000")
                {
                    if (lcSang4 == "F751" ||
                        lcSang4 == "D841" ||
                        lcSang4 == "I081" ||
                        lcSang4 == "C229")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0046000")
                {
                    if (lcSang4 == "C015" ||
                        lcSang3 == "C0113" ||
                        lcSang4 == "C041" ||
                        lcSang4 == "C042" ||
                        lcSang4 == "C043" ||
                        lcSang4 == "C044" ||
                        lcSang4 == "C049" ||
                        lcSang3 == "C0411")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0047000")
                {
                    if (lcSang3 == "E1625" ||
                        lcSang4 == "E064")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0048000")
                {
                    if (lcSang4 == "G377")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0049000")
                {
                    if (lcSang4 == "C203" ||
                        lcSang4 == "C019")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0050000")
                {
                    if (lcSang4 == "D691" ||
                        lcSang4 == "D852" ||
                        lcSang4 == "J104" ||
                        lcSang4 == "E064" ||
                        lcSang4 == "D771" ||
                        lcSang4 == "D772" ||
                        lcSang4 == "D683" ||
                        lcSang4 == "D687" ||
                        lcSang4 == "D871" ||
                        lcSang4 == "D692")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0051000")
                {
                    if (lcSang3 == "E0752")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0052000")
                {
                    if (lcSang4 == "B135" ||
                        lcSang4 == "D685" ||
                        lcSang4 == "D62" ||
                        lcSang4 == "D684" ||
                        lcSang4 == "D689" ||
                        lcSang4 == "E064")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0053000")
                {
                    if (lcSang4 == "D682" ||
                        lcSang4 == "D863")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0054000")
                {
                    if (lcSang4 == "H221" ||
                        lcSang4 == "G256" ||
                        lcSang4 == "G371" ||
                        lcSang4 == "G198" ||
                        lcSang4 == "G395" ||
                        lcSang4 == "I040" ||
                        lcSang4 == "I041" ||
                        lcSang4 == "I042" ||
                        lcSang4 == "I043")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0055000")
                {
                    if (lcSang4 == "G171" ||
                        lcSang4 == "G201" ||
                        lcSang4 == "G177" ||
                        lcSang4 == "G258" ||
                        lcSang4 == "G260" ||
                        lcSang4 == "G270" ||
                        lcSang4 == "G179" ||
                        lcSang4 == "G240")
                    {
                        return true;
                    }
                }
                else if (strCode == "B0056000")
                {
                    if (lcSang3 == "G3713" ||
                        lcSang4 == "G371" ||
                        lcSang4 == "G372" ||
                        lcSang4 == "G390" ||
                        lcSang4 == "G376")
                    {
                        return true;
                    }
                }
            }

            // Reached only when no entry matched the strCode table, including the empty-list case.
            return false;
        }

        /// <summary>
        /// Like the method above, this returns true when any entry of cZSangList matches. Here the
        /// table is chosen by iGubun, and for groups 4 and 6 also by HyulCode. mon_trt_begin takes
        /// part only in group 4 for HyulCode LI015 or SI010. The slices are cut the same way:
        /// lcSang5 has three characters, lcSang4 four, lcSang3 five.
        /// </summary>
        private bool HyulMyung_SangByung_Yes_No(string HyulCode, clsZSangList cZSangList, int iGubun, string mon_trt_begin)
        {
            // The first matching entry ends the method with true. An empty list skips the loop and
            // yields false whatever iGubun is.
            for (int i = 0; i < cZSangList.Count; i++)
            {
                string lcSang5 = "";
                string lcSang4 = "";
                string lcSang3 = "";

                clsZSang clsZS = cZSangList[i];

                lcSang5 = TrFuncs.MidX(clsZS.cSang, 1, 3);
                lcSang4 = TrFuncs.MidX(clsZS.cSang, 1, 4);
                lcSang3 = TrFuncs.MidX(clsZS.cSang, 1, 5);
              
                // iGubun picks one of six tables. Values outside 1 to 6 reach default, which
                // returns false on the first entry without looking at the rest.
                switch( iGubun ) {
                    case 1 :
                        // G04 counts except when the 5-character slice is G0410: G0411 matches,
                        // G0410 does not.
                        if (lcSang5 == "G01" || 
                            lcSang5 == "G02" || 
                            lcSang5 == "G03" ||
                            (lcSang5 == "G04" && lcSang3 != "G0410") || 
                            lcSang5 == "G05" ||
                            lcSang5 == "G07" || 
                            lcSang5 == "G08" || 
                            lcSang5 == "G10" || 
                            lcSang5 == "J01" ||
                            lcSang4 == "G012" || 
                            lcSang4 == "G016" || 
                            lcSang4 == "G017" )
                        {
                            return true;
                        }
                        // break leaves the switch, not the for loop, so the next entry is tested;
                        // the same holds for every case below.
                        break;
                    case 2 :
                        // Group 2 combines 3-character prefixes (G25, G26, G27, C01) with exact 4-
                        // and 5-character entries. No HyulCode or date is involved.
                        if (lcSang5 == "G25" || 
                            lcSang5 == "G26" ||
                            lcSang5 == "C01" || 
                            lcSang5 == "G27" ||
                            lcSang4 == "G250" || 
                            lcSang4 == "G251" || 
                            lcSang4 == "G255" 
                        || lcSang4 == "G257" || 
                            lcSang4 == "G258" || 
                            lcSang4 == "G259" || 
                            lcSang4 == "G260" || 
                            lcSang4 == "C013"
                        || lcSang4 == "G270" || 
                            lcSang4 == "G271" || 
                            lcSang4 == "G272" || 
                            lcSang4 == "G273" ||
                            lcSang3 == "G2510" )
                        {
                            return true;
                        }
                        break;
                    case 3 :
                        // Two prefixes carry exceptions: B10 counts unless the 4-character slice
                        // is B107, and B12 counts unless it is B125. So B106 and B124 match while
                        // B107 and B125 do not. D100 is the only other entry tested on four
                        // characters.
                        if( (lcSang5 == "B10" && lcSang4 != "B107") ||
                            (lcSang5 == "B12" && lcSang4 != "B125") ||
                            lcSang5 == "B23" || 
                            lcSang5 == "C01" || 
                            lcSang5 == "C04" || 
                            lcSang5 == "C11"||
                            lcSang5 == "C17" || 
                            lcSang5 == "C21" || 
                            lcSang5 == "D57" || 
                            lcSang5 == "D68" ||
                            lcSang5 == "D69" || 
                            lcSang5 == "D77" || 
                            lcSang4 == "D100" || 
                            lcSang5 == "I04")
                        {
                            return true;
                        }
                        break;
                    case 4 :
                        // Group 4 depends on HyulCode. A HyulCode outside the four listed sets
                        // matches nothing, and because HyulCode is the same for every entry, the
                        // whole call then returns false.
                        if (HyulCode == "LI015" || HyulCode == "SI010")
                        {
                            // Both parts must hold: the slice must match the prefix list, and a
                            // C211 slice counts only when mon_trt_begin sorts before the fixed
                            // cutoff string. For a later mon_trt_begin, C211 is rejected while
                            // C212 still matches through C21. The cutoff part is evaluated only
                            // when the prefix list matches. String.Compare places a null string
                            // before any other, so a null mon_trt_begin keeps C211 matching.
                            if (((lcSang5 == "B10" && lcSang4 != "B107") || 
                                lcSang5 == "C06" || 
                                lcSang5 == "C21" || 
                                lcSang5 == "C23" ||  
                                lcSang5 == "J04" || 
                                lcSang5 == "J07" || 
                                lcSang5 == "J11" || 
                                lcSang5 == "J26" 
                                ) && ( String.Compare( mon_trt_begin, "20050915" ) < 0 || lcSang4 != "C211" ) )
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "SI008" || HyulCode == "HT003" || HyulCode == "LI011" || HyulCode == "TE010" || HyulCode == "LI017")
                        {
                            // These five HyulCode values share one table that is tested only on
                            // 3-character prefixes.
                            if (lcSang5 == "J06" || lcSang5 == "J12" || lcSang5 == "J26")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "GB030")
                        {
                            if (lcSang5 == "J04" || lcSang5 == "J08" || lcSang5 == "J10" || lcSang5 == "J17")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "ST035" || HyulCode == "LE201" || HyulCode == "LE202")
                        {
                            if (lcSang5 == "H13" || lcSang5 == "H35" || lcSang5 == "J06" || lcSang5 == "J17" || lcSang5 == "J26")
                            {
                                return true;
                            }
                        }
                        // Also reached when HyulCode matched a set but the entry's prefix did not,
                        // so the loop moves on to the next entry.
                        break;
                    case 5:
                        // Group 5 ignores HyulCode and tests 3-character prefixes only.
                        if (lcSang5 == "C06" ||
                            lcSang5 == "D70" ||
                            lcSang5 == "F01" ||
                            lcSang5 == "J04" ||
                            lcSang5 == "J07" ||
                            lcSang5 == "J08" ||
                            lcSang5 == "J10" ||
                            lcSang5 == "J11" ||
                            lcSang5 == "J23" ||
                            lcSang5 == "K01"
                            )
                        {
                            return true;
                        }
                        break;
                    case 6:
                        // Group 6 gives each pair of HyulCode values its own prefix table.
                        // Unlisted values behave as in group 4 and lead to false.
                        if ( HyulCode == "ST004" ||   HyulCode == "ST006")
                        {
                            if (lcSang5 == "C06" || lcSang5 == "J01")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "HN046" ||  HyulCode == "GB008")
                        {
                            if (lcSang5 == "C01" || lcSang5 == "G15")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "PC006" ||  HyulCode == "TE005")
                        {
                            // PC006 and TE005 share the largest group-6 table, made only of
                            // 3-character prefixes with no exceptions.
                            if (lcSang5 == "B12" ||
                                lcSang5 == "B13" ||
                                lcSang5 == "C01" ||
                                lcSang5 == "C02" ||
                                lcSang5 == "C03" ||
                                lcSang5 == "C21" ||
                                lcSang5 == "C22" ||
                                lcSang5 == "D68" ||
                                lcSang5 == "D70" ||
                                lcSang5 == "D77" ||
                                lcSang5 == "D87")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "SP006" ||   HyulCode == "GB039")
                        {
                            if (lcSang5 == "H13" || lcSang5 == "J04" || lcSang5 == "J10" || lcSang5 == "J17" || lcSang5 == "K01")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "LI004" || HyulCode == "SI003")
                        {
                            if (lcSang5 == "B10" || lcSang5 == "C01" || lcSang5 == "C02" || lcSang5 == "C03" || lcSang5 == "C21" || lcSang5 == "I16" || lcSang5 == "J11" || lcSang5 == "J13")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "TE014" || HyulCode == "HT001" )
                        {
                            if (lcSang5 == "C11" || lcSang5 == "J04" || lcSang5 == "J11" || lcSang5 == "J12")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "BL060" ||  HyulCode == "KI003")
                        {
                            if (lcSang5 == "C06" || lcSang5 == "J10" || lcSang5 == "K13" || lcSang5 == "J26")
                            {
                                return true;
                            }
                        }
                        else if (HyulCode == "TE021" || HyulCode == "SI019")
                        {
                            // G20 counts unless the 4-character slice is G202: G201 matches, G202
                            // does not.
                            if (lcSang5 == "G17" ||
                                lcSang5 == "G19" || 
                                (lcSang5 == "G20" && lcSang4 != "G202" ) ||
                                lcSang5 == "G21" || 
                                lcSang5 == "G22" )
                            {
                                return true;
                            }
                        }
                        break;
                    default:
                        return false;
                }
            }

            // Reached after every entry failed, or when the list is empty.
            return false;
        }
        #endregion yakga_hangzump_sang_part

        #region page_number_set

        /// <summary>
        /// Fills three counts from one of two inputs. With TempGubun "0" it reads marks in
        /// TempNaewon; with any other value it uses only the total NaeWonilsu. In both branches
        /// each block of seven adds at most 3 to TempCount_3, at most 2 to TempCount_2 and at most
        /// 1 to TempCount_1. All three ref values are overwritten.
        /// </summary>
        private void Gumsa_Count_Set(string TempNaewon, string TempGubun, long NaeWonilsu,
                        ref long TempCount_1, ref long TempCount_2, ref long TempCount_3)
        {

            int icurr_day;
            // For each of the five blocks, idayN is the raw number of marked positions, idayN_1 is
            // that number capped at 3, idayN_2 is it capped at 2, and idayN_3 becomes 1 once the
            // block has any mark. All start at zero, so an unmarked block adds nothing to the
            // sums.
            int iday1 = 0, iday2 = 0, iday3 = 0, iday4 = 0, iday5 = 0;
            int iday1_1 = 0, iday2_1 = 0, iday3_1 = 0, iday4_1 = 0, iday5_1 = 0;
            int iday1_2 = 0, iday2_2 = 0, iday3_2 = 0, iday4_2 = 0, iday5_2 = 0;
            int iday1_3 = 0, iday2_3 = 0, iday3_3 = 0, iday4_3 = 0, iday5_3 = 0;


            // Num_0 and Num_1 are used only in the NaeWonilsu branch: the number of full blocks of
            // seven and the leftover.
            long Num_0;
            long Num_1;

            // Only the exact string "0" selects the position-based count. Null, empty or any other
            // value falls through to the NaeWonilsu arithmetic.
            if (TempGubun == "0")
            {

                // Positions 1 to 31 are read one character at a time with MidX, so only the first
                // 31 positions of TempNaewon are read.
                for (icurr_day = 1; icurr_day <= 31; icurr_day++)
                {
                    // The else-if chain splits positions into fixed blocks 1–7, 8–14, 15–21, 22–28
                    // and 29–31. A mark counts only toward the block of its position, so marks
                    // never carry over across block edges.
                    if (icurr_day <= 7)
                    {
                        // A position counts when its one-character slice is 9 or 1; any other
                        // character, including a space, is ignored.
                        if ((TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "9" || TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "1"))
                        {
                            iday1++;

                            // Once a block has three marks, _1 stays at 3 and _2 at 2 however many
                            // more marks follow. Below three, both equal the raw count, which
                            // already keeps _2 at 2 or less.
                            if (iday1 >= 3)
                            {
                                iday1_1 = 3;
                                iday1_2 = 2;
                            }
                            else
                            {
                                iday1_1 = iday1;
                                iday1_2 = iday1;
                            }
                            // This is set on every mark but only ever to 1, so it flags that the
                            // block has at least one mark.
                            iday1_3 = 1;
                        }

                    }
                    else if (icurr_day <= 14)
                    {
                        if ((TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "9" || TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "1"))
                        {
                            iday2++;

                            if (iday2 >= 3)
                            {
                                iday2_1 = 3;
                                iday2_2 = 2;
                            }
                            else
                            {
                                iday2_1 = iday2;
                                iday2_2 = iday2;
                            }
                            iday2_3 = 1;
                        }

                    }
                    else if (icurr_day <= 21)
                    {
                        if ((TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "9" || TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "1"))
                        {
                            iday3++;
                            if (iday3 >= 3)
                            {
                                iday3_1 = 3;
                                iday3_2 = 2;
                            }
                            else
                            {
                                iday3_1 = iday3;
                                iday3_2 = iday3;
                            }
                            iday3_3 = 1;
                        }

                    }
                    else if (icurr_day <= 28)
                    {
                        if ((TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "9" || TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "1"))
                        {
                            iday4++;
                            if (iday4 >= 3)
                            {
                                iday4_1 = 3;
                                iday4_2 = 2;
                            }
                            else
                            {
                                iday4_1 = iday4;
                                iday4_2 = iday4;
                            }
                            iday4_3 = 1;
                        }

                    }
                    else if (icurr_day <= 31)
                    {
                        // The last block holds only positions 29 to 31, so its raw count can reach
                        // the cap of 3 but never exceed it.
                        if ((TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "9" || TrFuncs.MidX(TempNaewon, (icurr_day), 1) == "1"))
                        {
                            iday5++;
                            if (iday5 >= 3)
                            {
                                iday5_1 = 3;
                                iday5_2 = 2;
                            }
                            else
                            {
                                iday5_1 = iday5;
                                iday5_2 = iday5;
                            }
                            iday5_3 = 1;
                        }

                    }

                }
                // The outputs cross the suffixes: TempCount_3 sums the caps of 3, TempCount_2 the
                // caps of 2, and TempCount_1 the used-block flags. Example: marks at positions 1,
                // 2, 3, 4 and 9 give block 1 a raw count of 4 (giving 3, 2, 1) and block 2 a count
                // of 1 (giving 1, 1, 1), so TempCount_3 = 4, TempCount_2 = 3 and TempCount_1 = 2.
                TempCount_3 = iday1_1 + iday2_1 + iday3_1 + iday4_1 + iday5_1;
                TempCount_2 = iday1_2 + iday2_2 + iday3_2 + iday4_2 + iday5_2;
                TempCount_1 = iday1_3 + iday2_3 + iday3_3 + iday4_3 + iday5_3;

            }
            else
            {

                // Here the days are treated as packed into consecutive blocks of seven: Num_0 full
                // blocks plus a partial block of Num_1 days. Integer division and remainder
                // truncate toward zero, so a negative NaeWonilsu gives a Num_0 and Num_1 of zero
                // or below, and the counts come out zero or negative.
                Num_0 = NaeWonilsu / 7;
                Num_1 = NaeWonilsu % 7;


                // Each full block adds 3, and the partial block adds its size capped at 3. With
                // NaeWonilsu 17: Num_0 = 2 and Num_1 = 3, so TempCount_3 = 9, TempCount_2 = 6 and
                // TempCount_1 = 3. With 15: Num_1 = 1, giving 7, 5 and 3.
                if (Num_1 >= 3)
                {
                    TempCount_3 = Num_0 * 3 + 3;

                }
                else
                {
                    TempCount_3 = Num_0 * 3 + Num_1;
                }

                // TempCount_2 follows the same rule with a cap of 2 per block: a remainder of 1
                // adds 1, and any remainder from 2 to 6 adds 2.
                if (Num_1 >= 2)
                {
                    TempCount_2 = Num_0 * 2 + 2;
                }
                else
                {
                    TempCount_2 = Num_0 * 2 + Num_1;
                }
                // TempCount_1 counts blocks with at least one day: a non-zero remainder adds one
                // block, so 14 gives 2 and 15 gives 3.
                if (Num_1 >= 1)
                {
                    TempCount_1 = Num_0 + 1;
                }
                else
                {
                    TempCount_1 = Num_0;
                }

            }

        }
        #endregion page_number_set

        #region han_sug_ilDang_part

        /// <summary>
        /// Returns true when the first five characters of CurCode are in a fixed set; the rest of
        /// CurCode is ignored, so 45530 followed by any suffix matches.
        /// </summary>
        private bool Han_Suga_ilDang_Find(string CurCode)
        {
            string Result_Code = "";
            
            Result_Code = TrFuncs.MidX(CurCode, 1, 5);
           
            // Every test returns true on a match and nothing else happens in between, so the
            // separate ifs act as one OR over all listed values, and their order does not change
            // the result.
            if (Result_Code == "13100")
            {
                return true;
            }
            if (Result_Code == "16200" || Result_Code == "16201")
            {
                
                return true;
            }
            if (Result_Code == "16200" || Result_Code == "30200")
            {
               
                return true;
            }
            if (Result_Code == "45600" || Result_Code == "16300" || Result_Code == "16303" || Result_Code == "45510" || Result_Code == "45530" || Result_Code == "45540" || Result_Code == "45520")
            {
                
                return true;
            }
            if (Result_Code == "45580")
            {
               
                return true;
            }
            return false;
        }
        #endregion han_sug_ilDang_part

        #region HanSug_Check_part

        /// <summary>
        /// Decides whether a pair of pHang and pMok codes is accepted. sGubun switches some pairs
        /// on, and the letter codes U, V, W, A and B also need a minimum cVersion in cZChung. Each
        /// block tests a different pHang value, so at most one block can accept, and an unmatched
        /// pair ends in false.
        /// </summary>
        private bool CheckHangMokHanbang( string pHang, string pMok, string strVer, string sGubun, clsZChung cZChung)
        {
            bool bResult = false;
            
            // Numeric pHang values are compared exactly with no Trim, so surrounding spaces make
            // them miss. The letter values further down are trimmed first.
            if (pHang == "01")
            {
                // 98 is accepted only with sGubun 2; 01, 02 and 99 are accepted for any sGubun.
                if (pMok == "01" || pMok == "02" || pMok == "99" || (sGubun == "2" && pMok == "98"))
                {
                    bResult = true; ;
                    
                    return bResult;
                }
            }

            if (pHang == "02")
            {
                // 05 needs sGubun 1 and 14 needs sGubun 2: pHang 02 with pMok 05 is true for
                // sGubun 1 and false for sGubun 2.
                if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "04" || pMok == "11" || pMok == "99" || (sGubun == "1" && pMok == "05") || (sGubun == "2" && pMok == "14"))
                {
                    bResult = true;
                    
                    return bResult;
                }
            }

            if (pHang == "03")
            {
                if (pMok == "01" || pMok == "02" || pMok == "99")
                {
                    bResult = true;
                   
                    return bResult;
                }
            }


            if (pHang == "04")
            {
                // 99 and 05 swap by sGubun here: 99 is accepted only with sGubun 1, and 05 only
                // with sGubun 2.
                if (pMok == "01" || pMok == "02" || pMok == "03" || pMok == "04" || (sGubun == "1" && pMok == "99") || (sGubun == "2" && pMok == "05"))
                {
                    bResult = true;

                    return bResult;
                }
            }

            if (pHang == "05")
            {
                // pHang 05 accepts only pMok 01, for any sGubun.
                if (pMok == "01")
                {
                    bResult = true;
                  
                    return bResult;
                }
            }

            // pHang 11 is accepted only for sGubun 2, the reverse of the letter codes below, which
            // need sGubun 1.
            if (pHang == "11")
            {
                if (pMok == "01" || pMok == "02" || pMok == "03")
                {
                    if (sGubun == "2")
                    {
                        bResult = true;
                       
                        return bResult;
                    }
                }
            }

            // pHang is trimmed from here on, so a null pHang that missed every exact check above
            // throws at this call. Besides pMok 01 to 03 and sGubun 1, the pair needs StrNCmp of
            // cZChung.cVersion against 083 over three characters to return zero or more. cZChung
            // is dereferenced only in these letter blocks.
            if (pHang.Trim() == "U")
            {
                if (pMok == "01" || pMok == "02" || pMok == "03")
                {
                    if (TrFuncs.StrNCmp(cZChung.cVersion, "083", 3) >= 0 && sGubun == "1")
                    {
                        bResult = true;
                        
                        return bResult;
                    }
                }
            }

            if (pHang.Trim() == "V")
            {
                if (pMok == "01" || pMok == "02" || pMok == "03")
                {
                    // V and W share the 062 threshold, while U uses 083 and A and B use 087. The
                    // accepted pMok set, 01 to 03, is the same for all five letters.
                    if (TrFuncs.StrNCmp(cZChung.cVersion, "062", 3) >= 0 && sGubun == "1")
                    {
                        bResult = true;
                        return bResult;
                    }
                }
            }

            if (pHang.Trim() == "W")
            {
                if (pMok == "01" || pMok == "02" || pMok == "03")
                {
                    if (TrFuncs.StrNCmp(cZChung.cVersion, "062", 3) >= 0 && sGubun == "1")
                    {
                        bResult = true;
                        return bResult;
                    }
                }
            }

            if (pHang.Trim() == "A")
            {
                if (pMok == "01" || pMok == "02" || pMok == "03")
                {
                    // A and B need at least 087 and sGubun 1; an older cVersion rejects them even
                    // when pMok is 01, 02 or 03.
                    if (TrFuncs.StrNCmp(cZChung.cVersion, "087", 3) >= 0 && sGubun == "1")
                    {
                        bResult = true;
                        
                        return bResult;
                    }
                }
            }

            if (pHang.Trim() == "B")
            {
                if (pMok == "01" || pMok == "02" || pMok == "03")
                {
                    if (TrFuncs.StrNCmp(cZChung.cVersion, "087", 3) >= 0 && sGubun == "1")
                    {
                        bResult = true;
                       
                        return bResult;
                    }
                }
            }

           // Still false here when no block accepted the pair.
           return bResult;
           
        }
        #endregion HanSug_Check_part

        #region load_cop_part
        /// <summary>
        /// Adds every line of the file as both key and value of COPCode, so the dictionary serves
        /// as a set of lines. StringDictionary keys are case-insensitive, so lines differing only
        /// in case fall into one entry, and a repeated line just rewrites its entry. Entries
        /// already in COPCode are kept. The method never reassigns COPCode; it only fills the
        /// dictionary passed in, which must not be null.
        /// </summary>
        private void LoadCOPcode_Set(ref System.Collections.Specialized.StringDictionary COPCode)
        {
            string FLNAME = "";
            string readLine = "";

            // The path is built from the application's startup folder rather than the working
            // directory, so the file is looked up next to the executable.
            FLNAME = Application.StartupPath + "\\COPSuga.MDB";

            // A missing file is not an error: COPCode is left unchanged and the method returns
            // without any signal.
            if (System.IO.File.Exists(FLNAME))
            {
                // The file is opened for reading only, so a read-only file can still be loaded.
                // Opening fails if another process holds the file open for writing.
                System.IO.FileStream fs = new System.IO.FileStream(FLNAME, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // Encoding.Default decodes with the platform's default encoding rather than a
                // fixed one, so how non-ASCII lines are read depends on the runtime and machine.
                System.IO.StreamReader m_streamReader = new System.IO.StreamReader(fs, System.Text.Encoding.Default);

                m_streamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                // 스트림 위치 초기화
                while (m_streamReader.Peek() > -1)
                {
                    // Peek가 0보다 작으면(더 이상 읽을 것이 없으면) while문을 빠져나감
                    readLine = m_streamReader.ReadLine();
                    // 한 줄씩 읽어 들임
                    COPCode[readLine] = readLine;
                }
                // 원하는 위치의 IO를 한 스트림을 닫음
                fs.Close();
                // StreamReader을 닫음
                m_streamReader.Close();
            }

        }
        #endregion load_cop_part

        #region disease_part

        /// <summary>
        /// True when pCode equals one of the listed codes exactly or starts with N4, Q53, E29, Q55
        /// or R86. The exact tests are case-sensitive and need the whole string: D29 matches but
        /// D290 does not, while N401 matches through the N4 prefix.
        /// </summary>
        private bool IsManDisease(string pCode)
        {
            if (pCode == "B260" || pCode == "C60" || pCode == "C600" || pCode == "C601" || pCode == "C602" || pCode == "C608" || pCode == "C609" || pCode == "C61" || pCode == "C62" || pCode == "C620" || pCode == "C621" || pCode == "C629" || pCode == "C63" || pCode == "C630" || pCode == "C631" || pCode == "C632" || pCode == "C637" || pCode == "C638" || pCode == "C639" || pCode == "D074" || pCode == "D075" || pCode == "D076" || pCode == "D29" || pCode == "D40" || pCode == "E895" || pCode == "I861" || pCode == "L291" || pCode == "N518" || pCode == "Q540" || pCode == "Q541" || pCode == "Q542" || pCode == "Q543" || pCode == "S312" || pCode == "S313" || TrFuncs.MidX(pCode, 1, 2) == "N4" || TrFuncs.MidX(pCode, 1, 3) == "Q53" || TrFuncs.MidX(pCode, 1, 3) == "E29" || TrFuncs.MidX(pCode, 1, 3) == "Q55" || TrFuncs.MidX(pCode, 1, 3) == "R86")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same scheme as IsManDisease with a larger table: exact codes, prefixes of two to four
        /// characters, and any code whose first character is O. For example, O800 and N760 match
        /// through their prefixes and M8100 through the four-character M810, while D057 must be
        /// given exactly.
        /// </summary>
        private bool IsWomanDisease(string pCode)
        {
            if (pCode == "B373" || pCode == "C51" || pCode == "D05" || pCode == "D057" || pCode == "D059" || pCode == "D06" || pCode == "D060" || pCode == "D061" || pCode == "D067" || pCode == "D069" || pCode == "D070" || pCode == "D071" || pCode == "D072" || pCode == "D073" || TrFuncs.MidX(pCode, 1, 3) == "D25" || TrFuncs.MidX(pCode, 1, 3) == "D26" || pCode == "D27" || TrFuncs.MidX(pCode, 1, 3) == "D39" || pCode == "E28" || pCode == "E282" || pCode == "E283" || pCode == "E288" || pCode == "E289" || pCode == "E894" || pCode == "I862" || pCode == "I863" || pCode == "I972" || pCode == "L292" || TrFuncs.MidX(pCode, 1, 4) == "M810" || TrFuncs.MidX(pCode, 1, 4) == "M800" || TrFuncs.MidX(pCode, 1, 4) == "M801" || TrFuncs.MidX(pCode, 1, 4) == "M811" || TrFuncs.MidX(pCode, 1, 4) == "M830" || TrFuncs.MidX(pCode, 1, 2) == "N7" || TrFuncs.MidX(pCode, 1, 2) == "N8" || TrFuncs.MidX(pCode, 1, 3) == "N90" || TrFuncs.MidX(pCode, 1, 3) == "N91" || TrFuncs.MidX(pCode, 1, 3) == "N92" || TrFuncs.MidX(pCode, 1, 3) == "N93" || TrFuncs.MidX(pCode, 1, 3) == "N94" || TrFuncs.MidX(pCode, 1, 3) == "N95" || TrFuncs.MidX(pCode, 1, 3) == "N96" || TrFuncs.MidX(pCode, 1, 3) == "N97" || TrFuncs.MidX(pCode, 1, 3) == "N98" || TrFuncs.MidX(pCode, 1, 3) == "Q50" || TrFuncs.MidX(pCode, 1, 3) == "Q51" || TrFuncs.MidX(pCode, 1, 3) == "Q52" || TrFuncs.MidX(pCode, 1, 3) == "Q83" || TrFuncs.MidX(pCode, 1, 3) == "R87" || pCode == "R92" || pCode == "S314" || pCode == "T833" || pCode == "T854" || pCode == "Z014" || pCode == "Z123" || pCode == "Z124" || pCode == "Z301" || pCode == "Z303" || pCode == "Z305" || pCode == "Z31" || pCode == "Z314" || pCode == "Z318" || pCode == "Z319" || pCode == "Z32" || pCode == "Z320" || pCode == "Z33" || pCode == "Z34" || pCode == "Z35" || pCode == "Z36" || pCode == "Z37" || TrFuncs.MidX(pCode, 1, 3) == "Z39" || pCode == "Z421" || pCode == "Z443" || pCode == "803" || pCode == "Z853" || pCode == "Z901" || pCode == "975" || TrFuncs.MidX(pCode, 1, 1) == "O")
            {
                return true;
            }
            return false;
        }
        #endregion disease_part

        #region low_price_cal_part

        /// <summary>
        /// Looks for a replacement code for strCode. When tr_auto_select_lowyaka returns 1, the
        /// first entry of st_BYakalow that passes all four tests supplies its cCode2 through
        /// strModifyCode, and the method returns true. Otherwise strModifyCode keeps its incoming
        /// value and the result is false.
        /// </summary>
        private bool low_Hamryang_Check(BizLoadBase.clsLoadBase clsPBT, string strCode, ref string strModifyCode, string strJinStart, double dHwetu )
        {
			// st_BYakalow is read only after this call returns 1, so the result depends on what
			// the list holds at that point; any other return value skips the list entirely.
			if(tr_auto_select_lowyaka(clsPBT, strCode, strJinStart) == 1)
			{ 
				// Entries are checked in list order and the first qualifying one wins, so order
				// matters when several entries qualify.
				for(int i=0;i<st_BYakalow.Count;i++)
				{
					// An entry qualifies when cPayGubun is 0, StrNCmp over eight characters places
					// cdApplyStart at or before strJinStart and cdApplyEnd at or after it, and
					// dHwetu is a whole multiple of cBaesu. For dHwetu 3, a cBaesu of 1.5 leaves
					// remainder 0 and qualifies, while 2 leaves 1 and does not. The remainder is
					// computed in double, so a cBaesu of 0 gives NaN, which never equals 0.
					if (st_BYakalow[i].cPayGubun == "0" && TrFuncs.StrNCmp(st_BYakalow[i].cdApplyStart, strJinStart, 8) <= 0 && TrFuncs.StrNCmp(st_BYakalow[i].cdApplyEnd, strJinStart, 8) >= 0 && dHwetu %  st_BYakalow[i].cBaesu == 0 )
					{
                        // strModifyCode is written only here, right before returning true, so it
                        // changes only on success.
                        strModifyCode = st_BYakalow[i].cCode2;
						return true;
					}
				} 
			}
            // Reached when the selection call did not return 1 or when no entry qualified.
            return false;
        }

        #endregion low_price_cal_part
    }
}
