/*
 * Parses the header line of a fixed-width SAM file into a clsZChung and records it on a clsLayout,
 * with small helpers that route queries to an OLE or SQL connection. setChung picks length limits
 * by header type and version code, loads that version's field offsets, rejects lines of the wrong
 * length, and cuts each present field from the line. It then derives the institution code, a visit
 * grouping, a gubun number and a trailing sequence value before appending the header and passing
 * the layout on. IsChangedSerial tracks a caller-held five-character serial line by line.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using BizLoadBase;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        private const string sClaimSamPath = "SamData";
        private const string sFileName_Chung = "Header";
        /// <summary>
        /// Instance login; setChung reads its blLocal flag, while the institution-code choice reads
        /// the global TrPublic.loginInfo instead.
        /// </summary>
        private clsLoginInfo loginInfo;
        /// <summary>
        /// Institution code chosen by the last setChung call, either from the header or from the
        /// login, by the rule near its assignment.
        /// </summary>
        public string cYkiho = string.Empty;
        public string sIndexFilePath = string.Empty;
        
        /// <summary>
        /// Each event forwards subscriptions to its backing delegate (onDataJubsu,
        /// onProgressChange, onHpInfo) declared with the rest of this partial class.
        /// </summary>
        public event DATAJUBSU dataJubsu { add { onDataJubsu += value; } remove { onDataJubsu -= value; } }
        public event progress_delegate ProgressChange { add { onProgressChange += value; } remove { onProgressChange -= value; } }
        public event HospInfo hpInfo { add { onHpInfo += value; } remove { onHpInfo -= value; } }

        clsDTSPrepare cDts = new clsDTSPrepare();

        public string DTSFileName { get; set; }

        clsZMyung cZMyung;
        clsJChung cJChung;
        clsJMyung cJMyung;
        clsJSang cJSang;
        clsJChubang cJChubang;
        clsJJin cJJin;
        clsJSpecial cJSpecial;
        clsChungGanho cJGanho;
        clsJDJin cJDJin;

        oleCon oConn;

        /// <summary>
        /// Version code of the last header passed to setChung; it is stored before any validation,
        /// so a rejected header still overwrites it.
        /// </summary>
        string sSamVersion = string.Empty;

        ArrayList cMyungList = new ArrayList();

        #region TankSecurity
        [NonSerialized]
        private TankSecurity.TankARIA secAria;
        #endregion

        int nMyungCnt = 0;
        int nSangCnt = 0;
        int nJinCnt = 0;
        int nChuCnt = 0;
        int nSpecialCnt = 0;
        int nGanhoCnt = 0;
        int nDJinCnt = 0;

        string sPreIlyun = string.Empty;

        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        public clsSamLoadV060()
        {
            // Uses the global login; dbMain is not assigned by this constructor.
            loginInfo = TrPublic.loginInfo;            
        }

        public clsSamLoadV060(clsLoginInfo loginInfo)
        {
            this.loginInfo = loginInfo;
            
            // The check reads the global TrPublic.loginInfo, not the loginInfo argument; when its
            // iUseGubun is 2 no SQL connection is opened and dbMain is not assigned here.
            if (TrPublic.loginInfo.iUseGubun != 2)
            {
                dbMain = sqlConn.GetsqlConn(loginInfo);
            }
        }

        public clsSamLoadV060(sqlConn dbCon)
        {
            this.loginInfo = TrPublic.loginInfo;
            // Takes the given connection as is rather than opening one from the login.
            this.dbMain = dbCon;
        }
        #endregion

        #region 함수 정리
        /// <summary>
        /// Either connection may be null; only the non-null ones are disconnected.
        /// </summary>
        private void disconnect_Db(sqlConn sConn, oleCon oConn)
        {
            if (sConn != null) sConn.Disconnect();
            if (oConn != null) oConn.Disconnect();
        }

        /// <summary>
        /// Product code "M" needs the OLE connection and every other code needs the SQL one; the
        /// result is true when the needed one is non-null, whatever the other holds.
        /// </summary>
        private bool isConnection(string strProduct, sqlConn sConn, oleCon oConn)
        {
            // The empty else pairs with the inner if, so an "M" product with a non-null OLE
            // connection falls through to the final true without testing sConn.
            if (strProduct == "M")
                if (oConn == null) return false;
                else ;
            else if (sConn == null) return false;

            return true;
        }

        /// <summary>
        /// Sends the query to the OLE connection for product "M" and to the SQL connection
        /// otherwise; the chosen connection is used without a null check, so isConnection must hold
        /// for the same arguments first.
        /// </summary>
        private DataTable GetCmdTable(string strQuery, string strProduct, sqlConn sConn, oleCon oConn)
        {
            if (strProduct == "M")
                return oConn.CmdTable(strQuery);
            else
                return sConn.CmdTable(strQuery);
        }

        /// <summary>
        /// Same routing and precondition as GetCmdTable, returning the connection's CmdExecute
        /// result.
        /// </summary>
        private int GetCmdExecute(string strQuery, string strProduct, sqlConn sConn, oleCon oConn)
        {
            if (strProduct == "M")
                return oConn.CmdExecute(strQuery);
            else
                return sConn.CmdExecute(strQuery);
        }
        #endregion 

        /// <summary>
        /// Header 
        /// </summary>
        /// <param name="sLine"></param>
        /// <returns></returns>
        public bool setChung(string sLine, string sType, string sVer, clsLayout cSL)    //0: 보건소, 1: 본원
        {
            // Number of trailing characters allowed beyond each length limit; it stays 1 unless
            // the version check below raises it to 2 or 3.
            int nLenPlus = 1;
            
            // A fresh header replaces any previous one on the layout before validation, so even a
            // failed call leaves cSL.cZChung reset.
            cSL.cZChung = new clsZChung();
            sSamVersion = sVer;


            // Only type "0" sets limits and cVersion here; types "1" and "2", and any other type,
            // keep whatever limits a new clsZChung starts with.
            switch (sType)
            {
                case "1":
                case "2":
                    break;
                // Each version code maps to a minimum and maximum line length; codes sharing a
                // layout share a case, e.g. "087" and "089" both use 346 to 2096 plus the trailing
                // allowance.
                case "0":
                    switch (sVer)
                    {
                        case "060": //2006년도
                            cSL.cZChung.nMaxLength = 1986;
                            cSL.cZChung.nMinLength = 236;

                            break;
                        case "061": //2007년도
                            cSL.cZChung.nMaxLength = 1986;
                            cSL.cZChung.nMinLength = 236;

                            break;
                        case "062": //2008년도
                            cSL.cZChung.nMaxLength = 2012;
                            cSL.cZChung.nMinLength = 262;

                            break;
                        case "063": //2009년도
                            cSL.cZChung.nMaxLength = 2012;
                            cSL.cZChung.nMinLength = 262;

                            break;
                        case "064": //2010년도
                            cSL.cZChung.nMaxLength = 2012;
                            cSL.cZChung.nMinLength = 262;

                            break;
                        case "065": //2011년도
                            cSL.cZChung.nMaxLength = 2012;
                            cSL.cZChung.nMinLength = 262;

                            break;
                        case "066": //2012년도
                            cSL.cZChung.nMaxLength = 2024;
                            cSL.cZChung.nMinLength = 274;

                            break;
                        case "067": //2013년도
                            cSL.cZChung.nMaxLength = 2024;
                            cSL.cZChung.nMinLength = 274;

                            break;
                        case "068": //2014년도
                            cSL.cZChung.nMaxLength = 2024;
                            cSL.cZChung.nMinLength = 274;

                            break;
                        case "069": //2015년도
                            cSL.cZChung.nMaxLength = 2024;
                            cSL.cZChung.nMinLength = 274;

                            break;
                        case "070":
                            cSL.cZChung.nMaxLength = 2024;
                            cSL.cZChung.nMinLength = 274;

                            break;
                        case "080":     //2016년도
                        case "081":     //2017년도
                        case "082":     //2018년도
                        case "072":     //2017년도
                        case "073":     //2018년도
                            cSL.cZChung.nMaxLength = 2024;
                            cSL.cZChung.nMinLength = 274;

                            break;
                        case "083":     //2019년도
                        case "084":     //2020년도
                        case "074":     //2020년도 차상위본인부담경감 HEADER
                        case "075":     //2020년도 차상위본인부담경감 HEADER
                        case "077":     //2020년도 차상위본인부담경감 2차 HEADER
                            cSL.cZChung.nMaxLength = 2036;
                            cSL.cZChung.nMinLength = 286;

                            break;
                        case "076":     //2019년도
                            cSL.cZChung.nMaxLength = 2038;
                            cSL.cZChung.nMinLength = 286;

                            break;
                        case "078":     //2019년도, 본인부담상한제 Header
                        case "079":     //2020년도, 본인부담상한제 Header
                            cSL.cZChung.nMaxLength = 2084;
                            cSL.cZChung.nMinLength = 334;

                            break;
                        case "085":     //2021년도
                            cSL.cZChung.nMaxLength = 2048;
                            cSL.cZChung.nMinLength = 298;

                            break;
                        case "086":     //2022년도
                            cSL.cZChung.nMaxLength = 2048;
                            cSL.cZChung.nMinLength = 298;

                            break;
                        case "087":     //2023년도
                        case "089":     //2024년도
                            cSL.cZChung.nMaxLength = 2096;
                            cSL.cZChung.nMinLength = 346;

                            break;
                        case "010":     //2021년도 건간염(특별조정)
                            cSL.cZChung.nMaxLength = 1901;
                            cSL.cZChung.nMinLength = 151;

                            break;
                        // A version code missing from the table is refused with a message box
                        // before any field is read.
                        default:
                            TrFuncs.btnOk("060버전 이상만 처리됩니다", "Message!!");
                            return false;
                    }
                    // Recorded only once the version has matched the table.
                    cSL.cZChung.cVersion = sVer;
                    break;
            }

            // Versions at or above "086", from "010" up to but not including "030", or from "076"
            // up to but not including "080" carry a two- or three-character trailer instead of
            // one.
            if ((TrFuncs.StrNCmp(sVer, "086", 3) >= 0) || (TrFuncs.StrNCmp(sVer, "010", 3) >= 0 && TrFuncs.StrNCmp(sVer, "030", 3) < 0) || (TrFuncs.StrNCmp(sVer, "076", 3) >= 0 && TrFuncs.StrNCmp(sVer, "080", 3) < 0))
            {
                // Example: "087" has max 2096, so a 2099-long line gets 3 and a 2098-long line
                // gets 2.
                if (TrFuncs.LenX(sLine) > cSL.cZChung.nMaxLength + 2)
                {
                    nLenPlus = 3;
                }
                else
                {
                    nLenPlus = 2;
                }
            }
            
            // Offsets and lengths must be loaded for this type and version before any field is
            // cut; a start of -1 marks a field this layout lacks, and the checks below skip it,
            // leaving its default.
            cSL.cZChung.tStart.setStart(sType, sVer);
            cSL.cZChung.tLen.setLen(sType, sVer);

            // Accepted lengths run from nMinLength to nMaxLength + nLenPlus; e.g. for "060" (236
            // to 1986, allowance 1) lengths 236 through 1987 pass and 1988 fails. Only local
            // sessions get a message; others just receive false.
            if (TrFuncs.LenX(sLine) < cSL.cZChung.nMinLength || (TrFuncs.LenX(sLine) > cSL.cZChung.nMaxLength && TrFuncs.LenX(sLine) < cSL.cZChung.nMinLength + nLenPlus) || TrFuncs.LenX(sLine) > cSL.cZChung.nMaxLength + nLenPlus)
            {
                if( loginInfo.blLocal )
                {
                    TrFuncs.btnOk("청구서의 길이가 맞지 않습니다", "Error!!");
                }                
                return false;
            }
            // Fields are cut from the bytes in the system default encoding, so offsets count bytes
            // and a multibyte character takes more than one position.
            byte[] bLine = System.Text.Encoding.Default.GetBytes(sLine);

            if (cSL.cZChung.tStart.cMVersion > -1)
                cSL.cZChung.cMversion = TrFuncs.MidX(bLine, cSL.cZChung.tStart.cMVersion, cSL.cZChung.tLen.cMVersion);

            if (cSL.cZChung.tStart.cSamkiho > -1)
                cSL.cZChung.cSamkiho = TrFuncs.MidX(bLine, cSL.cZChung.tStart.cSamkiho, cSL.cZChung.tLen.cSamkiho);
            if (cSL.cZChung.tStart.cChungnum > -1)
                cSL.cZChung.cChungnum = TrFuncs.MidX(bLine, cSL.cZChung.tStart.cChungnum, cSL.cZChung.tLen.cChungnum);
            if (cSL.cZChung.tStart.cdChungday > -1)
                cSL.cZChung.cdChungday = TrFuncs.MidX(bLine, cSL.cZChung.tStart.cdChungday, cSL.cZChung.tLen.cdChungday);
            if (cSL.cZChung.tStart.cJinyymm > -1)
                cSL.cZChung.cJinyymm = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cJinyymm, cSL.cZChung.tLen.cJinyymm));
            if (cSL.cZChung.tStart.cChungName > -1)
                cSL.cZChung.cChungName = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cChungName, cSL.cZChung.tLen.cChungName));

            if (cSL.cZChung.tStart.cSusik > -1)
                cSL.cZChung.cSusik = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cSusik, cSL.cZChung.tLen.cSusik));
            if (cSL.cZChung.tStart.cBunya > -1)
                cSL.cZChung.cBunya = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cBunya, cSL.cZChung.tLen.cBunya));
            if (cSL.cZChung.tStart.cBohum > -1)
                cSL.cZChung.cBohum = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cBohum, cSL.cZChung.tLen.cBohum));
            if (cSL.cZChung.tStart.cChungGubun > -1)
                cSL.cZChung.cChungGubun = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cChungGubun, cSL.cZChung.tLen.cChungGubun));
            // Numeric fields go through the TrFuncs converters: nGunsu becomes an int, the amounts
            // become longs and the three ratio fields below become doubles.
            if (cSL.cZChung.tStart.nGunsu > -1)
                cSL.cZChung.nGunsu = TrFuncs.StrToInt(TrFuncs.MidX(bLine, cSL.cZChung.tStart.nGunsu, cSL.cZChung.tLen.nGunsu), true);
            if (cSL.cZChung.tStart.mChong > -1)
                cSL.cZChung.mChong = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mChong, cSL.cZChung.tLen.mChong), true));
            if (cSL.cZChung.tStart.mBonin > -1)
                cSL.cZChung.mBonin = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBonin, cSL.cZChung.tLen.mBonin), true));
            if (cSL.cZChung.tStart.mJangae > -1)
                cSL.cZChung.mJangae = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mJangae, cSL.cZChung.tLen.mJangae), true));
            if (cSL.cZChung.tStart.mChung > -1)
                cSL.cZChung.mChung = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mChung, cSL.cZChung.tLen.mChung), true));
            if (cSL.cZChung.tStart.mSupport > -1)
                cSL.cZChung.mSupport = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mSupport, cSL.cZChung.tLen.mSupport), true));
            if (cSL.cZChung.tStart.cJinGu > -1)
                cSL.cZChung.cJinGu = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cJinGu, cSL.cZChung.tLen.cJinGu));
            if (cSL.cZChung.tStart.cJinType > -1)
                cSL.cZChung.cJinType = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cJinType, cSL.cZChung.tLen.cJinType));
            if (cSL.cZChung.tStart.vcMemo > -1)
                cSL.cZChung.vcMemo = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.vcMemo, cSL.cZChung.tLen.vcMemo));
            if (cSL.cZChung.tStart.cJobName > -1)
                cSL.cZChung.cJobName = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cJobName, cSL.cZChung.tLen.cJobName));
            if (cSL.cZChung.tStart.cJobJumin > -1)
                cSL.cZChung.cJobJumin = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cJobJumin, cSL.cZChung.tLen.cJobJumin));
            if (cSL.cZChung.tStart.vcExmRecNum > -1)
                cSL.cZChung.vcExmRecNum = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.vcExmRecNum, cSL.cZChung.tLen.vcExmRecNum));
            if (cSL.cZChung.tStart.mSelfOver > -1)
                cSL.cZChung.mSelfOver = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mSelfOver, cSL.cZChung.tLen.mSelfOver), true));
            if (cSL.cZChung.tStart.cChungDan > -1)
                cSL.cZChung.cChungDan = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cChungDan, cSL.cZChung.tLen.cChungDan));
            if (cSL.cZChung.tStart.cReceive > -1)
                cSL.cZChung.cReceive = TrFuncs.MidX(bLine, cSL.cZChung.tStart.cReceive, cSL.cZChung.tLen.cReceive);
            if (cSL.cZChung.tStart.mJinChong > -1)
                cSL.cZChung.mJinChong = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mJinChong, cSL.cZChung.tLen.mJinChong), true));
            if (cSL.cZChung.tStart.mBohoonChung > -1)
                cSL.cZChung.mBohoonChung = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBohoonChung, cSL.cZChung.tLen.mBohoonChung), true));
            if (cSL.cZChung.tStart.mBaekBoninChong > -1)
                cSL.cZChung.mBaekBoninChong = TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBaekBoninChong, cSL.cZChung.tLen.mBaekBoninChong), true);
            if (cSL.cZChung.tStart.mBohoonBonin > -1)
                cSL.cZChung.mBohoonBonin = (TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBohoonBonin, cSL.cZChung.tLen.mBohoonBonin), true));
            if (cSL.cZChung.tStart.cJabo_code > -1)
                cSL.cZChung.cJabo_code = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cJabo_code, cSL.cZChung.tLen.cJabo_code));
            if (cSL.cZChung.tStart.cViExeCode > -1)
                cSL.cZChung.cViExeCode = (TrFuncs.MidX(bLine, cSL.cZChung.tStart.cViExeCode, cSL.cZChung.tLen.cViExeCode));
            if (cSL.cZChung.tStart.mBaekUnderChong > -1)
                cSL.cZChung.mBaekUnderChong = TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBaekUnderChong, cSL.cZChung.tLen.mBaekUnderChong), true);
            if (cSL.cZChung.tStart.mBaekUnderBonin > -1)
                cSL.cZChung.mBaekUnderBonin = TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBaekUnderBonin, cSL.cZChung.tLen.mBaekUnderBonin), true);
            if (cSL.cZChung.tStart.mBaekUnderChung > -1)
                cSL.cZChung.mBaekUnderChung = TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBaekUnderChung, cSL.cZChung.tLen.mBaekUnderChung), true);
            if (cSL.cZChung.tStart.mBaekUnderBhChung > -1)
                cSL.cZChung.mBaekUnderBhChung = TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mBaekUnderBhChung, cSL.cZChung.tLen.mBaekUnderBhChung), true);
            if (cSL.cZChung.tStart.mChasuChung > -1)
                cSL.cZChung.mChasuChung = TrFuncs.StrToLong(TrFuncs.MidX(bLine, cSL.cZChung.tStart.mChasuChung, cSL.cZChung.tLen.mChasuChung), true);
            if (cSL.cZChung.tStart.dChaJisu > -1)
                cSL.cZChung.dChaJisu = TrFuncs.StrToDouble(TrFuncs.MidX(bLine, cSL.cZChung.tStart.dChaJisu, cSL.cZChung.tLen.dChaJisu), 1, true);
            if (cSL.cZChung.tStart.dChaIlsu > -1)
                cSL.cZChung.dChaIlsu = TrFuncs.StrToDouble(TrFuncs.MidX(bLine, cSL.cZChung.tStart.dChaIlsu, cSL.cZChung.tLen.dChaIlsu), 4, true);
            if (cSL.cZChung.tStart.dChaDoctor > -1)
                cSL.cZChung.dChaDoctor = TrFuncs.StrToDouble(TrFuncs.MidX(bLine, cSL.cZChung.tStart.dChaDoctor, cSL.cZChung.tLen.dChaDoctor), 2, true);


            // A login with cUserGubun "1" takes the code from the header's cSamkiho unless the
            // global iUseGubun is 2; every other case uses the login's own code.
            if (TrPublic.loginInfo.cUserGubun == "1")
            {
                if (TrPublic.loginInfo.iUseGubun != 2)
                {
                    cYkiho = cSL.cZChung.cSamkiho;
                }
                else
                //보건소에서는 청구서유무만 확인함
                {
                    cYkiho = TrPublic.loginInfo.cYkiho;
                }
            }
            else
            {
                cYkiho = TrPublic.loginInfo.cYkiho;
            }
            // Stored on the header as well as in the public field, so both hold the same value
            // after this call.
            cSL.cZChung.cYkiho = cYkiho;

            //<-- 입원외래여부 판단을 위해-->
            switch (cSL.cZChung.cJinType)        //입원외래 구분
            {
                // Visit types map to cIpGubun "1", "2" or "3" by these groups; a visit type not
                // listed leaves cIpGubun as the new clsZChung set it.
                case "1":
                case "3":
                case "A":
                case "B":
                case "8":
                case "P":
                    //외래
                    {
                        cSL.cZChung.cIpGubun = "1";
                        break;
                    }
                case "2":
                case "4":
                case "H":
                case "9":
                    //입원
                    {
                        cSL.cZChung.cIpGubun = "2";
                        break;
                    }
                case "5":
                    //입원외래
                    {
                        cSL.cZChung.cIpGubun = "3";
                        break;
                    }
            }
            //<-- 구분을 위해-->
            switch (cSL.cZChung.cSusik)
            {
                // For susik "C010" only cJinGu matters: "9" gives 7 and anything else gives 6.
                case "C010":
                    //사후건강검진
                    cSL.cZChung.nGubun = ((cSL.cZChung.cJinGu.Equals("9")) ? 7 : 6);
                    break;
                default:
                    // Tests run in order and the first match wins: cJinGu "9" gives 2, cJinGu "5"
                    // gives 3, visit type "P" gives 9, a "D" at position 7 of cChungnum gives 8,
                    // anything else 1; e.g. cJinGu "9" with visit type "P" yields 2.
                    if (cSL.cZChung.cJinGu == "9")
                        cSL.cZChung.nGubun = 2;    //보류
                    else if (cSL.cZChung.cJinGu == "5")
                        cSL.cZChung.nGubun = 3;    //삭감
                    else if (cSL.cZChung.cJinType == "P")
                        cSL.cZChung.nGubun = 9;    //요양비
                    else if(TrFuncs.MidX(cSL.cZChung.cChungnum, 7, 1) == "D")
                        cSL.cZChung.nGubun = 8;    // J200 데이타에 대한 처리
                    else
                        cSL.cZChung.nGubun = 1;    //기타시행
                    break;
            }

            // A sequence value is read only when the length equals a limit plus the allowance
            // exactly; any other accepted length defaults it to "1".
            if (TrFuncs.LenX(sLine) == cSL.cZChung.nMinLength + nLenPlus || TrFuncs.LenX(sLine) == cSL.cZChung.nMaxLength  + nLenPlus)
            {
                // Takes nLenPlus characters starting at length - nLenPlus + 1, the tail of the
                // line when positions count from one; e.g. a 1987-long "060" line yields its last
                // character.
                cSL.cZChung.cChasu = TrFuncs.MidX(sLine, TrFuncs.LenX(sLine) - nLenPlus + 1, nLenPlus);
            }
            else
            {
                cSL.cZChung.cChasu = "1";
            }

            // The header is appended before the call below, so it is already in cZChungList when
            // cSamLoadV060_dataJubsu receives the layout.
            cSL.cZChungList.Add(cSL.cZChung);
            cSamLoadV060_dataJubsu(this, cSL);
            

            return true;
        }

        /// <summary>
        /// strSerial is state the caller keeps between lines; "*****" marks that no serial has been
        /// seen yet.
        /// </summary>
        private bool IsChangedSerial(ref string strSerial, string sCurLine)
        {

            // A change is reported only when a serial is already held, position 16 holds "A" and
            // positions 11 to 15 differ from it; e.g. holding "00001", a line with "00002" then
            // "A" returns true and stores "00002", while the same line with "B" returns false and
            // keeps "00001".
            if (strSerial != "*****" && TrFuncs.MidX(sCurLine, 16, 1) == "A" && strSerial != TrFuncs.MidX(sCurLine, 11, 5))
            {
                strSerial = TrFuncs.MidX(sCurLine, 11, 5);
                return true;
            }

            // The first line only seeds the serial and never counts as a change, whatever position
            // 16 holds.
            if (strSerial == "*****")
            {
                strSerial = TrFuncs.MidX(sCurLine, 11, 5);
            }

            return false;
        }
        
    }
}
