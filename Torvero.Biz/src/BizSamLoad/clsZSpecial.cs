/*
 * Holds one record keyed by cChungnum and cIlyun with an index, line number, code and a vcSpecial
 * string; Validation performs no checks and always returns true.
 */
namespace Torvero.BizSamLoad
{
    public class clsZSpecial
    {
        public int nIndexNum;
        public int nLine;
        public long lcIlyun;

        public string cChungnum = "";
        public string cIlyun = "";
        public string cDanwi = "";
        public string cChebangnum = "";
        public string cCode = "";
        public string vcSpecial = "";

        public clsZSpecial()
        {
        }

        public bool Validation()
        {
            return true;
        }
    }
}
