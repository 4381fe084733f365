namespace Torvero.BizSamLoad
{
	/// <summary>
	/// Data Source를 읽어올 배열선언
	/// </summary>
	public class clsZMyung
	{
		public string  cYkiho          = ""; // 요양기호
		public string  cChungnum       = ""; // 청구일련번호
		public string  cIlyun          = ""; // 일련번호
		public string  cSusik          = ""; // 합계수식코드
		public string  cBojangKiho     = ""; // 보장기관번호
		public string  cBohoJonggu     = ""; // 보호자관계코드
		public string  cGongsang       = ""; // 중심코드
		public string  cJenggu         = ""; // 관리기호
		public string  cChungGubun     = ""; // 서식단계
		public string  cPreJubsunum    = ""; // 선급여접수번호
		public string  cPreIlyun       = ""; // 선급여일련번호
		public string  cPreJibul       = ""; // 선급여지불번호
		public string  cdIpwonil       = ""; // 입원일자
		public string  cName           = ""; // 성명
		public string  cJnum           = ""; // 개인번호
		public string  cSujin          = ""; // 수진자번호
		public string  cJumin          = ""; // 주민번호
		public string  vcNewon         = ""; // 진료비영수증번호
		public string  cPath           = ""; // 명세서처방경로구분
		public string  cResult         = ""; // 보건복지부통보결과
		public string  cdGesiil        = ""; // 게시일자
		public string  cJusang         = ""; // 주/부상구분코드
		public string  cSusul          = ""; // 사고관련코드
		public string  cKwamok         = ""; // 진료과목
		public string  cLicense_Num    = ""; // 병원,의원자격번호
		public string  vcMemo          = ""; // 명세서 반송 메모
		public string  cChart          = ""; // 차트번호
		public string  cHosPatientType = ""; // 병원 - 환자분류유형 YNOC - 1026
		public string  cHosConNum      = ""; // 병원 - 협력기호
		public string  cHosType        = ""; // 병원 - 유형
		public string  cHosKwamok      = ""; // 병원 - 과목
		public string  cHosGroupKwamok = ""; // 병원 - 과목그룹
		public string  cHosDoctor      = ""; // 병원 - 진료의사
		public string  cHosDoctor2     = ""; // 병원 - 전문의
		public string  cHosSimsaja     = ""; // 병원 - 심사평가자
		public string  cSamKiho        = ""; // 외래 - 청구보험기호
		public string  cSuGubun        = ""; // 외래 - 수급구분
		public string  cBohoja         = ""; // 외래 - 보호자
		public string  cHwanjaBun      = ""; // 외래 - 환자분류
		public string  cDrgNum         = ""; // 외래 - DRG코드
		public string  cGubun          = ""; // 외래 - 서식단계
		public string  cdApplyDay      = ""; // 외래 - 진료시작일
		public string  vcEstName       = ""; // 외래 - 추나행위자
		public string  cJinGigan       = ""; // 외래 - 촉진진료시간
		public string  cIcuIpwon       = ""; // 외래 - 입원간병료관리
		public string  cJinGubun       = ""; // 외래 - 급여비용구분(해외체류구분)		
		public string  cCaScope        = ""; // 외래 - 재활치료(분야별)		
		public string  cDrgBugaCode    = ""; // DRG부가정보
		public string  cIPath          = ""; // 입원 - 입원경로
		public string  vcSago_num      = ""; // 청구서일련번호
		public string  vcJigeup_num    = ""; // 진료번호
		/// <summary>
		/// Day and count fields are int while money fields are long, so large claim totals fit
		/// without overflow.
		/// </summary>
		public int     nYoyang         = 0;  // 요양기간
		public int     nNewon          = 0;  // 영수증장수 
		public long    mChong          = 0;  // 총진료비
		public long    mBonin          = 0;  // 본인부담금
		public long    mSelfOver       = 0;  // 자보/산재 본인부담초과금
		public long    mChung          = 0;  // 청구액
		public long    mSupport        = 0;  // 보재
		public long    mJangae         = 0;  // 장보금
		public long    mDebul          = 0;  // 조제금
		public long    mJinChong       = 0;  // 진료비총액(보험별)
		public long    mBohoonChung    = 0;  // 보험자부담금(보험별)
		public long    mYakdiff        = 0;  // 약제비(보험별)
		public long    mSujinChong     = 0;  // 수진자총액(보험별)
		public long    mBaekBoninChong = 0;  // 백분율본인부담총액(보험별)
		public long    mBohoonBonin    = 0;  // 보험자부담금(총진료비본인)
		public long    mBaekUnderChong = 0;  // 백분율총급여비용총액(보험별)
		public long    mBaekUnderBonin = 0;  // 백분율총급여비용본인(보험별)
		public long    mBaekUnderChung = 0;  // 백분율총급여비용청구액(보험별)
		public long    mBaekUnderBhChung = 0;// 백분율총급여비용보험자부담액(보험별)
		public int     nAge            = 0;  // 나이
		public int     nCheIlsu        = 0;  // 재원일수
		public int     nCheGunsu       = 0;  // 재원건수
		public int     nGasanyul       = 0;  // 가산률	
		public int     nDisCount       = 0;  // 할인율		
		/// <summary>
		/// Numeric form of cIlyun; the two are kept separately and nothing in this class keeps them
		/// in step.
		/// </summary>
		public long    lcIlyun         = 0;  // 일련번호
		public long    mUnPayChong     = 0;  // 청구/본인부담총액(비급여)
		public long    mHangwiChong    = 0;  // 행위/약/치료 총액 (비급여)
		public long    mPogwal         = 0;  // 포괄수가금액
		public long    mPogwalChong    = 0;  // 포괄수가 본인부담총액
		public long    mPrePogwal      = 0;  // 주상병포괄수가금액
		public long    mPrePogwalChong = 0;  // 주상병포괄수가 본인부담총액
		public int     nJinIlsu        = 0;  // 진료일수(입원)
		public int     nTuIlsu         = 0;  // 투약일수(외래)
		public int     nIcuIpwonIlsu   = 0;  // 중환자실입원일수(입원)
		public long    mJeryo          = 0;  // 제료비(입원)
		public long    mHangwi         = 0;  // 행위료(입원)
		public long    mBhBaekBonin    = 0;  // 백분율(조제/약제 본인)총액(보험별)

		public clsZMyung()
		{
		}
	}
}
