/*
 * Turns the first line of a claim file, or a single claim record line, into a pipe-separated claim
 * key, and turns parts of such a key back into Korean labels, relative folder paths and
 * one-character categories. GetFileJinKey and GetFileJinKey_StringLine first pick a record layout.
 * They do this from the extension and line length, from the leading three characters, from the
 * file-name tail, or from a version string the caller supplies. They then cut fixed-position
 * fields with TrFuncs helpers and join them as month|number|code|count|version|stamp, and some
 * layouts append the receipt segment built by Jubsu_set. The code segment starts with a correction
 * flag, an insurance type, a specialty and a visit type, followed by a suffix, and
 * GetMedlogExplain, getDirectory, GetSmartCheckLocalPath and the get_*Gbn helpers read those
 * characters back by position. Every member is static and keeps no state, so calls may come in any
 * order.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System.Security.Cryptography;

namespace Torvero
{
    public class TrExtra
    {
        /// <summary>
        /// Builds the receipt segment JubsuType|cBohum|Sijum|IcheType that callers append after the
        /// claim key. cBohum passes through unchanged, and the other three parts come from the
        /// visit type, the form code and the category code. A part with no matching case stays
        /// empty, so an unlisted visit type such as Z leaves the last part empty. cJinGu must be
        /// non-null for every form except M110, M120 and M130, and cJinType must be non-null in the
        /// default branch, because Equals is called on them.
        /// </summary>
        private static string Jubsu_set(string cJinGu, string cBunya, string cJinType, string cSusik, string cBohum)
        {
            //======================================
            // 청구키 뒤에 |로 붙이는 접수구분 정보 (접수유형|보험|시점|이체구분)
            //======================================

            string cJubsu = string.Empty;
            // Transfer kind, set by the visit-type groups below; it stays empty for any visit type
            // the switch does not list.
            string cIcheType = string.Empty;
            string cSijum = string.Empty;
            string cJubsuType = string.Empty;

            cJubsu = cBohum;

            switch (cJinType)
            {
                case "1":
                case "3":
                case "A":
                case "B":
                case "8":
                case "P":
                case "D":
                case "6":
                    cIcheType = "1";
                    break;
                case "2":
                case "4":
                case "H":
                case "9":
                case "7":
                    cIcheType = "2";
                    break;
                case "5":
                    cIcheType = "3";
                    break;
            }

            // m110 판별
            if (cSusik == "M110" || cSusik == "M120" || cSusik == "M130")
            {
                // For the three M1x0 forms the timing depends only on the visit type: 6 or 7 gives
                // 5, anything else gives 4. The next switch reads this value, so this block must
                // run first.
                if (cJinType == "6" || cJinType == "7")
                    cSijum = "5";
                else
                    cSijum = "4";
            }

            switch (cSusik)
            {
                // Example: M110 with visit type 6 has timing 5 and gives type 95, while M110 with
                // visit type 1 has timing 4 and gives 99.
                case "M110": cJubsuType = (cSijum.Equals("5") ? "95" : "99"); break;
                case "M120": cJubsuType = (cSijum.Equals("5") ? "96" : "98"); break;
                case "M130": cJubsuType = "97"; break; // 약국
                // C010 overwrites the timing with 7 for category 9 and 6 otherwise. Categories
                // other than 1, 2 and 9 leave the type empty, so an empty category with insurance
                // J and visit type 1 gives |J|6|1.
                case "C010": cSijum = (cJinGu.Equals("9") ? "7" : "6");
                    if (cJinGu.Equals("1")) cJubsuType = "0";
                    else if (cJinGu.Equals("2")) cJubsuType = "6";
                    else if (cJinGu.Equals("9")) cJubsuType = "9"; break;
                // Category 9 and category 5 are tested before visit types P and D, so a category-5
                // record with visit type D still gets timing 3 rather than the DRG values.
                default:
                    if (cJinGu.Equals("9"))
                    {
                        cSijum = "2"; cJubsuType = "9";
                    }
                    else if (cJinGu.Equals("5"))
                    {
                        cSijum = "3";
                        // Visit type H gives 19 under category 5; every other visit type gives 13.
                        cJubsuType = cJinType.Equals("H") ? "19" : "13";
                    }
                    else if (cJinType.Equals("P"))
                    {
                        cSijum = "9";
                        cJubsuType = "15"; // 신포괄 질병군
                    }
                    else if (cJinType.Equals("D"))
                    {
                        cSijum = "8";
                        cJubsuType = "14"; // DRG
                    }
                    else
                    {
                        // Fallback timing is 1. Category 2 gives type 6, visit type B gives 20,
                        // and otherwise the specialty itself becomes the type, so specialty 3 with
                        // insurance 4 and visit type 1 gives 3|4|1|1.
                        cSijum = "1";

                        if (cJinGu.Equals("2")) cJubsuType = "6";
                        else cJubsuType = (cJinType.Equals("B") ? "20" : cBunya);
                    }

                    break;
            }

            // The join order fixes the part order that key readers later split on '|'. For
            // example, M110 with visit type 6 and insurance S yields 95|S|5|1.
            cJubsu = cJubsuType + "|" + cJubsu + "|" + cSijum + "|" + cIcheType;

            return cJubsu;
        }

        //======================================
        // 청구 파일의 첫 줄을 읽어 청구키를 만들어준다.
        //======================================
        public static string GetFileJinKey(string strFile)
        {
            // Every field starts as an empty string, so a branch that never assigns one still
            // concatenates; jyunBohum, for instance, stays empty in the 000 layout unless the form
            // is H010 or H011.
            string strLine = "";
            string jyunChungkey = "";
            string jyunJinType = "";
            string jyunBohum = "";
            string jyunMonth = "";
            string jyunNo = "";
            string jyunGye = "";
            string jyunSusik = "";
            string jyunBunya = "";
            string jyunSusu = "";
            string jyunStamp = "";
            string jyunJinGu = "";
            string jyunCha = "";
            string jyunEx = "";
            string jyunVerString = "";
            string jyunSmartCheck = "";

            // Only the first line of the file is read. Any exception while opening or reading
            // makes the whole method return an empty string instead of a key.
            try
            {

                StreamReader SR = new StreamReader(strFile, System.Text.Encoding.Default);
                strLine = SR.ReadLine();
                SR.Close();

            }
            catch (Exception)
            {
                return "";
            }

            // EDI 파일은 길이로 버전 판별
            if (Path.GetExtension(strFile).ToUpper().Equals(".EDI"))
            {
                // Any length not listed falls to HV000, so an EDI line of an unexpected length is
                // parsed with the older field positions rather than rejected.
                switch (TrFuncs.LenX(strLine))
                {
                    case 229 : jyunVerString = "HV060"; break;
                    case 236 : jyunVerString = "HV070"; break;
                    case 262 :
                    case 2012 : jyunVerString = "HV080"; break;
                    case 2024 : jyunVerString = "HV014"; break;
                    default : jyunVerString = "HV000"; break; 
                }
            }
            else
            {
                // Other files are classified by their first three characters. 040 counts as 001
                // only when LenX is exactly 2018. 060 and 061 give 002, 062 to 079 and anything at
                // or after 080 give 003, and 010 gives C01. Everything else, including 040 of
                // another length, falls to 000.
                jyunEx = TrFuncs.MidX(strLine, 1, 3);
                
                if (jyunEx.Equals("040") && TrFuncs.LenX(strLine) == 2018)
                    jyunVerString = "001";
                else if (jyunEx.Equals("060") || jyunEx.Equals("061"))
                    jyunVerString = "002";
                else if ((TrFuncs.StrNCmp(jyunEx, "062", 3) >= 0 && TrFuncs.StrNCmp(jyunEx, "079", 3) <= 0) || (TrFuncs.StrNCmp(jyunEx, "080", 3) >= 0))
                    jyunVerString = "003";
                else if (jyunEx.Equals("010"))
                    jyunVerString = "C01";
                else
                    jyunVerString = "000";
            }

            // HV060 이상은 모두 동일한 포멧
            if (jyunVerString.Equals("HV060") || jyunVerString.Equals("HV070") || jyunVerString.Equals("HV080") || jyunVerString.Equals("HV014"))
            {
                // All four EDI versions share one layout with the stamp first, then the month and
                // the claim number. Example: flag blank, insurance 4, specialty 0, visit 1 and
                // sequence blank give code segment 04011, so a 2012-character line yields
                // month|number|04011|count|HV080|stamp.
                jyunMonth = TrFuncs.MidX(strLine, 9, 6);
                jyunNo = TrFuncs.MidX(strLine, 15, 10);
                jyunGye = TrFuncs.MidX(strLine, 27, 1);
                jyunBohum = TrFuncs.MidX(strLine, 28, 1);
                jyunBunya = TrFuncs.MidX(strLine, 29, 1);
                jyunCha = TrFuncs.MidX(strLine, 31, 1);
                jyunStamp = TrFuncs.MidX(strLine, 1, 8);

                // A blank correction flag becomes 0 so the code segment keeps its first position
                // filled; GetMedlogExplain then shows the [원] tag for it.
                if (jyunGye == " ") jyunGye = "0";

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                jyunJinType = TrFuncs.MidX(strLine, 30, 1);
                jyunSusu = TrFuncs.MidX(strLine, 32, 6);

                if (jyunCha.Trim() == "") jyunCha = "1";

                // Here the fifth character comes from the record, defaulting to 1 when blank,
                // whereas most other layouts write a fixed 1.
                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + jyunCha + "|" + jyunSusu +
                                "|" + jyunVerString + "|" + jyunStamp;

                // Returning here means the file-name checks below never see an EDI file whose
                // length was recognised.
                return jyunChungkey;
            }

            // HV060 이전
            if (jyunVerString.Equals("HV000"))
            {
                // The HV000 layout puts the claim number first and the stamp at 84, uses a fixed
                // suffix 1, and writes HV030 rather than HV000 as the version part, matching what
                // GetFileJinKey_StringLine produces for HV030 lines.
                jyunMonth = TrFuncs.MidX(strLine, 11, 6);
                jyunNo = TrFuncs.MidX(strLine, 1, 10);
                jyunGye = TrFuncs.MidX(strLine, 18, 1);
                jyunBohum = TrFuncs.MidX(strLine, 19, 1);
                jyunBunya = TrFuncs.MidX(strLine, 20, 1);
                jyunStamp = TrFuncs.MidX(strLine, 84, 8);

                if (jyunGye == " ") jyunGye = "0";

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                jyunJinType = TrFuncs.MidX(strLine, 21, 1);
                jyunSusu = TrFuncs.MidX(strLine, 23, 5);

                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + "1|" + jyunSusu + "|HV030|" + jyunStamp;

                return jyunChungkey;
            }

            // This file-name test runs before the C01 and 00x branches. Any non-EDI file whose
            // name tail, as returned by RMidX, is M010, MS01 or MS10 is parsed here, whatever its
            // leading three characters are.
            if (TrFuncs.RMidX(strFile, 1, 4) == "M010" || TrFuncs.RMidX(strFile, 1, 4) == "MS01" || TrFuncs.RMidX(strFile, 1, 4) == "MS10")
            {
                jyunGye = TrFuncs.MidX(strLine, 30, 1);

                // The newer sub-layout needs a prefix at or after 070 and a line longer than 448.
                // Otherwise the older sub-layout applies, with a four-character month that gets 20
                // prefixed and a fixed version tag V064.
                if (TrFuncs.StrNCmp(TrFuncs.MidX(strLine, 1, 3), "070", 3) >= 0 && TrFuncs.LenX(strLine) > 448)
                {
                    jyunMonth = TrFuncs.MidX(strLine, 31, 6);
                    jyunNo = TrFuncs.MidX(strLine, 7, 10);
                    jyunSusik = TrFuncs.MidX(strLine, 17, 4);
                    jyunStamp = TrFuncs.MidX(strLine, 21, 7);
                    jyunSusu = TrFuncs.MidX(strLine, 159, 6);
                    jyunEx = TrFuncs.MidX(strLine, 1, 3);

                    if (TrFuncs.MidX(strLine, 45, 1) == "5" || TrFuncs.MidX(strLine, 45, 1) == "6")
                        jyunBunya = "9";
                    else
                        jyunBunya = "8";
                }
                else
                {
                    jyunMonth = TrFuncs.MidX(strLine, 20, 4);
                    jyunNo = TrFuncs.MidX(strLine, 1, 8);
                    jyunSusik = TrFuncs.MidX(strLine, 9, 4);
                    jyunStamp = TrFuncs.MidX(strLine, 13, 7);
                    jyunMonth = "20" + jyunMonth;
                    jyunSusu = TrFuncs.MidX(strLine, 31, 6);
                    jyunEx = "V064";
                    jyunBunya = "8";
                }

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                if (jyunGye.Trim() == "") jyunGye = "0";

                // Insurance and visit type are forced to 8 for this file group regardless of
                // record content, and no receipt segment is appended, unlike the .1 files below.
                jyunBohum = "8";
                jyunJinType = "8";

                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + "1|" + jyunSusu + "|" + jyunEx + "|" + jyunStamp;
            }
            else if (TrFuncs.RMidX(strFile, 1, 6) == "M010.1" || TrFuncs.RMidX(strFile, 1, 6) == "MS01.1" || TrFuncs.RMidX(strFile, 1, 6) == "MS10.1")
            {
                // The .1 variant of the same file names always uses the newer positions, fixes
                // insurance at 8, and tags the version as V070.
                jyunMonth = TrFuncs.MidX(strLine, 31, 6);
                jyunNo = TrFuncs.MidX(strLine, 7, 10);
                jyunGye = TrFuncs.MidX(strLine, 30, 1);
                jyunSusik = TrFuncs.MidX(strLine, 17, 4);
                jyunStamp = TrFuncs.MidX(strLine, 21, 7);

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                if (jyunGye.Trim() == "") jyunGye = "0";

                jyunBohum = "8";

                // Any specialty character other than 1, 2 or 3 leaves the specialty empty, which
                // shortens the code segment so the visit type moves into the specialty position.
                switch (TrFuncs.MidX(strLine, 29, 1))
                {
                    case "1": jyunBunya = "8"; break;
                    case "2": jyunBunya = "7"; break;
                    case "3": jyunBunya = "9"; break;
                }

                // The visit type is taken from the first of six count fields (at 46, 65, 84, 103,
                // 122 and 141, each 19 apart) whose StrToLong value is positive, mapped to 1, 2,
                // 3, 4, 6 or 7. If none is positive the visit type stays empty.
                if (TrFuncs.StrToLong(TrFuncs.MidX(strLine, 46, 6)) > 0)
                    jyunJinType = "1";
                else if (TrFuncs.StrToLong(TrFuncs.MidX(strLine, 65, 6)) > 0)
                    jyunJinType = "2";
                else if (TrFuncs.StrToLong(TrFuncs.MidX(strLine, 84, 6)) > 0)
                    jyunJinType = "3";
                else if (TrFuncs.StrToLong(TrFuncs.MidX(strLine, 103, 6)) > 0)
                    jyunJinType = "4";
                else if (TrFuncs.StrToLong(TrFuncs.MidX(strLine, 122, 6)) > 0)
                    jyunJinType = "6";
                else if (TrFuncs.StrToLong(TrFuncs.MidX(strLine, 141, 6)) > 0)
                    jyunJinType = "7";

                // The receipt segment uses an empty category and insurance S. For example, form
                // M110 with visit type 6 gives 95|S|5|1.
                jyunSmartCheck = Jubsu_set("", jyunBunya, jyunJinType, jyunSusik, "S");

                jyunSusu = TrFuncs.MidX(strLine, 159, 6);

                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + "1|" + jyunSusu + "|V070|" + jyunStamp;
                jyunChungkey = jyunChungkey + "|" + jyunSmartCheck;
            }
            else if (jyunVerString.Equals("C01"))
            {
                jyunMonth = TrFuncs.MidX(strLine, 38, 6);
                jyunNo = TrFuncs.MidX(strLine, 9, 10);
                jyunBohum = TrFuncs.MidX(strLine, 32, 1);
                jyunGye = TrFuncs.MidX(strLine, 33, 1);
                jyunSusik = TrFuncs.MidX(strLine, 19, 4);
                jyunBunya = TrFuncs.MidX(strLine, 36, 1);
                jyunStamp = TrFuncs.MidX(strLine, 23, 8);
                jyunJinGu = TrFuncs.MidX(strLine, 35, 1);
                jyunJinType = TrFuncs.MidX(strLine, 37, 1);        // 진료유형

                // Jubsu_set runs before insurance, specialty and visit type are rewritten below,
                // so the receipt segment carries the raw record values, such as the raw insurance
                // code rather than J or K.
                jyunSmartCheck = Jubsu_set(jyunJinGu, jyunBunya, jyunJinType, jyunSusik, jyunBohum);

                jyunChungkey = jyunMonth + "|" + jyunNo;

                if (jyunGye == " ") jyunGye = "0";

                // In the key, category 9 gives insurance K and every other category gives J;
                // GetMedlogExplain labels both the same way.
                if (jyunJinGu.Trim() == "9")
                    jyunBohum = "K";
                else
                    jyunBohum = "J";

                // Specialty 2 is stored as 0, and visit types 1/3/8 and 2/4/9 collapse to 1 and 2,
                // while other visit types pass through unchanged.
                if (jyunBunya.Trim() == "2") jyunBunya = "0";

                jyunJinType = TrFuncs.MidX(strLine, 37, 1);
                if (jyunJinType == "1" || jyunJinType == "3" || jyunJinType == "8") jyunJinType = "1";
                else if (jyunJinType == "2" || jyunJinType == "4" || jyunJinType == "9") jyunJinType = "2";

                jyunSusu = TrFuncs.MidX(strLine, 44, 6);

                // The version part is the first three characters of the line, which is 010 here,
                // rather than a fixed tag.
                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + "1|" + jyunSusu + "|" + strLine.Substring(0, 3) + "|" + jyunStamp;
                // C01 keys get one more segment after the receipt segment: the two characters at
                // 7.
                jyunChungkey = jyunChungkey + "|" + jyunSmartCheck + "|" + TrFuncs.MidX(strLine, 7, 2);
            }
            else if (jyunVerString == "001" || jyunVerString == "002" || jyunVerString == "003")
            {
                // In the 001 layout the specialty is two characters and only its second character
                // goes into the key. The category stays empty, so for ordinary forms Jubsu_set
                // falls to its default branch.
                if (jyunVerString == "001")
                {
                    jyunMonth = TrFuncs.MidX(strLine, 31, 6);
                    jyunNo = TrFuncs.MidX(strLine, 4, 10);
                    jyunBohum = TrFuncs.MidX(strLine, 19, 1);
                    jyunGye = TrFuncs.MidX(strLine, 20, 1);
                    jyunSusik = TrFuncs.MidX(strLine, 14, 4);
                    jyunBunya = TrFuncs.MidX(strLine, 267, 2);
                    jyunStamp = TrFuncs.MidX(strLine, 21, 8);
                    jyunJinType = TrFuncs.MidX(strLine, 19, 1);
                    jyunSusu = TrFuncs.MidX(strLine, 37, 6);
                }
                else
                {
                    // 002 and 003 share these positions, and a blank specialty becomes 0 before
                    // anything uses it.
                    jyunMonth = TrFuncs.MidX(strLine, 36, 6);
                    jyunNo = TrFuncs.MidX(strLine, 7, 10);
                    jyunBohum = TrFuncs.MidX(strLine, 30, 1);
                    jyunGye = TrFuncs.MidX(strLine, 31, 1);
                    jyunSusik = TrFuncs.MidX(strLine, 17, 4);

                    if (TrFuncs.MidX(strLine, 34, 1).Trim().Equals(string.Empty))
                        jyunBunya = "0";
                    else
                        jyunBunya = TrFuncs.MidX(strLine, 34, 1);

                    jyunStamp = TrFuncs.MidX(strLine, 21, 8);

                    jyunJinGu = TrFuncs.MidX(strLine, 33, 1);

                    jyunJinType = TrFuncs.MidX(strLine, 35, 1);
                    if (jyunJinType == "1" || jyunJinType == "3" || jyunJinType == "8") jyunJinType = "1";
                    else if (jyunJinType == "2" || jyunJinType == "4" || jyunJinType == "9") jyunJinType = "2";

                    // A D as the seventh character of the claim number overrides the visit type.
                    // For ordinary forms Jubsu_set then gives timing 8 and type 14, unless the
                    // category is 9 or 5.
                    if (TrFuncs.MidX(jyunNo, 7, 1) == "D") jyunJinType = "D";       // DRG

                    jyunSusu = TrFuncs.MidX(strLine, 42, 6);
                }
                // Called after the visit-type remap but before the insurance overrides below, so
                // the receipt segment sees the record's insurance code.
                jyunSmartCheck = Jubsu_set(jyunJinGu, jyunBunya, jyunJinType, jyunSusik, jyunBohum);

                // Insurance is settled in order and the last matching step wins: DRG sets 1, forms
                // H010 and H011 overwrite it with 4 and 5, and from version 002 on categories 5
                // and 9 overwrite it with 3 and 9. Example: a DRG claim on form H010 in category 1
                // ends with 4.
                if (jyunJinType == "D")
                    jyunBohum = "1";

                if (jyunGye == " ") jyunGye = "0";

                jyunChungkey = jyunMonth + "|" + jyunNo;

                switch (jyunSusik)
                {
                    case "H010": jyunBohum = "4"; break;
                    case "H011": jyunBohum = "5"; break;
                }

                if (TrFuncs.StrNCmp(jyunVerString, "002", 3) >= 0)
                {
                    if (jyunJinGu == "5")
                        jyunBohum = "3";
                    else if (jyunJinGu == "9")
                        jyunBohum = "9";

                    if (string.IsNullOrWhiteSpace(jyunBunya) && jyunJinGu.Equals("2"))
                        jyunBunya = "6";
                }

                // The version part is V040 for 001, V060 for 002, and the raw three-character
                // prefix for 003.
                if (jyunVerString == "001")
                {
                    jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum +
                                                TrFuncs.MidX(jyunBunya, 2, 1) +
                                                jyunJinType + "1|" + jyunSusu + "|V040|" + jyunStamp;
                }
                else if (jyunVerString == "002")
                {
                    jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + "1|" + jyunSusu + "|V060|" + jyunStamp;
                }
                else
                {
                    jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + "1|" + jyunSusu + "|" + strLine.Substring(0, 3) + "|" + jyunStamp;
                }

                // All three versions get the receipt segment appended.
                jyunChungkey = jyunChungkey + "|" + jyunSmartCheck;
            }
            else if (jyunVerString.Equals("000"))
            {
                // The 000 layout is the catch-all for prefixes not recognised above, and it adds
                // no receipt segment.
                jyunMonth = TrFuncs.MidX(strLine, 62, 6);
                jyunNo = TrFuncs.MidX(strLine, 35, 10);
                jyunGye = TrFuncs.MidX(strLine, 515, 1);
                jyunSusik = TrFuncs.MidX(strLine, 29, 4);
                jyunBunya = TrFuncs.MidX(strLine, 46, 2);
                jyunStamp = TrFuncs.MidX(strLine, 11, 8);

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                if (jyunGye == " ") jyunGye = "0";

                // Only forms H010 and H011 set the insurance, to 4 and 5. Any other form leaves it
                // empty, and the code segment loses a character.
                switch (jyunSusik)
                {
                    case "H010": jyunBohum = "4"; break;
                    case "H011": jyunBohum = "5"; break;
                }

                // The visit type here is two characters: 02 and 04 become 1, 03 and 05 become 2,
                // and any other pair stays two characters long.
                jyunJinType = TrFuncs.MidX(strLine, 113, 2);

                if (jyunJinType == "02" || jyunJinType == "04") jyunJinType = "1";
                else if (jyunJinType == "03" || jyunJinType == "05") jyunJinType = "2";

                // A blank specialty becomes 00 so that taking its second character still yields 0.
                if (jyunBunya.Trim() == "") jyunBunya = "00";

                jyunSusu = TrFuncs.MidX(strLine, 70, 5);

                // Example: flag 0, form H010, specialty 01 and visit 02 give code 04111, with a
                // five-character count and tag V030.
                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + TrFuncs.MidX(jyunBunya, 2, 1) + jyunJinType + "1|" + jyunSusu + "|V030|" + jyunStamp;
            }

            // Each non-EDI version string matches one of the branches above, so the key has been
            // assigned by this point.
            return jyunChungkey;
        }

        // 청구 레코드 한 줄로 청구키 만들기
        public static string GetFileJinKey_StringLine(string strFile, string strVer)
        {
            // Here strFile holds a record line, not a path. strVer names its layout, and for the
            // V00x layouts it also becomes the version part of the key.
            string strLine = "";
            string jyunChungkey = "";
            string jyunJinType = "";
            string jyunBohum = "";
            string jyunMonth = "";
            string jyunNo = "";
            string jyunGye = "";
            string jyunSusik = "";
            string jyunBunya = "";
            string jyunSusu = "";
            string jyunStamp = "";
            string jyunBohumType = "";
            string jyunVersion = "";
            string jyunJinGu = "";
            string jyunSmartCheck = "";

            // The mapping is order-sensitive. HV030 and HV060/070/080/090 are tested before the
            // open-ended at-or-after-HV027 check, so they map to V002 and V003 rather than V006,
            // and HV024 to HV026 fall to V005.
            if (TrFuncs.StrNCmp(strVer, "HV005", 5) >= 0 && TrFuncs.StrNCmp(strVer, "HV008", 5) <= 0)
                jyunVersion = "V001";
            else if (strVer.Equals("HV030"))
                jyunVersion = "V002";
            else if (strVer.Equals("HV060") || strVer.Equals("HV070") || strVer.Equals("HV080") || strVer.Equals("HV090") ||
                     (TrFuncs.StrNCmp(strVer, "HV010", 5) >= 0 && TrFuncs.StrNCmp(strVer, "HV022", 5) <= 0 ||
                     (TrFuncs.StrNCmp(strVer, "HV001", 5) >= 0 && TrFuncs.StrNCmp(strVer, "HV004", 5) <= 0)))
                jyunVersion = "V003";
            else if (TrFuncs.StrNCmp(strVer, "HV023", 5) == 0)
                jyunVersion = "V004";
            else if (TrFuncs.StrNCmp(strVer, "HV027", 5) >= 0)
                jyunVersion = "V006";
            else if (TrFuncs.StrNCmp(strVer, "HV024", 5) >= 0 && TrFuncs.StrNCmp(strVer, "HV030", 5) < 0)
                jyunVersion = "V005";
            else if (strVer.Equals("H030"))
                jyunVersion = "001";
            else if ((TrFuncs.StrNCmp(strVer, "060", 3) >= 0 && TrFuncs.StrNCmp(strVer, "076", 3) <= 0) ||
                      (TrFuncs.StrNCmp(strVer, "080", 3) >= 0))
                jyunVersion = "002";

            strLine = strFile;

            if (jyunVersion.Equals("V001") || TrFuncs.StrNCmp(jyunVersion, "V003", 4) >= 0)
            {
                // Every V00x layout except V002 uses the HV060 field positions. They differ only
                // in benefit-type width, count position and the trailing check field.
                jyunMonth = TrFuncs.MidX(strLine, 9, 6);
                jyunNo = TrFuncs.MidX(strLine, 15, 10);
                jyunGye = TrFuncs.MidX(strLine, 27, 1);
                jyunBohum = TrFuncs.MidX(strLine, 28, 1);
                jyunBunya = TrFuncs.MidX(strLine, 29, 1);
                jyunStamp = TrFuncs.MidX(strLine, 1, 8);

                // From V006 on, the benefit-type field is three characters, otherwise two. It
                // takes the place of the fixed suffix 1 used by the other layouts, so this code
                // segment grows to six or seven characters.
                if (TrFuncs.StrNCmp(jyunVersion, "V006", 4) >= 0)
                    jyunBohumType = TrFuncs.MidX(strLine, 31, 3);
                else
                    jyunBohumType = TrFuncs.MidX(strLine, 31, 2);

                jyunJinType = TrFuncs.MidX(strLine, 30, 1);

                // For insurance 6, 7, C and D, codes 7 and D use form H011 and codes 6 and C use
                // H010. Jubsu_set gets 7 for C and D, 2 for 7 and 4 for 6, always with category 9,
                // and the key then stores 9.
                if (jyunBohum == "6" || jyunBohum == "7" || jyunBohum == "C" || jyunBohum == "D")
                {
                    if (jyunBohum == "7" || jyunBohum == "D")
                    {
                        jyunSusik = "H011";
                        jyunBohum = jyunBohum.Equals("D") ? "7" : "2";
                    }
                    else
                    {
                        jyunSusik = "H010";
                        jyunBohum = jyunBohum.Equals("C") ? "7" : "4";
                    }

                    jyunSmartCheck = Jubsu_set("9", jyunBunya, jyunJinType, jyunSusik, jyunBohum);
                    jyunBohum = "9";
                }
                else if (jyunBohum == "8" || jyunBohum == "9" || jyunBohum == "0" || jyunBohum == "G" || jyunBohum == "H")
                {
                    // Insurance 0 selects specialty 9 with form M130, insurance 9 and H select
                    // specialty 7 with M120, and insurance 8 and G select specialty 8 with M110.
                    // The key stores 8 for all of them.
                    switch (jyunBohum)
                    {
                        case "0":
                        case "9":
                        case "H":
                            jyunBunya = jyunBohum.Equals("0") ? "9" : "7";
                            jyunSusik = (jyunBohum.Equals("0") ? "M130" // 약국
                                                                : "M120");
                            break;
                        default:
                            jyunBunya = "8";
                            jyunSusik = "M110";
                            break;
                    }

                    jyunBohum = "8";

                    // Visit types 5 and 6 are shifted to 6 and 7 before Jubsu_set so they reach
                    // its timing-5 rule. Example: insurance G with visit 5 gives M110, visit 6 and
                    // receipt 95|S|5|1.
                    switch (jyunJinType)
                    {
                        case "5": jyunJinType = "6"; break;
                        case "6": jyunJinType = "7"; break;
                    }

                    jyunSmartCheck = Jubsu_set("", jyunBunya, jyunJinType, jyunSusik, "S");
                }
                else if (jyunBohum == "J" || jyunBohum == "K")
                {
                    // J and K keep their letter in the key. Specialty 6 and 9 set category 2 and
                    // 9. Any other specialty sets category 1 and is rewritten to 2 for Jubsu_set,
                    // then to 0 for the key.
                    jyunSusik = "C010";
                    switch (jyunBunya)
                    {
                        case "6": jyunJinGu = "2"; break;
                        case "9": jyunJinGu = "9"; break;
                        default: jyunJinGu = "1"; jyunBunya = "2"; break;
                    }

                    // Example: specialty 1 with visit 1 gives category 1 and receipt 0|8|6|1.
                    jyunSmartCheck = Jubsu_set(jyunJinGu, jyunBunya, jyunJinType, jyunSusik, "8");

                    if (jyunBunya != "6" && jyunBunya != "9") jyunBunya = "0";
                }
                else if (jyunBohum == "3" || jyunBohum == "E" || jyunBohum == "F")
                {
                    // Insurance 3, E and F use form H011 with category 5 and store 3 in the key. F
                    // passes 9 to Jubsu_set and the others pass 2, so the receipt type is 13, or
                    // 19 for visit type H.
                    jyunSusik = "H011";
                    jyunSmartCheck = Jubsu_set("5", jyunBunya, jyunJinType, jyunSusik, (jyunBohum.Equals("F") ? "9" : "2"));
                    jyunBohum = "3";
                }
                else
                {
                    // The remaining insurance codes use H010. The category is the specialty
                    // itself, with 6 read as 2, except that insurance 1 and 2 force category 1.
                    // Jubsu_set gets 7 for insurance 2 and 4 otherwise.
                    jyunSusik = "H010";
                    jyunJinGu = (jyunBunya.Equals("6") ? "2" : jyunBunya);
                    if (jyunBohum == "1" || jyunBohum == "2") jyunJinGu = "1";
                    jyunSmartCheck = Jubsu_set(jyunJinGu, jyunBunya, jyunJinType, jyunSusik, (jyunBohum.Equals("2") ? "7" : "4"));
                }

                if (jyunGye == " ") jyunGye = "0";

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                // Visit type D is set for insurance 1 or 2 only after Jubsu_set has run, so the
                // receipt segment reflects the record's visit type while the key shows D.
                if (jyunBohum == "1" || jyunBohum == "2") jyunJinType = "D";
                
                // The count position is 34 from V006 on, 33 for V001, V004 and V005, and 32 for
                // V003.
                if (TrFuncs.StrNCmp(jyunVersion, "V006", 4) >= 0)
                    jyunSusu = TrFuncs.MidX(strLine, 34, 6);
                else if (jyunVersion.Equals("V001") || (TrFuncs.StrNCmp(jyunVersion, "V004", 4) >= 0))
                    jyunSusu = TrFuncs.MidX(strLine, 33, 6);
                else
                    jyunSusu = TrFuncs.MidX(strLine, 32, 6);

                // Only J/K keys get the extra check segment, read at 297, 345 or 346 for V004,
                // V005 and V006. For V001 and V003 it stays empty, which still leaves a trailing
                // empty part.
                if (jyunBohum == "J" || jyunBohum == "K")
                {
                    string m_sCheck = string.Empty;

                    switch (jyunVersion)
                    {
                        case "V004":
                            m_sCheck = TrFuncs.MidX(strLine, 297, 2);
                            break;
                        case "V005":
                            m_sCheck = TrFuncs.MidX(strLine, 345, 2);
                            break;
                        case "V006":
                            m_sCheck = TrFuncs.MidX(strLine, 346, 2);
                            break;
                    }

                    jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + jyunBohumType + "|" + jyunSusu +
                                                "|" + strVer + "|" + jyunStamp + "|" + jyunSmartCheck + "|" + m_sCheck;
                }
                else
                {
                    // The raw strVer, not the mapped version, becomes the version part.
                    jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + jyunBohumType + "|" + jyunSusu +
                                                "|" + strVer + "|" + jyunStamp + "|" + jyunSmartCheck;
                }

                return jyunChungkey;
            }

            if (jyunVersion.Equals("V002")) // HV030
            {
                // Same positions and output as the HV000 branch of GetFileJinKey.
                jyunMonth = TrFuncs.MidX(strLine, 11, 6);
                jyunNo = TrFuncs.MidX(strLine, 1, 10);
                jyunGye = TrFuncs.MidX(strLine, 18, 1);
                jyunBohum = TrFuncs.MidX(strLine, 19, 1);
                jyunBunya = TrFuncs.MidX(strLine, 20, 1);
                jyunStamp = TrFuncs.MidX(strLine, 84, 8);

                if (jyunGye == " ") jyunGye = "0";

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                jyunJinType = TrFuncs.MidX(strLine, 21, 1);
                jyunSusu = TrFuncs.MidX(strLine, 23, 5);

                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya + jyunJinType + "1|" +
                                    jyunSusu + "|HV030|" + jyunStamp;

                return jyunChungkey;
            }

            if (jyunVersion.Equals("001"))                          // H030
            {
                // In the H030 layout the insurance comes only from the form (H010 gives 4, H011
                // gives 5), and no receipt segment is added, unlike the 001 branch of
                // GetFileJinKey.
                jyunMonth = TrFuncs.MidX(strLine, 31, 6);
                jyunNo = TrFuncs.MidX(strLine, 4, 10);
                jyunGye = TrFuncs.MidX(strLine, 20, 1);
                jyunSusik = TrFuncs.MidX(strLine, 14, 4);
                jyunBunya = TrFuncs.MidX(strLine, 267, 2);
                jyunStamp = TrFuncs.MidX(strLine, 21, 8);

                if (jyunGye == " ") jyunGye = "0";

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                switch (jyunSusik)
                {
                    case "H010": jyunBohum = "4"; break;
                    case "H011": jyunBohum = "5"; break;
                }

                jyunJinType = TrFuncs.MidX(strLine, 19, 1);
                jyunSusu = TrFuncs.MidX(strLine, 37, 6);

                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + TrFuncs.MidX(jyunBunya, 2, 1) +
                                            jyunJinType + "1|" + jyunSusu + "|V040|" + jyunStamp;
            }
            else if (jyunVersion.Equals("002"))
            {
                // Unlike the file-based 002 branch, this one remaps only visit types 1/3 and 2/4,
                // so 8 and 9 pass through unchanged; it applies no DRG override and adds no
                // receipt segment.
                jyunMonth = TrFuncs.MidX(strLine, 36, 6);
                jyunNo = TrFuncs.MidX(strLine, 7, 10);
                jyunGye = TrFuncs.MidX(strLine, 31, 1);
                jyunSusik = TrFuncs.MidX(strLine, 17, 4);
                jyunBunya = TrFuncs.MidX(strLine, 34, 1);
                jyunStamp = TrFuncs.MidX(strLine, 21, 8);

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                if (jyunGye == " ") jyunGye = "0";

                switch (jyunSusik)
                {
                    case "H010": jyunBohum = "4"; break;
                    case "H011": jyunBohum = "5"; break;
                }

                // The category at 33 overrides the form-based insurance: 5 gives 3 and 9 gives 9.
                if (TrFuncs.MidX(strLine, 33, 1) == "5")
                    jyunBohum = "3";
                else if (TrFuncs.MidX(strLine, 33, 1) == "9")
                    jyunBohum = "9";

                jyunJinType = TrFuncs.MidX(strLine, 35, 1);
                if (jyunJinType == "1" || jyunJinType == "3") jyunJinType = "1";
                else if (jyunJinType == "2" || jyunJinType == "4") jyunJinType = "2";

                jyunSusu = TrFuncs.MidX(strLine, 42, 6);

                // The one-character specialty is used as is, keeping the five-character code.
                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + jyunBunya +
                                            jyunJinType + "1|" + jyunSusu + "|V060|" + jyunStamp;
            }
            else
            {
                // Fallback layout with the same positions and output as the 000 branch of
                // GetFileJinKey.
                jyunMonth = TrFuncs.MidX(strLine, 62, 6);
                jyunNo = TrFuncs.MidX(strLine, 35, 10);
                jyunGye = TrFuncs.MidX(strLine, 515, 1);
                jyunSusik = TrFuncs.MidX(strLine, 29, 4);
                jyunBunya = TrFuncs.MidX(strLine, 46, 2);
                jyunStamp = TrFuncs.MidX(strLine, 11, 8);

                jyunChungkey = (jyunMonth + "|" + jyunNo);

                if (jyunGye == " ") jyunGye = "0";

                switch (jyunSusik)
                {
                    case "H010": jyunBohum = "4"; break;
                    case "H011": jyunBohum = "5"; break;
                }

                jyunJinType = TrFuncs.MidX(strLine, 113, 2);

                if (jyunJinType == "02" || jyunJinType == "04") jyunJinType = "1";
                else if (jyunJinType == "03" || jyunJinType == "05") jyunJinType = "2";

                jyunSusu = TrFuncs.MidX(strLine, 70, 5);

                jyunChungkey = jyunChungkey + "|" + jyunGye + jyunBohum + TrFuncs.MidX(jyunBunya, 2, 1) + jyunJinType + "1|" +
                                            jyunSusu + "|V030|" + jyunStamp;
            }

            return jyunChungkey;
        }

        /// <summary>
        /// Builds a Korean description from the first five characters of its argument, laid out
        /// like a key's code segment: flag tag, insurance label, specialty, visit type and
        /// sequence. Example: 04011 gives [원]건강보험 의과 입원 1차.
        /// </summary>
        static public string GetMedlogExplain(string strChungkey)
        {
            string sGye = "";
            string sGubun = "";
            string sBonin = "";
            string sGubun2 = "";
            string sWon = "";
            string sReturnStr = "";

            sGye = TrFuncs.MidX(strChungkey, 1, 1);
            sGubun = TrFuncs.MidX(strChungkey, 2, 1);
            sBonin = TrFuncs.MidX(strChungkey, 3, 1);
            sGubun2 = TrFuncs.MidX(strChungkey, 4, 1);
            sWon = TrFuncs.MidX(strChungkey, 5, 1);

            // Flags 0, 1, 2 and 8 get a bracketed tag, with 2 and 8 sharing one; any other flag
            // gets no tag.
            switch (sGye)
            {
                case "0":
                    sReturnStr = "[원]";
                    break;
                case "1":
                    sReturnStr = "[보]";
                    break;
                case "2":
                    sReturnStr = "[추]";
                    break;
                case "8":
                    sReturnStr = "[추]";
                    break;
            }

            if (sGubun == "21" && sGye == "1")
                sReturnStr = "[재]";

            switch (sGubun)
            {
                case "3":
                    if (sGubun2 == "H")
                        sReturnStr = sReturnStr + "의료급여비용 혈액투석 ";
                    else
                        sReturnStr = sReturnStr + "의료급여비용 정액 ";
                    break;
                case "4":
                    sReturnStr = sReturnStr + "건강보험 ";
                    break;
                case "5":
                    sReturnStr = sReturnStr + "의료급여 ";
                    break;
                case "J":
                case "K":
                    // J and K get the 의과 label only when the specialty character is blank and the
                    // visit type is 1 or 2.
                    if (sBonin.Trim() == "" && (sGubun2 == "1" || sGubun2 == "2"))
                        sReturnStr = sReturnStr + "자보 의과 ";
                    else
                        sReturnStr = sReturnStr + "자보 ";
                    break;
                case "7":
                    sReturnStr = sReturnStr + "보훈 ";
                    break;
                case "8":
                    sReturnStr = sReturnStr + "산재 ";
                    switch (sBonin)
                    {
                        case "7":
                            sReturnStr = sReturnStr + "후유";
                            break;
                        case "9":
                            sReturnStr = sReturnStr + "진폐";
                            break;
                    }
                    break;
                case "9":
                    sReturnStr = sReturnStr + "한방 ";
                    break;
            }

            // Visit types B, P and D get their own label below, so the specialty label is skipped
            // for them. Specialty 0 is also skipped under type 3, and specialty 9 under type 9,
            // which has already added its own label.
            if (sGubun2.Trim() != "B" && sGubun2.Trim() != "P" && sGubun2.Trim() != "D")
            {
                switch (sBonin)
                {
                    case "0":
                        if (sGubun != "3")
                        {
                            sReturnStr = sReturnStr + "의과 ";
                        }
                        break;
                    case "1":
                        sReturnStr = sReturnStr + "내과 ";
                        break;
                    case "2":
                        sReturnStr = sReturnStr + "외과 ";
                        break;
                    case "3":
                        sReturnStr = sReturnStr + "산소아청소년과 ";
                        break;
                    case "4":
                        sReturnStr = sReturnStr + "안이비인후과 ";
                        break;
                    case "5":
                        sReturnStr = sReturnStr + "피부비뇨기과 ";
                        break;
                    case "6":
                        sReturnStr = sReturnStr + "치과 ";
                        break;
                    case "9":
                        sReturnStr = sReturnStr + (sGubun.Equals("9") ? "" : "한의과 ");
                        break;
                }
            }

            switch (sGubun2)
            {
                case "1":
                    sReturnStr = sReturnStr + "입원 ";
                    break;
                case "2":
                    sReturnStr = sReturnStr + "외래 ";
                    break;
                case "5":
                    sReturnStr = sReturnStr + "낮병동 ";
                    break;
                case "3":
                    sReturnStr = sReturnStr + "치과 입원 ";
                    break;
                case "4":
                    sReturnStr = sReturnStr + "치과 외래 ";
                    break;
                case "6":
                    sReturnStr = sReturnStr + "한방 입원 ";
                    break;
                case "7":
                    sReturnStr = sReturnStr + "한방 외래 ";
                    break;
                case "H":
                    sReturnStr = sReturnStr + "외래 ";
                    break;
                case "P":
                    sReturnStr = sReturnStr + "신포괄 질병군 입원 ";
                    break;
                case "B":
                    sReturnStr = sReturnStr + "완화의료 정액 입원 ";
                    break;
                case "D":
                    sReturnStr = sReturnStr + "DRG 입원 ";
                    break;
            }

            // The fifth character is written as is before 차, so a blank there leaves only 차 after
            // the labels.
            sReturnStr = sReturnStr + sWon + "차";

            return sReturnStr;
        }

        //======================================
        // 보험종구분
        //======================================
        ///	<summary>보험종구분</summary>
        public static string BohumJongGu(string strData)
        {
            // Only codes 1, 2, 3, 4, 5 and 7 have labels; 6, 8, 9 and anything else return an
            // empty string.
            string strreturn = "";
            switch (strData)
            {
                case "1":
                    strreturn = "재심";
                    break;
                case "2":
                    strreturn = "삼심";
                    break;
                case "3":
                    strreturn = "사심";
                    break;
                case "4":
                    strreturn = "건강보험";
                    break;
                case "5":
                    strreturn = "의료급여";
                    break;
                case "7":
                    strreturn = "보훈";
                    break;
            }

            return strreturn;

        }

        //======================================
        // 보호종구분
        //======================================
        ///	<summary>보호종구분</summary>
        public static string BohoJongGu(string strData)
        {
            // Only codes 1, 2, 4, 6, 8 and 9 have labels; anything else returns an empty string.
            string strreturn = "";
            switch (strData)
            {
                case "1":
                    strreturn = "1종";
                    break;
                case "2":
                    strreturn = "2종";
                    break;
                case "4":
                    strreturn = "행려";
                    break;
                case "6":
                    strreturn = "2종장애인 2차진료";
                    break;
                case "8":
                    strreturn = "2종장애인 1차진료";
                    break;
                case "9":
                    strreturn = "노숙자 및 외국인 근로자";
                    break;
            }

            return strreturn;

        }

        //======================================
        // 차트 저장경로를 청구키에 의해 결정
        //======================================
        public static string getDirectory(string strChungkey)
        {
            // Builds a relative path starting with a backslash from characters 2 to 4 of the code
            // segment: type folder, then specialty folder, then visit folder. Unmatched codes add
            // no folder. Example: 04011 gives \건강보험\의과분야\입원.
            string strDirectory = "";
            string strGubun = "";
            string strBonin = "";
            string strGubun2 = "";

            strGubun = TrFuncs.MidX(strChungkey, 2, 1);
            strBonin = TrFuncs.MidX(strChungkey, 3, 1);
            strGubun2 = TrFuncs.MidX(strChungkey, 4, 1);

            #region 보험유형 파악..
            // Types 1, 2 and 5 share one folder. Type 8 appends a suffix to the same folder name,
            // with no separator, when the specialty is 7 or 9.
            switch (strGubun)
            {
                case "3":
                    strDirectory = strDirectory + "\\정신과정액";
                    break;
                case "4":
                    strDirectory = strDirectory + "\\건강보험";
                    break;
                case "1":
                case "2":
                case "5":
                    strDirectory = strDirectory + "\\의료급여";
                    break;
                case "7":
                    strDirectory = strDirectory + "\\보훈";
                    break;
                case "9":
                    strDirectory = strDirectory + "\\한방";
                    break;
                case "8":
                    strDirectory = strDirectory + "\\산재";
                    switch (strBonin)
                    {
                        case "7":
                            strDirectory = strDirectory + "후유";
                            break;
                        case "9":
                            strDirectory = strDirectory + "진폐";
                            break;
                    }
                    break;
            }
            #endregion

            #region 분야형태 파악..
            // Visit types B and P replace the specialty folder with their own. D is not excluded
            // here, unlike in GetMedlogExplain, so a D key keeps its specialty folder.
            if (strGubun2.Trim() != "B" && strGubun2.Trim() != "P")
            {
                switch (strBonin)
                {
                    case "0":
                        strDirectory = strDirectory + "\\의과분야";
                        break;
                    case "1":
                        strDirectory = strDirectory + "\\내과분야";
                        break;
                    case "2":
                        strDirectory = strDirectory + "\\외과분야";
                        break;
                    case "3":
                        strDirectory = strDirectory + "\\산소분야";
                        break;
                    case "4":
                        strDirectory = strDirectory + "\\안이분야";
                        break;
                    case "5":
                        strDirectory = strDirectory + "\\피비분야";
                        break;
                    case "6":
                        strDirectory = strDirectory + "\\치과분야";
                        break;
                    case "9":
                        strDirectory = strDirectory + "\\한방분야";
                        break;
                }
            }
            else  // 완화의료 입원인 경우
            {
                if (strGubun2.Trim() == "B")
                {
                    strDirectory = strDirectory + "\\완화의료 정액 입원";
                }
                // 신포괄 입원인 경우
                else if (strGubun2.Trim() == "P")
                {
                    strDirectory = strDirectory + "\\신포괄 질병군 입원";
                }
            }
            #endregion

            // B, P and D have no case here, so those paths end without a visit folder.
            switch (strGubun2)
            {
                case "1":
                case "3":
                case "6":
                    strDirectory = strDirectory + "\\입원";
                    break;
                case "2":
                case "4":
                case "7":
                    strDirectory = strDirectory + "\\외래";
                    break;
                case "5":
                    strDirectory = strDirectory + "\\낮병동";
                    break;
            }

            return strDirectory;
        }

        /// <summary>
        /// 심평원 청구점검 대상 파일 지역로컬 폴더명
        /// </summary>
        /// <param name="strChungkey"></param>
        /// <returns></returns>
        public static string GetSmartCheckLocalPath(string strChungkey)
        {
            // Splits the full key on '|' and needs at least four parts; otherwise it returns
            // \ClaimData\알수없음. Example: 202401|1234567890|04011|12 gives
            // \ClaimData\202401\건강보험\의과분야\입원\1234567890.
            string[] strJinData;
            string strJungGu, strBunya, strWonGbn;
            string strMonth, strValidate, strSelfDirectory;

            strJungGu = "";
            strBunya = "";
            strWonGbn = "";
            strMonth = "";
            strValidate = "";
            strSelfDirectory = "";

            strJinData = strChungkey.Split(new Char[] { '|' });

            if (strJinData.Length > 3)
            {
                strMonth = strJinData[0];
                strValidate = strJinData[1];
                strJungGu = TrFuncs.MidX(strJinData[2], 2, 1);
                strBunya = TrFuncs.MidX(strJinData[2], 3, 1);
                strWonGbn = TrFuncs.MidX(strJinData[2], 4, 1);

                #region 저장경로를 보험종별로 구분..
                strSelfDirectory = "\\ClaimData\\" + strMonth;

                // Only types 4 and 1/2/5 get named folders. Every other code, unlike in
                // getDirectory, gets the 알수없음 folder, so each level of the path is always present.
                switch (strJungGu)
                {
                    case "4":
                        strSelfDirectory = strSelfDirectory + "\\건강보험";
                        break;
                    case "1":
                    case "2":
                    case "5":
                        strSelfDirectory = strSelfDirectory + "\\의료급여";
                        break;
                    default:
                        strSelfDirectory = strSelfDirectory + "\\알수없음";
                        break;
                }
                #endregion

                #region 저장경로를 분야로 구분..
                switch (strBunya)
                {
                    case "0":
                        strSelfDirectory = strSelfDirectory + "\\의과분야";
                        break;
                    case "1":
                        strSelfDirectory = strSelfDirectory + "\\내과분야";
                        break;
                    case "2":
                        strSelfDirectory = strSelfDirectory + "\\외과분야";
                        break;
                    case "3":
                        strSelfDirectory = strSelfDirectory + "\\산소분야";
                        break;
                    case "4":
                        strSelfDirectory = strSelfDirectory + "\\안이분야";
                        break;
                    case "5":
                        strSelfDirectory = strSelfDirectory + "\\피비분야";
                        break;
                    case "6":
                        strSelfDirectory = strSelfDirectory + "\\치과분야";
                        break;
                    case "9":
                        strSelfDirectory = strSelfDirectory + "\\한방분야";
                        break;
                    default:
                        strSelfDirectory = strSelfDirectory + "\\알수없음";
                        break;
                }
                #endregion

                #region 저장경로를 입원.외래.낮병동 구분..
                // Visit types B, P and D land in the 알수없음 folder here.
                switch (strWonGbn)
                {
                    case "1":
                    case "3":
                    case "6":
                        strSelfDirectory = strSelfDirectory + "\\입원";
                        break;
                    case "2":
                    case "4":
                    case "7":
                        strSelfDirectory = strSelfDirectory + "\\외래";
                        break;
                    case "5":
                        strSelfDirectory = strSelfDirectory + "\\낮병동";
                        break;
                    default:
                        strSelfDirectory = strSelfDirectory + "\\알수없음";
                        break;
                }
                #endregion

                // The claim number, which is the second part of the key, becomes the last folder.
                strSelfDirectory = strSelfDirectory + "\\" + strValidate;
            }
            else
            {
                strSelfDirectory = "\\ClaimData\\" + "알수없음";
            }

            return strSelfDirectory;
        }


        /// <summary>
        /// 청구키로 보험구분 찾기
        /// </summary>
        public static char get_BohumGbn(string sKey)
        {
            // Returns the second character of the code segment. For type 8 the third character
            // refines it: 7 gives A and 9 gives B. The key needs at least two characters, or three
            // when the type is 8, or indexing throws.
            char ch = sKey[1];

            // 산재이면 조건분기
            switch (ch)
            {
                case '8':
                    // 후유
                    if (sKey[2] == '7')
                        ch = 'A';
                    // 진폐
                    if (sKey[2] == '9')
                        ch = 'B';
                    break;
            }

            return ch;
        }
        
        
        /// <summary>
        /// 청구키로 구분에 들어갈 분야 찾기
        /// </summary>
        public static char get_BunyaGbn(string sKey)
        {
            // Returns the third character, the same position getDirectory reads as the specialty;
            // it throws if the key is shorter than three characters.
            return sKey[2];
        }
        
        /// <summary>
        /// 청구키로 입원/외래 구분 찾기
        /// </summary>
        public static char get_InoutGbn(string sKey)
        {
            // Groups the fourth character into 1 (codes 1, 3 and 6, which getDirectory files under
            // 입원, plus B and P), 2 (codes 2, 4 and 7) or 3 (code 5). D and any other code return a
            // blank.
            char ch = ' ';

            switch (sKey[3])
            {
                case '1':
                case '3':
                case '6':
                case 'B':
                case 'P':
                    ch = '1';
                    break;
                case '2':
                case '4':
                case '7':
                    ch = '2';
                    break;
                case '5':
                    ch = '3';
                    break;
            }

            return ch;
        }

    }

}
