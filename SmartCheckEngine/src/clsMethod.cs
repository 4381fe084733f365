/*
 * Carries out a request that arrives as a string array. The constructor reads the code in element
 * 0 and binds one handler to a private delegate; Work then runs that handler with the same array
 * and a clsLoadBase that supplies master data. Most handlers turn '*' in the result path into
 * spaces, create its folder and write a delimited text file there, reporting the outcome as a
 * ReturnFlag instead of throwing. Request fields used as file names pass IsPlainFileName first,
 * and MpMsgView_S dispatches on a sub-code to four private writers.
 */
using System;
using System.Collections.Generic;
using BizLoadBase;
using BizMasterObject;
using clsReference;
using Torvero;
using System.IO;
using System.Collections.Specialized;
using System.Text;

namespace GarviVik
{
    public class clsMethod
    {                    
        /// <summary>
        /// Appended to TrPublic.PredictionPath, with the text CCYYMM used literally. For Jinyymm
        /// "201903", Reception_State opens {PredictionPath}\ClaimData\CCYYMM\201903.LST.
        /// </summary>
        private const string sSubPath = "\\ClaimData\\CCYYMM";    
        
        private delegate ReturnFlag workList(string[] obData,clsLoadBase clsLoad);

        private workList work;

        /// <summary>
        /// Only element 0 is read here. Login returns early, and codes with no case (including "1",
        /// "2" and "8") fall to default. For all of these, work stays null, so a later Work call
        /// throws NullReferenceException.
        /// </summary>
        public clsMethod(string[] sData)
        {
            switch (sData[(int)WndProc_DataCheck.Gubun])
            {
                case CallGubun.WM_Login:
                    return;

                case CallGubun.WM_MpMsgView_S:
                    work = new workList(MpMsgView_S);
                    break;

                case CallGubun.WM_Get_ErrorList:
                    work = new workList(Get_ErrorList);
                    break;

                case CallGubun.WM_Check_Exception:
                    work = new workList(Check_Exception);
                    break;

                case CallGubun.WM_Reception_State:
                    work = new workList(Reception_State);
                    break;

                case CallGubun.WM_Get_ExceptionList:
                    work = new workList(Get_ExceptionList);
                    break;

                case CallGubun.WM_Get_ServiceLife:
                    work = new workList(Get_ServiceLife);
                    break;

                case CallGubun.WM_Get_MACAddress:
                    work = new workList(Get_MACAddress);
                    break;

                default:
                    break;
            }
        }        

        /// <summary>
        /// Receives the same array the constructor inspected, so the handler finds its fields at
        /// the positions of the WndProc_* enum for that code.
        /// </summary>
        public ReturnFlag Work(string[] sData, clsLoadBase clsLoad)
        {
            return work(sData, clsLoad);
        }

        /// <summary>
        /// Accepts a non-empty value that contains none of Path.GetInvalidFileNameChars (these
        /// include the directory separators) and is not "." or "..". For example, "201903" passes,
        /// while "..\x" and "a/b" fail, so a field cannot point a composed path into another
        /// folder.
        /// </summary>
        private static bool IsPlainFileName(string sName)
        {
            return !string.IsNullOrEmpty(sName)
                && sName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && sName != "." && sName != "..";
        }

        #region Reception_State
        /// <summary>
        /// Rewrites the .LST file for sJinyymm into sResultPath. Each row with at least as many '|'
        /// fields as LST has names gives one output line; shorter rows are skipped. A line holds
        /// cChungnum, cJobId, the descriptions of the matched cBohum, nBunya and cIpGubun, a state
        /// label, then dtWorkDay in the last two columns.
        /// </summary>
        public ReturnFlag Reception_State(string[] sData, clsLoadBase clsLoad)
        {
            string sKiho       = sData[(int)WndProc_Reception_State.Kiho];
            string sJinyymm    = sData[(int)WndProc_Reception_State.Jinyymm];
            string sResultPath = sData[(int)WndProc_Reception_State.ResultPath];                        

            // A rejected name and a missing file both report NotExist_ResultFile.
            if (!IsPlainFileName(sJinyymm))
                return ReturnFlag.NotExist_ResultFile;

            if (!File.Exists(string.Format(@"{0}{1}\{2}.LST", Torvero.TrPublic.PredictionPath, sSubPath, sJinyymm)))
                return ReturnFlag.NotExist_ResultFile;

            ReturnFlag flag = ReturnFlag.Success;
            sResultPath = sResultPath.Replace('*', ' ');

            Directory.CreateDirectory(Path.GetDirectoryName(sResultPath));

            StreamReader sr = new StreamReader(string.Format(@"{0}{1}\{2}.LST", Torvero.TrPublic.PredictionPath, sSubPath, sJinyymm), Encoding.Default);
            // Append is false, so an earlier file at this path is overwritten.
            StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);

            string[] sIsod;

            try
            {
                while (sr.Peek() > -1)
                {
                    sIsod = sr.ReadLine().Split("|".ToCharArray());

                    if (sIsod.Length >= Enum.GetNames(typeof(LST)).Length)
                    {
                        sw.Write(string.Format("{0}|", sIsod[(int)LST.cChungnum]));
                        sw.Write(string.Format("{0}|", sIsod[(int)LST.cJobId]));
                        // cBohum is matched by the character its numeric value encodes, while
                        // nBunya and cIpGubun are matched by their decimal text. The first match
                        // writes its description; a field with no match writes nothing.
                        foreach (JUBSU.cBohum item in Enum.GetValues(typeof(JUBSU.cBohum)))
                        {
                            if (((char)item).ToString() == sIsod[(int)LST.cBohum])
                            {
                                sw.Write(string.Format("{0}", ENUMConverter.getDescription(item)));
                                break;
                            }
                        }
                        foreach (JUBSU.nBunya item in Enum.GetValues(typeof(JUBSU.nBunya)))
                        {
                            if (((int)item).ToString() == sIsod[(int)LST.nBunya])
                            {
                                sw.Write(string.Format(" {0}", ENUMConverter.getDescription(item)));
                                break;
                            }
                        }
                        foreach (JUBSU.cIpGubun item in Enum.GetValues(typeof(JUBSU.cIpGubun)))
                        {
                            if (((int)item).ToString() == sIsod[(int)LST.cIpGubun])
                            {
                                // The '|' that ends the description column is written only here,
                                // when a cIpGubun value matches.
                                sw.Write(string.Format(" {0}|", ENUMConverter.getDescription(item)));
                                break;
                            }
                        }

                        // "0", "1" and "2" write the in-progress label, "3" the completed label,
                        // and any other value, including an empty field, the failed label.
                        switch (sIsod[(int)LST.cState])
                        {
                            case "0":
                            case "1":
                            case "2":
                                sw.Write(string.Format("{0}|", "점검진행중"));
                                break;
                            case "3":
                                sw.Write(string.Format("{0}|", "점검완료"));
                                break;
                            default:
                                sw.Write(string.Format("{0}|", "점검실패"));
                                break;
                        }
                        sw.Write(string.Format("{0}|", sIsod[(int)LST.dtWorkDay]));
                        sw.WriteLine(string.Format("{0}", sIsod[(int)LST.dtWorkDay]));
                    }
                }
            }
            catch
            {
                // A failure partway through reports Error_1; finally still closes both streams,
                // keeping the lines already written.
                flag = ReturnFlag.Error_1;
            }
            finally
            {
                sw.Close();
                sr.Close();
            }
            
            return flag;
        }
        #endregion
        #region Get_ErrorList
        /// <summary>
        /// Copies the .MEM file named by sChungnum, from the folder that GetSmartCheckLocalLSTPath
        /// derives, to sResultPath and overwrites any file already there.
        /// </summary>
        public ReturnFlag Get_ErrorList(string[] sData, clsLoadBase clsLoad)
        {                   
            string sKiho = sData[(int)WndProc_Get_ErrorList.Kiho];
            string sChungnum = sData[(int)WndProc_Get_ErrorList.Chungnum];
            string sResultPath = sData[(int)WndProc_Get_ErrorList.ResultPath];

            ReturnFlag flag = ReturnFlag.Success;

            sResultPath = sResultPath.Replace('*', ' ');

            try
            {                
                // The folder is created before the name is checked, so a rejected name still
                // leaves the folder behind.
                Directory.CreateDirectory(Path.GetDirectoryName(sResultPath));

                if (!IsPlainFileName(sChungnum))
                    return ReturnFlag.NotExist_ResultFile;

                string sAppPath = clsFunction.GetSmartCheckLocalLSTPath(Torvero.TrPublic.PredictionPath, sChungnum, "");

                if (!File.Exists(string.Format(@"{0}\{1}.MEM", sAppPath, sChungnum)))
                    return     ReturnFlag.NotExist_ResultFile;
                
                File.Copy(string.Format(@"{0}\{1}.MEM", sAppPath, sChungnum), sResultPath, true);                
            }
            catch
            {
                flag = ReturnFlag.Error_1;
            }
            
            return flag;
        }
        #endregion

        #region Check_Exception
        public ReturnFlag Check_Exception(string[] sData,clsLoadBase clsLoad)
        {
            string sGubun       = sData[(int)WndProc_Check_Exception.MSGGubun];
            string sTaskID      = sData[(int)WndProc_Check_Exception.TaskId];
            // isDelete is true only when the Delete field is exactly "1".
            bool isDelete       = sData[(int)WndProc_Check_Exception.Delete] == "1" ? true : false;
           
            // The MSGGubun field is compared with "1" over one character by TrFuncs.StrNCmp. A
            // result below 0 or above 6 returns Error_GubunValue before set_userset runs; a false
            // from set_userset becomes Error_1.
            if(TrFuncs.StrNCmp(sGubun,"1",1) < 0 || TrFuncs.StrNCmp(sGubun,"1",1) > 6)
                return ReturnFlag.Error_GubunValue;

            return clsLoad.set_userset(sGubun, sTaskID, isDelete) ? ReturnFlag.Success : ReturnFlag.Error_1;
        }
        #endregion

        #region Get_ExceptionList
        /// <summary>
        /// Joins two files under TrPublic.AppPath. ReturnPath.ExceptionList gives a lookup from a
        /// code slice to a name. Each ExceptionUseIni row becomes one ASC.Ocur-separated line:
        /// cChungGubun, cActualCode, the request's ID, the master name and the looked-up name.
        /// NotExist_Result means ExceptionUseIni is missing or the output is empty.
        /// </summary>
        public ReturnFlag Get_ExceptionList(string[] sData, clsLoadBase clsLoad)
        {
            string sID          = sData[(int)WndProc_Get_ExceptionList.ID];
            string sResultPath  = sData[(int)WndProc_Get_ExceptionList.ResultPath];
            
            ReturnFlag flag = ReturnFlag.Success;
            
            sResultPath = sResultPath.Replace('*', ' ');

            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sResultPath));
                
                if (!File.Exists(string.Format(@"{0}{1}", Torvero.TrPublic.AppPath, ReturnPath.ExceptionUseIni)))
                    return ReturnFlag.NotExist_Result;

                string[] sIsod, sTempIso;
                byte[]  RBYTE;

                string[] sExcepnameList = Enum.GetNames(typeof(ENUM_USERSET_RES));
                // StringDictionary keys are case-insensitive, and Add throws on a duplicate. Two
                // ExceptionList rows with the same slice therefore end in the catch with Error_1.
                StringDictionary sRes = new StringDictionary();
                StreamWriter sw;

                StreamReader sr = new StreamReader(string.Format(@"{0}{1}", Torvero.TrPublic.AppPath, ReturnPath.ExceptionList), Encoding.Default);

                while (sr.Peek() > 1)
                {
                    sTempIso = sr.ReadLine().Split(ASC.Ocur);
                    // The key is TrFuncs.MidX(Code, ASC.One, ASC.Six); the same slice of
                    // cActualCode is looked up below.
                    sRes.Add(TrFuncs.MidX(sTempIso[(int)ENUM_USERSET_RES_Level.Code],ASC.One, ASC.Six), sTempIso[(int)ENUM_USERSET_RES_Level.Name]);
                }
                sr.Close();

                sr = new StreamReader(string.Format(@"{0}{1}", Torvero.TrPublic.AppPath, ReturnPath.ExceptionUseIni), Encoding.Default);
                sw = new StreamWriter(sResultPath, false, Encoding.Default);

                while (sr.Peek() > -1)
                {
                    sIsod = sr.ReadLine().Split(ASC.Ocur);
                    if (sExcepnameList.Length <= sIsod.Length)
                    {
                        sw.Write(sIsod[(int)ENUM_USERSET_LEVEL.cChungGubun]);
                        sw.Write("{0}", string.Format("{0}{1}", ASC.Ocur, sIsod[(int)ENUM_USERSET_LEVEL.cActualCode]));
                        sw.Write("{0}", string.Format("{0}{1}", ASC.Ocur, sID));
                        // The first argument is the character of cActualCode at the
                        // ENUM_USERSET_LEVEL_Level.Special index. A null reply writes fixed
                        // not-found text in the name column.
                        RBYTE = clsLoad.get_master_msg(sIsod[(int)ENUM_USERSET_LEVEL.cActualCode][(int)ENUM_USERSET_LEVEL_Level.Special], sIsod[(int)ENUM_USERSET_LEVEL.cActualCode], string.Empty);
                        
                        if (RBYTE == null)
                            sw.Write("{0}", string.Format("{0}{1}", ASC.Ocur, "명칭을 찾을 수 없음"));
                        else
                        {
                            var Returnmaster = TrFuncs.DeserializeMsg<STRUCT_EM_BRULM>(RBYTE);

                            sw.Write("{0}", string.Format("{0}{1}", ASC.Ocur, Returnmaster.vcChName));
                        }

                        // Without a matching key the line still ends with a bare delimiter, so
                        // every line has the same column count.
                        if (sRes.ContainsKey(TrFuncs.MidX(sIsod[(int)ENUM_USERSET_LEVEL.cActualCode], ASC.One, ASC.Six)))
                            sw.WriteLine("{0}", string.Format("{0}{1}", ASC.Ocur, sRes[TrFuncs.MidX(sIsod[(int)ENUM_USERSET_LEVEL.cActualCode], ASC.One, ASC.Six)]));
                        else
                            sw.WriteLine("{0}", string.Format("{0}", ASC.Ocur));
                    }
                }

                sw.Close();
                sr.Close();

                sRes.Clear();

                // The written file is reopened to read its size; zero bytes means no row
                // qualified, giving NotExist_Result.
                FileStream fst = File.Open(sResultPath, FileMode.Open);

                if (fst.Length == 0)
                    flag = ReturnFlag.NotExist_Result;

                fst.Close();
            }
            catch
            {
                flag = ReturnFlag.Error_1;
            }
            
            return flag;
        }
        #endregion

        #region MpMsgView_S
        /// <summary>
        /// Writes the message view for one task, with the source chosen by Gbn. "1" gives bsubi
        /// records, "2" bsubs plus derived byubs lines, "3" notify resource text, and "4" layout
        /// text from a master message. Any other Gbn returns Success and writes no file.
        /// </summary>
        public ReturnFlag MpMsgView_S(string[] sData, clsLoadBase clsLoad)
        {
            ReturnFlag flag = ReturnFlag.Success;
            string sGubun = sData[(int)WndProc_MpMsgView.Gbn];
            string sTaskID = sData[(int)WndProc_MpMsgView.TaskId];
            string sResultPath = sData[(int)WndProc_MpMsgView.ResultPath].Replace('*', ' ');

            Directory.CreateDirectory(Path.GetDirectoryName(sResultPath));                  

            // A task ID that TrFuncs.IsNumeric reports non-zero for, with a trimmed length of 6,
            // gets an empty file and Success, unless Gbn is "4".
            if (TrFuncs.IsNumeric(sTaskID) != 0 && TrFuncs.LenX(sTaskID.Trim()) == 6 && sGubun != "4")
            {
                StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);
                sw.Close();
                return ReturnFlag.Success;
            }                        

            // The key is the MidX(sTaskID, 1, 6) slice plus "00"; for example, a slice "AB1234"
            // becomes "AB123400".
            sTaskID = TrFuncs.MidX(sTaskID, 1, 6) + "00";

            switch (sGubun)
            {
                case "1":
                    flag = get_bsubi(sTaskID, sResultPath, clsLoad);
                    break;
                case "2":
                    flag = get_bsubs_byubs(sTaskID, sResultPath, clsLoad);
                    break;
                case "3":
                    flag = get_notify(sTaskID, sResultPath, clsLoad);
                    break;
                case "4":
                    flag = get_samlayout_infor(sTaskID, sResultPath, clsLoad);
                    break;
                default:
                    break;
            }

            return flag;
        }
        
        #region get_bsubi
        /// <summary>
        /// Fetches bsubi records with ASC.Ast in both filter arguments. It writes one line per
        /// record: cTaskGubun, cSangUnrecogu, trimmed cSang, cdApplyStart, cdApplyEnd and cIsGroup.
        /// No records means an empty file; any exception returns Error_1.
        /// </summary>
        private ReturnFlag get_bsubi(string sTaskID, string sResultPath, clsLoadBase clsLoad)
        {
            byte[] RETURNDATA;
            STRUCT_EM_BSUBI[] returnTemp;

            try
            {
                RETURNDATA = clsLoad.get_master_bsubi_taskid(sTaskID, ASC.Ast.ToString(), ASC.Ast);
                returnTemp = TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBI>(RETURNDATA);

                StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);
                foreach (STRUCT_EM_BSUBI item in returnTemp)
                {
                    sw.Write(string.Format("{0}", item.cTaskGubun));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cSangUnrecogu));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cSang.Trim()));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cdApplyStart));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cdApplyEnd));
                    sw.WriteLine(string.Format("{0}{1}", ASC.Ocur, item.cIsGroup));
                }
                sw.Close();
            }
            catch
            {
                return ReturnFlag.Error_1;
            }

            return ReturnFlag.Success;
        }
        #endregion
        #region  get_bsubs_byubs
        /// <summary>
        /// Writes bsubs records in get_bsubi's six-column layout, with cGubun and cCode in the
        /// middle columns, then appends lines derived from byubs records.
        /// </summary>
        private ReturnFlag get_bsubs_byubs(string sTaskID, string sResultPath, clsLoadBase clsLoad)
        {
            List<STRUCT_EM_BSUBS> BSUBSList;
            List<STRUCT_EM_BYUBS> BYUBSList;

            byte[] RETURNDATA;

            try
            {
                BSUBSList = new List<STRUCT_EM_BSUBS>();
                BYUBSList = new List<STRUCT_EM_BYUBS>();

                RETURNDATA = clsLoad.get_master_bsubs_taskid(sTaskID, ASC.Ast.ToString());
                BSUBSList.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBS>(RETURNDATA));

                RETURNDATA = clsLoad.get_master_byubs_taskid(sTaskID, ASC.Ast.ToString());
                BYUBSList.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BYUBS>(RETURNDATA));
              
                StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);
               
                foreach (var item in BSUBSList)
                {
                    sw.Write(string.Format("{0}", item.cTaskGubun));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cGubun.Trim()));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cCode.Trim()));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cdApplyStart));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, item.cdApplyEnd));
                    sw.WriteLine(string.Format("{0}{1}", ASC.Ocur, item.cIsGroup));
                }
                                                
                // Byubs records are not written directly. clsPharm matches their effect codes to
                // drug records. A drug is kept only when its cdApplyEnd equals DataSet.sCurrent,
                // TrFuncs.IsNumeric returns 0 for its trimmed cCode, and its cPayGubun is NotPay.
                if (BYUBSList.Count > 0)
                {
                    List<STRUCT_GM_BYAKA> YAKList = new List<STRUCT_GM_BYAKA>();

                    clsPharm cyaka = new clsPharm();
                    List<STRUCT_GM_BYAKA> YakList = new List<STRUCT_GM_BYAKA>();

                    YakList.AddRange(cyaka.getyakas_effectcode_match<STRUCT_EM_BYUBS>(BYUBSList));

                    foreach (STRUCT_GM_BYAKA yak in YakList)
                    {
                        if (yak.cdApplyEnd == DataSet.sCurrent && TrFuncs.IsNumeric(yak.cCode.Trim()) == 0 && yak.cPayGubun == PayGubun.NotPay)
                        {
                            // Each byubs record with the same cEffectBunru and cEffectCode adds a
                            // line, so a drug matching two records is written twice. ASC.Three
                            // fills the gubun column and ASC.N the group column.
                            foreach (STRUCT_EM_BYUBS ubs in BYUBSList)
                            {
                                if (ubs.cEffectBunru == yak.cEffectBunru && ubs.cEffectCode == yak.cEffectCode)
                                {
                                    sw.Write(string.Format("{0}", ubs.cTaskGubun));
                                    sw.Write(string.Format("{0}{1}", ASC.Ocur, ASC.Three));
                                    sw.Write(string.Format("{0}{1}", ASC.Ocur, yak.cCode.Trim()));
                                    sw.Write(string.Format("{0}{1}", ASC.Ocur, yak.cdApplyStart));
                                    sw.Write(string.Format("{0}{1}", ASC.Ocur, yak.cdApplyEnd));
                                    sw.WriteLine(string.Format("{0}{1}", ASC.Ocur, ASC.N));
                                }
                            }                            
                        }
                    }
                    cyaka.Dispose();
                }
                
                sw.Close();
                
            }
            catch
            {
                return ReturnFlag.Error_1;
            }

            return ReturnFlag.Success;
        }
        #endregion
        #region get_notify
        /// <summary>
        /// Writes the first line of GM_NOTIFY_RES.RES whose first sTaskID.Length characters equal
        /// sTaskID under StrNCmp; with MpMsgView_S's key, that is the first 8 characters. It writes
        /// the part from MidX(sInfor, 10) on, with each '^' turned into a line break. No match
        /// leaves an empty file and still returns Success.
        /// </summary>
        private ReturnFlag get_notify(string sTaskID, string sResultPath, clsLoadBase clsLoad)
        {
            try
            {
                StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);

                string sInfor;
                StreamReader sr = new StreamReader(string.Format("{0}\\Resource Data\\GM_NOTIFY_RES.RES", Torvero.TrPublic.AppPath), Encoding.Default);
                while (sr.Peek() > -1)
                {
                    sInfor = sr.ReadLine();                    
                    if (TrFuncs.StrNCmp(sInfor, sTaskID, sTaskID.Length) == 0)
                    {
                        sw.WriteLine(TrFuncs.MidX(sInfor, 10).Replace('^', '\n'));
                        break;
                    }
                }
                sr.Close();
                sw.Close();
            }
            catch
            {
                return ReturnFlag.Error_1;
            }
            return ReturnFlag.Success;
        }
        #endregion
        #region get_samlayout_infor
        /// <summary>
        /// Reads the master message for the task, with ASC.Ast as the first argument, and writes
        /// one line: the task ID, then trimmed vcApplyBase and vcGaeyo. A null reply leaves an
        /// empty file and still returns Success.
        /// </summary>
        private ReturnFlag get_samlayout_infor(string sTaskID, string sResultPath, clsLoadBase clsLoad)
        {
            try
            {
                byte[] RBYTE = clsLoad.get_master_msg(ASC.Ast, sTaskID, string.Empty);

                StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);

                if (RBYTE != null)
                {
                    var RETURNTEMP = TrFuncs.DeserializeMsg<STRUCT_EM_BRULM>(RBYTE);
                    sw.Write(string.Format("{0}", sTaskID));
                    sw.Write(string.Format("{0}{1}", ASC.Ocur, RETURNTEMP.vcApplyBase.Trim()));
                    sw.WriteLine(string.Format("{0}{1}", ASC.Ocur, RETURNTEMP.vcGaeyo.Trim()));
                }

                sw.Close();
            }
            catch
            {
                return ReturnFlag.Error_1;
            }

            return ReturnFlag.Success;
        }
        #endregion

        #endregion

        #region Get_ServiceLife
        /// <summary>
        /// Sends only element 2, as Encoding.Default bytes, to TR_Login.Get_ServiceLife and casts
        /// the reply to ReturnFlag unchanged. No file is written. A failed call returns Error (-1),
        /// not the Error_1 the other handlers use.
        /// </summary>
        public ReturnFlag Get_ServiceLife(string[] sData, clsLoadBase clsLoad)
        {
            string sSSN = sData[2];

            try
            {
                TR_Login.TR_Login web = new GarviVik.TR_Login.TR_Login();
                return (ReturnFlag)web.Get_ServiceLife(Encoding.Default.GetBytes(sSSN));
            }
            catch 
            {
                return ReturnFlag.Error;
            }        
        }
        #endregion

        #region Get_MACAddress
        /// <summary>
        /// Writes the MACAddress field as one line to ResultPath exactly as given, with no '*'
        /// replacement and no folder creation. Any failure, a missing folder included, returns
        /// Error_1.
        /// </summary>
        public ReturnFlag Get_MACAddress(string[] sData, clsLoadBase clsLoad)
        {
            try
            {
                string sResultPath = sData[(int)WndProc_Get_MacAddress.ResultPath];
                string sMacAddress = sData[(int)WndProc_Get_MacAddress.MACAddress];

                StreamWriter sw = new StreamWriter(sResultPath, false, Encoding.Default);
                sw.WriteLine(sMacAddress);
                sw.Close();
            }
            catch
            {
                return ReturnFlag.Error_1;
            }

            return ReturnFlag.Success;
        }
        #endregion
    }
}
