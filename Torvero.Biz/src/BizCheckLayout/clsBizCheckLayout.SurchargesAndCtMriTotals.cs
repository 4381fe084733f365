/*
 * Checks claim lines against count and amount rules, records errors, and builds CT, MRI and PET
 * copayment totals for clsBizCheckLayout. YakGwanri_Find and YakGwanri_Find_2 read a visit-count
 * threshold out of a care code, and GetGaSan turns a facility code into a surcharge rate. The two
 * Sutak_GasanRulCheck overloads test whether a daily dose is an exact multiple of a divisor picked
 * by that code. WriteError adds one row to dtResult. For the totals, CT_MRI_Total_Kumaek_Find is
 * called once per item to fill the ref buckets, and then CT_MRI_Total_Kumaek_Find_Sum turns those
 * buckets into surcharged totals.
 */
using System;
using Torvero.BizCheckLayout;
using Torvero.BizSamLoad;
using System.Windows.Forms;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// 해당 장기요양 코드의 방문수에 따른 코드특성을 리턴
        /// </summary>
        /// <param name="nNaewonIlsu">방문수</param>
        /// <param name="CurCode">해당 장기요양 코드</param>
        /// <returns></returns>
        bool YakGwanri_Find(int nNaewonIlsu, int nJinryoIlsu, string CurCode)
        {
            // Returns true when the visit count reaches a threshold encoded in the code's fourth
            // and fifth characters, and false when no rule matches. A fourth character above "4"
            // tests nNaewonIlsu and sets YakGwanri_Double_Create to "N". A fourth character of "4"
            // or lower tests nJinryoIlsu and leaves that field unchanged.
            bool b_ReturnValue = false;
            string strTmpCode = "";
            // Only the first five characters matter, so any suffix on CurCode is ignored.
            strTmpCode = TrFuncs.MidX(CurCode, 1, 5);

            string strEndPoint = "";
            // strEndPoint is the two-character end point (characters 4 and 5) that every branch
            // below compares against.
            strEndPoint = TrFuncs.MidX(strTmpCode, 4, 2);

            // CompareTo on one-digit strings orders them as digits, so "5" to "9" take this branch
            // and "0" to "4" take the else branch.
            if (TrFuncs.MidX(strTmpCode, 4, 1).CompareTo("4") > 0)
            {
                // End points that sort after "50" and before "60" use their last digit as the
                // threshold: "53" needs nNaewonIlsu of at least 3.
                if (TrFuncs.StrNCmp(strEndPoint, "50", 2) > 0 && TrFuncs.StrNCmp(strEndPoint, "60", 2) < 0)
                {
                    if (nNaewonIlsu >= TrFuncs.StrToInt(TrFuncs.MidX(strTmpCode, 5, 1)))
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (TrFuncs.StrNCmp(strEndPoint, "59", 2) > 0 && TrFuncs.StrNCmp(strEndPoint, "64", 2) < 0)
                {
                    // End points "60" to "63" put a "1" before the last digit, so "62" needs at
                    // least 12 visits.
                    if (nNaewonIlsu >= TrFuncs.StrToInt("1" + TrFuncs.MidX(strTmpCode, 5, 1)))
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "64")
                {
                    // From here each listed end point has its own fixed threshold (64→14, 65→20 up
                    // to 69→90, then 74→14 up to 85→91). End points not listed, such as "70" to
                    // "73" or "86" and above, leave the result false.
                    if (nNaewonIlsu >= 14)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "65")
                {
                    if (nNaewonIlsu >= 20)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "66")
                {
                    if (nNaewonIlsu >= 28)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "67")
                {
                    if (nNaewonIlsu >= 40)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "68")
                {
                    if (nNaewonIlsu >= 60)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "69")
                {
                    if (nNaewonIlsu >= 90)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "74")
                {
                    if (nNaewonIlsu >= 14)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "75")
                {
                    if (nNaewonIlsu >= 15)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "76")
                {
                    if (nNaewonIlsu >= 16)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "77")
                {
                    if (nNaewonIlsu >= 21)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "78")
                {
                    if (nNaewonIlsu >= 26)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "79")
                {
                    if (nNaewonIlsu >= 31)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "80")
                {
                    if (nNaewonIlsu >= 41)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "81")
                {
                    if (nNaewonIlsu >= 51)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "82")
                {
                    if (nNaewonIlsu >= 61)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "83")
                {
                    if (nNaewonIlsu >= 71)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "84")
                {
                    if (nNaewonIlsu >= 81)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "85")
                {
                    if (nNaewonIlsu >= 91)
                    {
                        b_ReturnValue = true;
                    }
                }

                // This is set whenever the fourth character is above "4", whether or not a
                // threshold matched.
                this.YakGwanri_Double_Create = "N";
            }
            else
            {
                // Lower branch, counted in nJinryoIlsu: end points "01" to "13" use their own
                // value as the threshold, so "07" needs 7. "00", "20" to "23" and "36" to "49"
                // match nothing and return false.
                if (TrFuncs.StrNCmp(strEndPoint, "00", 2) > 0 && TrFuncs.StrNCmp(strEndPoint, "14", 2) < 0)
                {
                    if (nJinryoIlsu >= TrFuncs.StrToInt(TrFuncs.MidX(strTmpCode, 4, 2)))
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "14")
                {
                    // The fixed thresholds here mirror the upper branch with the end point 50
                    // lower: "14" and "64" both need 14, and "35" and "85" both need 91.
                    if (nJinryoIlsu >= 14)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "15")
                {
                    if (nJinryoIlsu >= 20)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "16")
                {
                    if (nJinryoIlsu >= 28)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "17")
                {
                    if (nJinryoIlsu >= 40)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "18")
                {
                    if (nJinryoIlsu >= 60)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "19")
                {
                    if (nJinryoIlsu >= 90)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "24")
                {
                    if (nJinryoIlsu >= 14)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "25")
                {
                    if (nJinryoIlsu >= 15)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "26")
                {
                    if (nJinryoIlsu >= 16)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "27")
                {
                    if (nJinryoIlsu >= 21)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "28")
                {
                    if (nJinryoIlsu >= 26)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "29")
                {
                    if (nJinryoIlsu >= 31)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "30")
                {
                    if (nJinryoIlsu >= 41)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "31")
                {
                    if (nJinryoIlsu >= 51)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "32")
                {
                    if (nJinryoIlsu >= 61)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "33")
                {
                    if (nJinryoIlsu >= 71)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "34")
                {
                    if (nJinryoIlsu >= 81)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "35")
                {
                    if (nJinryoIlsu >= 91)
                    {
                        b_ReturnValue = true;
                    }
                }
            }

            // Still false if no branch matched or the count fell short of the threshold.
            return b_ReturnValue;
        } // end YakGwanri_Find

        /// <summary>
        /// 해당 장기요양 코드의 방문수에 따른 코드특성을 리턴
        /// </summary>
        /// <param name="nNaewonIlsu">방문수</param>
        /// <param name="CurCode">해당 장기요양 코드</param>
        /// <returns></returns>
        bool YakGwanri_Find_2(int nNaewonIlsu, int nJinryoIlsu, string CurCode)
        {
            // Variant of YakGwanri_Find that keeps the "51"–"63" rules and a shorter fixed list
            // for codes whose fourth character is above "4". For any other code it returns true
            // without looking at either count.
            bool b_ReturnValue = false;
            string strTmpCode = "";
            strTmpCode = TrFuncs.MidX(CurCode, 1, 5);

            string strEndPoint = "";
            strEndPoint = TrFuncs.MidX(strTmpCode, 4, 2);

            if (TrFuncs.MidX(strTmpCode, 4, 1).CompareTo("4") > 0)
            {
                // Same range rules as YakGwanri_Find: "51"–"59" use the last digit, and "60"–"63"
                // use "1" plus the last digit.
                if (TrFuncs.StrNCmp(strEndPoint, "50", 2) > 0 && TrFuncs.StrNCmp(strEndPoint, "60", 2) < 0)
                {
                    if (nNaewonIlsu >= TrFuncs.StrToInt(TrFuncs.MidX(strTmpCode, 5, 1)))
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (TrFuncs.StrNCmp(strEndPoint, "59", 2) > 0 && TrFuncs.StrNCmp(strEndPoint, "64", 2) < 0)
                {
                    if (nNaewonIlsu >= TrFuncs.StrToInt("1" + TrFuncs.MidX(strTmpCode, 5, 1)))
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "74")
                {
                    // Only "74", "75", "86" and "87" have fixed thresholds here (14, 15, 16 and
                    // 31). End points "64"–"69" and "76"–"85", which YakGwanri_Find accepts,
                    // return false.
                    if (nNaewonIlsu >= 14)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "75")
                {
                    if (nNaewonIlsu >= 15)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "86")
                {
                    if (nNaewonIlsu >= 16)
                    {
                        b_ReturnValue = true;
                    }
                }
                else if (strEndPoint == "87")
                {
                    if (nNaewonIlsu >= 31)
                    {
                        b_ReturnValue = true;
                    }
                }

                // As in YakGwanri_Find, the flag is reset to "N" on every upper-branch call.
                this.YakGwanri_Double_Create = "N";
            }
            else
            {
                // A fourth character of "4" or lower is accepted outright, so nJinryoIlsu has no
                // effect on the result.
                b_ReturnValue = true;
            }

            return b_ReturnValue;
        } // end YakGwanri_Find_2

        /// <summary>
        /// Maps a facility code to a surcharge rate. The third character of strkiho picks a class
        /// from 1 to 4, and strSusik and strGongSang then pick the rate table for that class.
        /// Worked example: third character '2', strSusik "H010" and strGongSang "1" give class 3,
        /// which becomes 21.
        /// </summary>
        int GetGaSan(string strkiho, string strSusik, string strGongSang)
        {
            int nGasan = 0;

            // Indexing [2] throws if strkiho has fewer than three characters.
            switch (strkiho[2])
            {
                case '1':
                    // For a third character of '1', cha_kiho decides between class 1 and class 2.
                    if (cha_kiho(strkiho))
                        nGasan = 1;
                    else
                        nGasan = 2;
                    break;
                case '2':
                case '4':
                    nGasan = 3;
                    break;
                case '3':
                case '5':
                    nGasan = 4;
                    break;
                default:
                    nGasan = 0;
                    break;
            }

            // Form "H010" has two tables, chosen by strGongSang. Only "1" gives the higher rates
            // (45/37/21/15), and any other value gives 30/25/20/15.
            if (strSusik == "H010")
            {
                if (strGongSang == "1")
                {
                    switch (nGasan)
                    {
                        case 1:
                            nGasan = 45;
                            break;
                        case 2:
                            nGasan = 37;
                            break;
                        case 3:
                            nGasan = 21;
                            break;
                        case 4:
                            nGasan = 15;
                            break;
                    }
                }
                else
                {
                    switch (nGasan)
                    {
                        case 1:
                            nGasan = 30;
                            break;
                        case 2:
                            nGasan = 25;
                            break;
                        case 3:
                            nGasan = 20;
                            break;
                        case 4:
                            nGasan = 15;
                            break;
                    }
                }
            }
            else
            {
                // Every other strSusik uses 22/18/15/11. Class 0 passes through every table
                // unchanged.
                switch (nGasan)
                {
                    case 1:
                        nGasan = 22;
                        break;
                    case 2:
                        nGasan = 18;
                        break;
                    case 3:
                        nGasan = 15;
                        break;
                    case 4:
                        nGasan = 11;
                        break;
                }
            }

            // Returns 0 when the third character is not '1' to '5'. Nonzero results are whole
            // numbers that CT_MRI_Total_Kumaek_Find_Sum would divide by 100 if they were passed in
            // as nGasan.
            return nGasan;
        }

        /// <summary>
        /// 수진자의 기호에 대한 나머지값 체크
        /// </summary>
        /// <param name="sSisul">시술 개인 DTA큐 간가</param>
        /// <param name="sGeaBang">개당환자본인 개인DTA큐 간가</param>
        /// <param name="sJinryo">진료 개인DTA큐 간가</param>
        /// <param name="dIltu">일투</param>
        /// <param name="bBohum">보험구분</param>
        /// <returns></returns>
        bool Sutak_GasanRulCheck(string sSisul, string sGeaBang, string sJinryo, double dIltu, bool bBohum)
        {
            // Tests whether dIltu is an exact multiple of a rate picked from the record's
            // 8-character code, the third digit of that code, bBohum and the bJabo field. Returns
            // false only when a rule applies and dIltu does not fit it. When no code is read or no
            // rule matches, the answer is true.
            bool bReturnValue = false;
            string strTmpGiho = string.Empty;
            string strTmpGaetanga = string.Empty;
            string strGongSang = string.Empty;

            // The first non-empty string among sSisul, sGeaBang and sJinryo is used, in that
            // order. The others are ignored even if they are filled.
            if (sSisul != string.Empty)
            {
                strTmpGiho = TrFuncs.MidX(sSisul, 1, 8);
                // Character 9 is skipped, and characters 10 to 17 are the second field. Only its
                // first six characters are passed to Hosp_3cha_JijungGiho_Check.
                strTmpGaetanga = TrFuncs.MidX(sSisul, 10, 8);
            }
            else if (sGeaBang != string.Empty)
            {
                strTmpGiho = TrFuncs.MidX(sGeaBang, 1, 8);
                strTmpGaetanga = TrFuncs.MidX(sGeaBang, 10, 8);
            }
            else if (sJinryo != string.Empty)
            {
                strTmpGiho = TrFuncs.MidX(sJinryo, 1, 8);
                strTmpGaetanga = TrFuncs.MidX(sJinryo, 10, 8);
            }

            // Starts as true, so an input whose code cannot be read still passes.
            bReturnValue = true;

            // Rules apply only when the extracted code has exactly 8 characters and
            // TrFuncs.IsNumeric returns 0 for it.
            if (strTmpGiho.Length == 8 && TrFuncs.IsNumeric(strTmpGiho) == 0)
            {
                // strGongSang is the code's third character, the same position GetGaSan switches
                // on.
                strGongSang = TrFuncs.MidX(strTmpGiho, 3, 1);
                if (bBohum == true)
                {
                    // The Hosp_3cha_JijungGiho_Check result is tested before strGongSang, so a
                    // matching code uses the 1.3 or 1.45 divisors whatever its third digit is.
                    if (Hosp_3cha_JijungGiho_Check(strTmpGiho, TrFuncs.MidX(strTmpGaetanga, 1, 6)))
                    {
                        // Convert.ToDecimal keeps at most 15 significant digits of a double, which
                        // drops tiny binary error before the % test. Example: dIltu 2.6 gives 26,
                        // and 26 % 13 is 0, so the check passes. dIltu 2.5 gives 25, leaves a
                        // remainder, and fails.
                        if ((!bJabo && Convert.ToDecimal(dIltu * 10) % 13 != 0) || (bJabo && Convert.ToDecimal(dIltu * 100) % 145 != 0))
                            bReturnValue = false;
                    }
                    else if (strGongSang == "1")
                    {
                        // Third digit "1": dIltu must be a multiple of 1.25, or of 1.37 when bJabo
                        // is set. Example: 2.5 gives 250 % 125 = 0 and passes. 1.3 gives 130 % 125
                        // = 5 and fails.
                        if ((!bJabo && Convert.ToDecimal(dIltu * 100) % 125 != 0) || (bJabo && Convert.ToDecimal(dIltu * 100) % 137 != 0))
                            bReturnValue = false;
                    }
                    else if (strGongSang == "2" || strGongSang == "4")
                    {
                        if (strGongSang == "4")
                        {
                            // Third digit "4" passes if any of the three divisors fits: 1.2, 1.25
                            // or 1.3 without bJabo, and 1.45, 1.37 or 1.21 with it. It fails only
                            // when none fits.
                            if ((!bJabo && Convert.ToDecimal(dIltu * 10) % 12 != 0 && Convert.ToDecimal(dIltu * 100) % 125 != 0 && Convert.ToDecimal(dIltu * 10) % 13 != 0)
                               || (bJabo && Convert.ToDecimal(dIltu * 100) % 145 != 0 && Convert.ToDecimal(dIltu * 100) % 137 != 0 && Convert.ToDecimal(dIltu * 100) % 121 != 0))
                                bReturnValue = false;
                        }
                        else
                        {
                            // Third digit "2" takes a single divisor: 1.2 without bJabo, or 1.21
                            // with it.
                            if ((!bJabo && Convert.ToDecimal(dIltu * 10) % 12 != 0) || (bJabo && Convert.ToDecimal(dIltu * 100) % 121 != 0))
                                bReturnValue = false;
                        }
                    }
                    else if ((strGongSang == "3" || strGongSang == "5")
                        && Convert.ToDecimal(dIltu * 100) % 115 != 0)
                    {
                        // Reached when the third digit is "3" or "5" and dIltu is not a multiple
                        // of 1.15. bJabo does not change this divisor.
                        bReturnValue = false;
                    }
                }
                else if (bBohum == false)
                {
                    // In the branch where bBohum is false, cha_kiho is tested before the third
                    // digit and requires multiples of 1.22.
                    if (cha_kiho(strTmpGiho))
                    {
                        if (Convert.ToDecimal(dIltu * 100) % 122 != 0)
                            bReturnValue = false;
                    }
                    else if (strGongSang == "1")
                    {
                        // Third digit "1" requires multiples of 1.18 when bBohum is false.
                        if (Convert.ToDecimal(dIltu * 100) % 118 != 0)
                            bReturnValue = false;
                    }
                    else if (strGongSang == "2" || strGongSang == "4")
                    {
                        if (strGongSang == "4")
                        {
                            // Third digit "4" passes as a multiple of either 1.18 or 1.22.
                            if (Convert.ToDecimal(dIltu * 100) % 118 != 0 && Convert.ToDecimal(dIltu * 100) % 122 != 0)
                                bReturnValue = false;
                        }
                        else
                        {
                            // Third digit "2" requires multiples of 1.15 when bBohum is false.
                            if (Convert.ToDecimal(dIltu * 100) % 115 != 0)
                                bReturnValue = false;
                        }
                    }
                    else if (strGongSang == "3" || strGongSang == "5")
                    {
                        // Third digit "3" or "5" requires multiples of 1.11.
                        if (Convert.ToDecimal(dIltu * 100) % 111 != 0)
                            bReturnValue = false;
                    }
                }
            }

            // Other third digits, such as "0" or "6", fall through with true.
            return bReturnValue;
        }

        bool Sutak_GasanRulCheck(string sSisul, string sGeaBang, string sJinryo, double dIltu, string sGubun)
        {
            // Overload chosen by a string code instead of bBohum and bJabo. sGubun "1" uses the
            // divisors of the first overload's bBohum branch without bJabo. "2" and "3" use their
            // own tables, and any other sGubun returns true.
            bool bReturnValue = false;
            string strTmpGiho = string.Empty;
            string strTmpGaetanga = string.Empty;
            string strGongSang = string.Empty;

            // Picks the code from the first non-empty of sSisul, sGeaBang and sJinryo, as the
            // other overload does.
            if (sSisul != string.Empty)
            {
                strTmpGiho = TrFuncs.MidX(sSisul, 1, 8);
                strTmpGaetanga = TrFuncs.MidX(sSisul, 10, 8);
            }
            else if (sGeaBang != string.Empty)
            {
                strTmpGiho = TrFuncs.MidX(sGeaBang, 1, 8);
                strTmpGaetanga = TrFuncs.MidX(sGeaBang, 10, 8);
            }
            else if (sJinryo != string.Empty)
            {
                strTmpGiho = TrFuncs.MidX(sJinryo, 1, 8);
                strTmpGaetanga = TrFuncs.MidX(sJinryo, 10, 8);
            }

            bReturnValue = true;

            if (strTmpGiho.Length == 8 && TrFuncs.IsNumeric(strTmpGiho) == 0)
            {
                strGongSang = TrFuncs.MidX(strTmpGiho, 3, 1);
                // sGubun "1": the Hosp_3cha_JijungGiho_Check result again comes first and requires
                // multiples of 1.3. Third digits 1, 2, 4 and 3/5 then use 1.25, 1.2, any of the
                // three, and 1.15.
                if (sGubun == "1")
                {
                    if (Hosp_3cha_JijungGiho_Check(strTmpGiho, TrFuncs.MidX(strTmpGaetanga, 1, 6)))
                    {
                        if ((Convert.ToDecimal(dIltu * 10) % 13 != 0))
                            bReturnValue = false;
                    }
                    else if (strGongSang == "1")
                    {
                        if ((Convert.ToDecimal(dIltu * 100) % 125 != 0))
                            bReturnValue = false;
                    }
                    else if (strGongSang == "2" || strGongSang == "4")
                    {
                        if (strGongSang == "4")
                        {
                            if ((Convert.ToDecimal(dIltu * 10) % 12 != 0 && Convert.ToDecimal(dIltu * 100) % 125 != 0 && Convert.ToDecimal(dIltu * 10) % 13 != 0))
                                bReturnValue = false;
                        }
                        else
                        {
                            if ((Convert.ToDecimal(dIltu * 10) % 12 != 0))
                                bReturnValue = false;
                        }
                    }
                    else if ((strGongSang == "3" || strGongSang == "5")
                        && Convert.ToDecimal(dIltu * 100) % 115 != 0)
                    {
                        bReturnValue = false;
                    }
                }
                else if (sGubun == "2")
                {
                    // sGubun "2" follows the first overload's bBohum-false rules, except that
                    // third digit "2" needs multiples of 1.18 here rather than 1.15. Third digit
                    // "3" or "5" needs 1.15 rather than 1.11.
                    if (cha_kiho(strTmpGiho))
                    {
                        if (Convert.ToDecimal(dIltu * 100) % 122 != 0)
                            bReturnValue = false;
                    }
                    else if (strGongSang == "1")
                    {
                        if (Convert.ToDecimal(dIltu * 100) % 118 != 0)
                            bReturnValue = false;
                    }
                    else if (strGongSang == "2" || strGongSang == "4")
                    {
                        if (strGongSang == "4")
                        {
                            if (Convert.ToDecimal(dIltu * 100) % 118 != 0 && Convert.ToDecimal(dIltu * 100) % 122 != 0)
                                bReturnValue = false;
                        }
                        else
                        {
                            if (Convert.ToDecimal(dIltu * 100) % 118 != 0)
                                bReturnValue = false;
                        }
                    }
                    else if (strGongSang == "3" || strGongSang == "5")
                    {
                        if (Convert.ToDecimal(dIltu * 100) % 115 != 0)
                            bReturnValue = false;
                    }
                }
                else if (sGubun == "3")
                {
                    // sGubun "3" uses the bJabo divisors (1.45, 1.37, 1.21, 1.15). Its first test
                    // is cha_kiho rather than Hosp_3cha_JijungGiho_Check, and third digit "4" has
                    // the single divisor 1.21.
                    if (cha_kiho(strTmpGiho))
                    {
                        if (Convert.ToDecimal(dIltu * 100) % 145 != 0)
                            bReturnValue = false;
                    }
                    else if (strGongSang == "1")
                    {
                        if (Convert.ToDecimal(dIltu * 100) % 137 != 0)
                            bReturnValue = false;
                    }
                    else if (strGongSang == "2" || strGongSang == "4")
                    {
                        if (Convert.ToDecimal(dIltu * 100) % 121 != 0 )
                            bReturnValue = false;
                    }
                    else if (strGongSang == "3" || strGongSang == "5")
                    {
                        // Third digit "3" or "5" requires multiples of 1.15 under sGubun "3".
                        if (Convert.ToDecimal(dIltu * 100) % 115 != 0)
                            bReturnValue = false;
                    }
                }
            }

            // Returns true for an unreadable code, an unmatched third digit, or an sGubun outside
            // "1"–"3".
            return bReturnValue;
        }

        int tr_auto_select_recv(string cChungnum, string cYkiho, long nChungIlyun)
        {
            // Returns 1 for every combination of arguments.
            return 1;
        } // end tr_auto_select_recv

        /// <summary>
        /// 오류내역을 추가한다.
        /// </summary>
        /// <param name="cMsgGbn">메시지구분</param>
        /// <param name="cChungnum">청구번호</param>
        /// <param name="pECode">오류코드</param>
        /// <param name="pMSerial">명세서번호</param>
        /// <param name="pgubun">오류구분 1 : "명세서∼진료내역오류", 2 : "명세서∼청구오류", 3 : "진료내역수정", 4 : "청구수정", 5 : "명세서수정하삭되었음", 6 : "체크시스템오류"</param>
        /// <param name="pLine">행</param>
        /// <param name="pCode">진료코드</param>
        /// <param name="pErrMsg">오류메시지</param>
        void WriteError(char cMsgGbn, string cChungnum, string pECode, string pMSerial, int pgubun, string pLine, string pCode, string pErrMsg)
        {
            // Adds one error row to dtResult, unless Error_Double returns false for the same
            // serial, error code, category, line and code. The row's layout depends on
            // TrPublic.loginInfo.iUseGubun.
            long LineNo;
            if (pLine.Trim() == "")
                LineNo = 0;
            else
                LineNo = TrFuncs.StrToInt(pLine);
            // Error_Double receives the values before blanks are padded, and a literal " " as its
            // last argument.
            if (this.Error_Double(pMSerial, pECode, pgubun, LineNo, pCode, " ") == false)
                return;

            // Empty strings are replaced by a single space before the row is added. Values made
            // only of spaces pass through unchanged.
            if (pMSerial == "")	pMSerial = " ";
            if (pCode == "")		pCode = " ";
            if (pECode == "")	pECode = " ";
            if (pErrMsg == "")	pErrMsg = " ";

            // Usage codes 6 and 3 get a mapped category code and the message in the seventh
            // column. Every other usage code gets " " there, and an empty seventh column. Its
            // eighth column holds the message only for usage code 2.
            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iUseGubun == 3)
            {
                string gubun = string.Empty;
                // Maps pgubun to the category code in the sixth column: 1→"5", 2→"2", 3→"4",
                // 5→"1", 6→"3". Both 4 and any value outside 1–6 map to " ".
                switch (pgubun)
                {
                    case 1:
                        gubun = "5";
                        break;
                    case 2:
                        gubun = "2";
                        break;
                    case 3:
                        gubun = "4";
                        break;
                    case 4:
                        gubun = " ";
                        break;
                    case 5:
                        gubun = "1";
                        break;
                    case 6:
                        gubun = "3";
                        break;
                    default:
                        gubun = " ";
                        break;
                }
                // Rows.Add assigns values by position, so this order must match dtResult's column
                // order.
                this.dtResult.Rows.Add(pMSerial, pgubun, LineNo, pCode, pECode, gubun, pErrMsg, " ", cMsgGbn);
            }
            else
                this.dtResult.Rows.Add(pMSerial, pgubun, LineNo, pCode, pECode, " ",
                    "", TrPublic.loginInfo.iUseGubun.Equals(2) ? pErrMsg : "", cMsgGbn);
        }

        #region CT / MRI / PET 본인부담 총금액 구하기

        /// <summary>
        /// Adds one claim item's mAmount to the CT, MRI, PET or material buckets, so calling it for
        /// each item builds the sums that CT_MRI_Total_Kumaek_Find_Sum consumes. Nothing is added
        /// unless cZChung.hosp_gasan is positive and the item belongs to hang C, M or T, or to hang
        /// S with mok 01–03.
        /// </summary>
        void CT_MRI_Total_Kumaek_Find(clsZChung cZChung, clsZMyung cZMyung, clsZJin cZJin, clsZSpecialList cZSpecialList, bool bExistJS005to8, string strJinStart, ref long nCT_1_Kumaek_Hap, ref long nCT_2_Kumaek_Hap, ref long nMRI_1_Kumaek_Hap, ref long nMRI_2_Kumaek_Hap, 
            ref long nPET_1_Kumaek_Hap, ref long nPET_2_Kumaek_Hap, ref long nCT_Total_Kumaek, ref long nMRI_Total_Kumaek, ref long nPET_Total_Kumaek, ref long nL3_JaeRyo_Kumaek_Hap, ref long nL3_JaeRyo_Kumaek_Hap2Mok)
        {
            string sJobKind = "0";

            // With a zero or negative hosp_gasan the item adds to no bucket.
            if (cZChung.hosp_gasan > 0)
            {
                // Hang C and S/01 count as CT, M and S/02 as MRI, and S/03 as PET. T items are
                // material and only reach the nL3 buckets below.
                if (cZJin.cHang.Trim() == "C" || cZJin.cHang.Trim() == "M" || (cZJin.cHang.Trim() == "S" && (cZJin.cMok.Trim() == "01" || cZJin.cMok.Trim() == "02" || cZJin.cMok.Trim() == "03")) || cZJin.cHang.Trim() == "T")
                {
                    // Items with gubun "1" and a code other than "JJJJJJ" are routed by their cJH
                    // value. All other items go to the plain buckets further down.
                    if (cZJin.cGubun.Trim() == "1" && cZJin.cCode.Trim() != "JJJJJJ")
                    {
                        // sJobKind starts as "0" and only ever holds cJH from here.
                        sJobKind = cZJin.cJH;

                        // Only job kind "2" can reach the _2 buckets, which are the only ones
                        // CT_MRI_Total_Kumaek_Find_Sum raises by nGasan percent.
                        if (sJobKind == "2")
                        {
                            // When bExistJS005to8 is true, job-kind-2 imaging goes to the
                            // unsurcharged _1 buckets instead.
                            if (bExistJS005to8 == true)
                            {
                                if (cZJin.cHang.Trim() == "C" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "01"))
                                    nCT_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                                else if (cZJin.cHang.Trim() == "M" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "02"))
                                    nMRI_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                                else if (cZJin.cHang.Trim() == "S" && cZJin.cMok == "03")
                                    nPET_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                                else if (cZJin.cHang.Trim() == "T" && cZJin.cMok == "02")
                                    nL3_JaeRyo_Kumaek_Hap2Mok += Convert.ToInt64(cZJin.mAmount);
                            }
                            else
                            {
                                // Job kind "2" without bExistJS005to8 goes to the _2 buckets. In
                                // both paths T/02 material goes to nL3_JaeRyo_Kumaek_Hap2Mok.
                                if (cZJin.cHang.Trim() == "C" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "01"))
                                    nCT_2_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                                else if (cZJin.cHang.Trim() == "M" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "02"))
                                    nMRI_2_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                                else if (cZJin.cHang.Trim() == "S" && cZJin.cMok == "03")
                                    nPET_2_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                                else if (cZJin.cHang.Trim() == "T" && cZJin.cMok == "02")
                                    nL3_JaeRyo_Kumaek_Hap2Mok += Convert.ToInt64(cZJin.mAmount);
                            }
                        }
                        else
                        {
                            // Other job kinds add imaging to the _1 buckets only. T items on this
                            // path add to no bucket.
                            if (cZJin.cHang.Trim() == "C" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "01"))
                                nCT_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                            else if (cZJin.cHang.Trim() == "M" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "02"))
                                nMRI_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                            else if (cZJin.cHang.Trim() == "S" && cZJin.cMok == "03")
                                nPET_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                        }
                    }
                    else
                    {
                        // Items outside the gubun "1" rule add imaging to the _1 buckets, and T/01
                        // material to nL3_JaeRyo_Kumaek_Hap.
                        if (cZJin.cHang.Trim() == "C" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "01"))
                            nCT_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                        else if (cZJin.cHang.Trim() == "M" || (cZJin.cHang.Trim() == "S" && cZJin.cMok == "02"))
                            nMRI_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                        else if (cZJin.cHang.Trim() == "S" && cZJin.cMok == "03")
                            nPET_1_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                        else if (cZJin.cHang.Trim() == "T" && cZJin.cMok == "01")
                            nL3_JaeRyo_Kumaek_Hap += Convert.ToInt64(cZJin.mAmount);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the six buckets into surcharged totals. Each _2 bucket is raised by nGasan percent
        /// and added to its _1 bucket. A combined total is rounded once, and each modality is
        /// rounded on its own. When nGasan is 0 or less, none of the ref outputs is changed.
        /// </summary>
        void CT_MRI_Total_Kumaek_Find_Sum(int nGasan, ref long nCT_1_Kumaek_Hap, ref long nCT_2_Kumaek_Hap, ref long nMRI_1_Kumaek_Hap, ref long nMRI_2_Kumaek_Hap,
            ref long nPET_1_Kumaek_Hap, ref long nPET_2_Kumaek_Hap, ref long nCT_Total_Kumaek, ref long nMRI_Total_Kumaek, ref long nPET_Total_Kumaek, ref long nCT_MRI_PET_Total_Kumaek)
        {
            if (nGasan > 0)
            {
                double dTmpAmount = 0;
                double dTmpAmount2 = 0;
                // Worked example: nGasan 20, CT1 10000 and CT2 5000, with MRI and PET empty. The
                // surcharge is 0.2 × 5000 = 1000, so the combined amount is 16000.
                dTmpAmount2 = Convert.ToDouble(nGasan) / 100 * (nCT_2_Kumaek_Hap + nMRI_2_Kumaek_Hap + nPET_2_Kumaek_Hap);
                dTmpAmount = dTmpAmount2 + nCT_1_Kumaek_Hap + nCT_2_Kumaek_Hap + nMRI_1_Kumaek_Hap + nMRI_2_Kumaek_Hap + nPET_1_Kumaek_Hap + nPET_2_Kumaek_Hap;
                // Because the combined amount is rounded after summing, nCT_MRI_PET_Total_Kumaek
                // can differ from the sum of the three modality totals when their surcharges have
                // fractions.
                dTmpAmount = TrFuncs.RoundUp(dTmpAmount);
                nCT_MRI_PET_Total_Kumaek = Convert.ToInt64(dTmpAmount);

                # region CT
                // A modality whose two buckets are both zero or less gets a total of 0 rather than
                // a rounded sum.
                if (nCT_1_Kumaek_Hap > 0 || nCT_2_Kumaek_Hap > 0)
                {
                    dTmpAmount = 0;
                    dTmpAmount2 = 0;
                    // Same formula as the combined total, limited to CT: the example above gives
                    // 1000 + 10000 + 5000 = 16000.
                    dTmpAmount2 = Convert.ToDouble(nGasan) / 100 * nCT_2_Kumaek_Hap;
                    dTmpAmount = dTmpAmount2 + nCT_1_Kumaek_Hap + nCT_2_Kumaek_Hap;
                    dTmpAmount = TrFuncs.RoundUp(dTmpAmount);
                    nCT_Total_Kumaek = Convert.ToInt64(dTmpAmount);
                }
                else
                    nCT_Total_Kumaek = 0;

                #endregion

                # region MRI
                if (nMRI_1_Kumaek_Hap > 0 || nMRI_2_Kumaek_Hap > 0)
                {
                    dTmpAmount = 0;
                    dTmpAmount2 = 0;
                    // MRI total: nMRI_2_Kumaek_Hap is raised by nGasan percent and added to
                    // nMRI_1_Kumaek_Hap before TrFuncs.RoundUp.
                    dTmpAmount2 = Convert.ToDouble(nGasan) / 100 * nMRI_2_Kumaek_Hap;
                    dTmpAmount = dTmpAmount2 + nMRI_1_Kumaek_Hap + nMRI_2_Kumaek_Hap;
                    dTmpAmount = TrFuncs.RoundUp(dTmpAmount);
                    nMRI_Total_Kumaek = Convert.ToInt64(dTmpAmount);
                }
                else
                    nMRI_Total_Kumaek = 0;
                #endregion

                #region PET
                if (nPET_1_Kumaek_Hap > 0 || nPET_2_Kumaek_Hap > 0)
                {
                    dTmpAmount = 0;
                    dTmpAmount2 = 0;
                    // PET total: the same formula applied to the PET buckets.
                    dTmpAmount2 = Convert.ToDouble(nGasan) / 100 * nPET_2_Kumaek_Hap;
                    dTmpAmount = dTmpAmount2 + nPET_1_Kumaek_Hap + nPET_2_Kumaek_Hap;
                    dTmpAmount = TrFuncs.RoundUp(dTmpAmount);
                    nPET_Total_Kumaek = Convert.ToInt64(dTmpAmount);
                }
                else
                    nPET_Total_Kumaek = 0;
                #endregion
            }
        }

        /// <summary>
        /// Per-modality version that takes the buckets by value and writes only the three modality
        /// totals, with no combined total. It rounds with Math.Round instead of TrFuncs.RoundUp.
        /// With nGasan of 0 or less the outputs keep the caller's values.
        /// </summary>
        void CT_MRI_Total_Kumaek_Find(int nGasan, long nCT_1_Kumaek_Hap, long nCT_2_Kumaek_Hap, long nMRI_1_Kumaek_Hap, long nMRI_2_Kumaek_Hap,
            long nPET_1_Kumaek_Hap, long nPET_2_Kumaek_Hap, ref long nCT_Total_Kumaek, ref long nMRI_Total_Kumaek, ref long nPET_Total_Kumaek)
        {
            if (nGasan > 0)
            {
                double dTmpAmount, dTmpAmount2 = 0;
                #region CT
                if (nCT_1_Kumaek_Hap > 0 || nCT_2_Kumaek_Hap > 0)
                {
                    dTmpAmount = 0;
                    dTmpAmount2 = 0;
                    dTmpAmount2 = (double)nGasan / 100 * nCT_2_Kumaek_Hap;
                    dTmpAmount = dTmpAmount2 + nCT_1_Kumaek_Hap + nCT_2_Kumaek_Hap;
                    // Math.Round defaults to rounding halves to even. Example: nGasan 25 and CT2
                    // 10 give 2.5 + 10 = 12.5, which becomes 12. nGasan 15 and CT2 10 give 11.5,
                    // which becomes 12.
                    dTmpAmount = Math.Round(dTmpAmount);
                    nCT_Total_Kumaek = Convert.ToInt64(dTmpAmount);
                }
                else
                    nCT_Total_Kumaek = 0;
                #endregion

                # region MRI
                // A modality whose two buckets are both zero or less gets a total of 0.
                if (nMRI_1_Kumaek_Hap > 0 || nMRI_2_Kumaek_Hap > 0)
                {
                    dTmpAmount = 0;
                    dTmpAmount2 = 0;
                    // MRI: nGasan percent of the _2 bucket is added to both buckets and then
                    // rounded half to even.
                    dTmpAmount2 = (double)nGasan / 100 * nMRI_2_Kumaek_Hap;
                    dTmpAmount = dTmpAmount2 + nMRI_1_Kumaek_Hap + nMRI_2_Kumaek_Hap;
                    dTmpAmount = Math.Round(dTmpAmount);
                    nMRI_Total_Kumaek = Convert.ToInt64(dTmpAmount);
                }
                else
                    nMRI_Total_Kumaek = 0;
                #endregion

                # region PET
                if (nPET_1_Kumaek_Hap > 0 || nPET_2_Kumaek_Hap > 0)
                {
                    dTmpAmount = 0;
                    dTmpAmount2 = 0;
                    // PET: the same formula, with a zero total when neither bucket is positive.
                    dTmpAmount2 = (double)nGasan / 100 * nPET_2_Kumaek_Hap;
                    dTmpAmount = dTmpAmount2 + nPET_1_Kumaek_Hap + nPET_2_Kumaek_Hap;

                    dTmpAmount = Math.Round(dTmpAmount);
                    nPET_Total_Kumaek =Convert.ToInt64(dTmpAmount);
                }
                else
                    nPET_Total_Kumaek = 0;
                #endregion
            }
        }


        #endregion
    } //clsBizCheckLayout
}
