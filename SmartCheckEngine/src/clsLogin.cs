using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace GarviVik
{
    /// <summary>
    /// 로그인 결과(Data) 항목 위치 (Login 파일의 @obdata 번호와 같음)
    /// </summary>
    public enum LoginReturn
    {
        yKiho = 9,
        iMemberKey = 21
    }

    /// <summary>
    /// 로그인/사용자 정보 웹서비스(TR_Login) 호출
    /// </summary>
    public class clsLogin
    {
        /// <summary>
        /// 로그인 결과 (@obdata0 ~ @obdata24)
        /// </summary>
        public string[] Data { get; set; }

        /// <summary>
        /// 로그인 수행 : 결과는 clsResult.flag 에 담는다.
        /// </summary>
        public bool Login(string sID, string sPW, string sMacAddress, StringDictionary sdMacList)
        {
            bool bSuccess = false;
            int nReturn = -1;
            string[] obHosp = new string[16];
            string sIp = string.Empty;

            Data = new string[25];
            for (int i = 0; i < Data.Length; i++) Data[i] = string.Empty;
            for (int i = 0; i < obHosp.Length; i++) obHosp[i] = string.Empty;

            try
            {
                foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostAddresses(Environment.MachineName))
                    sIp = ip.ToString();

                TR_Login.TR_Login web = new TR_Login.TR_Login();
                string[] obData = Data;
                bSuccess = web.Web_Login(ref obData, ref obHosp, sID, sPW, ref sMacAddress, Environment.MachineName, sIp, ref nReturn);
                Data = obData;
                clsResult.flag = getFlag(nReturn, sMacAddress, sdMacList);
            }
            catch (Exception ex)
            {
                Torvero.clsLog.Log("clsLogin.Login", ex.Message, true);
                clsResult.flag = ReturnFlag.Disconnetion_internet;
                return false;
            }

            return bSuccess;
        }

        /// <summary>
        /// 사용자 정보를 조회하여 결과파일에 기록한다. (사용자정보, PC의 MAC Address 목록)
        /// </summary>
        public ReturnFlag Get_UserAccount(string sMemberKey, string sKiho, string sResultPath, StringDictionary sdMacList)
        {
            int nReturn = -1;
            string[] obData = new string[25];
            for (int i = 0; i < obData.Length; i++) obData[i] = string.Empty;

            try
            {
                TR_Login.TR_Login web = new TR_Login.TR_Login();
                web.Get_UserData(ref obData, sMemberKey, sKiho, ref nReturn);

                ReturnFlag flag = getFlag(nReturn, string.Empty, sdMacList);
                if (flag != ReturnFlag.Success)
                    return flag;

                sResultPath = sResultPath.Replace('*', ' ');
                Directory.CreateDirectory(Path.GetDirectoryName(sResultPath));

                StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);
                sw.WriteLine(string.Join("|", obData));
                foreach (string sMac in sdMacList.Keys)
                    sw.WriteLine(sMac);
                sw.Close();

                return ReturnFlag.Success;
            }
            catch (Exception ex)
            {
                Torvero.clsLog.Log("clsLogin.Get_UserAccount", ex.Message, true);
                return ReturnFlag.Disconnetion_internet;
            }
        }

        /// <summary>
        /// 웹서비스 응답코드 -> ReturnFlag
        /// </summary>
        private ReturnFlag getFlag(int nReturn, string sMacAddress, StringDictionary sdMacList)
        {
            switch (nReturn)
            {
                case 4:     // PC 등록 필요
                case 8:     // PC 등록후
                case 21:    // 유지보수료 1개월 미납
                case 22:    // 유지보수료 2개월 미납
                case 23:    // 유지보수료 3개월 미납
                case 90:    // 일반 PC
                    return ReturnFlag.Success;
                case 9:     // 인증된 MAC 확인
                    return sdMacList != null && sdMacList.ContainsKey(sMacAddress) ? ReturnFlag.Success : ReturnFlag.Illegality;
                case 1:     // 사용자가 아님
                    return ReturnFlag.NotExist_ID;
                case 2:     // 암호 불일치
                    return ReturnFlag.Unconformity_PW;
                case 5:     // 미결재
                    return ReturnFlag.Unpaid;
                case 10:    // 비정상적인 접속
                    return ReturnFlag.Illegality;
                case 7:     // 로그인 사용자수 초과
                case 11:    // 삭제된 사용자
                case 12:    // PC수 초과
                case 13:    // 접속가능한 PC 없음
                    return ReturnFlag.Unconformity_User;
                case 24:    // 사용 중지
                    return ReturnFlag.Stop;
                default:
                    return ReturnFlag.Error;
            }
        }
    }
}
