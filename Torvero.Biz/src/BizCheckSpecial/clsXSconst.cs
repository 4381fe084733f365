namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// GASU 파일 Format에 대한 Constant 선언부
    /// </summary>
    public class clsXSconst
    {
        #region 인터페이스 관련 Code
        /// <summary>
        /// Every length here is a character count in a fixed-width record, so changing one shifts
        /// the start of every later field built or split with it.
        /// </summary>
        public const int CONST_LEN_YKIHO = 8;
        /// <summary>
        /// Six characters hold a year and month without a day, unlike CONST_LEN_DATE, whose eight
        /// characters include the day.
        /// </summary>
        public const int DIAG_YYYYMM_LEN = 6;
        //요양기관 일련번호
        public const int CONST_LEN_ILYUN = 7;
        //수신날짜, 진료년월 
        public const int CONST_LEN_DATE = 8;
        //외래내원입원구분
        public const int CONST_LEN_BUNTYPE = 1;
        // 수가코드
        public const char CONST_LEN_SUGA = '1';
        // 준용코드
        public const char CONST_LEN_JUNYONG = '2';
        // 약제 의약품
        public const char CONST_LEN_MEDIYAK = '3';
        // 약제 수혈약
        public const char CONST_LEN_SUIPYAK = '4';
        // 약제 항암제병용
        public const char CONST_LEN_HYUBYAK = '7';
        // 약제 상한재
        public const char CONST_LEN_JAERYAK = '8';
        // 처방일자
        public const int CONST_LEN_YAK = 9;
        // 처방코드 사인코드
        public const int CONST_LEN_SUGA5 = 5;
        // 수가코드
        public const int CONST_LEN_SUGA8 = 8;
        // 수가코드
        public const int CONST_LEN_CODE = 9;
        // 룰ID
        public const int CONST_LEN_RULEID = 8;
        // 룰SubID
        public const int CONST_LEN_RULESUBID = 2;
        // 진료구분
        public const int CONST_LEN_JINGUBUN = 1;
        // 진료과목
        public const int CONST_LEN_SUSIK = 2;
        // 주민번호
        public const int CONST_LEN_JUMIN = 13;
        // 전과구분
        public const int CONST_LEN_JUNGAEK = 1;
        // 본인부담공상업무상재해구분
        public const int CONST_LEN_GONGSANG = 1;
        // 검사기관분류기호
        public const int CONST_LEN_BOHUMCODE = 1;
        // 심사결과
        public const int CONST_LEN_RESULT = 1;
        // 조사원명
        public const int CONST_LEN_NAEWON = 31;
        // 조사원면허번호
        public const int CONST_LEN_LICENCE = 8;
        // 심사설명내용 추가 조사원
        public const int CONST_LEN_JINTYPE = 1;
        // 장애구분
        public const int CONST_LEN_JANGAE = 1;
        // 수탁구분
        public const int CONST_LEN_SUTAK = 1;
        // 참조사항
        public const int CONST_LEN_REF = 1;
        // 명세서내역번호
        public const int CONST_LEN_MYNAEHANG = 2;
        // 줄수
        public const int CONST_LEN_LINE = 4;
        // 명세서구분(2Char)
        public const int CONST_LEN_BUNTYPE2 = 1;
        // 심사내용
        public const int CONST_LEN_HWAKIN = 50;
        //요양기관경감코드
        public const int CONST_LEN_CJH = 1;
        // 청구합계amt
        public const int INPUT_LEN = 1;
        // 효능군
        public const int CONST_LEN_EFFECT = 3;
        // 성분코드
        public const int INGR_CODE_LEN = 9;
        // 치아표시
        public const int CONST_LEN_TOOTH = 32;
        /// <summary>
        /// Width of the ADDSUB field is five characters; it is kept next to the other lengths so
        /// record offsets stay consistent.
        /// </summary>
        public const int CONST_LEN_ADDSUB = 5;
        // 준용요구 사유
        public const int CONST_LEN_CONFCODE = 3;
        // 질병분류기호
        public const int CONST_LEN_CBNUM = 13;
        // 조제여부
        public const int CONST_LEN_JOJE = 1;
        // 대체조제여부
        public const int CONST_LEN_DAECHE = 1;
        // 투약량구분
        public const int CONST_LEN_EXTRADRUG = 1;
        // 대사결과심사심사결과코드
        public const int CONST_LEN_SIMSACODE = 2;
        // 처방일자 동일상병조정동일건코드
        public const int SAME_FLAG_LEN = 1;
        // 처방일자 가산조정동일건코드
        public const int PLUS_FLAG_LEN = 1;
        // 본인부담상환코드
        public const int CONST_LEN_JINKWAMOK = 2;
        // array 크기
        public const int CONST_LEN_ARRAY = 150;
        // 상병분류번호
        public const int DIAG_LEN = 5;
        // 수술여부
        public const int OP_YN_LEN = 1;
        // 산정특례 급여분리1
        public const int CONST_LEN_SANJUNG1 = 5;
        // 산정특례 급여분리2
        public const int CONST_LEN_SANJUNG2 = 6;
        // 산정특례 급여분리3
        public const int CONST_LEN_SANJUNG3 = 7;
        /// <summary>
        /// Ten is the sum of CONST_LEN_RULEID (8) and CONST_LEN_RULESUBID (2), so if either part
        /// changes, this total must change with it.
        /// </summary>
        public const int CONST_LEN_RULE = 10;
        #endregion
        #region Public 멤버 함수

        /// <summary>
        /// Class 생성자
        /// </summary>
        public clsXSconst()
        {
        }

        #endregion
    }
}
