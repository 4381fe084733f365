/*
 * Checks codes used during layout validation and sets up the working tables for a check run.
 * Hosp_3cha_JijungGiho_Check tests an eight-character code against a fixed list that depends on a
 * date string. IsPregnant and ms007_Stage_Check test diagnosis codes: the first against fixed code
 * ranges, the second against the stage values allowed for each code category. InitTables must run
 * before any check records results. It replaces every list and DataTable field of the partial
 * class, loads three tables for online use only, and builds dtResult, the table that collects
 * error rows.
 */
using System;
using System.Collections.Generic;
using System.Data; // DataTable을 사용할 수 있도록 한다.

using Torvero.BizSamLoad;

using BizLoadBase;

using BizMasterObject;


namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// Returns true only when strkiho appears in the list chosen by sDate. Only the first six
        /// characters of sDate are compared against the four boundary strings. The branches are
        /// tested in ascending order, so the first boundary that sDate sorts below picks the list,
        /// and a value at or past the last boundary uses the final list. Matching is exact and
        /// case-sensitive with no trimming, so a code with a trailing space never matches. A null
        /// strkiho just fails every comparison and yields false.
        /// </summary>
        private bool Hosp_3cha_JijungGiho_Check(string strkiho, string sDate)
        {
            // Every branch assigns blRet, so this starting value is only the declared default.
            bool blRet = false;

            // Earliest period: sDate sorts below the first boundary over six characters.
            if (TrFuncs.StrNCmp(sDate, "200901", 6) < 0)
            {
                // Codes are compared as whole strings, so the list order does not matter. Adding a
                // code here affects only this period, not the later ones.
                if (strkiho == "34100075"
                       || strkiho == "11100958"
                       || strkiho == "11100079"
                       || strkiho == "31100554"
                       || strkiho == "11100915"
                       || strkiho == "11100095"
                       || strkiho == "11100222"
                       || strkiho == "11100567"
                       || strkiho == "38100215"
                       || strkiho == "35100010"
                       || strkiho == "21100021"
                       || strkiho == "11100800"
                       || strkiho == "37100017"
                       || strkiho == "36100013"
                       || strkiho == "31100473"
                       || strkiho == "11100028"
                       || strkiho == "11100338"
                       || strkiho == "11100257"
                       || strkiho == "11100206"
                       || strkiho == "11100443"
                       || strkiho == "21100039"
                       || strkiho == "37100149"
                       || strkiho == "11100184"
                       || strkiho == "11100036"
                       || strkiho == "11100818"
                       || strkiho == "21100063"
                       || strkiho == "32100035"
                       || strkiho == "36100021"
                       || strkiho == "11100729"
                       || strkiho == "11100010"
                       || strkiho == "32100124"
                       || strkiho == "37100092"
                       || strkiho == "35100061"
                       || strkiho == "37100025"
                       || strkiho == "11100168"
                       || strkiho == "21100390"
                       || strkiho =="34100199"
                       || strkiho =="34100016"
                       || strkiho =="33100128"
                       || strkiho =="11100117"
                       || strkiho =="11100494"
                       || strkiho =="31100309"
                       || strkiho =="34100041"
                       || strkiho =="34100296")
                {
                    blRet = true;
                }
                else
                {
                    blRet = false;
                }
            }
            else if (TrFuncs.StrNCmp(sDate, "201201", 6) < 0)
            {
                // Second period: sDate is at or past the first boundary but below the second. Some
                // codes from the first list are dropped here and others are added, so each
                // period's list has to be edited on its own.
                if (  strkiho == "11100338"
                       || strkiho == "11100028"
                       || strkiho == "37100017"
				       || strkiho == "38100215"
                       || strkiho == "11100168"
                       || strkiho == "37100025"
                       || strkiho == "11100494"
                       || strkiho == "11100117"
                       || strkiho == "21100039"
                       || strkiho == "34100199"
                       || strkiho == "37100092"
                       || strkiho == "21100390"
                       || strkiho == "21100021"
                       || strkiho == "31100813"
                       || strkiho == "11100958"
                       || strkiho == "11100079"
                       || strkiho == "11100800"
                       || strkiho == "31100767"
                       || strkiho == "34100296"
                       || strkiho == "11100222"
                       || strkiho == "31100473"
                       || strkiho == "11100206"
                       || strkiho == "11100443"
                       || strkiho == "32100035"
                       || strkiho == "37100149"
                       || strkiho == "35100061"
                       || strkiho == "31100309"
                       || strkiho == "11100915"
                       || strkiho == "11100818"
                       || strkiho == "21100063"
                       || strkiho == "31100651"
                       || strkiho == "11100036"
                       || strkiho == "31100554"
                       || strkiho == "36100013"
                       || strkiho == "35100010"
                       || strkiho == "36100021"
                       || strkiho == "11100052"
                       || strkiho == "34100016"
                       || strkiho == "33100128"
                       || strkiho == "34100041"
                       || strkiho == "32100124"
                       || strkiho == "31100627"
                       || strkiho == "11100095"
                       || strkiho == "11100184")
                {
                    blRet = true;
                }
                else
                {
                    blRet = false;
                }
            }
            else if (TrFuncs.StrNCmp(sDate, "201302", 6) < 0)
            {
                // Third period. This list holds the same codes as the next branch, plus 32100124.
                if (strkiho == "11100028"
                       || strkiho == "11100052"
                       || strkiho == "11100079"
                       || strkiho == "11100095"
                       || strkiho == "11100117"
                       || strkiho == "11100168"
                       || strkiho == "11100206"
                       || strkiho == "11100222"
                       || strkiho == "11100338"
                       || strkiho == "11100443"
                       || strkiho == "11100494"
                       || strkiho == "11100800"
                       || strkiho == "11100818"
                       || strkiho == "11100915"
                       || strkiho == "11100958"
                       || strkiho == "21100021"
                       || strkiho == "21100039"
                       || strkiho == "21100063"
                       || strkiho == "21100390"
                       || strkiho == "31100309"
                       || strkiho == "31100473"
                       || strkiho == "31100554"
                       || strkiho == "31100627"
                       || strkiho == "31100767"
                       || strkiho == "31100813"
                       || strkiho == "32100035"
                       || strkiho == "32100124"
                       || strkiho == "33100128"
                       || strkiho == "34100016"
                       || strkiho == "34100199"
                       || strkiho == "34100296"
                       || strkiho == "35100010"
                       || strkiho == "35100061"
                       || strkiho == "36100013"
                       || strkiho == "36100021"
                       || strkiho == "37100017"
                       || strkiho == "37100025"
                       || strkiho == "37100092"
                       || strkiho == "37100149"
                       || strkiho == "38100215"
                       || strkiho == "11100435"
                       || strkiho == "31100252"
                       || strkiho == "36100498"
                       || strkiho == "11100184")
                {
                    blRet = true;
                }
                else
                {
                    blRet = false;
                }
            }
            else if (TrFuncs.StrNCmp(sDate, "201501", 6) < 0)
            {
                // Fourth period. This list matches the third branch's list minus 32100124, so a
                // code in that range starts returning false once sDate reaches the third boundary.
                if (strkiho == "11100028"
                       || strkiho == "11100052"
                       || strkiho == "11100079"
                       || strkiho == "11100095"
                       || strkiho == "11100117"
                       || strkiho == "11100168"
                       || strkiho == "11100206"
                       || strkiho == "11100222"
                       || strkiho == "11100338"
                       || strkiho == "11100443"
                       || strkiho == "11100494"
                       || strkiho == "11100800"
                       || strkiho == "11100818"
                       || strkiho == "11100915"
                       || strkiho == "11100958"
                       || strkiho == "21100021"
                       || strkiho == "21100039"
                       || strkiho == "21100063"
                       || strkiho == "21100390"
                       || strkiho == "31100309"
                       || strkiho == "31100473"
                       || strkiho == "31100554"
                       || strkiho == "31100627"
                       || strkiho == "31100767"
                       || strkiho == "31100813"
                       || strkiho == "32100035"
                       || strkiho == "33100128"
                       || strkiho == "34100016"
                       || strkiho == "34100199"
                       || strkiho == "34100296"
                       || strkiho == "35100010"
                       || strkiho == "35100061"
                       || strkiho == "36100013"
                       || strkiho == "36100021"
                       || strkiho == "37100017"
                       || strkiho == "37100025"
                       || strkiho == "37100092"
                       || strkiho == "37100149"
                       || strkiho == "38100215"
                       || strkiho == "11100435"
                       || strkiho == "31100252"
                       || strkiho == "36100498"
                       || strkiho == "11100184")
                {
                    blRet = true;
                }
                else
                {
                    blRet = false;
                }
            }
            else
            {
                // Any sDate at or past the last boundary lands here. This list adds codes that no
                // earlier branch has, such as 38100509, 38100231 and 31100031, and drops others,
                // such as 11100028.
                if (strkiho == "11100052"
                       || strkiho == "11100079"
                       || strkiho == "11100095"
                       || strkiho == "11100117"
                       || strkiho == "11100435"
                       || strkiho == "11100168"
                       || strkiho == "11100206"
                       || strkiho == "11100338"
                       || strkiho == "11100443"
                       || strkiho == "11100184"
                       || strkiho == "11100494"
                       || strkiho == "11100800"
                       || strkiho == "11100915"
                       || strkiho == "11100958"
                       || strkiho == "21100021"
                       || strkiho == "21100039"
                       || strkiho == "21100063"
                       || strkiho == "21100390"
                       || strkiho == "38100215"
                       || strkiho == "38100509"
                       || strkiho == "38100231"
                       || strkiho == "31100031"
                       || strkiho == "31100309"
                       || strkiho == "31100554"
                       || strkiho == "31100767"
                       || strkiho == "31100473"
                       || strkiho == "31100627"
                       || strkiho == "31100813"
                       || strkiho == "31100252"
                       || strkiho == "32100035"
                       || strkiho == "33100128"
                       || strkiho == "34100016"
                       || strkiho == "36100498"
                       || strkiho == "34100199"
                       || strkiho == "34100296"
                       || strkiho == "35100010"
                       || strkiho == "35100061"
                       || strkiho == "36100013"
                       || strkiho == "36100021"
                       || strkiho == "37100017"
                       || strkiho == "37100025"
                       || strkiho == "37100092"
                       || strkiho == "37100149"
               )
                {
                    blRet = true;
                }
                else
                {
                    blRet = false;
                }
            }
            // The result depends only on the two arguments. No field is read or changed.
            return blRet;
        }

        /// <summary>
        /// Returns true when sSang falls in one of the listed O or Z ranges, or starts with one of
        /// three exact prefixes. Each bound is compared over the number of characters passed to
        /// StrNCmp, so only the leading three or four characters of sSang matter.
        /// </summary>
        private bool IsPregnant(string sSang)
        {
            bool blRet = false;
            // Worked cases: "O14" lies between O10 and O16 and matches. "O362" is at most "O363"
            // over four characters and matches. "O364" is above O363 and below O365, so it does
            // not match. O17 to O19, O30 and O42 fall between the ranges and are rejected. "Z33",
            // "Z321" and "O600" must match their prefix exactly.
            if ((TrFuncs.StrNCmp(sSang, "O10", 3) >= 0 && TrFuncs.StrNCmp(sSang, "O16", 3) <= 0) ||
                (TrFuncs.StrNCmp(sSang, "O20", 3) >= 0 && TrFuncs.StrNCmp(sSang, "O29", 3) <= 0) ||
                (TrFuncs.StrNCmp(sSang, "O31", 3) >= 0 && TrFuncs.StrNCmp(sSang, "O363", 4) <= 0) ||
                (TrFuncs.StrNCmp(sSang, "O365", 4) >= 0 && TrFuncs.StrNCmp(sSang, "O41", 3) <= 0) ||
                (TrFuncs.StrNCmp(sSang, "O43", 3) >= 0 && TrFuncs.StrNCmp(sSang, "O48", 3) <= 0) ||
                (TrFuncs.StrNCmp(sSang, "Z34", 3) >= 0 && TrFuncs.StrNCmp(sSang, "Z36", 3) <= 0) ||
                TrFuncs.StrNCmp(sSang, "Z33", 3) == 0 || TrFuncs.StrNCmp(sSang, "Z321", 4) == 0 || TrFuncs.StrNCmp(sSang, "O600", 4) == 0)
            {
                // The conditions are joined with OR, so one matching range is enough. No other
                // branch resets blRet.
                blRet = true;
            }

            return blRet;
        }

        /// <summary>
        /// 테이블 초기화
        /// </summary>
        /// <returns>성공시 1, 실패시 -1</returns>
        public int InitTables(clsLoadBase clsPBT)
        {
            // Each call replaces these fields with new empty instances, so nothing loaded or
            // stacked by an earlier run carries over. The checks that fill them can therefore
            // assume they start empty.
            st_BSuga = new List<STRUCT_GM_BSUGA>();
            dt_HSug1_stack = new DataTable();
            st_BYaka = new List<STRUCT_GM_BYAKA>();
            st_BYakalow = new List<STRUCT_GM_BYAKALOW>();
            st_BSangs = new List<STRUCT_GM_BSANG>();
            dt_HSug3_stack = new DataTable();
            st_BWonrs = new List<STRUCT_GM_BWONR>();
            st_BJaer = new List<STRUCT_GM_BJAER>();
            dt_BSuip_stack = new DataTable();
            dt_YJoje_stack = new DataTable();
            dt_YOjae_stack = new DataTable();
            dt_YYaka_stack = new DataTable();
            dt_HHyul_stack = new DataTable();
            dt_HanSang_stack = new DataTable();
            dt_NewDrg_stack = new DataTable();
            dt_BDRG_stack = new DataTable();
            st_DuplSang = new List<STRUCT_GM_DUPLSANG>();
            dt_YSuga_stack = new DataTable();

            //오프라인의 경우에는 테이블을 읽어오지 않는다. (그냥넘어간다)
            if (TrPublic.loginInfo.blLocal == false && TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 6 && TrPublic.loginInfo.iUseGubun != 2)
            {
                // Loading happens only when the login is not local and iUseGubun is not 2, 3 or 6.
                // In those cases the three tables below stay as the empty instances created above.
                // The loads use the strYkiho field, so it must be set before this method is
                // called. They run in a fixed order and stop at the first failure.
                if (!clsPBT.LoadYJOJE(strYkiho))
                    return -1;

                // When a load fails the method returns -1 right away. dtResult is then not rebuilt
                // and still holds its earlier instance, or null on the first call, so callers must
                // check the return value before using it.
                if (!clsPBT.LoadYOJAE(strYkiho))
                    return -1;

                // This is the last load. Once it succeeds, execution continues to build the result
                // table.
                if (!clsPBT.LoadYYAKA(strYkiho))
                    return -1;
            }


            //결과용 테이블 초기화
            dtResult = new DataTable();
            // Type.GetType("System.String") gives the same type as typeof(string). Every column
            // holds text, including nFile and nLine.
            dtResult.Columns.Add("cIlyun", Type.GetType("System.String"));
            dtResult.Columns.Add("nFile", Type.GetType("System.String"));
            dtResult.Columns.Add("nLine", Type.GetType("System.String"));
            dtResult.Columns.Add("cCode", Type.GetType("System.String"));
            dtResult.Columns.Add("cErrCode", Type.GetType("System.String"));
            dtResult.Columns.Add("cChubangNum", Type.GetType("System.String"));
            dtResult.Columns.Add("cErrMsg", Type.GetType("System.String"));
            dtResult.Columns.Add("cErrModify", Type.GetType("System.String"));
            dtResult.Columns.Add("cChGubun", Type.GetType("System.String"));
            // The key spans six columns, so adding a row that repeats all six values throws a
            // ConstraintException. cErrMsg, cErrModify and cChGubun are not part of the key. Two
            // errors that differ only in those columns therefore count as duplicates.
            dtResult.PrimaryKey = new DataColumn[] { dtResult.Columns["cIlyun"], dtResult.Columns["nFile"], dtResult.Columns["nLine"], dtResult.Columns["cCode"], dtResult.Columns["cErrCode"], dtResult.Columns["cChubangNum"] };
            // The view sorts on the key columns as strings. For example, an nLine of "10" sorts
            // before "9" unless the values are zero-padded when they are written.
            dtResult.DefaultView.Sort = "cIlyun, nFile, nLine, cCode, cErrCode, cChubangNum";

            // Returns 1 only after all three loads succeed, or after they are skipped, and once
            // dtResult has its schema.
            return 1;
        }
        /** ms007==STAGE <==> 암병기-C00...C69 */
        private bool ms007_Stage_Check(string[] strSpecial, clsZSangList subZSangList)
        {
            // Stays false for any category not handled below, so an unknown cancer code fails the
            // check.
            bool blRet = false;

            // strSpecial must have at least two elements, and neither of the first two may be
            // null. Otherwise the indexing or Trim throws. Trim and ToUpper let input such as "
            // 4a" match "4A".
            string sSangCode = strSpecial[0].Trim().ToUpper();
            string sStage = strSpecial[1].Trim().ToUpper();

            // Narrows the diagnosis code to the part MidX returns for offset 1 and length 3. All
            // comparisons below work on that three-character category rather than the full code.
            sSangCode = TrFuncs.MidX(sSangCode, 1, 3);

            // The range C00 to C08 covers every three-character category between those bounds. C09
            // is not in the range and is not listed, so it falls through to the later branches and
            // matches none of them.
            if (((TrFuncs.StrNCmp(sSangCode, "C00", 3) >= 0 && TrFuncs.StrNCmp(sSangCode, "C08", 3) <= 0) ||
                    sSangCode == "C10" || sSangCode == "C13" || sSangCode == "C30"
                     || sSangCode == "C31" || sSangCode == "C32"))
            {
                // Stages must match a listed value exactly. For example, "4" alone is rejected for
                // these categories, while "4A" is accepted.
                if (sStage == "1" || sStage == "2" ||
                       sStage == "3" || sStage == "4A" || sStage == "4B" || sStage == "4C")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C11")
            {
                // C11 has its own set of stages, which includes split stage-2 values.
                if (sStage == "1" || sStage == "2A" || sStage == "2B" ||
                             sStage == "3" || sStage == "4A" || sStage == "4B" || sStage == "AC")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C15")
            {
                // For C15, both a plain "4" and the "4A"/"4B" forms are accepted.
                if (sStage == "1" || sStage == "2A" || sStage == "2B" ||
                       sStage == "3" || sStage == "4A" || sStage == "4B" || sStage == "4")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C16")
            {
                // For C16, stage 1 must carry a letter ("1A" or "1B"). A plain "1" is rejected.
                if (sStage == "1A" || sStage == "1B" || sStage == "2" ||
                         sStage == "3A" || sStage == "3B" || sStage == "4")
                {
                    blRet = true;
                }

            }
            else if (sSangCode == "C18" || sSangCode == "C19" || sSangCode == "C20")
            {
                // C18, C19 and C20 share one stage list, which accepts 3A to 3C but not a plain
                // "3".
                if (sStage == "1" || sStage == "2A" || sStage == "2B" ||
                       sStage == "3A" || sStage == "3B" || sStage == "3C" || sStage == "4")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C21")
            {
                // For C21, a plain "3" is rejected. Only "3A" or "3B" pass.
                if (sStage == "1" || sStage == "2" || sStage == "3A" ||
                       sStage == "3B" || sStage == "4")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C22" || sSangCode == "C23" || sSangCode == "C24")
            {
                // C22, C23 and C24 share this list. It differs from the C21 list only by also
                // accepting "3C".
                if (sStage == "1" || sStage == "2" || sStage == "3A" ||
                   sStage == "3B" || sStage == "3C" || sStage == "4")
                {
                    blRet = true;
                }

            }
            else if (sSangCode == "C25")
            {
                // For C25, stages 1 and 2 must carry a letter, while stages 3 and 4 must not.
                if (sStage == "1A" || sStage == "1B" || sStage == "2A" || sStage == "2B" ||
                         sStage == "3" || sStage == "4")
                {
                    blRet = true;
                }

            }
            else if (sSangCode == "C34")
            {
                // For C34, stages 1 to 3 must be split into A/B forms. Only stage 4 is accepted
                // without a letter.
                if (sStage == "1A" || sStage == "1B" || sStage == "2A" ||
                         sStage == "2B" || sStage == "3A" || sStage == "3B" || sStage == "4")
                {
                    blRet = true;
                }

            }
            else if (sSangCode == "C40")
            {
                // For C40, a plain "4" is rejected, and only "4A" or "4B" pass.
                if (sStage == "1A" || sStage == "1B" || sStage == "2A" ||
                       sStage == "2B" || sStage == "3" || sStage == "4A" || sStage == "4B")
                {
                    blRet = true;
                }

            }
            else if (sSangCode == "C43")
            {
                // C43 is the only category here that accepts "2C".
                if (sStage == "1A" || sStage == "1B" || sStage == "2A" ||
                       sStage == "2B" || sStage == "2C" || sStage == "3" || sStage == "4")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C44" || sSangCode == "C61" || sSangCode == "C64"
                          || sSangCode == "C65" || sSangCode == "C67")
            {
                // These five categories accept only the four plain digit stages. Any lettered form
                // is rejected.
                if (sStage == "1" || sStage == "2" || sStage == "3" || sStage == "4")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C50")
            {
                // The C50 list is the same as the shared list for C18 to C20.
                if (sStage == "1" || sStage == "2A" || sStage == "2B" ||
                       sStage == "3A" || sStage == "3B" || sStage == "3C" || sStage == "4")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C53")
            {
                // C53 accepts three levels of detail, from a plain digit to forms such as "1A1"
                // and "1B2". Stage 4 must still carry a letter.
                if (sStage == "1" || sStage == "1A" || sStage == "1A1" || sStage == "1A2" ||
                                sStage == "1B" || sStage == "1B1" || sStage == "1B2" || sStage == "2" ||
                                    sStage == "2A" || sStage == "2B" || sStage == "3" || sStage == "3A" ||
                                         sStage == "3B" || sStage == "4A" || sStage == "4B")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C54")
            {
                // C54 accepts plain and lettered forms for stages 1 to 3. Stage 4 needs a letter.
                if (sStage == "1" || sStage == "1A" || sStage == "1B" || sStage == "1C" || sStage == "2" || sStage == "2A" || sStage == "2B" || sStage == "3" ||
                         sStage == "3A" || sStage == "3B" || sStage == "3C" || sStage == "4A" || sStage == "4B")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C56")
            {
                // For C56, every stage except 4 must carry a letter.
                if (sStage == "1A" || sStage == "1B" || sStage == "1C" || sStage == "2A" || sStage == "2B" || sStage == "2C" || sStage == "3A" || sStage == "3B" || sStage == "3C" || sStage == "4")
                {
                    blRet = true;
                }
            }
            else if (sSangCode == "C62")
            {
                // C62 is the only category that accepts "1S". It lists no stage 4, so any stage-4
                // value fails for this category.
                if (sStage == "1" || sStage == "1A" || sStage == "1B" || sStage == "1S" || sStage == "2" ||
                       sStage == "2A" || sStage == "2B" || sStage == "2C" || sStage == "3" || sStage == "3A" ||
                             sStage == "3B" || sStage == "3C")
                {
                    blRet = true;
                }
            }
            // The result depends only on strSpecial. subZSangList is not read, and no field is
            // changed.
            return blRet;

        }
    }
}
