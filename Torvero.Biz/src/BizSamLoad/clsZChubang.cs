/*
 * Holds one record with day, dose and total counts, cost and amount, codes and hospital fields;
 * Validation corrects it in place.
 */
using System;

namespace Torvero.BizSamLoad
{
    public class clsZChubang 
    {
        public int nLine;
        public int nIlsu;
        public int nRepeat;
        public double nHwetu;
        public int nIltu;
        public int nChongtu;
        public double mCost;
        public double mAmount;
        public long lcIlyun;
 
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

        /// <summary>
        /// Validation neither reads nor updates strHwetu, so it can differ from a clamped nHwetu.
        /// </summary>
        public string strHwetu = "";
       
        public clsZChubang()
        {
        }

        /// <summary>
        /// Clamps only nIlsu, nHwetu, nIltu and nChongtu at zero, for example nHwetu -0.5 becomes
        /// 0.0. nRepeat, mCost and mAmount pass unchanged even when negative. cGubun and cCode are
        /// upper-cased, and the result is always true.
        /// </summary>
        public bool Validation()
        {
            if (nIlsu < 0)
            {
                nIlsu = 0;
            }

            if (nHwetu < 0.0)
            {
                nHwetu = 0.0 ;
            }
    
            if (nIltu < 0)
            {
                nIltu = 0;
            }

            if (nChongtu < 0)
            {
                nChongtu = 0;
            }

            cGubun = cGubun.ToUpper();
            cCode = cCode.ToUpper();

            return true;
        }
    }
}
