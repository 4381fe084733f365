/*
 * Writes timestamped lines to dated log files under the application folder, deletes old log files,
 * times runs against shared static start points, and holds a login and settings record. Both log
 * methods build their paths from TrPublic.AppPath. Each timer class keeps a single static start
 * time, so a second Start call on the same class replaces the first one's start point.
 * clsLoginInfo is a plain bag of public fields that its constructor mostly fills with empty
 * strings and false.
 */
using System;
using System.IO;


namespace Torvero
{
    public static class clsLog
    {
        public static void Log(string sReferenceMethod, String sMsg, bool isFail = false)
        {
            // CreateDirectory does nothing when the folder already exists, so calling it on every
            // write makes sure the folder is there before the writer opens a file in it.
            Directory.CreateDirectory(TrPublic.AppPath + @"\Log");   
            
            StreamWriter writer;
            // Failures go to a .Fail file and other messages to a .Log file, both named after
            // today's date, and the true argument makes the writer append to that file instead of
            // replacing it.
            if(isFail)
            {
                writer = new StreamWriter(string.Format("{0}\\Log\\{1}.Fail", TrPublic.AppPath, DateTime.Now.ToString("yyyy.MM.dd")), true, System.Text.Encoding.Default);
            }
            else
            {
                writer = new StreamWriter(string.Format("{0}\\Log\\{1}.Log", TrPublic.AppPath, DateTime.Now.ToString("yyyy.MM.dd")), true, System.Text.Encoding.Default);
            }

            // Each entry is one line of three bracketed parts: the current time, the caller's
            // reference text and the message.
            writer.WriteLine(string.Format("[{0}] [{1}] [{2}]", DateTime.Now, sReferenceMethod, sMsg));
            // Close flushes the line and releases the file, so the next call can open the same
            // file again.
            writer.Close();            
        }

        /// <summary>
        /// Deletes .Log and .Fail files whose age, counted from their creation time and not from
        /// the date in their name, is past deleteDay days.
        /// </summary>
        public static void LogDelete(int deleteDay = 30)
        {
            //폴더가 없으면 지울 내역도 없으니 그냥 나갑니다
            if(Directory.Exists(TrPublic.AppPath + @"\Log") == false)
            {
                return;
            }

            DateTime currentDateTime;
            TimeSpan dt;
            System.Collections.Generic.List<String> fileList = new System.Collections.Generic.List<String>();
            fileList.AddRange(Directory.GetFiles(TrPublic.AppPath + @"\Log", "*.Log"));
            fileList.AddRange(Directory.GetFiles(TrPublic.AppPath + @"\Log", "*.Fail"));

            currentDateTime = DateTime.Now;            
            foreach (string path in fileList)
            {
                FileInfo fileInfo = new FileInfo(path);

                dt = currentDateTime.Subtract(fileInfo.CreationTime);
                // Adding one counts a partial day as a full day. With deleteDay 30, a file 29 days
                // and some hours old gives 29 + 1 = 30, which is not above 30, so it is kept. At
                // 30 full days it gives 31 and is deleted.
                if (dt.Days + 1 > deleteDay)
                {
                    fileInfo.Delete();
                }
            }            
        }

    }

    public class TrTestDuration
    {
        /// <summary>
        /// Until Start runs, this holds DateTime.MinValue, so GetDur would return the seconds
        /// elapsed since that date.
        /// </summary>
        public static DateTime startTime;
        public static void Start()
        {
            startTime = DateTime.Now;
        }

        public static double GetDur()
        {
            TimeSpan dt = DateTime.Now.Subtract(startTime);

            // TotalSeconds keeps the fraction, so a run of 1.5 seconds returns 1.5 rather than 1.
            return dt.TotalSeconds;
        }
    }

    public class SubDur
    {
        public static DateTime startTime;
        public static void Start()
        {
            startTime = DateTime.Now;
        }

        public static double GetDur()
        {
            TimeSpan dt = DateTime.Now.Subtract(startTime);

            return dt.TotalSeconds;
        }

        /// <summary>
        /// Measures from a start time the caller keeps, so it is unaffected by Start calls made
        /// elsewhere.
        /// </summary>
        public static double GetDur(DateTime start)
        {
            TimeSpan dt = DateTime.Now.Subtract(start);

            return dt.TotalSeconds;
        }
    }

    public class clsLoginInfo
    {
        public int iUseGubun;
        public string cYkiho;
        public string cUserID;
        public string cUserName;
        public string vcYname;
        public string cEdiId;
        public string cEdiPassword;
        public string cMacAddress;
        public string cIpAddress;
        public bool bUsePrediction;
        public bool bUseBasic;
        public bool bUsePattern;
        public bool bUseDur;
        public bool bUseAnalysis;
        public bool bRec;
        public string sMachine;
        public string sServer;
        public string sDBName;
        public string sDBUser;
        public string sDBPass;
        public string sTrans;
        public string sExpert;
        public string sClaimAny;
        public string sTrimAny;
        public string sMaster;
        public string sAdmin;
        public string sSocialSecurity;
        public int iAllCheck;
        public string sSubject;
        public bool blLocal;
        public bool blFront;
        public bool blConToInternet;
        public string strProduct;
        public string strRec;
        public string strLicense;
        public string strFromToRec;
        public string cJong;
        public string strUrl;
        public string sHospDBName;
        public string cYSkiho;
        public string cUse_San;
        public string strConvertVer;
        public string cUserGubun = "";
        public bool bSam = true;
        public int iMemberKey = 100;
        public bool bYangbang;
        public bool bHanbang;
        public bool bSanjae;
        public string sHospList = String.Empty;
        public string sHospApplyStart = String.Empty;
        public string sHospApplyEnd = String.Empty;
        public bool bDRG;
        public bool bNewDRG;
        public bool bYoyang;
        public bool bJabo; //자보
        public bool bWanhwa;//완화의료 여부

        /// <summary>
        /// Fields not set here keep their declared values or type defaults. For example,
        /// sHospDBName stays null, and iAllCheck stays 0. cJong starts as a single space rather
        /// than empty.
        /// </summary>
        public clsLoginInfo()
        {
           
            this.cYkiho = "";
            this.cUserName = "";
            this.vcYname = "";
            this.cEdiId = "";
            this.cEdiPassword = "";
            this.cUserGubun = "";
            this.cUserID = "";
            this.iUseGubun = -1;
            this.bUsePrediction = false;
            this.bUseBasic = false;
            this.bUsePattern = false;
            this.bUseDur = false;
            this.bUseAnalysis = false;
            this.bRec = false;
            this.blLocal = false;
            this.blFront = false;
            this.blConToInternet = false;
            this.bSam = true;
            this.sMachine = "";
            this.sServer = "";
            this.sDBName = "";
            this.sDBUser = "";
            this.sDBPass = "";
            this.sTrans = "";
            this.sExpert = "";
            this.sClaimAny = "";
            this.sTrimAny = "";
            this.sMaster = "";
            this.sAdmin = "";
            this.strConvertVer = "";
            this.strProduct = "";
            this.strRec = "";
            this.strLicense = "";
            this.strFromToRec = "";
            this.cJong = " ";
            this.strUrl = "";
            this.cYSkiho = String.Empty;
            this.cUse_San = String.Empty;
            this.sSocialSecurity = String.Empty;
            this.sSubject = String.Empty;

        }
    }

}
