// Stand-in for the sign-in and licence SOAP web service proxy GarviVik.TR_Login.TR_Login
// (TR_Login.asmx) used by 009 (clsLogin.Login/Get_UserAccount, clsMethod.Get_ServiceLife); the
// service can't be had. It refuses every sign-in and account query (code 5 = 미결재/등록되지 않은
// 사용자, which clsLogin maps to Unpaid) and answers every service-life query as unlicensed (996);
// no setting or call makes it accept. 009's TR_Login/Login.Designer.cs declares the proxy's
// delegates in this namespace; this class shares none of their names.
namespace GarviVik.TR_Login
{
    public class TR_Login
    {
        /// <summary>
        /// Refuses: returns false with code 5 ("등록되지 않은 사용자"), as the service answers an
        /// unknown user. The arrays and mac stay as given.
        /// </summary>
        public bool Web_Login(ref string[] obData, ref string[] obHosp, string id, string pw, ref string mac, string host, string ip, ref int code)
        {
            code = 5;
            return false;
        }

        /// <summary>
        /// Refuses the account query the same way (code 5); obData stays as given.
        /// </summary>
        public bool Get_UserData(ref string[] obData, string sMemberKey, string sKiho, ref int code)
        {
            code = 5;
            return false;
        }

        /// <summary>
        /// 996 (ReturnFlag.Unpaid): no licence.
        /// </summary>
        public int Get_ServiceLife(byte[] ykiho)
        {
            return 996;
        }
    }
}
