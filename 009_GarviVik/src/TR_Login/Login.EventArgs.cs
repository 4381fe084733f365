#pragma warning disable 1591

namespace GarviVik.TR_Login {

    // 웹서비스 비동기 호출 완료 인자 (Login.Designer.cs 의 ...CompletedEventHandler 가 사용)
    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal LoginCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Login_1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Login_1CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Web_LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Web_LoginCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Web_Login_1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Web_Login_1CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Get_ServiceLifeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Get_ServiceLifeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class UserId_Duplication_CheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal UserId_Duplication_CheckCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class UserId_Duplication_Check_1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal UserId_Duplication_Check_1CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class save_UserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal save_UserInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Get_UserDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Get_UserDataCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Get_UserData_1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Get_UserData_1CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class DeleteUserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DeleteUserInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class DeleteUserInfo_1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DeleteUserInfo_1CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class save_HospInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal save_HospInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetZipCodeListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetZipCodeListCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Get_HospDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Get_HospDataCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class Get_HospData_1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal Get_HospData_1CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
