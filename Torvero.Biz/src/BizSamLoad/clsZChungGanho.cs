/*
 * Holds one record of bed and care counts with period, level and rate strings; Validation performs
 * no checks and always returns true.
 */
namespace Torvero.BizSamLoad
{
    public class clsZChungGanho
    {
        public int nBedCnt;
        public int nCareCnt;
        public int nLine;

        public string cChungnum = "";
        public string cChungGigan = "";
        public string cGanhoLevel = "";
        public string cBdCaRate = "";

        public clsZChungGanho()
        {
        }

        public bool Validation()
        {
            return true;
        }
    }
}
