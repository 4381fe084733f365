/*
 * Holds one detail record with amounts, quantities, codes and hospital, doctor and department
 * fields. Validation normalises it in place: negative mCost, nIltu and nChongtu become zero,
 * cGubun and cCode are upper-cased, and cdChangeday is passed through TrFuncs.ValidASCIIStr. A
 * negative mAmount is zeroed unless cGubun starts with 'C'. It always returns true.
 */
using System;

namespace Torvero.BizSamLoad
{
    public class clsZJin
    {
        public int nLine;
        public double mCost;
        public double nIltu;             
        public int nChongtu;
        public long mAmount; 
        public long mBaseCost;
        public long mYakdiff;
        public long lcIlyun;
        public double mGasanAmt;
        public double nBSRate;
        public double nCheQty;
        public int nCheIlsu;

        public string cChungnum = "";
        public string cIlyun = "";
        public string cHang = "";
        public string cMok = "";
        public string cGubun = "";
        public string cCode = "";
        /// <summary>
        /// Starts at 1.0 rather than zero, and Validation does not clamp it, so a negative value
        /// set by a caller stays.
        /// </summary>
        public double nHwetu = 1.0;
        public string cdChangeday = ""; 
        public string cLicense = "";
        public string vcLicense_Num = "";
        public string cDenture = "";
        public string out_cls = "";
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
     
        public clsZJin()
        {
        }

        public bool Validation()
        {

            if (mCost < 0.0)
            {
                mCost = 0.0;
            }

            if (nIltu < 0.0)
            {
                nIltu = 0.0;
            }

            if (nChongtu < 0)
            {
                nChongtu = 0;
            }

            // Upper-casing must run before the mAmount check below: cGubun "c1" with mAmount -500
            // becomes "C1" and keeps -500, whereas "X1" drops it to 0. ToUpper throws if a caller
            // has set either field to null.
            cGubun = cGubun.ToUpper();
            cCode = cCode.ToUpper();

            cdChangeday = TrFuncs.ValidASCIIStr(cdChangeday);

            // Negative amounts are kept only when cGubun starts with 'C'. The index is read only
            // when mAmount is negative, and an empty cGubun counts as not starting with 'C'.
            if (mAmount < 0 && (cGubun.Length == 0 || cGubun[0] != 'C'))
            {
                mAmount = 0;
            }
            
            return true;
        }
    }
}
