/*
 * Holds one record keyed by cChungnum and cIlyun, with a code, department, license and date
 * strings.
 */
using System;

namespace Torvero.BizSamLoad
{
    public class clsZSang
    {
        public int nLine;
        public long lcIlyun;

        public string cChungnum = "";
        public string cIlyun = "";
        public string cSangGbn = "";
        public string cSang = "";
        public string cKwamok = "";
        public string cDetailKwamok = "";
        public string cdGesiil = "";
        public string cLicense = "";
        public string cLicense_Num = "";
        public string cDenture = "";
        public string cHosKwamok = "";
        public string cHosGroupKwamok = "";
        public string cSangYN = "";

        public clsZSang()
        {
        }

        public bool Validation()
        {
            // Only cSang is upper-cased; cSangGbn, cKwamok and the other codes keep their case,
            // and the method always returns true.
            cSang = cSang.ToUpper();
            return true;
        }
    }
}
