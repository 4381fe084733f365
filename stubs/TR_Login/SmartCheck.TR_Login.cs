// Stand-in for the sign-in and licence SOAP web service proxy SmartCheck.TR_Login.TR_Login
// (TR_Login.asmx) used by 008 frmLogin; the service can't be had. It refuses every sign-in and
// answers every service-life query as unlicensed; no setting or call makes it accept.
namespace SmartCheck.TR_Login
{
    public class TR_Login
    {
        /// <summary>
        /// Refuses: returns false with code 5, which frmLogin shows as "등록되지 않은 사용자" and
        /// clsStart treats as a login error (nothing is started). The arrays and mac stay as given.
        /// </summary>
        public bool Web_Login(ref string[] obData, ref string[] obHosp, string id, string pw, ref string mac, string host, string ip, ref int code)
        {
            code = 5;
            return false;
        }

        /// <summary>
        /// 996: no licence (서비스 횟수 0).
        /// </summary>
        public int Get_ServiceLife(byte[] ykiho)
        {
            return 996;
        }
    }
}
