namespace GarviVik
{
    /// <summary>
    /// 예외설정 파일 (TrPublic.AppPath 기준)
    /// </summary>
    public struct ReturnPath
    {
        public const string ExceptionUseIni = @"\Resource Data\EM_USERSET_RES.RES";    // 사용자 예외설정 (구분|코드)
        public const string ExceptionList = @"\Environment\ExceptionList.ini";       // 예외항목 명칭 (코드|명칭)
    }

    /// <summary>
    /// 결과파일 구분자 및 자주 쓰는 값
    /// </summary>
    public struct ASC
    {
        public const char Ocur = '|';
        public const char Ast = '*';
        public const char Three = '3';
        public const char N = 'N';
        public const int One = 1;
        public const int Six = 6;
    }

    public struct DataSet
    {
        public const string sCurrent = "99991231";      // 현재 적용중 (적용종료일)
    }

    public struct PayGubun
    {
        public const string NotPay = "2";               // 비급여
    }
}
