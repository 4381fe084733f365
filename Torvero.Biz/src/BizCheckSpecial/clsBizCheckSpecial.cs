/*
 * Declares the constants, per-instance working state and constructors shared by the other parts of
 * the partial class clsBizCheckSpecial. The constants are fixed-width field lengths,
 * single-character and string type codes, and ten-character item codes that other parts compare
 * against. The fields hold the database connection, preloaded lookup tables, patient and claim
 * values, counters, and result arrays that the check routines fill and read across calls. Each of
 * the three constructors first sets dbMain, or leaves it null, and then calls delegateFunction, so
 * whatever that method sets up can rely on the connection already being assigned.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Data.OleDb;

using Torvero.BizSamLoad;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region << Const Value >>

        /// <summary>
        /// Return codes: NOT_OK is negative and FAIL is positive, so a caller testing only for a
        /// negative result treats FAIL as success; always compare against the named constant.
        /// </summary>
        const int  OK                       = 0;
        const int  NOT_OK                   = -1;
        const int  FAIL                     = 1;

        /// <summary>
        /// Flag characters; CONST_CHAR_ORGTYPE below starts with the same value as NO.
        /// </summary>
        const char NO                      = 'N';
        const char YES                     = 'Y';
        const int  RESI_SKIP               = 1;
        /// <summary>
        /// SPACE and SLASH are the ASCII codes of ' ' and '/', so comparing a char against them
        /// works through C#'s implicit char-to-int conversion.
        /// </summary>
        const int  SPACE                   = 32;
        const int  SLASH                   = 47;
        const string TOKEN                 = "|";
        
        /// <summary>
        /// Distinct from OK, NOT_OK and FAIL, so it cannot be confused with an ordinary result
        /// code.
        /// </summary>
        const int  EXIT_ERR                = 999;

        /// <summary>
        /// Field widths in characters, for cutting fixed-width records with Substring; a wrong
        /// width shifts every field after it in the same record.
        /// </summary>
        const int CONST_LEN_YKIHO        = 8;
        const int CONST_LEN_ILYUN        = 5;
        const int CONST_LEN_DATE         = 8;
        const int CONST_LEN_BUNTYPE      = 1;
        const int CONST_LEN_YAK          = 9;
        const int CONST_LEN_SUGA5        = 5;
        const int CONST_LEN_SUGA8        = 8;
        const int CONST_LEN_CODE         = 9;
        const int CONST_LEN_RULEID       = 8;
        const int CONST_LEN_RULESUBID    = 2;
        const int CONST_LEN_JINGUBUN     = 1;
        /// <summary>
        /// Unlike the other CONST_LEN values, this and CONST_LEN_RESUNHAENG are 100000, the same
        /// size as the preallocated atask and aprec arrays.
        /// </summary>
        const int CONST_LEN_REDASANG     = 100000;
        const int CONST_LEN_RESUNHAENG   = 100000;
        
        const int CONST_LEN_SUSIK        = 2;
        const int CONST_LEN_JUMIN        = 13;
        const int CONST_LEN_JUNGAEK      = 1;
        const int CONST_LEN_GONGSANG     = 1;
        const int CONST_LEN_BOHUMCODE    = 1;
        const int CONST_LEN_RESULT       = 1;
        const int CONST_LEN_NAEWON       = 31;
        const int CONST_LEN_LICENCE      = 8;
        const int CONST_LEN_JINTYPE      = 1;
        const int CONST_LEN_JANGAE       = 1;
        const int CONST_LEN_SUTAK        = 1;
        const int CONST_LEN_REF          = 1;
        const int CONST_LEN_HANG         = 2;
        const int CONST_LEN_MOK          = 2;
        const int CONST_LEN_MYNAEHANG    = 2;
        const int CONST_LEN_LINE         = 4;
        const int CONST_LEN_BUNTYPE2     = 1;
        const int CONST_LEN_HWAKIN       = 50;
        const int CONST_LEN_CJH          = 1;

        const int CONST_LEN_EFFECT       = 9;
        const int CONST_LEN_TOOTH        = 32;
        const int CONST_LEN_ADDSUB       = 5;
        
        const int CONST_LEN_CONFCODE     = 3;
        const int CONST_LEN_CBNUM        = 13;
        const int CONST_LEN_JOJE         = 1;
        const int CONST_LEN_DAECHE       = 1;
        const int CONST_LEN_EXTRADRUG    = 1;
        const int CONST_LEN_SIMSACODE    = 2;

        const int CONST_LEN_JINKWAMOK    = 2;
        const int CONST_LEN_JANGBI       = 5;

        const int CONST_LEN_EFFECTBUN    = 3;

        const int CONST_LEN_SPKIHO       = 4;

        /// <summary>
        /// Item-type codes held as one-character strings, so they must be compared as strings
        /// rather than as chars; the digits 5 and 6 have no entry.
        /// </summary>
        const string CONST_DATA_SUGA     = "1";
        const string CONST_DATA_JUNYONG  = "2";
        const string CONST_DATA_MEDIYAK  = "3";
        const string CONST_DATA_SUIPYAK  = "4";
        const string CONST_DATA_HYUBYAK  = "7";
        const string CONST_DATA_JAERYAK  = "8";

        /// <summary>
        /// Letter item-type codes alongside the digit codes above, held as one-character strings in
        /// the same form.
        /// </summary>
        const string CONST_DATA_HANSUGA  = "A";
        const string CONST_DATA_HANYAKA  = "C";
        const string CONST_DATA_HANHYUB  = "G";

        /// <summary>
        /// Three consecutive lengths, 5, 6 and 7, grouped under one name.
        /// </summary>
        const int CONST_LEN_SANJUNG1     = 5;
        const int CONST_LEN_SANJUNG2     = 6;
        const int CONST_LEN_SANJUNG3     = 7;

        const int CONST_LEN_RULE         = 10;
        const int CONST_LEN_JOJUNG       = 8;
        const int CONST_LEN_MESSAGE      = 8;
        const int CONST_LEN_MYMESSAGE    = 4;
        const int CONST_LEN_EXPTCODE     = 100;
        const int CONST_LEN_JOJUNGNAME   = 100;
        const int CONST_LEN_MESSAGENAME  = 200;

        /// <summary>
        /// FIXD_ID has eight characters, the same as CONST_LEN_RULEID, and matches the code named
        /// in the comment above the CONST_STR_COMCERN values.
        /// </summary>
        const int FIXD_CNT                  = 4;
        const string FIXD_ID                = "09100100";

        const string JINCHAL_ID          = "0103010001";
        
        //=====================================
        // 2014-07-29
        // 09100100 인튜베이션 동일성분 항정의 8번째 코드 2014-07-29
        //=====================================
        const string CONST_STR_COMCERN_01   = "0507050001";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_02   = "0507050002";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_03   = "0507050003";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_04   = "0507050004";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_05   = "0507050005";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_06   = "0507050006";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_07   = "0507050007";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_08   = "0507050008";      // 항정의 8번째 코드                         
        const string CONST_STR_COMCERN_09   = "0507050009";      // 항정의 8번째 코드                         

       //=====================================
        // 2017-09-11
        // 09100100 인튜베이션 동일성분 항정의 8번째 코드 2014-07-29
        // 혈종제거 추가
        //=====================================
        const int CONST_LEN_COMCERN_DANWI_01 = 120;              // 항정의 8번째 코드 
        /// <summary>
        /// Nine ascending numbers, from 120 to 1000000, matching the nine CONST_STR_COMCERN codes
        /// in count and in numeric suffix.
        /// </summary>
        const int CONST_LEN_COMCERN_DANWI_02 = 20000;            // 항정의 8번째 코드 
        const int CONST_LEN_COMCERN_DANWI_03 = 50000;            // 항정의 8번째 코드 
        const int CONST_LEN_COMCERN_DANWI_04 = 100000;           // 항정의 8번째 코드 
        const int CONST_LEN_COMCERN_DANWI_05 = 120000;           // 항정의 8번째 코드 
        const int CONST_LEN_COMCERN_DANWI_06 = 250000;           // 항정의 8번째 코드 
        const int CONST_LEN_COMCERN_DANWI_07 = 300000;           // 항정의 8번째 코드 
        const int CONST_LEN_COMCERN_DANWI_08 = 500000;           // 항정의 8번째 코드 
        const int CONST_LEN_COMCERN_DANWI_09 = 1000000;          // 항정의 8번째 코드 
        //=====================================
        // 2015-01-22
        // 11030128
        //=====================================
        const string CONST_LEN_JUSA1       = "0502010001";
        /// <summary>
        /// Despite the LEN prefix, this and CONST_LEN_JUSA1 hold ten-character code strings, not
        /// lengths.
        /// </summary>
        const string CONST_LEN_JUSA2       = "5402010001";

        //=========================================
        // 2010-08-23 :: 성분계열 코드 변경
        const string CONST_STR_V001        = "V001";
        /// <summary>
        /// Four-character codes, held as strings.
        /// </summary>
        const string CONST_STR_V003        = "V003";
        const string CONST_STR_V005        = "V005";            

        //==============================================
        // 2007-07-20 내과적인 특수원내조제건 추가
        // 항상 한쌍이 온다.
        //==============================================
        const string CONST_STR_IN07_1      = "0706010001";
        /// <summary>
        /// Shares its first six characters with CONST_STR_IN07_1 and differs only in the two
        /// characters after them.
        /// </summary>
        const string CONST_STR_IN07_2      = "0706020001";

        //==============================================
        // 2007-07-27 외과적인 특수원내조제건 추가
        //==============================================
        const string CONST_STR_BI07_1      = "0704020001";
        const string CONST_STR_BI07_2      = "0704020002";
        const string CONST_STR_BI07_3      = "0704020003";
        const string CONST_STR_BI07_4      = "0704020004";
        const string CONST_STR_BI07_5      = "0704020005";
        /// <summary>
        /// The only BI07 code whose middle group differs from its five siblings, so it cannot be
        /// matched by a shared prefix with the others.
        /// </summary>
        const string CONST_STR_BI07_6      = "0704030001";

        //==============================================
        // 2007-08-09 외과적인 특수원내조제건 추가
        //==============================================
        const string CONST_STR_BI08_1      = "0803010002";

        //==============================================
        // 2007-11-12 내과, 소아과 공급량 체크 추가
        //==============================================
        const char CONST_CHAR_HOSP1       = '1';
        /// <summary>
        /// A set of single-character codes: digits '0' to '9', with HOSP11 and HOSP12 continuing as
        /// letters.
        /// </summary>
        const char CONST_CHAR_HOSP2       = '2';
        const char CONST_CHAR_HOSP3       = '3';
        const char CONST_CHAR_HOSP4       = '4';
        const char CONST_CHAR_HOSP5       = '5';
        const char CONST_CHAR_HOSP6       = '6';
        const char CONST_CHAR_HOSP7       = '7';
        const char CONST_CHAR_HOSP8       = '8';
        const char CONST_CHAR_HOSP9       = '9';
        const char CONST_CHAR_HOSP0       = '0';
        /// <summary>
        /// Letters are used past '9' so that every code in the set stays one character wide.
        /// </summary>
        const char CONST_CHAR_HOSP11      = 'A';
        const char CONST_CHAR_HOSP12      = 'B';

        /// <summary>
        /// The same values exist as strings here and as chars below; use the string form for
        /// whole-field Equals and the char form for one indexed character.
        /// </summary>
        private const string CONST_STR_IBWON  = "1";
        private const string CONST_STR_WERAE  = "2";

        private const char CONST_CHAR_IBWON = '1';
        private const char CONST_CHAR_WERAE = '2';
        /// <summary>
        /// CONST_CHAR_JUNGAEK is '0', while GONGSANG, JANGAE, JAEJIN and IBWON below all equal '1',
        /// so these flags can be told apart only by which field they are tested against, not by
        /// value.
        /// </summary>
        private const char CONST_CHAR_JUNGAEK = '0';
        private const char CONST_CHAR_JUNGRYUL = '9';
        private const char CONST_CHAR_GONGSANG = '1';
        private const char CONST_CHAR_GONGDAN = '4';
        private const char CONST_CHAR_JANGAE = '1';
        private const char CONST_CHAR_JAEJIN = '1';

        //==============================================
        // 2009-06-29 치료재료에 대한 추가문 상향 조정
        //==============================================
        private const string CONST_STR_INJUNG     = "I";

        //==============================================
        // 2009-10-06 출력 급여기준 수정 - Start*
        //==============================================
        private const char CONST_CHAR_BFMONTH     = '3';
        /// <summary>
        /// Width of a two-character prefix, the same as CONST_LEN_HANG and CONST_LEN_MOK.
        /// </summary>
        private const int CONST_LEN_CODEBUNRU     = 2;
        //==============================================
        // 2009-09-29 출력 급여기준 수정 - End*
        //==============================================

        private const char CONST_CHAR_MAN         = 'M';
        /// <summary>
        /// Sex codes as letters, unlike the digit codes used for most other flags.
        /// </summary>
        private const char CONST_CHAR_WOMAN       = 'W';
        //==============================================
        // 2009-10-23 출력 급여기준 수정 - Start*
        //==============================================
        private const char CONST_CHAR_JUSANG      = '1';
        /// <summary>
        /// Three values of one code, '1' to '3', with no '0' member.
        /// </summary>
        private const char CONST_CHAR_BUSANG      = '2';
        private const char CONST_CHAR_ROLLOUT     = '3';

        /// <summary>
        /// Char twins of the CONST_STR values that follow, for tests on a single character.
        /// </summary>
        private const char CONST_CHAR_MSGGUBUN    = '1';
        private const char CONST_CHAR_OMISSION    = '2';
        private const char CONST_CHAR_POSSIBLE    = '3';
        private const char CONST_CHAR_APITGUBUN   = '4';
        //==============================================
        // 2009-10-23 출력 급여기준 수정 - End*
        //==============================================

        private const string CONST_STR_MSGGUBUN      = "1";
        private const string CONST_STR_OMISSION      = "2";
        private const string CONST_STR_POSSIBLE      = "3";
        private const string CONST_STR_APITGUBUN     = "4";
        //==============================================
        // 2009-09-17 진료과목 코드 변경으로 인한 수정분 추가 Start*
        //==============================================
        const string   CONST_STR_JUNGSIN      = "031";
        const string   CONST_STR_MACHI        = "091";
        const string   CONST_STR_PIBU         = "141";
        const string   CONST_STR_JINDAN       = "161";
        const string   CONST_STR_HAEBU        = "181";
        const string   CONST_STR_IMSANG       = "191";
        const string   CONST_STR_HAEC         = "221";
        //==============================================
        // 2009-09-17 진료과목 코드 변경으로 인한 수정분 추가 End*
        //==============================================

        const int CONST_LEN_KWA_PHAR     = 71;
        const int CONST_LEN_KWA_PHYS     = 100;
        const int CONST_LEN_KWA_SPEC     = 160;
        const int CONST_LEN_KWA_WELF     = 200;
        const int CONST_LEN_KWA_DENT     = 20;
        const int CONST_LEN_KWA_NURS     = 52;
        const int CONST_LEN_KWA_DOCT     = 10;
        const int CONST_LEN_KWA_SPDC     = 14;
        /// <summary>
        /// CONST_LEN_WEEK is 31, the largest number of days in a month, so it is enough for a
        /// per-day slot array covering any month.
        /// </summary>
        const int CONST_LEN_ARRAY        = 150;
        const int CONST_LEN_WEEK         = 31;
        const int CONST_LEN_PROCMAX      = 10000;

        /// <summary>
        /// Holiday code; it shares the character '5' with CONST_CHAR_HOSP5, so the two are told
        /// apart only by which field they are tested against.
        /// </summary>
        private const char CONST_CHAR_HOLI     = '5';

        /// <summary>
        /// An eight-character code, the same width as CONST_LEN_RULEID.
        /// </summary>
        private const string CONST_STR_COMMPREC    = "99999901";
        private const string CONST_STR_PREC_01     = "01";
        private const string CONST_STR_GRB_01      = "0799990101";
        #endregion

        #region << Variable member >>

        /// <summary>
        /// A bare relative name with no directory part.
        /// </summary>
        const string sClaimSamPath = "SamData";

        /// <summary>
        /// Stays null after the parameterless constructor, and after the loginInfo constructor when
        /// the use code is 2, so any code that uses it must expect null there.
        /// </summary>
        sqlConn      dbMain;
        string       strYkiho;
        string       strChungNum;

        /// <summary>
        /// Preloaded tables are null until something assigns them; a DataTable lookup on a null
        /// field throws NullReferenceException.
        /// </summary>
        System.Data.DataTable dtMynae;                  // preload mynae
        System.Data.DataTable dtJdrss;                  // preload jdrss
        System.Data.DataTable dtJikss;                  // preload jikss
        /// <summary>
        /// A non-generic Hashtable: keys and values are object, so reads need casts, and a missing
        /// key returns null rather than throwing.
        /// </summary>
        System.Collections.Hashtable arHoliday;         // preload holiday
        /// <summary>
        /// Starts as DateTime.MinValue, so any comparison with a real date treats the holidays as
        /// not yet loaded.
        /// </summary>
        DateTime     dtLoadHoliday = new DateTime();    

        /// <summary>
        /// The sExpert strings start as "" rather than null, so they can be concatenated or
        /// compared before first assignment; strYkiho, strChungNum and sYkiho have no initializer
        /// and start as null.
        /// </summary>
        string sExpert_Jinyymm   = "";
        string sExpert_ChungGubun   = "";

        string sExpert_cIlyun       = "";
        string sExpert_ChungGbn     = "";
        string sExpert_Ykiho        = "";
        string sExpert_Susik        = "";
        string sExpert_Jumin        = "";
        string sExpert_SujinName    = "";
        string sExpert_Jinyy        = "";
        string sExpert_StartDay     = "";
        string sExpert_Jusang       = "";
        string sExpert_Kwamok       = "";
        string sExpert_Jungaek      = "";
        string sExpert_Gongsang     = "";
        string sExpert_BohumCode    = "";
        string sExpert_Result       = "";
        string sExpert_Jaejin       = "";
        string sExpert_ref          = "";
        string sExpert_BohoJong     = "";
        //==============================================
        // 2009-08-12 Mdrg, Mdrg1 추가 START*
        //==============================================
        long lExpert_Naewon         = 0;
        long lExpert_JinDay         = 0;
        long lExpert_ChubangCnt     = 0;
        //==============================================
        // 2009-08-12 Mdrg, Mdrg1 추가 END*
        //==============================================

        char CONST_CHAR_ORGTYPE     = 'N'; 
        string strRuleNum;

        /// <summary>
        /// A char with no initializer, so it holds '\0', which is neither YES nor NO, until it is
        /// set.
        /// </summary>
        char cIsSort;                                                // true : 정렬, false : 정렬 안함
        int nTaskCnt;
        /// <summary>
        /// Fixed at 50 slots, all zero at construction; an index of 50 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        int[] cntSunhaeng = new int[50];
        string  sYkiho;
        string  sJojungCase;
        char    cBohoAge;

        int     nChubangCnt;
        int     cntMynae;
        int     nSujinCnt;
        int     nSujinCnt_2;
        int     nCrtCnt;
        int     nSpInforCnt;
        int     nSpInforCodeCnt;
        int     nSangCnt;
        int     cntJangb;
        int     nTask_DasangCnt;
        int     nTask_SunhaengACnt;
        int     nTask_SunhaengBCnt;
        int     nTask_DasangACnt;
        int     nTask_SunhaengRCnt;
        int     nSujin_MsgCnt;           // 수진자별상병, 서식 체크건에 대한 MSG 수.
        int     nSujin_JojCnt;           // 수진자별상병, 서식 체크건에 대한 적용지표 수.
        int     nChung_JojCnt;           // 수가청구에 대한 적용지표 수.
        int     nChung_MsgCnt;           // 청구건에 대한 적용MSG 수.
        int     nDescCnt;

        /// <summary>
        /// These collections are null until assigned, except s_aitmt, which is created with every
        /// instance.
        /// </summary>
        JG_MYNAE_Collection         s_Mynae;
        System.Data.DataTable             s_Mynae_Msg;
        JG_CBNAE_Collection         s_CBNAE;
        JG_MSANG_Collection         s_SANG;
        JG_JRNAE_Collection         s_aitmt = new JG_JRNAE_Collection();       // 의뢰항목
        JG_JRNAE_Collection         s_JRNAE;
        
        S_DESC_Collection           exptbase;
        /// <summary>
        /// Created empty with every instance, so lookups work even before any entry is added.
        /// </summary>
        System.Collections.Hashtable h_Specials = new System.Collections.Hashtable();

        /// <summary>
        /// task, prec, precb and ptask are null until assigned, while atask and aprec below are
        /// preallocated.
        /// </summary>
        S_TASK[]    task;                                  // 결과를 본인일부부담금/심사결과로 분류
        S_PREC[]    prec;                                  // 틀린 결과를 진료단위(수진자+진료+일자) 단위로 정렬
        S_PREC[]    precb;                                 // aPrec을 Sorting하여 진료단위로 임시 저장 

        DataTable   dtJangb;
        DataTable   dtYJOJE;
        /// <summary>
        /// Each instance allocates 100000 slots in each of these two arrays when it is constructed,
        /// whether or not they are used.
        /// </summary>
        S_TASK[]    atask = new S_TASK[100000];
        S_PREC[]    aprec = new S_PREC[100000];
        S_TASK[]    ptask;                                                          // 결과 임시 담을 배열

        /// <summary>
        /// Not initialized here, so they are null until assigned.
        /// </summary>
        collection_Jojung_Log   clJojLog;                                           // 적용지표 Collection
        collection_Message_Log  clMsgLog;                                           // 적용MSG Collection

        /// <summary>
        /// Starts at zero for each instance.
        /// </summary>
        int         giPrecProcCnt;                                                  // Prec<진료단위>

        /// <summary>
        /// Start as "" rather than null, so string comparisons on them do not throw before
        /// assignment.
        /// </summary>
        string      sCheckEquip = "";
        string      sCheckDoctor = "";

        string       expert_ilyun;
        string       expert_fromdate;
        BizLoadBase.clsLoadBase clsLB;
        clsLayout clsLoadFile;

        /// <summary>
        /// string.Empty and "" are the same value, so these fields behave like the sExpert strings
        /// before assignment.
        /// </summary>
        string      strRule_Yaka_OK = string.Empty;
        string      strRule_Yak_Result = string.Empty;
        string      strRule_Exam_OK = string.Empty;
        string      sRule_Name = "";
        //==============================================
        // 2012.10.29 진단평가(SunhangSpecial 프로그램에 있는 함수 모음)
        //==============================================
        S_FUNC[]    mdtable;

        /// <summary>
        /// Delegate fields are null until assigned; invoking one while null throws
        /// NullReferenceException.
        /// </summary>
        pridiction_asp_yoyang_fetche    dlgYoyangData;
        progress_delegate               dlgProgressChange;

        #endregion

        /// <summary>
        /// Leaves dbMain null, so only work that needs no database can run on this instance.
        /// </summary>
        public clsBizCheckSpecial()
        {
            delegateFunction();
        }

        /// <summary>
        /// 급여점검 규칙에서 특수원내조제건에 대한 사용여부
        /// </summary>
        public clsBizCheckSpecial(clsLoginInfo loginInfo)
        {
            // 2015-09-01
            // 보건소의 경우 DB 연결 없이 동작 되도록 처리
            if (TrPublic.loginInfo.iUseGubun != 2)
            {
                // Whether to connect is decided by the static TrPublic.loginInfo, while the
                // connection itself is built from the loginInfo argument; when iUseGubun is 2,
                // dbMain remains null.
                dbMain = sqlConn.GetsqlConn(loginInfo);
            }

            delegateFunction();
        }

        /// <summary>
        /// 급여점검 규칙에서 특수원내조제건에 대한 사용여부
        /// </summary>
        public clsBizCheckSpecial(sqlConn dbCon)
        {
            // Reuses the given connection object; it is stored as is and its state is not checked
            // here.
            dbMain = dbCon;
            
            delegateFunction();
        }
    }
}
