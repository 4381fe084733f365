namespace Torvero.BizCheckLayout
{
    /// <summary>
    /// 병원 DB 종류별 사용구분 (clsLoginInfo.iUseGubun과 비교). 1~7은 다른 사용구분(1 심사백, 2 SAM 단독,
    /// 3/5/6 점검, 7 MSG)이 쓰므로 그 다음 값을 준다.
    /// </summary>
    public enum TRUSEGUBUN
    {
        MSSQL = 8,
        SYBASE = 9
    }
}
