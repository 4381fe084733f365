/*
 * Declares empty EventArgs subclasses, one per asynchronous TR_Login web-service completion.
 * Compiler warning 1591 for missing XML comments is switched off for the block and restored after
 * it.
 */
#pragma warning disable 1591

namespace GarviVik.TR_Login {

    // 웹서비스 비동기 호출 완료 인자 (Login.Designer.cs 의 ...CompletedEventHandler 가 이름으로만 쓴다)
    public class LoginCompletedEventArgs : System.EventArgs { }
    /// <summary>
    /// None of these classes carries result fields, so no completion data reaches a handler through
    /// them. Each _1 variant is a type separate from its unsuffixed counterpart.
    /// </summary>
    public class Login_1CompletedEventArgs : System.EventArgs { }
    public class Web_LoginCompletedEventArgs : System.EventArgs { }
    public class Web_Login_1CompletedEventArgs : System.EventArgs { }
    public class Get_ServiceLifeCompletedEventArgs : System.EventArgs { }
    public class UserId_Duplication_CheckCompletedEventArgs : System.EventArgs { }
    public class UserId_Duplication_Check_1CompletedEventArgs : System.EventArgs { }
    public class save_UserInfoCompletedEventArgs : System.EventArgs { }
    public class Get_UserDataCompletedEventArgs : System.EventArgs { }
    public class Get_UserData_1CompletedEventArgs : System.EventArgs { }
    public class DeleteUserInfoCompletedEventArgs : System.EventArgs { }
    public class DeleteUserInfo_1CompletedEventArgs : System.EventArgs { }
    public class save_HospInfoCompletedEventArgs : System.EventArgs { }
    public class GetZipCodeListCompletedEventArgs : System.EventArgs { }
    public class Get_HospDataCompletedEventArgs : System.EventArgs { }
    public class Get_HospData_1CompletedEventArgs : System.EventArgs { }
}

#pragma warning restore 1591
