/*
 * Defines a parameterless HospInfo callback and plain record classes whose public fields are
 * filled and read by other code. None of the classes does more than initialize fields and reset
 * them. String fields start as "" through initializers and numeric fields at 0, except
 * clsJJin.nHwetu, which starts at 1, and clsJDJin.cHang and cCode, which start as null. Every
 * class except clsJChung has a Clear method that resets the same instance in place. Several Clear
 * methods skip some fields, so a reused instance keeps those values from the previous record.
 */
namespace Torvero.BizSamLoad
{
    /// <summary>
    /// Takes no arguments and returns nothing, so anything its target needs must come from state
    /// the target already holds.
    /// </summary>
    public delegate void HospInfo();

    /// <summary>
    /// Totals-level record with no Clear method, so a reused instance keeps every value; create a
    /// new one to start from zero and empty strings. Types are mixed: nGunsu and the m fields are
    /// long, the nIp/nWe count fields are int, and their paired amount fields are long. Widening an
    /// int count into a long sum needs no cast, but assigning a long into an int field does.
    /// </summary>
    public class clsJChung
    {
        public long nGunsu;
        public long mChong;
        public long mBonin;
        public long mSelfOver;
        public long mChung;
        public long mSupport;
        public long mJangae;
        public long mJinChong;
        public long mBohoonChung;
        public long mBaekBoninChong;
        public long mBohoonBonin;
        public long mBaekUnderChong;
        public long mBaekUnderBonin;
        public long mBaekUnderChung;
        public long mBaekUnderBhChung;
        /// <summary>
        /// These three are double, unlike the long amounts around them. Storing a result from them
        /// in mChasuChung needs an explicit cast, which truncates: 1234.9 becomes 1234.
        /// </summary>
        public double dChaIlsu;
        public double dChaDoctor;
        public double dChaJisu;
        public long mChasuChung;
        public int nIpGunsu;
        public long nIpChung;
        public int nWeGunsu;
        public long nWeChung;
        public int nIpCGunsu;
        public long nIpCChung;
        public int nWeCGunsu;
        public long nWeCChung;
        public int nIpHGunsu;
        public long nIpHChung;
        public int nWeHGunsu;
        public long nWeHChung;
        public string cYkiho = "";
        public string cChungnum = "";
        public string cSamkiho = "";
        public string cVersion = "";
        public string cMversion = "";
        public string cSusik = "";
        public string cReceive = "";
        public string cBohum = "";
        public string cChungGubun = "";
        public string cChungDan = "";
        public string cJinGu = "";
        public string cBunya = "";
        public string cJinType = "";
        public string cIpGubun = "";
        public string cJinyymm = "";
        public string cdChungday = "";
        public string cChungName = "";
        public string cJobName = "";
        public string cJobJumin = "";
        public string vcExmRecNum = "";
        public string cViExeCode = "";
        public string app_refer = "";
        public string cChasu = "";
        public string cJabo_code = "";
        public string vcMemo = "";
        public string cGubun = "";
        public string cIpJinGu = "";
        public string cWeJinGu = "";
        public string cIpCJinGu = "";
        public string cWeCJinGu = "";
        public string cIpHJinGu = "";
        public string cWeHJinGu = "";
    }

    /// <summary>
    /// Per-record row with amounts as long and day and count fields as int. Clear resets most
    /// fields but not cYkiho, nCheGunsu, nJinIlsu, nTuIlsu, nIcuIpwonIlsu, mPogwalChong,
    /// mPrePogwal, mPrePogwalChong, mHangwi or mBhBaekBonin. Of the string fields from cSuGubun
    /// onward, it resets only cDrgNum and cHwanjaBun.
    /// </summary>
    public class clsJMyung
    {
        public int nYoyang;
        public int nNewon;
        public long mChong;
        public long mBonin;
        public long mSelfOver;
        public long mChung;
        public long mSupport;
        public long mJangae;
        public long mDebul;
        public long mJinChong;
        public long mBohoonChung;
        public long mYakdiff;
        public long mSujinChong;
        public long mBaekBoninChong;
        public long mBohoonBonin;
        public long mBaekUnderChong;
        public long mBaekUnderBonin;
        public long mBaekUnderChung;
        public long mBaekUnderBhChung;
        public int nAge;
        public int nCheIlsu;
        public int nCheGunsu;
        public int nGasanyul;
        public int nDisCount;
        public long mUnPayChong;
        public long mHangwiChong;
        public long mPogwal;
        public long mPogwalChong;
        public long mPrePogwal;
        public long mPrePogwalChong;
        public int nJinIlsu;
        public int nTuIlsu;
        public int nIcuIpwonIlsu;
        public long mJeryo;
        public long mHangwi;
        public long mBhBaekBonin;
        public string cYkiho = "";
        public string cChungnum = "";
        public string cIlyun = "";
        public string cSusik = "";
        public string cBojangKiho = "";
        public string cBohoJonggu = "";
        public string cGongsang = "";
        public string cJenggu = "";
        public string cChungGubun = "";
        public string cPreJubsunum = "";
        public string cPreIlyun = "";
        public string cPreJibul = "";
        public string cdIpwonil = "";
        public string cName = "";
        public string cJnum = "";
        public string cSujin = "";
        public string cJumin = "";
        public string vcNewon = "";
        public string cPath = "";
        public string cResult = "";
        public string cdGesiil = "";
        public string cJusang = "";
        public string cSusul = "";
        public string cKwamok = "";
        public string cLicense_Num = "";
        public string vcMemo = "";
        public string cChart = "";
        public string cHosPatientType = "";
        public string cHosConNum = "";
        public string cHosType = "";
        public string cHosKwamok = "";
        public string cHosGroupKwamok = "";
        public string cHosDoctor = "";
        public string cHosDoctor2 = "";
        public string cHosSimsaja = "";
        public string cSuGubun = "";
        public string cBohoja = "";
        public string cDrgNum = "";
        public string cHwanjaBun = "";
        public string cGubun = "";
        public string cdApplyDay = "";
        public string vcEstName = "";
        public string cJinGigan = "";
        public string cIcuIpwon = "";
        public string cJinGubun = "";
        public string cCaScope = "";
        public string vcSago_num = "";
        public string vcJigeup_num = "";
        public string cIPath = "";
        public string cDrgBugaCode = "";// DRG포괄부가사항 CODE

        /// <summary>
        /// Resets this object rather than replacing it, so every other holder of the same reference
        /// sees the cleared values. Fields it skips keep their contents: after a record with
        /// nJinIlsu of 5, Clear leaves nJinIlsu at 5.
        /// </summary>
        public void Clear()
        {
            cChungnum = "";
            cIlyun = "";
            cSusik = "";
            cBojangKiho = "";
            cBohoJonggu = "";
            cGongsang = "";
            cJenggu = "";
            cChungGubun = "";
            cPreJubsunum = "";
            cPreIlyun = "";
            cPreJibul = "";
            cdIpwonil = "";
            cName = "";
            cJnum = "";
            cSujin = "";
            cJumin = "";
            nYoyang = 0;
            nNewon = 0;
            vcNewon = "";
            cPath = "";
            cResult = "";
            mChong = 0;
            mBonin = 0;
            mSelfOver = 0;
            mChung = 0;
            mSupport = 0;
            mJangae = 0;
            mDebul = 0;
            mJinChong = 0;
            mBohoonChung = 0;
            mYakdiff = 0;
            mSujinChong = 0;
            mBaekBoninChong = 0;
            mBohoonBonin = 0;
            mBaekUnderChong = 0;
            mBaekUnderBonin = 0;
            mBaekUnderChung = 0;
            mBaekUnderBhChung = 0;
            cdGesiil = "";
            cJusang = "";
            cSusul = "";
            cKwamok = "";
            cLicense_Num = "";
            nAge = 0;
            vcMemo = "";
            nCheIlsu = 0;
            cChart = "";
            nGasanyul = 0;
            cHosPatientType = "";
            cHosConNum = "";
            cHosType = "";
            cHosKwamok = "";
            cHosGroupKwamok = "";
            cHosDoctor = "";
            cHosDoctor2 = "";
            cHosSimsaja = "";
            nDisCount = 0;
            mUnPayChong = 0;
            mHangwiChong = 0;
            cHwanjaBun = "";
            cDrgNum = "";
            mPogwal = 0;
            mJeryo = 0;
        }
    }

    /// <summary>
    /// Clear resets every field except cYkiho. nLine is long here, as in clsJHangmok, while most
    /// other classes in this file use int, so copying it across needs an explicit cast.
    /// </summary>
    public class clsJSang
    {
        public long nLine;
        public string cYkiho = "";
        public string cChungnum = "";
        public string cIlyun = "";
        public string cSangGbn = "";
        public string cSang = "";
        public string cKwamok = "";
        public string cDetailKwamok = "";
        public string cdGesiil = "";
        public string cLicense = "";
        public string cLicense_Num = "";
        public string cDentureRU = "";
        public string cDentureLU = "";
        public string cDentureRL = "";
        public string cDentureLL = "";
        public string cHosKwamok = "";
        public string cHosGroupKwamok = "";
        public string cSangYN = "";

        public void Clear()
        {
            cChungnum = "";
            cIlyun = "";
            nLine = 0;
            cSangGbn = "";
            cSang = "";
            cKwamok = "";
            cDetailKwamok = "";
            cdGesiil = "";
            cLicense = "";
            cLicense_Num = "";
            cDentureRU = "";
            cDentureLU = "";
            cDentureRL = "";
            cDentureLL = "";
            cHosKwamok = "";
            cHosGroupKwamok = "";
            cSangYN = "";
        }
    }

    /// <summary>
    /// nHwetu starts at 1 and Clear sets it back to 1; clsJChubang starts it at 0 and clears it to
    /// 0. Clear skips cYkiho, nCheQty, nCheIlsu, cCheGigan and cPlusMinus.
    /// </summary>
    public class clsJJin
    {
        public int nLine;
        public double mCost;
        /// <summary>
        /// nIltu is double here but int in clsJChubang, so assigning this value there needs an
        /// explicit cast that truncates: 0.5 becomes 0.
        /// </summary>
        public double nIltu;
        public long nChongtu;
        /// <summary>
        /// mAmount is long while mCost and nIltu are double, so storing their product here needs an
        /// explicit cast that drops the fraction.
        /// </summary>
        public long mAmount;
        public long mBaseCost;
        public long mYakdiff;
        public double mGasanAmt;
        public double nBSRate;
        public double nCheQty;
        public int nCheIlsu;
        public string cYkiho = "";
        public string cChungnum = "";
        public string cIlyun = "";
        public string cHang = "";
        public string cMok = "";
        public string cGubun = "";
        public string cCode = "";
        public double nHwetu = 1;
        public string cdChangeday = "";
        public string cLicense = "";
        public string vcLicense_Num = "";
        public string cDentureRU = "";
        public string cDentureLU = "";
        public string cDentureRL = "";
        public string cDentureLL = "";
        public string cJH = "";
        public string cSusul = "";
        public string cTuyeRoute = "";
        public string cATCCode = "";
        public string cEffectCode = "";
        public string cEffectBunru = "";
        public string vcDanwi = "";
        public string vcKukek = "";
        public string cHosGubun = "";
        public string cHosCode = "";
        public string cHosDoctor = "";
        public string cHosDoctor2 = "";
        public string cKwamok = "";
        public string cHosKwamok = "";
        public string cHosGroupKwamok = "";
        public string vcCodeName = "";
        public string cCheGigan = "";
        public string cPlusMinus = "";

        public void Clear()
        {
            cChungnum = "";
            cIlyun = "";
            nLine = 0;
            cHang = "";
            cMok = "";
            cGubun = "";
            cCode = "";
            mCost = 0;
            nIltu = 0;
            nChongtu = 0;
            nHwetu = 1;
            mAmount = 0;
            mBaseCost = 0;
            mYakdiff = 0;
            cdChangeday = "";
            cLicense = "";
            vcLicense_Num = "";
            cDentureRU = "";
            cDentureLU = "";
            cDentureRL = "";
            cDentureLL = "";
            cJH = "";
            mGasanAmt = 0;
            cSusul = "";
            cTuyeRoute = "";
            cATCCode = "";
            cEffectCode = "";
            cEffectBunru = "";
            vcDanwi = "";
            vcKukek = "";
            cHosGubun = "";
            cHosCode = "";
            cHosDoctor = "";
            cHosDoctor2 = "";
            cKwamok = "";
            cHosKwamok = "";
            cHosGroupKwamok = "";
            nBSRate = 0;
            vcCodeName = "";

        } // function clear


    }

    /// <summary>
    /// Clear resets every field except cYkiho and sets nHwetu to 0, matching its default here.
    /// Unlike clsJJin, mCost and mAmount are both double, so moving values between them needs no
    /// cast.
    /// </summary>
    public class clsJChubang
    {
        public int nLine;
        public int nIlsu;
        public int nRepeat;
        public double nHwetu;
        public int nIltu;
        public int nChongtu;
        public double mCost;
        public double mAmount;
        public string cYkiho = "";
        public string cChungnum = "";
        public string cIlyun = "";
        public string cChebangNum = "";
        public string cGubun = "";
        public string cCode = "";
        public string cTuyeRoute = "";
        public string cATCCode = "";
        public string cEffectCode = "";
        public string cEffectBunru = "";
        public string vcDanwi = "";
        public string vcKukek = "";
        public string cHosCode = "";
        public string cKwamok = "";
        public string cHosKwamok = "";
        public string cHosGroupKwamok = "";
        public string cHosDoctor = "";
        public string cHosDoctor2 = "";
        public string vcCodeName = "";

        public void Clear()
        {
            cChungnum = "";
            cIlyun = "";
            cChebangNum = "";
            nLine = 0;
            nIlsu = 0;
            nRepeat = 0;
            cGubun = "";
            cCode = "";
            nHwetu = 0;
            nIltu = 0;
            nChongtu = 0;
            mCost = 0;
            mAmount = 0;
            cTuyeRoute = "";
            cATCCode = "";
            cEffectCode = "";
            cEffectBunru = "";
            vcDanwi = "";
            vcKukek = "";
            cHosCode = "";
            cKwamok = "";
            cHosKwamok = "";
            cHosGroupKwamok = "";
            cHosDoctor = "";
            cHosDoctor2 = "";
            vcCodeName = "";
        }
    }

    /// <summary>
    /// Shares cIlyun, cDanwi, nLine, cCode and vcSpecial with BizCheckSpecial.CLS_SPECIAL, which
    /// spells the prescription field cChebangNum where this class has cChebangnum. This class also
    /// adds nIndexNum, cYkiho and cChungnum. The two types are unrelated, so values move between
    /// them field by field. Clear resets everything except cYkiho.
    /// </summary>
    public class clsJSpecial
    {
        public int nIndexNum;
        public int nLine;

        // 특이사항 초기화
        public bool Clear()
        {
            cChungnum = "";
            cIlyun = "";
            nIndexNum = 0;
            cDanwi = "";
            cChebangnum = "";
            nLine = 0;
            cCode = "";
            vcSpecial = "";

            // The result is always true, so a caller learns nothing from it.
            return true;
        }

        public string cYkiho = "";
        public string cChungnum = "";
        public string cIlyun = "";
        public string cDanwi = "";
        public string cChebangnum = "";
        public string cCode = "";
        public string vcSpecial = "";
    }

    /// <summary>
    /// Unlike clsJSang and clsJMyung, Clear here also resets cYkiho, so every field returns to its
    /// initial value. The record's number field is spelled cChungNum, with a capital N, as in
    /// clsChungGanho.
    /// </summary>
    public class clsJHangmok
    {
        public long nLine;
        public long mJeryo;
        public long mHangwi;
        public string cYkiho = "";
        public string cChungNum = "";
        public string cIlyun = "";
        public string cHang = "";
        public string cMok = "";

        public void Clear()
        {
            cYkiho = "";
            cChungNum = "";
            cIlyun = "";
            nLine = 0;
            cHang = "";
            cMok = "";
            mJeryo = 0;
            mHangwi = 0;
        }
    }

    /// <summary>
    /// Clear resets all eight fields, cYkiho included, to the values the initializers give, so a
    /// cleared instance matches a new one.
    /// </summary>
    public class clsChungGanho
    {
        public int nBedCnt;
        public int nCareCnt;
        public int nLine;
        public string cYkiho = "";
        public string cChungNum = "";
        public string cChungGigan = "";
        public string cGanhoLevel = "";
        public string cBdCaRate = "";

        public void Clear()
        {
            cYkiho = "";
            cChungNum = "";
            cChungGigan = "";
            cGanhoLevel = "";
            cBdCaRate = "";
            nBedCnt = 0;
            nCareCnt = 0;
            nLine = 0;
        }
    }

    /// <summary>
    /// cHang and cCode have no initializer, so they are null on a new instance and become "" only
    /// after Clear or assignment; code that reads them earlier must allow for null.
    /// </summary>
    public class clsJDJin
    {
        public int nLine;
        public string cHang;
        public string cCode;
        public string cYkiho = "";
        public string cChungnum = "";
        public string cIlyun = "";

        public void Clear()
        {
            cYkiho = "";
            cChungnum = "";
            cIlyun = "";
            nLine = 0;
            cHang = "";
            cCode = "";
        }
    }
}
