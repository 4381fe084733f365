/*
 * Six-field value type; assignment copies every field, and its strings default to null.
 */
namespace Torvero.BizCheckSpecial
{
    public struct CLS_SPECIAL
    {
        public string cIlyun;
        public string cDanwi;
        public string cChebangNum;
        public int nLine;
        public string cCode;
        public string vcSpecial;
    }
}
