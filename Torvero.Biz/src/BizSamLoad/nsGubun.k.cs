namespace Torvero.BizSamLoad.nsGubun
{
    /// <summary>
    /// 명세서 구분값 (clsZChung.nGubun) 중 저장 루틴을 따로 쓰는 종류. 값은 DTS_File_Open의 파일 구분
    /// (2 _KM, 3 _PC, 5 _IKM, 7 _CKM, 9 _PG)과 같다.
    /// </summary>
    public enum k
    {
        k치과 = 2,
        k병원 = 3,
        k한방병원 = 5,
        k한방의원 = 7,
        k약국 = 9
    }
}
