/*
 * Finds a claim's SmartCheck local path by scanning pipe-delimited LST files. It also declares the
 * shared vocabulary that claim screens and services exchange: code enums carrying Description
 * text, position enums for LST and detail records, the STRUCT_LST and Prediction_Output records,
 * and interfaces for outcome and patient-chart screens. GetSmartCheckLocalLSTPath splits each LST
 * line and reads it by the positions in the LST enum. Enums with DescriptionAttribute turn into
 * display text through ENUMConverter.getDescription, which falls back to the member name. The
 * interfaces come in pairs: one reads by institution code and claim number, and its _FromFile twin
 * reads from a file path instead.
 */
using System;
using System.Data;
using System.ComponentModel;
using Torvero;
using System.Text;
using Infragistics.Win;
using UltraWinGrid = Infragistics.Win.UltraWinGrid;

using System.IO;

namespace clsReference
{
    /// <summary>
    /// Function에 대한 요약 설명입니다.
    /// </summary>
    /// 
    public static class clsFunction
    {

        #region "SmartCheck 자동실행"
        /// <summary>
        /// 청구번호에 대한 SmartCheck PC로컬 LST File을 가져옴(원격접속제어 - 변경 : 2016.08.01 (월))
        /// </summary>
        /// <param name="sChungnum"></param>
        /// <param name="cJinyymm">진료년월</param>
        /// <returns></returns>
        public static string GetSmartCheckLocalLSTPath(string sStartUpPath, string sChungnum, string cJinyymm = "")
        {
            // Stays empty until a matching line is found. An empty result therefore covers both
            // "no match" and "reading failed", because the catch below swallows every exception.
            string sPath = string.Empty;
            string[] arrLine;
            string[] FileNames;
            StreamReader streamReader;

            // The CCYYMM folder segment is a literal name and is not replaced by a year-month. For
            // sStartUpPath "C:\App" this gives C:\App\ClaimData\CCYYMM.
            string sLocalLstDirectory = string.Format("{0}\\ClaimData\\CCYYMM", sStartUpPath);
            // Any exception inside lands in the empty catch: a missing folder, a missing named
            // file, or a short line. The method then returns whatever sPath held at that moment.
            try
            {
                // cJinyymm is trimmed before the length test. " 123456 " selects only
                // C:\App\ClaimData\CCYYMM\123456.LST. The default empty string, or any other
                // length, scans every *.LST file in the folder. The single named file is not
                // checked for existence; if it is absent, the StreamReader constructor throws and
                // the result is empty.
                if (cJinyymm.Trim().Length != 6)
                    FileNames = Directory.GetFiles(sLocalLstDirectory, "*.LST");
                else
                    FileNames = new string[1] { sLocalLstDirectory + "\\" + cJinyymm.Trim() + ".LST" };

                // Files are visited in the order Directory.GetFiles returns them, which is not
                // guaranteed to be sorted. When several files contain the claim, that order
                // decides which match is kept.
                foreach (string sFile in FileNames)
                {
                    // Encoding.Default is the platform's default encoding, so LST files must be
                    // written in that encoding for the split and the claim-number comparison to
                    // see the right characters.
                    streamReader = new StreamReader(sFile, System.Text.Encoding.Default);

                    // Peek returns -1 at end of stream, so this reads every line of the current
                    // file unless a match breaks out earlier.
                    while (streamReader.Peek() > -1)
                    {
                        string sTemp = streamReader.ReadLine();

                        // Each line is one pipe-delimited record whose columns are addressed by
                        // LST positions. Column 0 holds the claim number and column 15 the local
                        // path.
                        arrLine = sTemp.Split('|');

                        if (arrLine.Length != 0)
                            if (TrFuncs.StrNCmp(sChungnum, arrLine[(int)LST.cChungnum], sChungnum.Length) == 0)
                            {
                                // Reading position 15 needs at least 16 fields. A matching line
                                // with fewer fields throws IndexOutOfRangeException, and the outer
                                // catch absorbs it, which ends the search over all remaining
                                // files.
                                sPath = arrLine[(int)LST.SmartCheckLocalPath];
                                // break leaves only the line loop of the current file. The
                                // remaining files are still opened and scanned, so a match in a
                                // later file overwrites sPath and the last match wins.
                                break;
                            }
                    }
                    // Runs once per file after its line loop, before the next file is opened.
                    streamReader.Close();
                }
            }
            catch { }
 
            // Holds the path column of the last matching line, or an empty string when nothing
            // matched or an exception stopped the search.
            return sPath;
        }

        #endregion
    }

    /// <summary>
    /// Container for the claim code enums; its constructor does nothing.
    /// </summary>
    public class JUBSU
    {
        public JUBSU()
        {
        }

        /// <summary>
        /// 청구구분
        /// </summary>
        public enum cChungGubun
        {
            /// <summary>
            /// None and Won share the value 0, so ToString on a zero value may yield either name.
            /// Both carry the description 원청구, so getDescription returns the same text whichever
            /// name is chosen.
            /// </summary>
            [Description("원청구")]
            None = 0x00,

            [Description("원청구")]
            Won = 0x00,

            [Description("보완청구")]
            BoWan = 0x01,

            [Description("추가청구")]
            Chu = 0x02
        }

        /// <summary>
        /// 입내원구분
        /// </summary>
        public enum cIpGubun
        {
            /// <summary>
            /// NONE has no DescriptionAttribute, so getDescription returns the member name "NONE"
            /// for it.
            /// </summary>
            NONE = 0x00,

            [Description("입원")]
            In = 0x01,

            [Description("외래")]
            Out = 0x02,

            [Description("낮병동")]
            DayTimeWard = 0x03
        }

        /// <summary>
        /// 보험매체보험사 코드
        /// </summary>
        public enum cJabo_Code
        {
            /// <summary>
            /// Values are sparse: 0x05 jumps to 0x08 and 0x0A to 0x0d. IntToEnum of an unlisted
            /// number such as 6 still yields a cJabo_Code. Its ToString is "6", GetMember("6")
            /// finds nothing, and getDescription returns "6".
            /// </summary>
            [Description("_")]
            None = 0x00,

            [Description("메리츠화재해상")]
            Meritz = 0x01,
           
            [Description("한화손해보험")]
            Hanwha = 0x02,
           
            [Description("롯데손해보험")]
            Lotte = 0x03,
           
            [Description("MG손해보험")]
            MG = 0x04,
           
            [Description("흥국화재해상보험")]
            Heungkuk = 0x05,
           
            [Description("삼성화재해상보험")]
            Samsung = 0x08,
           
            [Description("현대해상화재보험")]
            Hyundai = 0x09,
           
             /// <summary>
             /// The member name is LIG while its description differs. StrToEnum must be given
             /// "LIG", whereas display text comes from the attribute.
             /// </summary>
             [Description("KB손해보험")]
            LIG = 0x0A,
           
            [Description("동부화재해상보험")]
            Dongbu = 0x0d,
           
            [Description("전국택시공제조합")]
            Taxi = 0x15,
           
            [Description("전국버스공제조합")]
            Bus = 0x16,
           
            [Description("전국화물자동차공제조함")]
            Truck = 0x17,
           
            [Description("전국개인택시공제조합")]
            PrivateTaxi = 0x18,
           
            [Description("전국전세버스공제조합")]
            PublicBus = 0x19,
           
            [Description("전국렌터카공제조합")]
            RentCar = 0x1e,
           
            [Description("AXA손해보험")]
            AXA = 0x29,
           
            [Description("The-K 손해보험")]
            The_K = 0x2a,
           
            [Description("비엔피(BNP)파리바카디프 손해보험(주)")]
            Bnp = 0x2b,
           
            [Description("현대하이카다이렉트자동차보험")]
            HyundaiHicar = 0x2d
        }

        /// <summary>
        /// 보험구분
        /// </summary>
        public enum cBohum : byte
        {
            /// <summary>
            /// The underlying type is byte, with values 0x30 to 0x39 and 0x53. Boho (0x35) is
            /// declared before Bohum (0x34); declaration order affects neither values nor
            /// comparisons.
            /// </summary>
            [Description("알수없음")]
            NONE = 0x30,
            
            [Description("의료급여1차")]
            Boho_1 = 0x31,
            
            [Description("의료급여2차")]
            Boho_2 = 0x32,
            
            [Description("의료급여")]
            Boho = 0x35,
            
            [Description("건강보험")]
            Bohum = 0x34,
            
            [Description("보훈")]
            Bohoon = 0x37,
            
            [Description("자보")]
            Car = 0x38,
            
            [Description("외국인&노숙자")]
            Foreigner = 0x39,
           
            /// <summary>
            /// Because the underlying type is byte, ENUMConverter.IntToEnum&lt;cBohum&gt; throws
            /// InvalidCastException: it unboxes an int into a byte-backed enum. A direct cast such
            /// as (cBohum)0x53 works instead.
            /// </summary>
            [Description("산재")]
            IndustrialAccident = 0x53
        }
        
        /// <summary>
        /// SmartCheck에서 넘어온 데이터 구분 (200905)
        /// </summary>
        public enum nGubun
        {
            /// <summary>
            /// Members after NONE take implicit values in declaration order, MedicalDepartment 1
            /// through NewDRG 9. Inserting a member in the middle renumbers every member after it.
            /// </summary>
            [Description("알수없음")]
            NONE = 0,
            
            [Description("의과&완화")]
            MedicalDepartment,
            
            [Description("한방")]
            KoreanMedicine,
            
            /// <summary>
            /// The member name Psychiatry and its description 의료급여정액 differ. Lookup by name and
            /// display text follow different strings.
            /// </summary>
            [Description("의료급여정액")]
            Psychiatry,
            
            [Description("산재")]
            IndustrialAccident,
            
            [Description("산재한방")]
            IndustrialAccidentKorean,
            
            [Description("자보")]
            Car,
            
            [Description("자보한방")]
            CarKorean,
            
            [Description("DRG")]
            DRG,
            
            [Description("신포괄")]
            NewDRG
        }

        /// <summary>
        /// 진료과 코드
        /// </summary>
        /// <version>1.0.6</version>
        /// <history>
        /// 조회 → 심사 변경  : 2016.7.12
        /// 
        /// </history>
        public enum nBunya
        {
            /// <summary>
            /// NONE is 0 but described as 의과, so getDescription of a zero nBunya shows that text
            /// rather than NONE.
            /// </summary>
            [Description("의과")]
            NONE = 0,
            /// <summary>
            /// Implicit numbering continues from NONE: InternalMedicine 1, GeneralSurgery 2, up to
            /// Dentistry 6.
            /// </summary>
            [Description("내과")]
            InternalMedicine,
            [Description("외과")]
            GeneralSurgery,
            [Description("산소청소년과")]
            GynecologyAndPediatrics,
            [Description("안이비인후과")]
            OphthalmologyAndOtorhinolaryngology,
            [Description("피부비뇨기과")]
            DermatologyAndUrology,
            [Description("치과")]
            Dentistry,
            /// <summary>
            /// The explicit 9 skips 7 and 8, so no member carries those values.
            /// </summary>
            [Description("한의과")]
            KoreanMedicine = 9,
          
            /// <summary>
            /// The explicit 13 restarts the count, so DRG becomes 14 and NewDRG 15.
            /// </summary>
            [Description("정신과")]
            Neuropsychiatry = 13,
            [Description("DRG")]
            DRG,
            [Description("신포괄")]
            NewDRG,
            /// <summary>
            /// The explicit 19 makes Relax 20.
            /// </summary>
            [Description("혈액투석")]
            Hemodialysis = 19,
            [Description("완화")]
            Relax,
            /// <summary>
            /// From here every value is explicit and listed out of numeric order (99, 98, 97, 95,
            /// 96). Reordering these lines keeps their values, unlike the implicit ones above.
            /// </summary>
            [Description("일반")]
            IndustrialAccident = 99,
            [Description("후유")]
            IndustrialAccidentAfterEffect = 98,
            [Description("진폐")]
            IndustrialAccidentPneumoconiosis = 97,
            [Description("한방일반")]
            IndustrialAccidentKorean = 95,
            [Description("한방후유")]
            IndustrialAccidentKoreanAfterEffect = 96
        }

        /// <summary>
        /// Also byte-backed, so IntToEnum&lt;cSend&gt; throws InvalidCastException just as with
        /// cBohum; cast directly instead. An undescribed value falls back to its number in
        /// getDescription.
        /// </summary>
        public enum cSend : byte
        {
            [Description("미송신")]
            None = 0x4E,

            [Description("송  신")]
            Send = 0x53
        }

        /// <summary>
        /// 청구상태
        /// </summary>
        public enum cState
        {
            /// <summary>
            /// All values 0 to 6 are explicit. SamComplet and SimsaComplet display as 서식점검 and 심사점검
            /// through getDescription.
            /// </summary>
            [Description("접수")]
            Jubsu = 0x00,
            
            [Description("점검중")]
            CheckIng = 0x01,
            
            [Description("서식점검")]
            SamComplet = 0x02,
            
            [Description("심사점검")]
            SimsaComplet = 0x03,
            
            [Description("점검취소")]
            Cancel = 0x04,
            
            [Description("송신자료등록")]
            Send = 0x05,

            [Description("실패")]
            Fail = 0x06
        }
    }

    /// <summary>
    /// Declares nothing but an empty constructor. The int constant of the same name is in Const.
    /// </summary>
    public class CGNAE
    {
        public CGNAE()
        {
        }
    }
    /// <summary>
    /// Only holds the nested cChGubun enum; its constructor does nothing.
    /// </summary>
    public class BRULM
    {
        public BRULM()
        {
        }

        /// <summary>
        /// Values 1 to 6 pair by name with the count fields of STRUCT_LST, for example Caution with
        /// nCautionGunsu and SamRevision with nSamRevisionGunsu. None is 0.
        /// </summary>
        public enum cChGubun
        {
            None = 0x00,
            
            Caution = 0x01,
            
            Omission = 0x02,
            
            Possible = 0x03,
            
            Revision = 0x04,
            
            SamCaution = 0x05,
            
            SamRevision = 0x06
        }
    }

    #region "Structure"
    /// <summary>
    ///  2009.10.12 : Page를 개별로 열지 않고 LST 정보를 한번에 넘겨줌 
    /// </summary>
    [Serializable]
    public struct STRUCT_LST
    {
        /// <summary>
        /// Fields are public and mutable. Because this is a struct, assignment copies every field,
        /// so changing a copy leaves the original untouched.
        /// </summary>
        public string cChungnum;                        // 청구번호
        public string cSend;                            // 송신여부
        /// <summary>
        /// nBunya and the n...Gunsu counts are ints while every other field is a string. Values
        /// taken from a split LST line must be parsed before they can be stored in those fields.
        /// </summary>
        public int nBunya;                              // 진료과 (BUNYA COMBO INDEX)
        public string cBohum;                           // 보험자종별 (JUBSU.COMBO INDEX)
        /// <summary>
        /// A string here, though JUBSU.nGubun is an enum; converting between them goes through
        /// ENUMConverter or a cast.
        /// </summary>
        public string nGubun;                            // 청구구분 :     2008.11.06 (IndexNum -> nGubun) 수정
        public string cIpGubun;                         // 입내원구분
        public int nGunsu;                              // 청구건수
        public int nSamRevisionGunsu;                   // 서식 필수
        public int nSamCautionGunsu;                    // 서식 주의
        public int nRevisionGunsu;                      // 심사 필수
        public int nCautionGunsu;                       // 심사 주의
        public int nOmissionGunsu;                      // 심사 누락
        public int nPossibleGunsu;                      // 청구 가능
        public string cState;                           // 청구상태
        public string dtWorkDay;                        // 점검일자
        public string cJobId;                           // 점검자
        public string SmartCheckLocalPath;              // 로컬 Smart  LST파일 경로
        public string cJinyymm;                         // 진료년월
        public string cYkiho;                           // 요양기관기호
        public string cSamKiho;                         // 서식기관기호
        public string cJabo_code;                       // 보험사 코드

        public string cVersion;                         //서식버전

        public string cChasu;                           //청구차수
        public string cChungyymm;                       //청구년월
        public string cSendyymm;                        //송신년월
        public string cChungGubun;                      //청구차수구분(원,보완,추가)

        /// <summary>
        /// Older C# rules forbid a parameterless struct constructor, so this one takes sTemp,
        /// ignores it, and sets every string to "" instead of null. new STRUCT_LST() or
        /// default(STRUCT_LST) leaves all strings null.
        /// </summary>
        public STRUCT_LST(string sTemp)
        {
           
            cChungnum = "";
            cSend = "";
            nBunya = 0 ;
            cBohum = "";
            nGubun = "";
            cIpGubun = "";
            nGunsu = 0;
            nSamRevisionGunsu = 0;
            nSamCautionGunsu = 0;
            nRevisionGunsu = 0;
            nCautionGunsu = 0;
            nOmissionGunsu = 0;
            nPossibleGunsu = 0;
            cState = "";
            dtWorkDay = "";
            cJobId = "";
            SmartCheckLocalPath = "";
            cJinyymm = "";
            cYkiho = "";
            cSamKiho = "";
            cJabo_code = "";

            cVersion = "";

            cChasu = "";
            cChungyymm = "";
            cSendyymm = "";
            cChungGubun = "";
        }
    }

    /// <summary>
    /// Positions count from 0: cChungnum 0, cSend 1, up to nOmissionGunsu 11, cState 12, dtWorkDay
    /// 13, cJobId 14, SmartCheckLocalPath 15. There is no entry for nPossibleGunsu or for the
    /// STRUCT_LST fields after SmartCheckLocalPath, so from cState on the positions differ from the
    /// struct's field order.
    /// </summary>
    public enum LST : int
    {
        cChungnum,                          //청구번호
        cSend,                              //송신구분
        nBunya,                             //진료과
        cBohum,                             //보험자구분
        nGubun,                              //청구분류
        cIpGubun,                           //입원,외래
        nGunsu,                             //청구건수
        nSamRevisionGunsu,                  //서식 필수
        nSamCautionGunsu,                   //서식 주의
        nRevisionGunsu,                     //심사 필수
        nCautionGunsu,                      //심사 주의
        nOmissionGunsu,                     //심사 누락
        /// <summary>
        /// Here cState is 12, but it follows nPossibleGunsu in STRUCT_LST. Index split lines by
        /// this enum, not by struct field order.
        /// </summary>
        cState,                             //청구상태
        dtWorkDay,                          //점검일자
        cJobId,                             //점검자
        /// <summary>
        /// GetSmartCheckLocalLSTPath reads position 15, so a matching LST line needs at least 16
        /// pipe-separated fields.
        /// </summary>
        SmartCheckLocalPath,                //LST File 있는 곳
    }

    #endregion

    #region "MY,MS,JR,CB,SP헤드 구조체"

    #region "CGNAE Header"
    /// <summary>
    /// Implicit 0-based ordinals from cYkiho 0 and cChungnum 1 to cSend 42, 43 members in all.
    /// Inserting a member anywhere but the end renumbers every member after it.
    /// </summary>
    public enum MD_CGNAE
    {
        cYkiho,
        cChungnum,
        cSamKiho,
        cVersion,
        cMversion,
        cSusik,
        cReceive,
        cBohum,
        cChungGubun,
        cChungDan,
        cJinGu,
        cBunya,
        cJinType,
        cIpGubun,
        cJinyymm,
        nGunsu,
        mChong,
        mBonin,
        mSelfOver,
        mChung,
        mSupport,
        mJangae,
        mJinChong,
        mBohoonChung,
        mBaekBoninChong,
        mBohoonBonin,
        mBaekUnderChong,
        mBaekUnderBonin,
        mBaekUnderChung,
        mBaekUnderBhChung,
        dChaIlsu,
        dChaDoctor,
        dChaJisu,
        mChasuChung,
        cdChungday,
        cChungName,
        cJobName,
        cJobJumin,
        vcExmRecNum,
        cViExeCode,
        vcMemo,
        cChasu,
        cSend
    }

    #endregion

    #region "MYNAE1 Header"
    /// <summary>
    /// Ordinals run from cYkiho 0 to nCheGunsu 62, 63 members. cYkiho 0, cChungnum 1 and cIlyun 2
    /// open this enum as they do the MSANG, JRNAE, CBNAE and SPECIAL layouts.
    /// </summary>
    public enum MD_MYNAE
    {
        cYkiho,                //요양기관기호 
        cChungnum,             //청구번호      
        cIlyun,                //일순          
        cSusik,                //개설종별      
        cBojangKiho,           //보장구기관번호
        cBohoJonggu,           //보호주구      
        cGongsang,             //공상구분      
        cJenggu,               //정구번호      
        cChungGubun,           //청구차수      
        cPreJubsunum,          //원청구번호    
        cPreIlyun,             //원내역알코드라인번호
        cPreJibul,             //원차수번호    
        cdIpwonil,             //입원일자      
        cName,                 //환자명        
        cJnum,                 //증번호        
        cSujin,                //수진자번호    
        cJumin,                //주민번호      
        nAge,                  //연령          
        nYoyang,               //본인일부부담율
        nNewon,                //신생아        
        vcNewon,               //수납확인검사결과이력번호
        cPath,                 //TR경로        
        cResult,               //점검결과      
        mChong,                //총진료비      
        mBonin,                //본인부담금    
        mSelfOver,             //선택진료초과금
        mChung,                //청구액        
        mSupport,              //공단지원금    
        mJangae,               //의료장애인    
        mDebul,                //대물          
        mJinChong,             //의료급여총    
        mBohoonChung,          //의료급여보훈청구액
        mYakdiff,              //조제료차액    
        mSujinChong,           //수진자본인부담금실제
        mBaekBoninChong,       //보훈본부부담  
        mBohoonBonin,          //보훈금액      
        mBaekUnderChong,       //백세미만총진료비
        mBaekUnderBonin,       //백세미만본인부담
        mBaekUnderChung,       //백세미만청구액
        mBaekUnderBhChung,     //백세미만보훈청구액
        cdGesiil,              //전체상병      
        cJusang,               //주상병        
        cSusul,                //주수술        
        cKwamok,               //보건관리과목  
        cLicense_Num,          //본인부담면허번호
        cChart,                //초,재진       
        nGasanyul,             //가산율   
        cHosPatientType,       //자체심사제형 구분코드
        cHosConNum,            //자체심사제형 연결번호  
        cHosType,              //자체심사의뢰 유형     
        cHosKwamok,            //의료기관자체_예방관리과목정보
        cHosGroupKwamok,       //자체심사연계_예방관리[그룹번호]
        cHosDoctor,             //의료기관자체_창구약제사정보
        cHosDoctor2,            //의료기관자체_보조약제사정보
        cHosSimsaja,            //의료기관자체_심사자정보
        nDiscount,             //할인금액
        cSimsaStep,            //심사단계
        mJojung1,              //조성금액
        mJojung2,              //조성부담금액   
        mYakJojung,            //약제조성금액
        vcMemo,                //내역별 비고
        nCheIlsu,              //급여일자
        nCheGunsu              //급여횟수
    }


    #endregion
    #region "MSANG Header 상병 내역 구조체 개념"
    /// <summary>
    /// 17 ordinals from cYkiho 0 to cHosGroupKwamok 16, with nLine at 3 after cIlyun.
    /// </summary>
    public enum MD_MSANG
    {
        cYkiho,               //요양기관기호
        cChungnum,            //청구번호    
        cIlyun,               //일순        
        nLine,                //라인번호
        cSangGbn,             //상병구분    
        cSang,                //상병코드    
        cKwamok,              //진료과목    
        cDetailKwamok,        //인정질환 진료과코드
        cdGesiil,             //상병개시일  
        cLicense,             //본인부담면허
        cLicense_Num,         //본인부담면허번호
        cDentureRU,           //치과_치아위치(우상) 
        cDentureLU,           //치과_치아위치(좌상) 
        cDentureRL,           //치과_치아위치(우하) 
        cDentureLL,           //치과_치아위치(좌하)
        cHosKwamok,            //의료기관자체_예방관리과목정보
        cHosGroupKwamok,       //자체심사연계_예방관리[그룹번호]
    }


    #endregion

    #region "JRNAE"
    /// <summary>
    /// 42 ordinals from cYkiho 0 to cSayu 41, with nLine at 3. cHosKwamok and cHosGroupKwamok are
    /// distinct positions even though all three 진료과목 entries share one note.
    /// </summary>
    public enum MD_JRNAE
    {
        cYkiho,                 //요양기관기호                 
        cChungnum,              //청구번호
        cIlyun,                 //일순
        nLine,                  //라인번호
        cHang,                  //항코드
        cMok,                   //목코드
        cGubun,                 //구분코드
        cCode,                  //코드(HIRA_ORIGINAL_CODE)
        cJH,                    //주사행위
        mCost,                  //금액
        nIltu,                  //일투여량
        nChongtu,               //총투여량
        nHwetu,                 //회투여량
        mAmount,                //산정금액(mReceive)  
        mBaseCost,              //기준금액
        mYakdiff,               //조제료차액
        cdChangeday,            //원변경일자         
        cLicense,               //본인부담면허
        vcLicense_Num,          //본인부담면허
        cDentureRU,             //치과_치아위치(우상) 
        cDentureLU,             //치과_치아위치(좌상)  
        cDentureRL,             //치과_치아위치(우하)  
        cDentureLL,             //치과_치아위치(좌하) 
        mGasanAmt,              //가산금액 
        cSusul,                 //수술여부 
        cTuyeRoute,             //투여경로 
        cATCCode,               //성분코드 
        cEffectCode,            //효능군 
        cEffectBunru,           //효능군분류 
        vcDanwi,                //투여단위
        vcKukek,                //투여용량
        cHosGubun,              //의료기관자체_심사구분
        cHosCode,               //의료기관자체_약품/치료재료
        cHosDoctor,             //의료기관자체_창구약제사정보
        cHosDoctor2,            //의료기관자체_보조약제사정보
        cKwamok,                //진료과목
        cHosKwamok,             //진료과목
        cHosGroupKwamok,        //진료과목
        mJojung,               //조성금액
        mJojungGasan,          //가산율 적용한 조성금액
        mYakJojung,            //약제조성금액
        cSayu                  //삭감사유
    }

    #endregion

    #region "CBNAE "
    /// <summary>
    /// 26 ordinals from cYkiho 0 to cHosDoctor2 25. cChebangNum sits at 3, so nLine is 4 here
    /// rather than 3 as in MSANG and JRNAE.
    /// </summary>
    public enum MD_CBNAE
    {
        cYkiho,             //요양기관기호                 
        cChungnum,          //청구번호
        cIlyun,             //일순
        cChebangNum,        //처방전교부번호               
        nLine,              //라인번호
        nIlsu,              //일수
        nRepeat,            //반복
        cGubun,             //구분
        cCode,              //코드
        nHwetu,             //회투여량
        nIltu,              //일투여량
        nChongtu,           //총투여량
        mCost,              //금액
        mAmount,            //영수금액
        cTuyeRoute,         //투여경로
        cATCCode,           //성분코드
        cEffectCode,        //효능군
        cEffectBunru,       //효능군분류
        vcDanwi,            //투여단위
        vcKukek,            //투여용량
        cHosCode,           //의료기관자체_약품/치료재료
        cKwamok,            //진료과목
        cHosKwamok,         //진료과목
        cHosGroupKwamok,    //진료과목
        cHosDoctor,         //의료기관자체_창구약제사정보
        cHosDoctor2         //의료기관자체_보조약제사정보
    }

    #endregion

    #region "SPECIAL"
    /// <summary>
    /// 9 ordinals from cYkiho 0 to vcSpecial 8, with nLine at 6 after nIndexNum, cDanwi and
    /// cChebangNum.
    /// </summary>
    public enum MD_SPECIAL
    {
        cYkiho,          //요양기관기호                 
        cChungnum,       //청구번호
        cIlyun,          //일순
        nIndexNum,       //순번
        cDanwi,          //예방목욕관리료코드
        cChebangNum,     //처방전교부번호
        nLine,           //라인번호
        cCode,           //코드
        vcSpecial,       //중증화상(special, Memo필드 내용)
    }

    #endregion

    #region "전산용 파일 메세지 구조체"
    /// <summary>
    /// Unlike the MD_ enums, it starts at cIlyun 0 with no institution or claim number; 9 ordinals
    /// end at TableGubun 8.
    /// </summary>
    public enum MSG
    {
        cIlyun,     //일순
        nLine,      //라인번호
        cCode,      //코드
        vcMsgName,  //메세지
        cTaskId,    //이용업무코드   
        cMsgGubun,  //메세지구분         
        cChebangnum,//처방전교부번호    
        cErrType,   //Err유형        
        TableGubun  //테이블구분     
    }

    #endregion

    #endregion


    #region "예측 결과 구조체"
    /// <summary>
    /// 별의 데이터를 받기위한 구조체 field 추가할때만 item index 섞이지않게 추가!!!
    /// 신규 lst파일안쓰는 과목들의 몇몇 몇몇의 항목들이 값들이 순서가 매겨져
    /// 검사시 정하지않은 데이터인 객체가 들어와 문제가 생겼다, 주의바람.
    /// </summary>
    public struct Prediction_Output
    {
        /// <summary>
        /// Every field, nLine included, is a string, so numeric ordering needs parsing. No
        /// constructor is declared, so a new value has all fields null.
        /// </summary>
        public string cIlyun;
        public string cChart;
        public string cSujin;
        public string cCheGubun;
        public string nLine;
        public string cCode;
        public string cHosCode;
        public string cdGesiil;
        public string cTaskid;                // 항목상세코드
        public string cTasknm;                // 항목상세명칭

        public string cUserSet;

        public string cTaskGbn;
    }

    #endregion
    
    
    /// <summary>
    /// Callers pass institution code, claim number and nGubun through SetInfor. ShowForm takes the
    /// parent as object, so an implementation must cast it to its own form type.
    /// </summary>
    public interface IOutCome
    {
        void SetInfor(string sYkiho, string sChungnum,JUBSU.nGubun gubun);
       
        void ShowForm(object mdiParentForm);
    }

    /// <summary>
    /// Offers SetInfor both without and with sFilePath. The four-argument overload carries the full
    /// path of the lzh file to read.
    /// </summary>
    public interface IOutCome_FromFile
    {
        /// <summary>
        /// 파일(lzh)의 OutCome 정보
        /// </summary>
        /// <param name="sYkiho"></param>
        /// <param name="sChungnum"></param>
        /// <param name="gubun"></param>
        void SetInfor(string sYkiho, string sChungnum,JUBSU.nGubun gubun);

        /// <summary>
        /// 파일(lzh)의 OutCome 정보
        /// </summary>
        /// <param name="sYkiho"></param>
        /// <param name="sChungnum"></param>
        /// <param name="sFilePath">파일(lzh)의 FullPath</param>
        /// <param name="gubun"></param>
        void SetInfor(string sYkiho, string sChungnum, string sFilePath,JUBSU.nGubun gubun);
       
        void ShowForm(object mdiParentForm);
    }

    /// <summary>
    /// Every query returns a DataSet and also reports through ref int iReturn, so callers check
    /// iReturn besides the returned set.
    /// </summary>
    public interface IOutcomeList
    {
        /// <summary>
        /// 특정 청구번호에 대한 결과코드 조회
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="sYkiho"></param>
        /// <param name="sChungnum"></param>
        /// <param name="iCallGubun"></param>
        /// <param name="iReturn"></param>
        /// <returns></returns>
        /// <history>
        /// 2012.12.28 : reference로 function.dll 이동, logininfo 추가 
        /// </history>
        DataSet getPatientsOutcome_All(clsLoginInfo loginInfo, string sYkiho, string sChungnum, string sHospID, int iCallGubun
                                                               , string sErrType, string sMsgGubun, string sMsgCode, ref int iReturn);

        /// <summary>
        /// [0000]시스템 오류 유형에 대한 결과 조회
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="sYkiho"></param>
        /// <param name="sChungnum"></param>
        /// <param name="iReturn"></param>
        /// <returns></returns>
        /// <history>
        /// 2012.12.28 : reference로 function.dll 이동, logininfo 추가 
        /// </history>
        DataSet getPatientOutcome_MSG_Type(clsLoginInfo loginInfo, string sYkiho, string sChungnum, ref int iReturn);

        /// <summary>
        /// 심사기준에 대한 결과조회
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="ykiho"></param>
        /// <param name="chungnum"></param>
        /// <param name="hospid"></param>
        /// <param name="iReturn"></param>
        /// <returns></returns>
        /// <history>
        /// 2012.12.28 : reference로 function.dll 이동, logininfo 추가 
        /// </history>
        DataSet getPatientOutcome_Rule_Type(clsLoginInfo loginInfo, string sYkiho, string sChungnum, string sHospID, ref int iReturn);

        /// <summary>
        /// GetChungGuNae and GetMyungSeList take the whole claim, while the four detail lists also
        /// take sIlyun to narrow to one record. iSearchIption defaults to 1.
        /// </summary>
        DataSet GetChungGuNae(clsLoginInfo loginInfo, string sYkiho, string sChungnum, ref int iReturn);
        DataSet GetMyungSeList(clsLoginInfo loginInfo, string sYkiho, string sChungnum, ref int iReturn, int iSearchIption = 1);
        DataSet GetSangList(clsLoginInfo loginInfo, string sYkiho, string sChungnum, string sIlyun, ref int iReturn);
        DataSet GetJrnaeList(clsLoginInfo loginInfo, string sYkiho, string sChungnum, string sIlyun, ref int iReturn);
        DataSet GetCbnaeList(clsLoginInfo loginInfo, string sYkiho, string sChungnum, string sIlyun, ref int iReturn);
        DataSet GetSpecialList(clsLoginInfo loginInfo, string sYkiho, string sChungnum, string sIlyun, ref int iReturn);


        /// <summary>
        /// 일별 결과코드조회
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="sYkiho"></param>
        /// <param name="sChungnum"></param>
        /// <param name="sIlyun"></param>
        /// <param name="iReturn"></param>
        DataSet getPatientsOutcome_Ilyun(clsLoginInfo loginInfo, string sYkiho, string sChungnum, string sIlyun,string sHospID, ref int iReturn);



        /// <summary>
        /// (2009.07.14)
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="sYkiho"></param>
        /// <param name="sChungnum"></param>
        /// <param name="sIlyun"></param>
        /// <param name="sChebangnum"></param>
        /// <param name="sLine"></param>
        /// <param name="sMsgGubun"></param>
        /// <param name="sMsgCode"></param>
        /// <param name="iTableGubun"></param>
        /// <param name="bComplete"></param>
        /// <param name="iReturn"></param>
        /// <returns></returns>
        /// <history>
        /// 2012.12.28 : reference로 function.dll 이동, logininfo 추가 
        /// </history>
        DataSet setComplete(clsLoginInfo loginInfo,
                             string sYkiho,
                             string sChungnum,
                             string sIlyun,
                             string sChebangnum,
                             string sLine,
                             string sMsgGubun,
                             string sMsgCode,
                             Int32 iTableGubun,
                             bool bComplete, ref int iReturn);

    }

    /// <summary>
    /// Mirrors IOutcomeList but reads from sFilePath with no login info. Most list methods receive
    /// an UltraWinGrid ColumnsCollection, which ties the result to an Infragistics grid's columns.
    /// </summary>
    public interface IOutcomeList_FromFile
    {
        DataSet getPatientsOutcome_All(string sFilePath, string cChungnum, ref int iReturn);
        DataSet GetChungGuNae(string sFilePath, ref int iReturn);
        DataSet GetMyungSeList(string sFilePath, UltraWinGrid.ColumnsCollection dgColumn,string sGubun, ref int iReturn);
        DataSet GetSangList(string sFilePath, UltraWinGrid.ColumnsCollection dgColumn, ref int iReturn);
        DataSet GetJrnaeList(string sFilePath, UltraWinGrid.ColumnsCollection dgColumn, ref int iReturn);
        DataSet GetCbnaeList(string sFilePath, UltraWinGrid.ColumnsCollection dgColumn, ref int iReturn);
        DataSet GetSpecialList(string sFilePath, UltraWinGrid.ColumnsCollection dgColumn, ref int iReturn);

        DataSet getPatientsOutcome_Ilyun(string sFilePath, string cIlyun,UltraWinGrid.ColumnsCollection dgColumn,ref int iReturn);

        /// <summary>
        /// 점검확인
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <param name="sErrkey"></param>
        /// <param name="bComplete"></param>
        DataSet setComplete(string sFilePath, string sErrkey, bool bComplete, ref int iReturn);

        /// <summary>
        /// Takes only the file path; setComplete marks an entry by sErrkey and bComplete.
        /// </summary>
        DataSet getComplete(string sFilePath, ref int iReturn);
    }

    /// <summary>
    /// sIlyun defaults to "00000" and sErrCode to "0000000000". Optional defaults are compiled into
    /// each call site, so changing them needs callers rebuilt.
    /// </summary>
    public interface IPatientChart 
    {
        void SetInfor(string sYkiho, string sChungnum, JUBSU.nGubun gubun, string sIlyun = "00000", bool bCallGubun = false);
        /// <summary>
        /// Unlike the first overload, this one adds sLine and sErrCode to point at a specific line
        /// and code.
        /// </summary>
        void SetInfor(string sYkiho, string sChungnum, JUBSU.nGubun gubun,string sIlyun, string sLine, string sErrCode = "0000000000", bool bCallGubun = false);
        void ShowForm(object mdiParentForm);
    }

    /// <summary>
    /// Unlike IPatientChart, gubun comes first and sFilePath replaces sChungnum. The defaults for
    /// sIlyun, sErrCode and bCallGubun are the same.
    /// </summary>
    public interface IPatientChart_FromFile
    {
        /// <summary>
        /// 파일(lzh)의 정보
        /// </summary>
        /// <param name="gubun"></param>
        /// <param name="sYkiho"></param>
        /// <param name="sFilePath">파일(lzh)의 FullPath</param>
        void SetInfor(JUBSU.nGubun gubun, string sYkiho, string sFilePath, string sIlyun = "00000", bool bCallGubun = false);

        /// <summary>
        /// 파일(lzh)의 정보
        /// </summary>
        /// <param name="sYkiho"></param>
        /// <param name="sFilePath">파일(lzh)의 FullPath</param>
        /// <param name="sLine"></param>
        /// <param name="gubun"></param>
        void SetInfor(JUBSU.nGubun gubun, string sYkiho, string sFilePath, string sIlyun, string sLine, string sErrCode = "0000000000", bool bCallGubun = false);

        void ShowForm(object mdiParentForm);
    }
}
