using System;
using Torvero;

namespace Torvero
{
    public class TrPublic
    {
		#region Constant Definitions
		/// <summary>
		/// User-type codes are kept as one-character strings, compared as text rather than numbers.
		/// </summary>
		public const String USERGB_TRMASTER = "1";
		public const String USERGB_CLIENTMASTER = "2";
		public const String USERGB_CLIENTUSER = "3";
        public const String USERGB_CONSULTANT = "4";
        public const String USERGB_WEBADMIN = "5";

		public const String HOSP_PRODUCT_BASIC = "M";
		public const String HOSP_PRODUCT_PRO = "H";

        public bool bAnalysisSimsaMOnth = false;

        /// <summary>
        /// 약품 분석
        /// </summary>
        public const int PRODUCT_LOCAL = 1;
        /// <summary>
        /// 청구예방 마스터, 다다약 마스터, 다다약 관리자
        /// </summary>
        public const int PRODUCT_ASP = 2;
        /// <summary>
        /// 청구예방 웹RA
        /// </summary>
        public const int PRODUCT_JRNAE = 3;
        /// <summary>
        /// 약사계약 -> 휴가등록 현황 보기
        /// </summary>
        public const int PRODUCT_LEAVE = 4;
        /// <summary>
        /// 청구예방, 다다약 관리자
        /// </summary>
        public const int PRODUCT_ADMIN_JRNAE = 5;
        
        /// <summary>
        /// 청구심사
        /// </summary>
        public const int PRODUCT_CHUNGGUSIMSA = 6;
        /// <summary>
        /// 메디컬체크
        /// </summary>
        public const int PRODUCT_MEDICHECK = 7;

        /// <summary>
        /// 실시간
        /// </summary>
        public const int PRODUCT_AUTOCHECK = 1;
        /// <summary>
        /// 배치
        /// </summary>
        public const int PRODUCT_AUTOCHECKBATCH = 2;
        #endregion

		
		/// <summary>
		/// Process-wide session shared by every caller; replacing it affects all readers.
		/// </summary>
		public static clsLoginInfo loginInfo = new clsLoginInfo();
        /// <summary>
        /// Base folder for the Log directory; it must be set before clsLog is used, or logs land
        /// under the drive root.
        /// </summary>
        public static String AppPath = String.Empty;
        public static String PredictionPath = String.Empty;
        public static String TransPath = String.Empty;
    }
}
