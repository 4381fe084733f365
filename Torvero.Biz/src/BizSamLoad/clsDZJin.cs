/*
 * Holds one record with a line number, identifiers and a code; Validation only upper-cases cCode
 * and always returns true.
 */
using System;

namespace Torvero.BizSamLoad
{
    public class clsDZJin
    {
        public int nLine;
        public string cChungnum = "";
        public string cIlyun = "";
        public string cHang = "";
        public string cCode = "";
        
        public clsDZJin()
        {
        }

        public bool Validation()
        {
            cCode = cCode.ToUpper();
            
            return true;
        }
    }
}
