/*
 * Holds one record's header data as public fields: identifiers and periods as strings, and long
 * counters for total, revision, caution, omission and possible cases. It has no logic, and every
 * string starts empty and every number at zero.
 */
using System.Windows.Forms;



namespace Torvero.BizSamLoad
{
    public class clsJubsu
    {
        public string cChungnum = "";
        public string cYkiho = "";

        public string cJinyymm = "";
        public string cChungyymm = "";
        public string cSamkiho = "";
        public string cBohum = "";

        public string cIpGubun = "";
        public string cJabo_code = "";
        public string cState = "";
        public string cSend = "";
        /// <summary>
        /// Dates are kept as strings, so no format check happens here.
        /// </summary>
        public string dtJubsu = "";
        public string dtWorkDay = "";

        public int nBunya;
        public int nGubun;
        public long nGunsu;
        public long nSamRevisionGunsu;
        public long nSamCautionGunsu;
        public long nRevisionGunsu;
        public long nCautionGunsu;
        public long nOmissionGunsu;
        public long nPossibleGunsu;

        public string cVersion = "";
        public string cChasu = "";
        public string cChungGubun = "";

        public clsJubsu()
        {
        }
    }
}
