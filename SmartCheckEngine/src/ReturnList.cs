/*
 * Defines the shared request vocabulary. CallGubun holds the string codes that pick an operation.
 * Each WndProc_* enum gives the position of every field in the string array a request arrives as.
 * ReturnFlag lists the numeric outcomes handed back. clsMethod reads element 0 of the array,
 * matches it against CallGubun, then reads the other fields at the indexes of the enum for that
 * operation.
 */
namespace GarviVik
{
    /// <summary>
    /// Codes are strings because they are compared directly with element 0 of the request array;
    /// they run from "0" to "10" with no gaps.
    /// </summary>
    public struct CallGubun
    {
        public const string WM_Login = "0";
        public const string WM_DataCheck = "1";
        public const string WM_DataCheck_All = "2";
        public const string WM_MpMsgView_S = "3";
        public const string WM_Reception_State = "4";
        public const string WM_Get_ErrorList = "5";
        public const string WM_Check_Exception = "6";
        public const string WM_Get_ExceptionList = "7";
        public const string WM_Get_UserAccount = "8";
        public const string WM_Get_ServiceLife = "9";
        public const string WM_Get_MACAddress = "10";
    }    

    public delegate void PredictionLog(string sMsg);

    public static class clsResult
    {
        /// <summary>
        /// Static, so one value is shared by every caller in the process.
        /// </summary>
        public static ReturnFlag flag;
    }

    /// <summary>
    /// Each member's value is an array index. Gubun is 0 in every layout. Login orders the next
    /// four slots differently from the other layouts, which all put MemberKey, Kiho, ID and PW at 1
    /// to 4.
    /// </summary>
    public enum WndProc_Login
    {
        Gubun = 0,
        yKiho = 1,
        MemberKey = 2,
        userID = 3,
        password = 4
    }

    public enum WndProc_DataCheck
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        ResultPath = 5,
        Data = 6
    }

    public enum WndProc_MpMsgView
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        Gbn = 5,
        TaskId = 6,
        ResultPath = 7,
    }

    public enum WndProc_Reception_State
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        Jinyymm = 5,
        ResultPath = 6,
    }

    public enum WndProc_Get_ErrorList
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        Chungnum = 5,
        ResultPath = 6,
    }

    public enum WndProc_Check_Exception
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        MSGGubun = 5,        
        TaskId = 6,
        Delete = 7,
    }

    public enum WndProc_Get_ExceptionList
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        ResultPath = 5,
    }

    public enum WndProc_Get_UserAccount
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        ResultPath = 5,
    }

    /// <summary>
    /// Has no ResultPath slot; the Get_ServiceLife handler reads index 2, the Kiho position.
    /// </summary>
    public enum WndProc_Get_ServiceLife
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
    }

    public enum WndProc_Get_MacAddress
    {
        Gubun = 0,
        MemberKey = 1,
        Kiho = 2,
        ID = 3,
        PW = 4,
        ResultPath = 5,
        MACAddress = 6,
    }

    /// <summary>
    /// Values are sparse: Success is 0, Error is -1 and Error_1 is 1. Error_1 is what clsMethod
    /// handlers return after catching an exception. Get_ServiceLife casts a number received from
    /// elsewhere straight to this type, so a number not listed here yields an unnamed value.
    /// </summary>
    public enum ReturnFlag
    {        
        Success = 0,
        CERTIFICATION = 998,
        Stop = 997,
        Unpaid = 996,
        Illegality = 995,
        Unconformity_PW = 994,
        NotExist_ID = 993,
        Error_GubunValue = 992,
        NotExist_ResultFile = 990,
        NotExist_Result = 900,
        Disconnetion_internet = 899,
        Error_Chung = 897,
        Error_Myung = 896,
        Error_Disease = 895,
        Error_Jrnae = 894,
        Error_Cbnae = 893,
        Error_Special = 892,
        Error_Susik = 891,
        Error_Data = 888,
        Error_Kiho = 887,
        Unconformity_User = 800,
        Error = -1,
        Error_1 = 1,        
    }
}
