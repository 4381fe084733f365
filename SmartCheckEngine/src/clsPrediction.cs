/*
 * Checks one claim file in two stages and records the outcome. checkData resolves the claim and
 * result paths, prepares a working folder, and picks a clsSamLoadV060 loader based on the sibling
 * files beside the claim. If the layout stage returns anything but 10, it stops with a mapped
 * error flag. Otherwise clsBizCheckSpecial runs the review stage, its outputs go to the result
 * file and a .MEM copy, and WriteLST updates that month's LST status file. objectInstance must run
 * first when no database is used, because that path reuses the checker it creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BizLoadBase;
using clsReference;
using Torvero;
using Torvero.BizSamLoad;
using Torvero.BizCheckSpecial;

namespace GarviVik
{
    /// <summary>
    /// 청구파일 점검 (서식점검 : clsSamLoadV060 + clsBizCheckLayout, 심사점검 : clsBizCheckSpecial)
    /// </summary>
    public class clsPrediction
    {
        /// <summary>
        /// Used literally as a folder name under TrPublic.PredictionPath; nothing here replaces
        /// CCYYMM with a date.
        /// </summary>
        private const string sSubPath = "\\ClaimData\\CCYYMM";
        private const string sAdminChkFile = "\\Sample\\ADMINCHK.SAM";        // 자가진단용 청구파일
        private const string sAdminChkResult = "\\Log\\ADMINCHK.RST";         // 자가진단 결과

        /// <summary>
        /// 점검 구분 (Database : 병원 DB 연결, File : 파일만 사용)
        /// </summary>
        public enum DataCheck
        {
            Database,
            File
        }

        /// <summary>
        /// Raised through WriteLog, and only while IsShowLog is true.
        /// </summary>
        public event PredictionLog Log;

        /// <summary>
        /// 자가진단 (프로그램에 포함된 청구파일로 점검)
        /// </summary>
        public bool IsAdminChk { get; set; }
        public bool IsShowLog { get; set; }
        /// <summary>
        /// Any '*' in this path is turned into a space before use; it is ignored when IsAdminChk is
        /// true.
        /// </summary>
        public string ResultPath { get; set; }
        /// <summary>
        /// 점검할 청구파일 (첫번째 항목)
        /// </summary>
        public string PredictionData { get; set; }
        /// <summary>
        /// Database makes checkData build its loader and checker from TrPublic.loginInfo. The value
        /// has no effect when IsAdminChk is true.
        /// </summary>
        public DataCheck DataCheckGbn { get; set; }

        /// <summary>
        /// Created by objectInstance and used instead of a new database-bound checker when
        /// bDatabase is false. In that mode objectInstance must have been called, or cSpecial is
        /// null at the review stage.
        /// </summary>
        clsBizCheckSpecial bizSpecial;
        /// <summary>
        /// Filled by the loader's dataJubsu event during the layout stage, then completed and
        /// written by WriteLST.
        /// </summary>
        STRUCT_LST stLST;

        public void objectInstance(clsLoadBase clsPBT)
        {
            bizSpecial = new clsBizCheckSpecial();
        }

        /// <summary>
        /// 청구파일 점검 후 결과를 ResultPath에 기록한다.
        /// </summary>
        public ReturnFlag checkData(clsLoadBase clsPBT)
        {
            string sFile, sResult, sDTSFileName;
            bool bDatabase = !IsAdminChk && DataCheckGbn == DataCheck.Database;
            clsLayout cSL = new clsLayout();
            clsSamLoadV060 cSam;
            clsBizCheckSpecial cSpecial;
            int nRet;

            try
            {
                // Only the first '|' field of PredictionData names the claim, and '*' stands for a
                // space, so "C:\My*Data\a.SAM|x" becomes "C:\My Data\a.SAM".
                sFile = IsAdminChk ? TrPublic.AppPath + sAdminChkFile : PredictionData.Split('|')[0].Replace('*', ' ');
                sResult = IsAdminChk ? TrPublic.AppPath + sAdminChkResult : ResultPath.Replace('*', ' ');

                WriteLog("점검 시작 : " + sFile);
                if (!File.Exists(sFile))
                    return ReturnFlag.Error_Data;

                // The working folder is named after the claim file without its extension; for
                // example, a.SAM gives ...\ClaimData\CCYYMM\a.
                sDTSFileName = string.Format("{0}{1}\\{2}", TrPublic.PredictionPath, sSubPath, Path.GetFileNameWithoutExtension(sFile));
                Directory.CreateDirectory(sDTSFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(sResult));

                cSam = bDatabase ? new clsSamLoadV060(TrPublic.loginInfo) : new clsSamLoadV060();
                cSpecial = bDatabase ? new clsBizCheckSpecial(TrPublic.loginInfo) : bizSpecial;

                cSam.DTSFileName = sDTSFileName;
                cSam.cYkiho = TrPublic.loginInfo.cYkiho;
                cSam.dataJubsu += new DATAJUBSU(cSam_dataJubsu);
                cSam.ProgressChange += (nValue, sText, sProgressText, iMax, bValue, bText, bProgress, bMax) => { if (bText) WriteLog(sText); };
                // Reset before loading so that LST fields from a previous run cannot carry over if
                // the loader raises no dataJubsu event.
                stLST = new STRUCT_LST(string.Empty);

                #region 서식점검
                // sHead drops the last four characters, so for X.SAM it is X and the first test
                // looks for XH040.1. The tests run in order and the first sibling file found picks
                // the loader; the plain loader is used when none is found.
                string sHead = sFile.Substring(0, sFile.Length - 4);
                string sSanjae = sFile.Substring(0, sFile.Length - 6);     // 산재 : xxxM010.1 -> xxxM020.n (한방 M021.n)
                if (File.Exists(sHead + "H040.1") || File.Exists(sHead + "HS40.1"))
                    nRet = cSam.loadStdSamFileJungsin(sFile, cSL, clsPBT);
                else if (File.Exists(sHead + "K020.1") || File.Exists(sHead + "KS20.1"))
                    nRet = cSam.loadStdSamFileHanbang(sFile, cSL, clsPBT);
                else if (File.Exists(sHead + "D020.1") || File.Exists(sHead + "DS20.1"))
                    nRet = cSam.loadStdSamFileDrg(sFile, cSL, clsPBT);
                else if (File.Exists(sSanjae + "M020.1") || File.Exists(sSanjae + "MS20.1"))
                    nRet = cSam.loadStdSamFileSanjae(sFile, cSL, clsPBT, "");
                else if (File.Exists(sSanjae + "M021.1") || File.Exists(sSanjae + "MS21.1"))
                    nRet = cSam.loadStdSamFileSanjae(sFile, cSL, clsPBT, "6");
                else
                    nRet = cSam.loadStdSamFile(sFile, cSL, clsPBT);

                WriteLog("서식점검 결과 : " + nRet);
                // 10 is the only layout result treated as a pass. Any other value records Fail in
                // the LST file before returning.
                if (nRet != 10)
                {
                    WriteLST(cSL, ((int)JUBSU.cState.Fail).ToString());

                    switch (nRet)
                    {
                        case 0: return ReturnFlag.Error_Chung;
                        case 3:
                        case 11: return ReturnFlag.Error_Myung;
                        case 12: return ReturnFlag.Error_Disease;
                        case 13: return ReturnFlag.Error_Jrnae;
                        case 14: return ReturnFlag.Error_Cbnae;
                        case 15: return ReturnFlag.Error_Special;
                        default: return ReturnFlag.Error_Data;
                    }
                }
                #endregion

                #region 심사점검
                cSpecial.DTSFileName = sDTSFileName;
                // The review stage takes the claim number and hospital code that the layout stage
                // stored in cSL.
                nRet = cSpecial.tr_Expert_main(cSL.cZChung.cChungnum, cSL.cZChung.cYkiho, clsPBT, cSL);
                WriteLog("심사점검 결과 : " + nRet + ", 점검건수 : " + cSL.outputs.Count);
                #endregion

                #region 결과파일
                StreamWriter sw = new StreamWriter(sResult, false, Encoding.Default);
                // Writes one line per entry in cSL.outputs, with twelve fields joined by '|' in
                // this fixed order.
                foreach (Prediction_Output po in cSL.outputs)
                    sw.WriteLine(string.Join("|", new string[] { po.cIlyun, po.cChart, po.cSujin, po.cCheGubun, po.nLine, po.cCode, po.cHosCode, po.cdGesiil, po.cTaskid, po.cTasknm, po.cUserSet, po.cTaskGbn }));
                sw.Close();

                // The copy overwrites any earlier .MEM file for the same claim number in the
                // working folder.
                File.Copy(sResult, string.Format("{0}\\{1}.MEM", sDTSFileName, cSL.cZChung.cChungnum), true);
                // A nonzero review result still produces the result file, but the LST state
                // becomes Fail and checkData returns Error.
                WriteLST(cSL, ((int)(nRet == 0 ? JUBSU.cState.SimsaComplet : JUBSU.cState.Fail)).ToString());
                #endregion

                cSpecial.DisposeWithEngine();

                return nRet == 0 ? ReturnFlag.Success : ReturnFlag.Error;
            }
            catch (Exception ex)
            {
                // Any exception in either stage is logged with its stack trace and reported as
                // ReturnFlag.Error.
                clsLog.Log("clsPrediction.checkData", ex.Message + ex.StackTrace, true);
                WriteLog("점검 오류 : " + ex.Message);
                return ReturnFlag.Error;
            }
        }

        void cSam_dataJubsu(STRUCT_LST structLST)
        {
            stLST = structLST;
        }

        /// <summary>
        /// 접수현황(LST) 파일에 청구건 정보를 기록한다. (같은 청구번호는 교체)
        /// </summary>
        private void WriteLST(clsLayout cSL, string sState)
        {
            // A blank claim number leaves no key to match LST lines on, so nothing is written.
            if (string.IsNullOrEmpty(cSL.cZChung.cChungnum.Trim()))
                return;

            stLST.cChungnum = cSL.cZChung.cChungnum;
            stLST.cSend = ((char)JUBSU.cSend.None).ToString();
            stLST.nBunya = TrFuncs.StrToInt(cSL.cZChung.cBunya, true);
            stLST.cBohum = cSL.cZChung.cBohum;
            stLST.nGubun = cSL.cZChung.nGubun.ToString();
            stLST.cIpGubun = cSL.cZChung.cIpGubun;
            stLST.nRevisionGunsu = cSL.iRevisionGunsu;
            stLST.nCautionGunsu = cSL.iCautionGunsu;
            stLST.nOmissionGunsu = cSL.iOmissionGunsu;
            stLST.cState = sState;
            stLST.cJobId = TrPublic.loginInfo.cUserID;

            // There is one LST file per treatment month (cJinyymm), shared by all claims of that
            // month.
            string sLST = string.Format("{0}{1}\\{2}.LST", TrPublic.PredictionPath, sSubPath, cSL.cZChung.cJinyymm);
            List<string> lines = new List<string>();
            // Lines starting with this claim number plus '|' are dropped, and the new line is
            // appended at the end. For example, a file holding 123 and 456 becomes 456 followed by
            // a new 123 after claim 123 is rechecked, while 1234 is never matched.
            if (File.Exists(sLST))
                foreach (string sLine in File.ReadAllLines(sLST, Encoding.Default))
                    if (!sLine.StartsWith(stLST.cChungnum + "|"))
                        lines.Add(sLine);

            lines.Add(string.Join("|", new string[] { stLST.cChungnum, stLST.cSend, stLST.nBunya.ToString(), stLST.cBohum, stLST.nGubun, stLST.cIpGubun,
                stLST.nGunsu.ToString(), stLST.nSamRevisionGunsu.ToString(), stLST.nSamCautionGunsu.ToString(), stLST.nRevisionGunsu.ToString(),
                stLST.nCautionGunsu.ToString(), stLST.nOmissionGunsu.ToString(), stLST.cState, stLST.dtWorkDay, stLST.cJobId, stLST.SmartCheckLocalPath }));
            File.WriteAllLines(sLST, lines.ToArray(), Encoding.Default);
        }

        private void WriteLog(string sMsg)
        {
            if (IsShowLog && Log != null && !string.IsNullOrEmpty(sMsg))
                Log(sMsg);
        }
    }
}
