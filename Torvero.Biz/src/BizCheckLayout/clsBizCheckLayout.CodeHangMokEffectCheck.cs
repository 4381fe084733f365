/*
 * Checks whether an item code (sCode) carries the right classification pair (sHang for the major
 * class, sMok for the minor class), using two private methods on the partial class. Each method is
 * one long else-if ladder over code prefixes, exact codes and five-character ranges, and only the
 * first matching condition decides. On a mismatch the method returns false, puts the expected pair
 * or pairs as "Hang/Mok" text into the ref sModifyHangMok, and jumps to a shared ObjOut label.
 * Codes that match no rule pass. Code_HangMok_Effect_Check_TF_070 splits on bIsHan into a foreign
 * table and a domestic table, gates some rules on sJinStart, and uses bSutak to choose between two
 * expected pairs.
 */
using System;

using Torvero;



namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        // 2009.03.10 품목 지침서 개정 (2009.03.03일부터 적용) 
        /// <summary>
        /// 2009.03.10 품목코드 별 취급품목에 따른 유효성 체크 
        /// </summary>
        /// <param name="sCode">취급품목코드</param>
        /// <param name="sHang">대분류</param>
        /// <param name="sMok">중분류</param>
        /// <param name="sJinStart">일자기준</param>
        /// <param name="sModifyHangMok">에러 났을 시 비교대상 대분류,중분류 문자열</param>
        /// <returns>true:정상, false:에러</returns>
        private bool Code_HangMok_Effect_Check_TF(string sCode, string sHang, string sMok, string sJinStart, ref string sModifyHangMok)
        {
            // Starts true, so an sCode that matches no rule, or matches one whose pair agrees,
            // returns true. sModifyHangMok is written only on a mismatch and is never cleared, so
            // callers should read it only after a false result.
            bool bResult = true;
            // The slices taken from position 1 with lengths 1, 2 and 3 are computed once and
            // shared by every branch. Rules that need a fifth or eighth character call MidX or
            // LenX directly.
            string sFrontCode = TrFuncs.MidX(sCode, 1, 1);
            string sFrontCode2 = TrFuncs.MidX(sCode, 1, 2);
            string sFrontCode3 = TrFuncs.MidX(sCode, 1, 3);

            // Because this is an else-if ladder, more specific prefixes must stay above broader
            // ones. For example, an "AA1…" code is held to 70A/7A1 here and never reaches a later
            // rule.
            if (sFrontCode3 == "AA1")
            {
                // A pair fails if either half differs. So an AA1 code with sHang 70A but sMok 7A2
                // fails, and the caller gets "70A/7A1".
                if (sHang != "70A" || sMok != "7A1")
                {
                    bResult = false;
                    sModifyHangMok = "70A/7A1";
                    // Jumps to the single exit with bResult false. Under the else-if chain no
                    // other branch could run anyway, so this acts as an early return.
                    goto ObjOut;
                }
            }

            else if (sFrontCode3 == "AA2")
            {
                if (sHang != "70A" || sMok != "7A2")
                {
                    bResult = false;
                    sModifyHangMok = "70A/7A2";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "AC" || sFrontCode2 == "AE" || sFrontCode2 == "AH"
                || sFrontCode2 == "AL" || sFrontCode2 == "AN" || sFrontCode2 == "AX" || sFrontCode2 == "AY" || sFrontCode2 == "AZ")
            {
                // Eight two-letter prefixes share the 70A/7A3 pair. For example, an "AN…" or "AZ…"
                // code must carry exactly 70A and 7A3.
                if (sHang != "70A" || sMok != "7A3")
                {
                    bResult = false;
                    sModifyHangMok = "70A/7A3";
                    goto ObjOut;
                }
            }

            else if ((sFrontCode2 == "AB" && TrFuncs.LenX(sCode.Trim()) == 5)
                || (sFrontCode2 == "AB" && TrFuncs.LenX(sCode) == 8 && TrFuncs.MidX(sCode, 8, 1) != "4"))
            {
                // AB codes split on length and on the eighth character. A code of length 5 after
                // Trim, or of length 8 whose eighth character is not 4, needs 70B/7B1. The
                // five-character test trims sCode but the eight-character test does not, so
                // trailing spaces count only in the latter.
                if (sHang != "70B" || sMok != "7B1")
                {
                    bResult = false;
                    sModifyHangMok = "70B/7B1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "AB" && TrFuncs.LenX(sCode) == 8 && TrFuncs.MidX(sCode, 8, 1) == "4")
            {
                // An eight-character AB code whose eighth character is 4, such as "AB123454", is
                // held to 70B/7B2 instead of 7B1.
                if (sHang != "70B" || sMok != "7B2")
                {
                    bResult = false;
                    sModifyHangMok = "70B/7B2";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "AJ")
            {
                // Any code starting with AJ must carry 70B/7B3.
                if (sHang != "70B" || sMok != "7B3")
                {
                    bResult = false;
                    sModifyHangMok = "70B/7B3";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "AK")
            {
                // Any code starting with AK must carry 70B/7B4.
                if (sHang != "70B" || sMok != "7B4")
                {
                    bResult = false;
                    sModifyHangMok = "70B/7B4";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "AD" || sFrontCode2 == "AF" || sFrontCode2 == "AG" || sFrontCode2 == "AM")
            {
                // AD, AF, AG and AM share the 70B/7B5 pair.
                if (sHang != "70B" || sMok != "7B5")
                {
                    bResult = false;
                    sModifyHangMok = "70B/7B5";
                    goto ObjOut;
                }
            }

            else if (sFrontCode3 == "J10" || sFrontCode3 == "J11" || sFrontCode3 == "J50"
                || sFrontCode3 == "J51" || TrFuncs.MidX(sCode, 1, 5) == "J2000")
            {
                // Matches the J10, J11, J50 and J51 prefixes, plus the five-character prefix J2000
                // through a separate MidX call. So "J2000…" is held to 70C/7C1, while "J2010…"
                // does not match here.
                if (sHang != "70C" || sMok != "7C1")
                {
                    bResult = false;
                    sModifyHangMok = "70C/7C1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode3 == "J15" || sFrontCode3 == "J16" || sFrontCode3 == "J55"
                || sFrontCode3 == "J56" || sFrontCode3 == "J00")
            {
                // J15, J16, J55, J56 and J00 codes need the minor class 7C2 under 70C.
                if (sHang != "70C" || sMok != "7C2")
                {
                    bResult = false;
                    sModifyHangMok = "70C/7C2";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "KK")
            {
                // KK codes accept either of two pairs, 70D/7D1 or 70H/7H2, but the failure text
                // names only 70D/7D1. For example, 70H/7H2 passes and 70H/7H1 fails.
                if ((sHang != "70D" || sMok != "7D1") && (sHang != "70H" || sMok != "7H2"))
                {
                    bResult = false;
                    sModifyHangMok = "70D/7D1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "KX" || sFrontCode2 == "KZ")
            {
                // KX and KZ, unlike KK, have 70D/7D1 as their only accepted pair.
                if (sHang != "70D" || sMok != "7D1")
                {
                    bResult = false;
                    sModifyHangMok = "70D/7D1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode == "L")
            {
                // Every code whose first character is L needs 70E/7E1, whatever follows.
                if (sHang != "70E" || sMok != "7E1")
                {
                    bResult = false;
                    sModifyHangMok = "70E/7E1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "MM" || sFrontCode2 == "MX"
                || sFrontCode2 == "MY" || sFrontCode2 == "MZ")
            {
                // MM, MX, MY and MZ are tested here, above the broader M rule further down.
                // Otherwise that rule would hold them to 70H/7H1 instead of 70F/7F1.
                if (sHang != "70F" || sMok != "7F1")
                {
                    bResult = false;
                    sModifyHangMok = "70F/7F1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "NN" || sFrontCode2 == "NZ")
            {
                // NN and NZ need 70G/7G1. Other N codes fall to the 70H/7H1 rule below.
                if (sHang != "70G" || sMok != "7G1")
                {
                    bResult = false;
                    sModifyHangMok = "70G/7G1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "UX" || sFrontCode2 == "UZ")
            {
                // UX and UZ are checked before the one-letter U rule, so 70H/7H4 is their only
                // accepted pair.
                if (sHang != "70H" || sMok != "7H4")
                {
                    bResult = false;
                    sModifyHangMok = "70H/7H4";
                    goto ObjOut;
                }
            }

            else if (sFrontCode == "U")
            {
                // Other U codes accept 70H with either 7H1 or 7H4. For example, "U1234" with
                // 70H/7H4 passes, yet a failure reports only "70H/7H1".
                if (sHang != "70H" || (sMok != "7H1" && sMok != "7H4"))
                {
                    bResult = false;
                    sModifyHangMok = "70H/7H1";
                    goto ObjOut;
                }
            }

            else if ((sFrontCode == "M" && TrFuncs.MidX(sCode, 1, 2) != "MM")
                || sFrontCode3 == "MX7" || sFrontCode3 == "MY7"
                || (sFrontCode == "N" && TrFuncs.MidX(sCode, 1, 2) != "NN")
                || sFrontCode == "O" || sFrontCode == "P"
                || sFrontCode == "Q" || sFrontCode == "R" || sFrontCode == "S")
            {
                // Catches M codes other than MM, N codes other than NN that were not claimed
                // above, and any code starting with O, P, Q, R or S. So "O5000" or "S1000" must
                // carry 70H/7H1.
                if (sHang != "70H" || sMok != "7H1")
                {
                    bResult = false;
                    sModifyHangMok = "70H/7H1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode == "X" || sFrontCode2 == "XZ")
            {
                // Codes starting with X need 70H/7H2.
                if (sHang != "70H" || sMok != "7H2")
                {
                    bResult = false;
                    sModifyHangMok = "70H/7H2";
                    goto ObjOut;
                }
            }

            else if (sFrontCode3 == "B20" || sFrontCode3 == "B21")
            {
                // B20 and B21 are checked here, above the general B rule, and accept 70H/7H2 or
                // 70I/7I1. So "B2050" passes with either pair, while "B3000" later needs 70I/7I1.
                if ((sHang != "70H" || sMok != "7H2") && (sHang != "70I" || sMok != "7I1"))
                {
                    bResult = false;
                    sModifyHangMok = "70H/7H2";
                    goto ObjOut;
                }
            }

            else if (sFrontCode == "T" && TrFuncs.MidX(sCode, 1, 2) != "T0"
                    && TrFuncs.MidX(sCode, 1, 2) != "T1")
            {
                // T codes other than T0 and T1 need 70H/7H3. For example, "T5000" lands here,
                // while "T1000" falls through to the 71F/7JF rule further down.
                if (sHang != "70H" || sMok != "7H3")
                {
                    bResult = false;
                    sModifyHangMok = "70H/7H3";
                    goto ObjOut;
                }
            }

            else if (sFrontCode == "U")
            {
                if (sHang != "70H" || sMok != "7H4")
                {
                    bResult = false;
                    sModifyHangMok = "70H/7H4";
                    goto ObjOut;
                }
            }

            else if (sFrontCode == "B" || sFrontCode == "C" || sFrontCode2 == "CX"
                || sFrontCode2 == "CY" || sFrontCode == "E" || sFrontCode == "F")
            {
                // Any B, C, E or F code not claimed earlier needs 70I/7I1. B20 and B21 codes were
                // already handled above.
                if (sHang != "70I" || sMok != "7I1")
                {
                    bResult = false;
                    sModifyHangMok = "70I/7I1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "HB")
            {
                if ((sHang != "70J" || sMok != "7J1")
                    && (sHang != "71A" || sMok != "7JA")
                    && (sHang != "71B" || sMok != "7JB"))
                {
                    // HB accepts any one of three pairs. The failure text lists all three,
                    // separated by commas, so the caller can show every allowed choice.
                    bResult = false;
                    sModifyHangMok = "70J/7J1, 71A/7JA, 71B/7JB";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "HG")
            {
                if ((sHang != "70J" || sMok != "7J1") && (sHang != "71A" || sMok != "7JA"))
                {
                    // HG accepts 70J/7J1 or 71A/7JA, and both are reported on failure.
                    bResult = false;
                    sModifyHangMok = "70J/7J1, 71A/7JA";
                    goto ObjOut;
                }
            }

            else if (sFrontCode == "G" || sFrontCode2 == "GB"
                    || (sFrontCode2 == "HA" && TrFuncs.MidX(sCode, 3, 1) != "4")
                    || sFrontCode2 == "GZ" || sFrontCode2 == "HC"
                    || (sFrontCode2 == "HX" && TrFuncs.MidX(sCode, 3, 1) != "4")
                    || (sFrontCode2 == "HY" && TrFuncs.MidX(sCode, 3, 1) != "4"))
            {
                // Covers G, GB, GZ and HC codes, plus HA, HX and HY codes whose third character is
                // not 4. For example, "HA300" needs 70J/7J1, while "HA400" goes on to the 71A/7JA
                // rule.
                if (sHang != "70J" || sMok != "7J1")
                {
                    bResult = false;
                    sModifyHangMok = "70J/7J1";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "HD" || sFrontCode3 == "HX4"
                    || sFrontCode3 == "HY4" || sFrontCode3 == "HZ")
            {
                // HD codes and the HX4 and HY4 prefixes, which the previous rule excluded by their
                // third character, need 70J/7J2.
                if (sHang != "70J" || sMok != "7J2")
                {
                    bResult = false;
                    sModifyHangMok = "70J/7J2";
                    goto ObjOut;
                }
            }

            else if (sFrontCode3 == "HA4" || sFrontCode2 == "HZ")
            {
                // HA4 codes, left out of the 70J/7J1 rule above, must carry 71A/7JA.
                if (sHang != "71A" || sMok != "7JA")
                {
                    bResult = false;
                    sModifyHangMok = "71A/7JA";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "HE" || sFrontCode2 == "HB" || sFrontCode2 == "HF")
            {
                if (sHang != "71B" || sMok != "7JB")
                {
                    // HE and HF codes need 71B/7JB.
                    bResult = false;
                    sModifyHangMok = "71B/7JB";
                    goto ObjOut;
                }
            }

            else if (TrFuncs.StrNCmp(sCode, "60031", 5) >= 0
                    && TrFuncs.StrNCmp(sCode, "60074", 5) <= 0)
            {
                // The two five-character StrNCmp calls bound sCode on both ends, so 60031 through
                // 60074 inclusive need 71C/7JC. For example, "60050" is inside; "60075" is
                // outside, matches no later rule and passes.
                if (sHang != "71C" || sMok != "7JC")
                {
                    bResult = false;
                    sModifyHangMok = "71C/7JC";
                    goto ObjOut;
                }
            }

            else if (TrFuncs.StrNCmp(sCode, "10010", 5) >= 0
                    && TrFuncs.StrNCmp(sCode, "10151", 5) <= 0)
            {
                // Codes from 10010 through 10151 need 71D/7JD.
                if (sHang != "71D" || sMok != "7JD")
                {
                    bResult = false;
                    sModifyHangMok = "71D/7JD";
                    goto ObjOut;
                }
            }

            else if (TrFuncs.StrNCmp(sCode, "20011", 5) >= 0
                    && TrFuncs.StrNCmp(sCode, "30673", 5) <= 0)
            {
                // This range spans two leading digits. Any code sorting between 20011 and 30673,
                // for example "25000", needs 71E/7JE.
                if (sHang != "71E" || sMok != "7JE")
                {
                    bResult = false;
                    sModifyHangMok = "71E/7JE";
                    goto ObjOut;
                }
            }

            else if ((TrFuncs.StrNCmp(sCode, "40010", 5) >= 0
                    && TrFuncs.StrNCmp(sCode, "40020", 5) <= 0)
                    || sFrontCode == "Y" || (sFrontCode == "Z" && sFrontCode2 != "ZZ")
                    || sFrontCode2 == "T0" || sFrontCode2 == "T1")
            {
                // Collects the 40010–40020 range, every Y code, every Z code except ZZ, and the T0
                // and T1 codes that the T rule above skipped. All of them need 71F/7JF. ZZ is
                // excluded so that it reaches the last rule.
                if (sHang != "71F" || sMok != "7JF")
                {
                    bResult = false;
                    sModifyHangMok = "71F/7JF";
                    goto ObjOut;
                }
            }

            else if (TrFuncs.StrNCmp(sCode, "70011", 5) >= 0
                    && TrFuncs.StrNCmp(sCode, "70098", 5) <= 0)
            {
                // Codes from 70011 through 70098 need 71G/7JG.
                if (sHang != "71G" || sMok != "7JG")
                {
                    bResult = false;
                    sModifyHangMok = "71G/7JG";
                    goto ObjOut;
                }
            }

            else if (sFrontCode2 == "99" || sFrontCode2 == "ZZ")
            {
                // This is the last rule: 99 and ZZ codes need 71H/7JH. Any code that reaches past
                // it returns the initial true.
                if (sHang != "71H" || sMok != "7JH")
                {
                    bResult = false;
                    sModifyHangMok = "71H/7JH";
                    goto ObjOut;
                }
            }

        // The single exit point. Every failing branch lands here with bResult false and
        // sModifyHangMok already set.
        ObjOut:
            return bResult;
        }

        /// <summary>
        /// 2009.03.10 품목코드 별 취급품목에 따른 유효성 체크 
        /// </summary>
        /// <param name="sCode">취급품목코드</param>
        /// <param name="sHang">대분류</param>
        /// <param name="sMok">중분류</param>
        /// <param name="sJinStart">일자기준</param>
        /// <param name="bIsHan">국내 여부</param>
        /// <param name="sModifyHangMok">에러 났을 시 비교대상 대분류,중분류 문자열</param>
        /// <returns>true:정상, false:에러</returns>
        private bool Code_HangMok_Effect_Check_TF_070(string sCode, string sHang, string sMok, string sJinStart, bool bIsHan, bool bSutak, ref string sModifyHangMok)
        {
            // Same contract as the method above: the result is true unless a matched rule's pair
            // disagrees, and the ref string gets the expected pairs only on failure. Here the
            // pairs are two-digit codes, or a letter major class with a two-digit minor class.
            bool bResult = true;
            string sFrontCode = TrFuncs.MidX(sCode, 1, 1);
            string sFrontCode2 = TrFuncs.MidX(sCode, 1, 2);
            string sFrontCode3 = TrFuncs.MidX(sCode, 1, 3);
            // Four- and five-character prefixes are added because the KK, B20xx and many domestic
            // rules key on them.
            string sFrontCode4 = TrFuncs.MidX(sCode, 1, 4);
            string sFrontCode5 = TrFuncs.MidX(sCode, 1, 5);

            // 해외
            if (bIsHan == false)
            {
                // This is the table used when bIsHan is false. An AA1 code must be exactly 01/01,
                // written here as the negation of a combined equality test.
                if (sFrontCode3 == "AA1")
                {
                    if (!(sHang == "01" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "AA2" || sFrontCode3 == "AH1")
                {
                    // AA2 and AH1 share 01/02. AH1 is tested here, ahead of the AH2–AH4 rule
                    // below.
                    if (!(sHang == "01" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "AL")
                {
                    // AL codes need 01/03.
                    if (!(sHang == "01" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/03";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "AC" || sFrontCode2 == "AE")
                {
                    // AC and AE codes need 01/04.
                    if (!(sHang == "01" && sMok == "04"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/04";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "AN" || sFrontCode2 == "AX")
                {
                    // AN and AX codes need 01/05.
                    if (!(sHang == "01" && sMok == "05"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/05";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "AH2" || sFrontCode3 == "AH3" || sFrontCode3 == "AH4")
                {
                    // AH2, AH3 and AH4 codes need 01/06.
                    if (!(sHang == "01" && sMok == "06"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/06";
                        goto ObjOut;
                    }
                }

                else if ((sFrontCode2 == "AB" && (sCode.Length == 5))
                    || (sFrontCode2 == "AB" && (sCode.Length == 8)
                    && TrFuncs.MidX(sCode, 8, 1) != "4"))
                {
                    // The length here comes from sCode.Length with no Trim, unlike
                    // LenX(sCode.Trim()) in the first method. So "AB123" passes the length test,
                    // but "AB123 " with a trailing space is neither 5 nor 8 long.
                    if (!(sHang == "02" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "AB" && (sCode.Length == 8)
                    && TrFuncs.MidX(sCode, 8, 1) == "4")
                {
                    // An eight-character AB code ending in 4 needs 02/02.
                    if (!(sHang == "02" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "AJ")
                {
                    // AJ codes need 02/03.
                    if (!(sHang == "02" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/03";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "AK")
                {
                    // AK codes need 02/04.
                    if (!(sHang == "02" && sMok == "04"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/04";
                        goto ObjOut;
                    }
                }
                else if (sCode == "AAAAAA")
                {
                    // Inside the negation && binds tighter than ||, so any one of 02/05, 52/01 or
                    // 58/01 passes for the exact code AAAAAA.
                    if (!(sHang == "02" && sMok == "05" || (sHang == "52" && sMok == "01") || (sHang == "58" && sMok == "01")))
                    {
                        bResult = false;
                        sModifyHangMok = "02/05,52/01,58/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "AD" || sFrontCode2 == "AF"
                    || sFrontCode2 == "AG" || sFrontCode2 == "AM"
                    || sFrontCode2 == "AQ")
                {
                    // AD, AF, AG, AM and AQ need 02/06.
                    if (!(sHang == "02" && sMok == "06"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/06";
                        goto ObjOut;
                    }
                }

                else if (sCode == "Y0000" || sCode == "Z0000" || sCode == "Z7000"
                        || sCode == "Z8000" || sCode == "Z9000" || sCode == "T0000"
                        || TrFuncs.StrCmp(sFrontCode2, "Y2") >= 0 && TrFuncs.StrCmp(sFrontCode2, "Y7") <= 0)
                {
                    // Covers the listed exact codes and any code whose two-character prefix sorts
                    // from Y2 through Y7, such as "Y3500". Because this rule comes first, "Z7000"
                    // needs 02/07 here, even though the next rule excludes Z7.
                    if (!(sHang == "02" && sMok == "07"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/07";
                        goto ObjOut;
                    }
                }

                else if ((sFrontCode2 == "Y0" || sFrontCode2 == "Y1"
                        || sFrontCode2 == "T0" || sFrontCode2 == "T1")
                        && TrFuncs.StrNCmp(TrFuncs.MidX(sCode, 2), "0", 1) > 0
                        || (sFrontCode == "Z" && TrFuncs.MidX(sCode, 2, 1) != "7"
                        && TrFuncs.MidX(sCode, 2, 1) != "8" && TrFuncs.MidX(sCode, 2, 1) != "9"
                        && TrFuncs.StrNCmp(TrFuncs.MidX(sCode, 2), "0", 1) > 0))
                {
                    // && groups first. So the rule is (Y0, Y1, T0 or T1 prefix, with the text from
                    // position 2 sorting above "0" on its first character) or (Z with a second
                    // character that is not 7, 8 or 9 and is above "0"). For example, "Y1500" and
                    // "Z5000" both need 02/08.
                    if (!(sHang == "02" && sMok == "08"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/08";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "J10" || sFrontCode3 == "J11"
                        || sFrontCode3 == "J50" || sFrontCode3 == "J51" || sFrontCode5 == "J2000")
                {
                    // J10, J11, J50, J51 and the J2000 prefix need 03/01.
                    if (!(sHang == "03" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "03/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "J15" || sFrontCode3 == "J16"
                        || sFrontCode3 == "J55" || sFrontCode3 == "J56" || sFrontCode3 == "J00"
                        || sFrontCode5 == "80001" || sFrontCode5 == "800005")
                {
                    // J15, J16, J55, J56, J00 and the five-character prefix 80001 need 03/02.
                    if (!(sHang == "03" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "03/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode4 == "KK01" || sFrontCode5 == "KK156")
                {
                    // The KK rules use four- and five-character slices and must stay above the
                    // general KK clause in the 04/06 rule. KK01 codes and the KK156 prefix need
                    // 04/01.
                    if (!(sHang == "04" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode4 == "KK02" || sFrontCode5 == "KK151")
                {
                    // KK02 codes and the KK151 prefix need 04/02.
                    if (!(sHang == "04" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode4 == "KK05" || sFrontCode5 == "KK158"
                        || (TrFuncs.StrNCmp(sFrontCode5, "KK161", 5) >= 0
                        && TrFuncs.StrNCmp(sFrontCode5, "KK166", 5) <= 0
                        || (sFrontCode5 == "KK152" || sFrontCode5 == "KK153" || sFrontCode5 == "KK154")))
                {
                    // KK05, KK158, KK152–KK154 and the inclusive five-character range KK161–KK166
                    // need 04/03. For example, "KK163…" falls inside the range.
                    if (!(sHang == "04" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/03";
                        goto ObjOut;
                    }
                }
                else if (sFrontCode4 == "KK03" || sFrontCode4 == "KK04"
                        || (TrFuncs.StrNCmp(sFrontCode4, "KK06", 4) >= 0
                        && TrFuncs.StrNCmp(sFrontCode4, "KK14", 4) <= 0
                        || (sFrontCode5 == "KK155" || sFrontCode5 == "KK160" || sFrontCode2 == "KX")))
                {
                    // KK03, KK04, the four-character range KK06–KK14, KK155, KK160 and every KX
                    // code need 04/04. "KK10…" sorts inside the range, but "KK15…" sorts after
                    // KK14 and matches only through the explicit five-character codes.
                    if (!(sHang == "04" && sMok == "04"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/04";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode == "X" || (sFrontCode2 == "KK" || sFrontCode5 == "B2000"
                        || sFrontCode5 == "B2010" || sFrontCode5 == "B2021" || sFrontCode5 == "B2050"))
                {
                    // Holds any X code, any KK code not claimed above, and the four listed B20xx
                    // prefixes to 04/06. For example, "KK157" and "KK159" match none of the
                    // earlier KK lists and land here.
                    if (!(sHang == "04" && sMok == "06"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/06";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode == "L")
                {
                    // L codes need 05/01.
                    if (!(sHang == "05" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "05/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "MM" || (sFrontCode2 == "MX"
                    && TrFuncs.MidX(sCode, 3, 1) != "7")// 2018-12-17 : 담보토지포함 Layout 작업
                    || (sFrontCode2 == "MY" && TrFuncs.MidX(sCode, 3, 1) != "7")// 2018-12-17 : 담보토지포함 Layout 작업
                     || sFrontCode2 == "MZ" || (TrFuncs.MidX(sCode, 2, 2) == "MM"
                     || TrFuncs.MidX(sCode, 2, 2) == "MX"
                     || sFrontCode3 == "912"
                        || sCode == "91402" || sCode == "91403")
                    && TrFuncs.StrNCmp(sJinStart, "20091201", 8) >= 0)
                {
                    // && groups first. MM, MZ, and MX or MY with a third character other than 7,
                    // always need 06/01. The second-and-third-character MM/MX test, the 912 prefix
                    // and 91402/91403 need it only when sJinStart sorts at or after the
                    // eight-character literal. So "91402" with an earlier sJinStart skips this
                    // rule.
                    if (!(sHang == "06" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "06/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "NN" || sFrontCode2 == "NZ"
                    && TrFuncs.StrNCmp(sJinStart, "20080101", 8) >= 0)
                {
                    // && binds tighter than ||, so NN codes always need 07/01, while NZ codes need
                    // it only when sJinStart passes the eight-character gate.
                    if (!(sHang == "07" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "07/01";
                        goto ObjOut;
                    }
                }

                else if ((sFrontCode == "M" && sFrontCode2 != "MM")
                    || (sFrontCode3 == "MX7" || sFrontCode3 == "MY7" || sFrontCode == "N" && sFrontCode2 != "NN"
                        || sFrontCode == "O" || sFrontCode == "P" || sFrontCode == "Q"
                        || sFrontCode == "R" || sFrontCode == "S" || sFrontCode == "U"
                        || ((sFrontCode2 == "OY" || sFrontCode2 == "OZ" || sFrontCode2 == "PX"
                        || sFrontCode2 == "QZ" || sFrontCode2 == "RZ" || sFrontCode2 == "SZ")
                        && TrFuncs.StrNCmp(sJinStart, "20080101", 8) >= 0)
                        || (sFrontCode3 == "913" && TrFuncs.StrNCmp(sJinStart, "20091201", 8) >= 0)
                        || (sCode == "14010" && TrFuncs.StrNCmp(sJinStart, "20101121", 8) >= 0)
                        || sCode == "80003" || sCode == "80004"))
                {
                    // Catches remaining M and N codes, MX7 and MY7, any O, P, Q, R, S or U code,
                    // several prefixes and codes that are gated on sJinStart, and 80003/80004. For
                    // example, "U2000" needs 08/01, and "14010" needs it only once sJinStart
                    // passes its gate.
                    if (!(sHang == "08" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "08/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "T6")
                {
                    // T6 codes need 08/02.
                    if (!(sHang == "08" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "08/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode == "B" || sFrontCode == "C" || sFrontCode == "E"
                    || sFrontCode == "F" || (sFrontCode3 == "911" && TrFuncs.StrNCmp(sJinStart, "20091201", 8) >= 0))
                {
                    // B, C, E and F codes, and 911 codes once sJinStart passes the gate, belong to
                    // major class 09. When bSutak is true only 09/03 is accepted, so 09/01 fails;
                    // when it is false the reverse holds.
                    if (bSutak)     // 2012-03-07 : 승탁해상구난 추가  
                    {
                        if (!(sHang == "09" && sMok == "03"))
                        {
                            bResult = false;
                            sModifyHangMok = "09/03";
                            goto ObjOut;
                        }
                    }
                    else
                    {
                        if (!(sHang == "09" && sMok == "01"))
                        {
                            bResult = false;
                            sModifyHangMok = "09/01";
                            goto ObjOut;
                        }
                    }
                }

                else if (sFrontCode == "G" || sFrontCode2 == "GB"
                    || (sFrontCode2 == "HA" && TrFuncs.MidX(sCode, 3, 1) != "4")
                    || sFrontCode2 == "HB" || sFrontCode2 == "HC" || sFrontCode2 == "HG"
                    || (sFrontCode2 == "HX" && TrFuncs.MidX(sCode, 3, 1) != "4")
                    || (sFrontCode2 == "HY" && TrFuncs.MidX(sCode, 3, 1) != "4")
                    || sFrontCode2 == "GZ" && TrFuncs.StrNCmp(sJinStart, "20080101", 8) >= 0)
                {
                    // In this condition only the GZ term carries the sJinStart gate. If the pair
                    // is not 10/01, HB and HG codes get a second chance with the trimmed letter
                    // class S; every other code fails.
                    if (!(sHang == "10" && sMok == "01"))
                    {
                        if (sFrontCode2 == "HB")
                        {
                            // An HB code passes with major class S, compared after Trim so "S "
                            // still counts, and minor class 01 or 02. The failure text lists all
                            // three accepted pairs.
                            if ((sHang.Trim() != "S") || (sMok != "01" && sMok != "02"))
                            {
                                bResult = false;
                                sModifyHangMok = "10/01,S/01,S/02";
                                goto ObjOut;
                            }
                        }
                        else if (sFrontCode2 == "HG")
                        {
                            // HG accepts S/01 as its only alternative to 10/01.
                            if (!(sHang.Trim() == "S" && sMok == "01"))
                            {
                                bResult = false;
                                sModifyHangMok = "10/01,S/01";
                                goto ObjOut;
                            }
                        }
                        else
                        {
                            // Every other code in this group has 10/01 as its only accepted pair.
                            bResult = false;
                            sModifyHangMok = "10/01";
                            goto ObjOut;
                        }
                    }
                }

                else if (sFrontCode2 == "HD" || sFrontCode3 == "HX4"
                    || sFrontCode3 == "HY4" || sFrontCode5 == "HZ271")
                {
                    // HD codes, the HX4 and HY4 prefixes excluded above, and the HZ271 prefix need
                    // 10/02. HZ271 is caught here before the general HZ rule, which wants S/03.
                    if (!(sHang == "10" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "10/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode == "L")
                {
                    if (!(sHang.Trim() == "L" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "L/01";
                        goto ObjOut;
                    }
                }
                else if (sFrontCode3 == "HA4" || sFrontCode3 == "HA8"
                        || sFrontCode2 == "HB" || sFrontCode2 == "HG")
                {
                    // Major class S is compared after Trim. HA4 codes, left out of the 10/01 group
                    // by their third character, need S/01.
                    if (!(sHang.Trim() == "S" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "S/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "HE" || sFrontCode2 == "HF" || sFrontCode2 == "HB")
                {
                    // HE and HF codes need S/02.
                    if (!(sHang.Trim() == "S" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "S/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "HZ")
                {
                    // HZ codes other than HZ271 need S/03.
                    if (!(sHang.Trim() == "S" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "S/03";
                        goto ObjOut;
                    }
                }
                else if (TrFuncs.StrNCmp(sCode, "99211", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "99334", 5) <= 0)
                {
                    // Codes from 99211 through 99334 need 51/01.
                    if (!(sHang == "51" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "51/01";
                        goto ObjOut;
                    }
                }

                else if ((TrFuncs.StrNCmp(sCode, "10010", 5) >= 0 && TrFuncs.StrNCmp(sCode, "10151", 5) <= 0)
                    || TrFuncs.StrNCmp(sCode, "10160", 5) == 0)
                {
                    // Covers 10010 through 10151, plus exactly 10160 through a five-character
                    // StrNCmp equal to zero. For example, "10050" needs 53/01 here rather than
                    // reaching the 100–201 rule below.
                    if (!(sHang == "53" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "53/01";
                        goto ObjOut;
                    }
                }

                else if (TrFuncs.StrNCmp(sCode, "20011", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "20991", 5) <= 0)
                {
                    // Codes from 20011 through 20991 need 54/01.
                    if (!(sHang == "54" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "54/01";
                        goto ObjOut;
                    }
                }

                else if (TrFuncs.StrNCmp(sCode, "90001", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "90008", 5) <= 0)
                {
                    // Codes from 90001 through 90008 need 54/02.
                    if (!(sHang == "54" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "54/02";
                        goto ObjOut;
                    }
                }

                else if (TrFuncs.StrNCmp(sCode, "30671", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "30680", 5) <= 0)
                {
                    // Codes from 30671 through 30680 need 55/01.
                    if (!(sHang == "55" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "55/01";
                        goto ObjOut;
                    }
                }

                else if (TrFuncs.StrNCmp(sCode, "60031", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "60074", 5) <= 0)
                {
                    // Codes from 60031 through 60074 need 56/01.
                    if (!(sHang == "56" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "56/01";
                        goto ObjOut;
                    }
                }

                else if ((TrFuncs.StrNCmp(sCode, "70011", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "70211", 5) <= 0)
                    || (sCode == "91401" && TrFuncs.StrNCmp(sJinStart, "20091201", 8) >= 0)
                     || (sCode == "14020" && TrFuncs.StrNCmp(sJinStart, "20101121", 8) >= 0)
                     || sCode == "73011" && TrFuncs.StrNCmp(sJinStart, "20130101", 8) >= 0)
                {
                    // The 70011–70211 range always applies. The exact codes 91401, 14020 and 73011
                    // apply only once sJinStart passes their gates. "73011" sorts above 70211, so
                    // it depends on its gate alone.
                    if (!(sHang == "57" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "57/01";
                        goto ObjOut;
                    }
                }

                else if (sCode == "12010" || sCode == "12011" || sCode == "12020"
                    || sCode == "12030" || sCode == "12040")
                {
                    // These five exact codes sit above the 100–201 prefix rule. So "12010" needs
                    // 59/01, while "12050" falls through to 58/01.
                    if (!(sHang == "59" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "59/01";
                        goto ObjOut;
                    }
                }

                else if ((TrFuncs.StrNCmp(sFrontCode3, "100", 3) >= 0
                        && TrFuncs.StrNCmp(sFrontCode3, "201", 3) <= 0)
                        || sFrontCode2 == "AY")
                {
                    // Codes whose first three characters sort from 100 through 201, and AY codes,
                    // need 58/01. "10050" never gets here because the 53/01 rule claims it first.
                    if (!(sHang == "58" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "58/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "ZZ" && TrFuncs.StrNCmp(sJinStart, "20080101", 8) >= 0)
                {
                    // The last foreign rule: ZZ codes need 99/01 once sJinStart passes the gate,
                    // and any other code returns true.
                    if (!(sHang == "99" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "99/01";
                        goto ObjOut;
                    }
                }
            }
            else
            {
                // 국내
                if (sFrontCode3 == "101")
                {
                    // In the domestic table, reached when bIsHan is true, the rules key mainly on
                    // numeric prefixes. A 101 code must carry exactly 01/01.
                    if (!(sHang == "01" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "102" || sFrontCode3 == "806"
                        || sFrontCode3 == "111")
                {
                    // Prefixes 102, 806 and 111 need 01/02.
                    if (!(sHang == "01" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "160")
                {
                    // Prefix 160 needs 01/03.
                    if (!(sHang == "01" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/03";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "131" || sFrontCode3 == "191")
                {
                    // Prefixes 131 and 191 need 01/04.
                    if (!(sHang == "01" && sMok == "04"))
                    {
                        bResult = false;
                        sModifyHangMok = "01/04";
                        goto ObjOut;
                    }
                }

                else if ((sFrontCode2 == "15" && (sCode.Length == 5))
                    || (sFrontCode2 == "15" && (sCode.Length == 8)
                    && TrFuncs.MidX(sCode, 8, 1) != "4"))
                {
                    // Prefix 15 uses the same split on length and eighth character as the AB rule.
                    // A five-character code, or an eight-character code whose eighth character is
                    // not 4, needs 02/01.
                    if (!(sHang == "02" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "15" && (sCode.Length == 8)
                    && TrFuncs.MidX(sCode, 8, 1) == "4")
                {
                    // An eight-character 15 code ending in 4 needs 02/02.
                    if (!(sHang == "02" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "19")
                {
                    // Prefix 19 needs 02/03.
                    if (!(sHang == "02" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/03";
                        goto ObjOut;
                    }
                }
                else if (sCode == "AAAAAA")
                {
                    // The domestic table accepts 02/04 or 52/01 for AAAAAA, with no 58/01
                    // alternative.
                    if (!(sHang == "02" && sMok == "04" || (sHang == "52" && sMok == "01")))
                    {
                        bResult = false;
                        sModifyHangMok = "02/04,52/01";
                        goto ObjOut;
                    }
                }
                else if (sFrontCode3 == "151" || sFrontCode3 == "182"
                        || sFrontCode3 == "183" || sFrontCode3 == "184" || sFrontCode3 == "185")
                {
                    // Prefixes 151 and 182 through 185 need 02/05.
                    if (!(sHang == "02" && sMok == "05"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/05";
                        goto ObjOut;
                    }
                }
                else if (sCode == "50000" || sCode == "60000" || sCode == "70000"
                        || sCode == "77000" || sCode == "79000")
                {
                    // These five exact codes are checked before the next rule. So "60000" needs
                    // 02/06 rather than being tested against the second-character rule.
                    if (!(sHang == "02" && sMok == "06"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/06";
                        goto ObjOut;
                    }
                }
                else if ((sFrontCode == "5" || sFrontCode == "6")
                        && TrFuncs.StrNCmp(TrFuncs.MidX(sCode, 2, 1), "0", 1) > 0
                        || (sFrontCode == "7" && TrFuncs.MidX(sCode, 2, 1) != "7"
                        && TrFuncs.MidX(sCode, 2, 1) != "9"
                        && TrFuncs.StrNCmp(TrFuncs.MidX(sCode, 2, 1), "0", 1) > 0))
                {
                    // Codes starting with 5 or 6 whose second character sorts above "0", and codes
                    // starting with 7 whose second character is not 7 or 9 and is above "0", need
                    // 02/07. For example, "61000" and "72000" land here. "70100" has second
                    // character 0, so it skips this rule and later meets the 70011–70211 rule.
                    if (!(sHang == "02" && sMok == "07"))
                    {
                        bResult = false;
                        sModifyHangMok = "02/07";
                        goto ObjOut;
                    }
                }
                else if (sFrontCode3 == "300" || sFrontCode3 == "301")
                {
                    // Prefixes 300 and 301 need 03/01.
                    if (!(sHang == "03" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "03/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "302")
                {
                    // Prefix 302 needs 03/02.
                    if (!(sHang == "03" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "03/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "400" || sFrontCode3 == "401")
                {
                    // Prefixes 400 and 401 need 04/01.
                    if (!(sHang == "04" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/01";
                        goto ObjOut;
                    }
                }

                else if (TrFuncs.StrNCmp(sCode, "40304", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "40307", 5) <= 0)
                {
                    // Codes from 40304 through 40307 inclusive need 04/02.
                    if (!(sHang == "04" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/02";
                        goto ObjOut;
                    }
                }
                else if (sFrontCode5 == "40312" || sFrontCode5 == "40313"
                        || sFrontCode5 == "40321" || sFrontCode5 == "40322" || sFrontCode5 == "40323")
                {
                    // Five listed 403xx prefixes need 04/03.
                    if (!(sHang == "04" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/03";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode3 == "455" || sFrontCode3 == "456")
                {
                    // Prefixes 455 and 456 need 04/04.
                    if (!(sHang == "04" && sMok == "04"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/04";
                        goto ObjOut;
                    }
                }
                else if (sFrontCode3 == "590" || sFrontCode3 == "591"
                        || sFrontCode3 == "407" || sFrontCode5 == "40400")
                {
                    // Prefixes 590, 591 and 407, and the five-character prefix 40400, need 04/05.
                    if (!(sHang == "04" && sMok == "05"))
                    {
                        bResult = false;
                        sModifyHangMok = "04/05";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode5 == "20010")
                {
                    // The 20010 prefix needs 05/01. It sits above the 100–201 rule, which would
                    // otherwise claim it.
                    if (!(sHang == "05" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "05/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode5 == "20020")
                {
                    // The 20020 prefix needs 05/02.
                    if (!(sHang == "05" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "05/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode5 == "20030" || sFrontCode5 == "20031" || sFrontCode5 == "20032")
                {
                    // Prefixes 20030 through 20032 need 05/03.
                    if (!(sHang == "05" && sMok == "03"))
                    {
                        bResult = false;
                        sModifyHangMok = "05/03";
                        goto ObjOut;
                    }
                }
                else if (sFrontCode3 == "290")
                {
                    // Prefix 290 needs 05/04.
                    if (!(sHang == "05" && sMok == "04"))
                    {
                        bResult = false;
                        sModifyHangMok = "05/04";
                        goto ObjOut;
                    }
                }

                else if (TrFuncs.StrNCmp(sCode, "99211", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "99334", 5) <= 0)
                {
                    // Codes from 99211 through 99334 need 51/01, as in the foreign table.
                    if (!(sHang == "51" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "51/01";
                        goto ObjOut;
                    }
                }

                else if ((TrFuncs.StrNCmp(sCode, "70011", 5) >= 0
                        && TrFuncs.StrNCmp(sCode, "70211", 5) <= 0)
                    || (sCode == "91401"
                        && TrFuncs.StrNCmp(sJinStart, "20091201", 8) >= 0)
                     || (sCode == "14020" && TrFuncs.StrNCmp(sJinStart, "20101121", 8) >= 0)
                     || sCode == "73011" && TrFuncs.StrNCmp(sJinStart, "20130101", 8) >= 0)
                {
                    // The same 57/01 rule as the foreign table: the 70011–70211 range, plus three
                    // exact codes gated on sJinStart.
                    if (!(sHang == "57" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "57/01";
                        goto ObjOut;
                    }
                }

                else if ((TrFuncs.StrNCmp(sFrontCode3, "100", 3) >= 0
                        && TrFuncs.StrNCmp(sFrontCode3, "201", 3) <= 0) || sFrontCode2 == "AY")
                {
                    // Codes whose first three characters sort from 100 through 201, and AY codes,
                    // need 58/01. The prefixes matched earlier never reach this rule, so it
                    // catches codes such as "12000" or "20050".
                    if (!(sHang == "58" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "58/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode5 == "13010")
                {
                    if (!(sHang == "60" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "60/01";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode5 == "13020" || sFrontCode5 == "13021")
                {
                    if (!(sHang == "60" && sMok == "02"))
                    {
                        bResult = false;
                        sModifyHangMok = "60/02";
                        goto ObjOut;
                    }
                }

                else if (sFrontCode2 == "ZZ"
                    && TrFuncs.StrNCmp(sJinStart, "20080101", 8) >= 0)
                {
                    // The last domestic rule: ZZ codes need 99/01 once sJinStart passes the gate,
                    // and any other code returns true.
                    if (!(sHang == "99" && sMok == "01"))
                    {
                        bResult = false;
                        sModifyHangMok = "99/01";
                        goto ObjOut;
                    }
                }
            }
        // The shared exit for both tables. bResult is still true unless a branch set it false
        // together with sModifyHangMok.
        ObjOut:
            return bResult;
        }

    }
}
