/*
 * Holds the constants, per-instance state and code classifiers of a claim layout checker, split
 * across a partial class. The two constructors differ only in whether a SQL connection is fetched
 * into dbMain, and that choice rests on the global login mode; both clear the error flag. Three
 * susulCheck variants take a procedure code, read its first five characters and its eighth
 * character, and raise up to five ref boolean flags. Two of the variants also gate some codes on
 * an 8-character yyyymmdd start date. The variants classify several codes differently, so which
 * one a caller picks changes the flags. ChisikCheck_File gives a yes or no per code, based on its
 * first letter and fixed lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;

using BizMasterObject;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        private sqlConn dbMain;
        /// <summary>
        /// Neither constructor assigns this field, so it holds null until something sets it.
        /// </summary>
        private oleCon oleCon;
        #region constant
        /// <summary>
        /// Result-type codes are single characters compared against record fields, so changing one
        /// changes how records are matched.
        /// </summary>
        private const char OMISSION = '2';
        /// <summary>
        /// Several constant groups reuse the same characters: '3' is POSSIBLE, CONST_CHAR_HOSP3 and
        /// CONST_DATA_1CHA, so a value only means something against the field it was read from.
        /// </summary>
        private const char POSSIBLE = '3';
        private const char FORM_CAUTION = '5';
        /// <summary>
        /// The result codes defined in this group are '2', '3', '5' and '6'; no constant here names
        /// '1' or '4'.
        /// </summary>
        private const char FORM_ADJUST = '6';
        /// <summary>
        /// Return codes: OK is 1 and FAIL is -1.
        /// </summary>
        private const int OK = 1;
        /// <summary>
        /// FAIL is nonzero, so a success test has to compare with OK rather than test for a nonzero
        /// value.
        /// </summary>
        private const int FAIL = -1;
        /// <summary>
        /// The HOSP constants are chars: the digits '0' to '9' plus 'A' and 'B'. The name suffix
        /// matches the character only for 1 to 9; HOSP0 is '0', HOSP11 is 'A' and HOSP12 is 'B'.
        /// </summary>
        private const char CONST_CHAR_HOSP1 = '1';	//1	의료급여 - 1종
        private const char CONST_CHAR_HOSP2 = '2';	//2	의료급여 - 2종
        private const char CONST_CHAR_HOSP3 = '3';	//3	일반
        private const char CONST_CHAR_HOSP4 = '4';	//4	본인부담 경감
        private const char CONST_CHAR_HOSP5 = '5';	//5  퇴행성 무릎관절염 (건강보험 자체사업)
        private const char CONST_CHAR_HOSP6 = '6';	//6  선택진료 건강보험
        private const char CONST_CHAR_HOSP7 = '7';	//7  선택진료 건강보험 산정특례 코드( ( V정책 ) 
        private const char CONST_CHAR_HOSP8 = '8';	//8  선택진료 의료급여 산정특례 코드( G정책 )
        private const char CONST_CHAR_HOSP9 = '9';	//9  선택진료 기타 산정특례 코드( ( V정책 , G정책 이외 ) 
        private const char CONST_CHAR_HOSP0 = '0';	//0  선택진료가 산정특례가 아닌 경우의 코드( 1991.07.01  의료보호국고보조 폐지)
        private const char CONST_CHAR_HOSP11 = 'A';	//A	    66세 이상 해당항목 (1991.07.01)
        private const char CONST_CHAR_HOSP12 = 'B';	//B	    18세 미만 해당항목 (1991.07.01)

        /// <summary>
        /// CONST_LEN_DATE and CONST_LEN_8 are both 8, the width of a yyyymmdd string such as the
        /// sJinStart values compared below with StrNCmp over 8 characters.
        /// </summary>
        private const int CONST_LEN_DATE = 8;
        /// <summary>
        /// CONST_LEN_1 to CONST_LEN_9 hold the number in their own names; CONST_LEN_9 has the same
        /// value as CONST_LEN_EFFECTCODE.
        /// </summary>
        private const int CONST_LEN_1 = 1;
        private const int CONST_LEN_2 = 2;
        private const int CONST_LEN_3 = 3;
        private const int CONST_LEN_4 = 4;
        private const int CONST_LEN_5 = 5;
        private const int CONST_LEN_6 = 6;
        private const int CONST_LEN_7 = 7;
        private const int CONST_LEN_8 = 8;
        private const int CONST_LEN_9 = 9;
        /// <summary>
        /// Number of characters in a drug effect code.
        /// </summary>
        private const int CONST_LEN_EFFECTCODE = 9;  //약제유효코드의 자릿수

        /// <summary>
        /// A single space means in-house prescription and "1" means outside prescription, so
        /// blank-padded fields compare equal to CONST_DATA_WON_EMPTY.
        /// </summary>
        private const string CONST_DATA_WON_EMPTY = " ";	//원외처방여부 일때 원내처방 : " " 원외처방: "1"
        /// <summary>
        /// These flags are strings, not chars, so they compare with string equality against whole
        /// values, unlike the char constants above, which match a single character.
        /// </summary>
        private const string CONST_DATA_BOWAN_1 = "1";
        private const string CONST_DATA_CHUGA_2 = "2";
        private const string CONST_DATA_BUNRI_3 = "3";

        // 20091029 recheck
        // 30	-	행위료 삼차진료처치 3차 종별가산산정
        //3  -  행위료 2차의료 종별가산Data
        //2  -  행위료 1차 의원급 종별가산Data
        //1  -  행위료 1차 보건기관 종별가산Data
        //5  -  정신과
        private const char CONST_DATA_3CHAJEONMUN = '0';
        /// <summary>
        /// The character values do not follow the tier numbers in the comment above. The
        /// tertiary-specialist tier is '0', tertiary is '1', secondary is '2' and primary is '3'.
        /// </summary>
        private const char CONST_DATA_3CHA = '1';
        private const char CONST_DATA_2CHA = '2';
        private const char CONST_DATA_1CHA = '3';
        /// <summary>
        /// CONST_DATA_JUNGSIN is '5', outside the '0' to '3' run that the other tier constants use.
        /// </summary>
        private const char CONST_DATA_JUNGSIN = '5';

        // 20091123
        private const string CONST_DATA_JUSANG = "1";
        /// <summary>
        /// JUSANG, BUSANG and BAEJAE hold "1", "2" and "3", the same values as CONST_DATA_BOWAN_1,
        /// CHUGA_2 and BUNRI_3, so the field being compared decides which group a value belongs to.
        /// </summary>
        private const string CONST_DATA_BUSANG = "2";

        private const string CONST_DATA_BAEJAE = "3";
        #endregion

        #region Global 변수
        /// <summary>
        /// strSutakKiho and YakGwanri_Double_Create start as empty strings rather than null, so
        /// string members can be called on them before they are assigned without a
        /// NullReferenceException.
        /// </summary>
        private string strSutakKiho = String.Empty;
        private string YakGwanri_Double_Create = String.Empty;
        /// <summary>
        /// -1 means no serial has been recorded yet.
        /// </summary>
        public long lOldIlyun = -1;

        /// <summary>
        /// str_Rule_F, Rule_F_OK, sMaxCost, strErrorFileName and strJS008 also start empty, so
        /// length and equality tests on them do not throw before assignment.
        /// </summary>
        private string str_Rule_F = "";
        private string Rule_F_OK = "";
        private string sMaxCost = "";
        private string strErrorFileName = "";
        private string strJS008 = "";

        /// <summary>
        /// lc_valid_yn_recu_fr_dt is a char field and starts as '\0'; valid_recu_fr_dt has no
        /// initialiser and starts as null, unlike the empty strings above.
        /// </summary>
        private char lc_valid_yn_recu_fr_dt;
        private string valid_recu_fr_dt;

        private bool bExistError;
        /// <summary>
        /// cChungnum has no initialiser and is null until assigned. The bool fields that follow all
        /// start false, and the constructors set only bExistError among them.
        /// </summary>
        private string cChungnum;
        private bool bChungBohum;
        private bool IsHanbang;
        private bool IsSanjae;
        private bool bNewDRG;
        private bool bJabo;
        private bool bDRG;
        private DataTable dtComCD;
        private long ChungIlyun;
        private bool bSorecardCheck;
        private bool bYiyuan;
        /// <summary>
        /// The app_ amounts are long fields that start at zero in each new instance; neither
        /// constructor touches them.
        /// </summary>
        long app_total_amt;
        long app_himself_amt;
        long app_caped_amt;
        long app_amt;

        long app_himself_amt_max;
        long app_bohoon;
        long app_jinryo;
        long app_support;

        /// <summary>
        /// Like the app_ totals, this long accumulator starts at zero per instance.
        /// </summary>
        long nYakSangHanChaAek_Total_Add;

        long app_100bonin;
        long app_bohoonbonin;
        long app_100underchong;

        long app_100underbonin;
        long app_100underchung;
        long app_100underbchung;

        string gstrSamFileVer = "";
        bool gStrVer_064 = false;

        long tmpSerial = 0;

        bool bolDangaError = false;

        string tmpSujinDouble = String.Empty;
        /// <summary>
        /// StringDictionary keys are case-insensitive, so codes differing only in letter case share
        /// one entry.
        /// </summary>
        System.Collections.Specialized.StringDictionary sdSujinDouble = new System.Collections.Specialized.StringDictionary();
        /// <summary>
        /// Like sdSujinDouble, this dictionary comes from a field initializer, so each instance
        /// gets its own empty one whichever constructor runs.
        /// </summary>
        System.Collections.Specialized.StringDictionary sdsonoadd = new System.Collections.Specialized.StringDictionary();

        /// <summary>
        /// Despite the str prefix, these two fields are StringDictionary objects; StringDictionary
        /// rejects a null key with ArgumentNullException, so keys must be non-null.
        /// </summary>
        System.Collections.Specialized.StringDictionary strNewDrgSujin = new System.Collections.Specialized.StringDictionary();
        System.Collections.Specialized.StringDictionary strNewDrgJinryo = new System.Collections.Specialized.StringDictionary();

        long DRGMaxDayilSu;
        long nJinChal_Total_Kumaek;
        #endregion


        #region 공개 변수 property

        /// <summary>
        /// DTSFileName is an auto-property with no initialiser, so it reads as null until set.
        /// </summary>
        public string DTSFileName { set; get; }
        /// <summary>
        /// strYkiho is public and starts empty; strMaxAge on the next line is private and also
        /// starts empty.
        /// </summary>
        public string strYkiho = string.Empty;
        string strMaxAge = string.Empty;

        #endregion


        #region 구조체 리스트 변수 증명 및 초기화


        /// <summary>
        /// None of these lists or tables has an initialiser, and neither constructor creates them,
        /// so each is null until assigned; anything that adds to one must create it first.
        /// </summary>
        List<STRUCT_GM_BSUGA> st_BSuga;
        /// <summary>
        /// The _stack fields are DataTables, so their columns must be defined before rows can be
        /// added to them.
        /// </summary>
        System.Data.DataTable dt_HSug1_stack;   //처방일수(hi_order_tte) stack 구조체
        List<STRUCT_GM_BYAKA> st_BYaka;
        List<STRUCT_GM_BYAKALOW> st_BYakalow;
        List<STRUCT_GM_BSANG> st_BSangs;
        System.Data.DataTable dt_HanSang_stack;
        System.Data.DataTable dt_HSug3_stack;
        System.Data.DataTable dt_HHyul_stack;
        List<STRUCT_GM_BWONR> st_BWonrs;
        System.Data.DataTable dt_NewDrg_stack;


        System.Data.DataTable dt_BDRG_stack;

        List<STRUCT_GM_DUPLSANG> st_DuplSang;
        List<STRUCT_GM_BJAER> st_BJaer;

        System.Data.DataTable dt_BSuip_stack;
        System.Data.DataTable dt_YJoje_stack;
        System.Data.DataTable dt_YOjae_stack;
        System.Data.DataTable dt_YYaka_stack;
        System.Data.DataTable dt_YSuga_stack;
        System.Data.DataTable dtResult;

        /// <summary>
        /// Lookups are supplied as delegates so the caller decides where fee and drug master data
        /// come from. Each takes a code and a yyyymmdd claim date.
        /// </summary>
        tr_delegate_check_std_fee gifp_check_std_fee;

        /// <summary>
        /// Like every delegate field here, this one is null until assigned, and invoking it before
        /// then throws NullReferenceException.
        /// </summary>
        tr_delegate_get_pay_type_std_fee gifp_get_pay_type_std_fee;

        tr_delegate_get_master_un_cost_std_fee gifp_get_master_un_cost_std_fee;

        tr_delegate_get_jabomaster_un_cost_std_fee gifp_get_jabomaster_un_cost_std_fee;


        /// <summary>
        /// The medc group follows the std_fee naming but has three delegates, with no jabomaster
        /// counterpart to the fourth std_fee one.
        /// </summary>
        tr_delegate_check_medc gifp_check_medc;

        tr_delegate_get_pay_type_medc gifp_get_pay_type_medc;

        tr_delegate_get_master_un_cost_medc gifp_get_master_un_cost_medc;

        tr_delegate_get_sang_sex gifp_get_sang_sex;

         
        #endregion


        /// <summary>
        /// Creates the checker without any database connection; dbMain stays null.
        /// </summary>
        public clsBizCheckLayout()
        {
            // The parameterless constructor never reads TrPublic.loginInfo, so building one does
            // not depend on that global being set.
            bExistError = false;
        }

        /// <summary>
        /// The connection is skipped when the shared TrPublic.loginInfo has iUseGubun 2 or 7. The
        /// logInfo argument itself is not consulted for that choice, and dbMain stays null in those
        /// modes.
        /// </summary>
        public clsBizCheckLayout(clsLoginInfo logInfo)
        {
            // TrPublic.loginInfo is read first, so it must be non-null when this constructor runs.
            // For example, iUseGubun 1 or 3 opens the connection, while 2 or 7 skips it.
            if( TrPublic.loginInfo.iUseGubun != 2 &&  TrPublic.loginInfo.iUseGubun != 7 )
            {
                // Opened only for the other iUseGubun modes. Anything using dbMain must allow for
                // it being null.
                dbMain = sqlConn.GetsqlConn(logInfo);
            }

            // This runs after the connection step on either branch; if GetsqlConn throws,
            // construction stops before this line.
            bExistError = false;
        }


        /// <summary>
        /// Sets the psychiatric surcharge flags for one procedure code. The flags are only ever set
        /// to true here, never cleared, so the caller must start them at false. Calling this for
        /// several codes then ORs the results together. Only the first five characters pick the
        /// branch; any suffix is ignored.
        /// </summary>
        private void susulCheck(string strCode, ref bool JungJeung_JaeSusul_Find, ref bool JungJeung_Susul_Find, ref bool V191_Susul_Code_Find, ref bool V192_Susul_Code_Find)
        {
            // sCode is overwritten on the next line, so every branch below compares the prefix
            // MidX returns; a code such as "O1643001" is matched as "O1643".
            string sCode = "";

            sCode = TrFuncs.MidX(strCode, 1, 5);

            /* 정신건강의학과 재수진수가산 코드 체크 */
            if (strCode.Length >= 8)
            {
                // A '2' or '3' in the eighth position marks a re-visit surcharge. This is
                // independent of the code prefix checks below.
                if (TrFuncs.MidX(strCode, 8, 1) == "2" || TrFuncs.MidX(strCode, 8, 1) == "3")
                    JungJeung_JaeSusul_Find = true;
            }

            // Every O- and OA-prefixed code in this method sets V192; every S- and M-prefixed code
            // sets V191. All of them also set JungJeung_Susul_Find.
            if (sCode == "OA641" || sCode == "OA642" || sCode == "OA647")
            {
                // Worked example: "OA642001" gives sCode "OA642", so this branch raises
                // JungJeung_Susul_Find and V192_Susul_Code_Find. Its eighth character '1' leaves
                // JungJeung_JaeSusul_Find as it was.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1641" || sCode == "O1642" || sCode == "O1643" || sCode == "O1644" || sCode == "O1645" || sCode == "O1646" || sCode == "O1647")
            {
                // The branches only set flags and return nothing, so splitting the O codes over
                // many branches changes no result; each of them gives the same two flags.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1730" || sCode == "O1740" || sCode == "O1750" || sCode == "O1760" || sCode == "O1770")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1781" || sCode == "O1782" || sCode == "O1783")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1791" || sCode == "O1792" || sCode == "O1793" || sCode == "O1794" || sCode == "O1795" || sCode == "O1796" || sCode == "O1797" || sCode == "O1798")
            {
                // O1791 to O1798 are listed one by one here; susulCheck2 covers the same codes
                // with two range branches that set the same flags.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1823")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1824")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1825" || sCode == "O1826")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1830")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1840")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }

            else if (sCode == "O2031" || sCode == "O2032" || sCode == "O2033")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1671" || sCode == "O1672" || sCode == "O1680" || sCode == "O1710" || sCode == "O1721" ||
            sCode == "O1800" || sCode == "O1810" || sCode == "O1821" || sCode == "O1822" || sCode == "O1850" ||
            sCode == "O1861" ||
           (sCode == "O1873" || sCode == "O1874" || sCode == "O1875" || sCode == "O1878" || sCode == "O1879"))
            {
                // The inner parentheses only group more equality tests joined by ||, so they do
                // not change which codes match.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1705" || sCode == "O1722" || sCode == "O1960" || sCode == "O1970")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O2006" || sCode == "O2007")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "S4621")
            {
                // Example: for "S4622330" the prefix sets JungJeung_Susul_Find and
                // V191_Susul_Code_Find, and the eighth character '3' also sets
                // JungJeung_JaeSusul_Find.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4622")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4640")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4661" || sCode == "S4662")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4780")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4801" || sCode == "S4802" || sCode == "S4803")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4755")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4651" || sCode == "S4652")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4711" || sCode == "S4712" || sCode == "S4713")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6601" || sCode == "M6602" || sCode == "M6605")
            {
                // M6601, M6602 and M6605 set V191 here, whereas susulCheck2 sends M6605 to a V192
                // branch, so the same code yields different flags depending on the variant called.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6593" || sCode == "M6594" || sCode == "M6597")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6631" || sCode == "M6632" || sCode == "M6633")
            {
                // M6632 and M6633 get V191 here, while susulCheck2 and susulCheck3 give them V192.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6641" || sCode == "M6642")
            {
                // A prefix that matches no branch, such as "Z9999", leaves both group flags and
                // JungJeung_Susul_Find untouched; only the eighth-character test above can still
                // have set JungJeung_JaeSusul_Find.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
        }

        /// <summary>
        /// Same flag contract as susulCheck: flags are set to true only, so the caller resets them.
        /// sJinStart is compared as an 8-character yyyymmdd string, so a string comparison orders
        /// by date. A third flag, V191_V192, marks codes that count for both groups.
        /// </summary>
        private void susulCheck2(string strCode, string sJinStart, ref bool JungJeung_JaeSusul_Find, ref bool JungJeung_Susul_Find, ref bool V191_Susul_Code_Find, ref bool V192_Susul_Code_Find, ref bool V191_V192_Susul_Code_Find)
        {
            string sCode = "";

            // The prefix drives every branch; sJinStart is consulted only by the few branches that
            // test a date.
            sCode = TrFuncs.MidX(strCode, 1, 5);

            /* 정신건강의학과 재수진수가산 코드 체크 */
            if (TrFuncs.MidX(strCode, 8, 1) == "2" || TrFuncs.MidX(strCode, 8, 1) == "3")
                JungJeung_JaeSusul_Find = true;

            // Branches are tested in order and the first match wins, so a code listed in two
            // branches only gets the flags of the earlier one. For example, M6597 and M6605 fall
            // into the M6595-M6597 and M6603-M6605 ranges first, so they set V192 plus the
            // combined flag and never reach the later branches that set V191.
            if (sCode == "OA641" || sCode == "OA642" || sCode == "OA647" ||
                (sCode.CompareTo("O1641") >= 0 && sCode.CompareTo("O1647") <= 0))
            {
                // CompareTo bounds are inclusive at both ends, so "O1641", "O1644" and "O1647" all
                // match here, while "O1648" matches no branch in this method.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1660")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1671" || sCode == "O1672")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1680")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }  // 외래특정기호
            else if (sCode == "O1690")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1701" || sCode == "O1702")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1703" || sCode == "O1704")  // 감염외래관리료_1
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1705")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1710" || sCode == "O1721" || sCode == "O1722")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1730" || sCode == "O1740" || sCode == "O1750" || sCode == "O1760")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1770")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("O1781") >= 0 && sCode.CompareTo("O1783") <= 0)
            {
                // An inclusive range: O1781, O1782 and O1783 match, the same codes susulCheck
                // lists one by one.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("O1791") >= 0 && sCode.CompareTo("O1793") <= 0 ||
            sCode == "O1797")
            {
                // && binds tighter than ||, so this reads as the range O1791 to O1793, or O1797.
                // The next branch takes O1794 to O1796 and O1798 the same way, and both branches
                // set the same flags.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("O1794") >= 0 && sCode.CompareTo("O1796") <= 0 ||
            sCode == "O1798")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1800")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1810")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1821" || sCode == "O1822")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1823")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1824")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            // 소아청소년 의료전달체계 가산 수가 - O1825(의원), O1826(병원)
            else if (sCode == "O1825" || sCode == "O1826")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1830")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1840")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1841")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1850")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1861")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1873" || sCode == "O1874")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1875")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1878")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1879")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1890")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1895")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }

            else if (sCode == "O1901" || sCode == "O1902" || TrFuncs.StrNCmp(sJinStart, "20140201", 8) >= 0 &&
                (sCode == "O1903" || sCode == "O1904"))
            {
                // Because && binds tighter than ||, O1901 and O1902 match on any date, while O1903
                // and O1904 need sJinStart at or after 20140201. For example, "O1903" with
                // "20140131" matches no branch in this method and sets no code flag.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1910")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1921" || sCode == "O1922")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1931")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1932" || sCode == "O1935")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1940")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1950")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1960")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1970")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1981" || sCode == "O1982")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O2001" || (sCode.CompareTo("O2003") >= 0 && sCode.CompareTo("O2005") <= 0))
            {
                // O2001 matches alone and O2003 to O2005 as an inclusive range. O2002 is in
                // neither, and no other branch lists it, so it sets nothing.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O2006" || sCode == "O2007")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O2008")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("O2031") >= 0 && sCode.CompareTo("O2033") <= 0)
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6510")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6521" || sCode == "M6522")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("M6531") >= 0 && sCode.CompareTo("M6533") <= 0)
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("M6541") >= 0 && sCode.CompareTo("M6543") <= 0 ||
                TrFuncs.StrNCmp(sJinStart, "20140601", 8) >= 0 && sCode.CompareTo("M6546") >= 0 && sCode.CompareTo("M6548") <= 0)
            {
                // The M6541 to M6543 range applies on any date; M6546 to M6548 need sJinStart at
                // or after 20140601, and before that those codes match nothing further down.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6551" || sCode == "M6552")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("M6561") >= 0 && sCode.CompareTo("M6564") <= 0)
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6571" || sCode == "M6572")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("M6595") >= 0 && sCode.CompareTo("M6597") <= 0)
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
                // StrNCmp over five characters against "M6597" picks out that one code within the
                // range, so M6595 and M6596 get only the first two flags.
                if (TrFuncs.StrNCmp(sCode, "M6597", 5) == 0)
                    V191_V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("M6603") >= 0 && sCode.CompareTo("M6605") <= 0)
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
                // Plain equality does the same job here that StrNCmp does in the branch above,
                // singling out M6605 for the combined flag.
                if (sCode == "M6605")
                    V191_V192_Susul_Code_Find = true;
            }
            else if (sCode.CompareTo("M6611") >= 0 && sCode.CompareTo("M6613") <= 0)
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6620")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6632" || sCode == "M6633")
            {
                // M6632, M6633 and M6644 set both V192 and the combined flag but not V191.
                JungJeung_Susul_Find = true;
                V191_V192_Susul_Code_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6644")
            {
                JungJeung_Susul_Find = true;
                V191_V192_Susul_Code_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "Q8080")
            {
                // Q8080 and Q8103 are the only Q-prefixed codes in the three variants, and only
                // this one recognises them.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "Q8103")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "M6580" || sCode == "M6581" || sCode == "M6582")
            {
                // M6580 to M6582 come after the Q codes; since no earlier branch covers them,
                // their position in the chain does not change the result.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "S4621" || sCode == "S4622")
            {
                // From this branch down, every match sets V191 except the final OZ751 branch,
                // which sets V192.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4640")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4651" || sCode == "S4652")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4661" || sCode == "S4662")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4711" || sCode == "S4712" || sCode == "S4713")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4780")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4801" || sCode == "S4802" || sCode == "S4803")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4755")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6593" || sCode == "M6594" || sCode == "M6597")
            {
                // In practice this branch fires for M6593 and M6594: V191 is set for them, and the
                // combined flag stays as it was.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6601" || sCode == "M6602" || sCode == "M6605")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6631")
            {
                // M6631 alone reaches this V191 branch; M6632 and M6633 were taken by the V192
                // branch above.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "M6641" || sCode == "M6642")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "N0322" || sCode == "N0323" || sCode == "N0324" && TrFuncs.StrNCmp(sJinStart, "20150201", 8) >= 0)
            {
                // Precedence again: N0322 and N0323 match on any date, and only N0324 waits for
                // 20150201. For example, N0324 with "20150131" matches nothing in this method.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "N0333")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "O2063" || sCode == "O2066")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4670")  // 아토피피부염의 조절을 위한 행동치료료
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            else if (sCode == "S4744")  // 중독재활 - 지료도구 사용에 따른 조작료
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
            /* 20090810 시행일자 20091001 */
            else if (TrFuncs.StrNCmp(sJinStart, "20091001", 8) >= 0 && sCode == "OZ751")  // 사이버 심리상담 의뢰
            {
                // Both the date and the code must hold; before 20091001, OZ751 sets no flag,
                // because no other branch lists it.
                JungJeung_Susul_Find = true;      //OZ751
                V192_Susul_Code_Find = true;
            }
        }

        /// <summary>
        /// Same flag contract as the other variants, but this one stops at the first return-branch
        /// match. Unmatched codes fall through to the date-gated HD range at the end.
        /// </summary>
        private void susulCheck3(string strCode, string sJinStart, ref bool JungJeung_JaeSusul_Find, ref bool JungJeung_Susul_Find, ref bool V191_Susul_Code_Find, ref bool V192_Susul_Code_Find)
        {
            string sCode = "";

            // This sets the prefix every test below uses; sJinStart matters only to the final HD
            // test.
            sCode = TrFuncs.MidX(strCode, 1, 5);

            /* 정신건강의학과 재수진수가산 코드 체크 */
            if (TrFuncs.MidX(strCode, 8, 1) == "2" || TrFuncs.MidX(strCode, 8, 1) == "3")
                JungJeung_JaeSusul_Find = true;

            // 배회등 소란행위 예방 재활치료 - 20100101
            if (sCode == "OA641" || sCode == "OA642" || sCode == "OA647" ||
            (sCode.CompareTo("O1641") >= 0 && sCode.CompareTo("O1647") <= 0))
            {
                // These first three branches form an if/else chain with no return, so a matching
                // code goes on to be tested by the checks that follow.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1660")
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            else if (sCode == "O1671" || sCode == "O1672") // 노인만성질환 관리 수가
            {
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
            }
            // 20100801 추가 
            if (TrFuncs.StrNCmp(sCode, "M1661", 5) >= 0 && TrFuncs.StrNCmp(sCode, "M1667", 5) <= 0)
            {
                // StrNCmp over five characters makes M1661 to M1667 inclusive; for example,
                // "M1664" sets the V191 pair and returns before the HD test.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
                return;
            }
            if (sCode == "O1710" || sCode == "O1711" || sCode == "O1721" || sCode == "O1722" ||
                sCode == "O1723")
            {
                // O1711 and O1723 are accepted here, though neither appears in susulCheck or
                // susulCheck2.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
                return;
            }
            // && over || precedence groups the O0203..O0210 range as one alternative next to O2004
            // and O2005. StrNCmp over 5 characters makes the range inclusive.
            if (sCode == "O2004" || sCode == "O2005" || TrFuncs.StrNCmp(sCode, "O0203", 5) >= 0 && TrFuncs.StrNCmp(sCode, "O0210", 5) <= 0)
            {
                // Example: "O0207" falls inside the O0203 to O0210 range and sets the V192 pair,
                // and so does "O2004" through its own equality test.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
                return;
            }
            if ((sCode == "O0211" || sCode == "O0212"))
            {
                // O0211 and O0212 sit just past the O0203 to O0210 range above and set the same
                // flags.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
                return;
            }
            if (sCode == "M6632" || sCode == "M6633" || sCode == "M6634")
            {
                // M6634 is accepted only by this variant. This method has no combined-flag
                // parameter, so M6632 to M6634 set only the V192 pair.
                JungJeung_Susul_Find = true;
                V192_Susul_Code_Find = true;
                return;
            }
            if (sCode == "M6599")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
                return;
            }
            if (sCode == "S4641" || sCode == "S4642")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
                return;
            }
            // The inclusive range S4653..S4658 also covers S4654-S4657.
            if (TrFuncs.StrNCmp(sCode, "S4653", 5) >= 0 && TrFuncs.StrNCmp(sCode, "S4658", 5) <= 0)
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
                return;
            }
            if (sCode == "S4756")
            {
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
                return;
            }
            if (sCode == "O0226" || sCode == "O0227")
            {
                // O0226 and O0227 set V191, unlike every other O-prefixed code in this method,
                // which sets V192.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
                return;
            }


            // This is the last check, so it needs no return. It applies only when sJinStart is on
            // or after 20150201, for HD113 through HD115 inclusive.
            if (TrFuncs.StrNCmp(sJinStart, "20150201", 8) >= 0 && TrFuncs.StrNCmp(sCode, "HD113", 5) >= 0 && TrFuncs.StrNCmp(sCode, "HD115", 5) <= 0)     //소아입원진료가산
            {
                // Example: "HD114" with sJinStart "20150301" sets the V191 pair, while the same
                // code with "20150131" leaves every code flag unchanged.
                JungJeung_Susul_Find = true;
                V191_Susul_Code_Find = true;
            }
        }

        /// <summary>
        /// Decides whether a code goes to the separate check. U-prefixed codes return true unless
        /// they are on the exclusion list below. Only the listed L and E codes return true, and any
        /// other code returns false. An empty code is not U-prefixed and returns false unless it
        /// equals one of the listed codes.
        /// </summary>
        private bool ChisikCheck_File(string CurCode)
        {
            // Only the first character is compared. Any U code not named in the list, including
            // new ones, returns true by default.
            if (TrFuncs.StrNCmp(CurCode, "U", 1) == 0)
            {
                // The list uses exact, case-sensitive string equality, so "U0001" returns false,
                // while "U0003" or a longer "U0001X" returns true.
                if ((CurCode == "U0001") || (CurCode == "U0002") ||
                (CurCode == "U2370") || (CurCode == "U2381") || (CurCode == "U2382") ||
                (CurCode == "U2383") || (CurCode == "U4520") || (CurCode == "U4640") ||
                (CurCode == "U4741") || (CurCode == "U4742") || (CurCode == "U4750") ||
                (CurCode == "U4760") || (CurCode == "U4770") || (CurCode == "U4781") ||
                (CurCode == "U4782") || (CurCode == "U4783") || (CurCode == "U4784") ||
                (CurCode == "U4785") || (CurCode == "U4791") || (CurCode == "U4792") ||
                (CurCode == "U4801") || (CurCode == "U4802") || (CurCode == "U4811") ||
                (CurCode == "U4812") || (CurCode == "U4830") || (CurCode == "U4841") ||
                (CurCode == "U4842") || (CurCode == "U4900") || (CurCode == "U4910") ||
                (CurCode == "U4930") || (CurCode == "U4940") || (CurCode == "U4950") ||
                (CurCode == "U4960") ||
                (CurCode == "U2371") ||
                (CurCode == "U2372") ||
                (CurCode == "U4501") ||
                (CurCode == "U4502") ||
                (CurCode == "U4511") ||
                (CurCode == "U4512")
                )
                    return false;

                // A U code reaching here is not on the exclusion list.
                return true;
            }
            else if ((CurCode == "L0800") ||
                (CurCode == "L0901") ||
                (CurCode == "L0902") ||
                (CurCode == "L0903") ||
                (CurCode == "L0904") ||
                (CurCode == "L0905") ||
                (CurCode == "E9000") ||
                (CurCode == "E9010") ||
                (CurCode == "E9020") ||
                (CurCode == "E9030") ||
                (CurCode == "EX931") ||
                (CurCode == "EX932") ||
                (CurCode == "EX933")
                )
                return true;

            // Examples: "L0800" and "EX931" return true through the list above, while "L0801",
            // "E9040" and "A0001" end here with false.
            return false;

        }

    }
}
