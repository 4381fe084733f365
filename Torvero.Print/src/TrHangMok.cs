/*
 * Builds two in-memory code/name DataTables from fixed comma-separated literals and turns a code
 * into its name. LoadHang fills dtHang and LoadHangMok fills dtMok; both must run before
 * GetHangMok, because the tables stay null until then. GetHangMok chooses the table by code
 * length.
 */
using System;


namespace Torvero {
    /// <summary>
    /// 지불/미지불에서 사용할 진료비 항별 분류.
    /// </summary>
    public class TrHangMok {

        /// <summary>
        /// Two-character category codes with their names; null until LoadHang runs.
        /// </summary>
        private System.Data.DataTable dtHang;
        /// <summary>
        /// Four-character item codes with their names; null until LoadHangMok runs.
        /// </summary>
        private System.Data.DataTable dtMok;


        public TrHangMok() {
        }

        /// <summary>
        /// 항별 분류 코드 및 명칭.
        /// 자료를 미리 읽어 놓지 않는 경우 호출해야 한다.
        /// </summary>
        public void LoadHang() {
            // Each call makes a new table, so calling it again does not duplicate rows.
            dtHang = new System.Data.DataTable();

            System.Data.DataRow dr;

            string strLoad = "01.진찰료,02.입원료,03.투약 및 처방전료,04.주사료,05.마취료,06.이학요법료,07.정신요법료,08.처치 및 수술료,09.검사료,10.방사선진단및치료료,C .CT진단료";
            string[] strRecs = strLoad.Split(',');

            dtHang.Columns.Clear();
            dtHang.Columns.Add("code", System.Type.GetType("System.String"));
            dtHang.Columns.Add("name", System.Type.GetType("System.String"));

            for (int i = 0; i < strRecs.Length; i++) {
                dr = dtHang.NewRow();

                // The code is the first two characters, so "C .CT진단료" stores the code "C " with a
                // trailing space.
                dr[0] = strRecs[i].Substring(0, 2);
                dr[1] = TrFuncs.NextX(strRecs[i], 4);

                dtHang.Rows.Add(dr);

            }

        }
        /// <summary>
        /// 항목별 코드 및 명칭.
        ///  자료를 미리 읽어 놓지 않는 경우 호출해야 한다.
        /// </summary>
        public void LoadHangMok() {
            dtMok = new System.Data.DataTable();


            System.Data.DataRow dr;

            string strLoad = "";
            strLoad += "0101.초진진찰료,0102.재진진찰료,0103.응급및회송료등,";
            strLoad += "0201.일반,0202.내과/정신과/만8세미만소아,0203.집중치료실,0204.격리병실,0299.기타입원료,";
            strLoad += "0301.내복약,0302.외용약,0303.처방전,0399.기타,";
            strLoad += "0401.주사,0499.기타,";
            strLoad += "0501.마취,";
            strLoad += "0601.이학요법료,";
            strLoad += "0701.정신요법료,";
            strLoad += "0801.처치및수술료(치과)보통외23종,0802.수혈(치과(절개외5종,0803.캐스트,0899.치과의 처치기타수술,";
            strLoad += "0901.자체검사,0902.위탁검사,";
            strLoad += "1001.방사선진단,1002.방사선치료,";
            strLoad += "C 01.CT진단";

            string[] strRecs = strLoad.Split(',');

            dtMok.Columns.Clear();
            dtMok.Columns.Add("code", System.Type.GetType("System.String"));
            dtMok.Columns.Add("name", System.Type.GetType("System.String"));

            for (int i = 0; i < strRecs.Length; i++) {
                dr = dtMok.NewRow();

                // The first four characters form the code, e.g. "0201.일반" gives "0201" and "C
                // 01.CT진단" gives "C 01".
                dr[0] = strRecs[i].Substring(0, 4);
                dr[1] = TrFuncs.NextX(strRecs[i], 6);

                dtMok.Rows.Add(dr);

            }

        }
        /// <summary>
        /// 진료내역 코드의 명칭을 돌려준다.
        /// </summary>
        public string GetHangMok(string strCode) {
            System.Data.DataView dv = null;
            string strRes = "";

            // A three-character code starting with C, e.g. "C01", is rewritten to "C 01" to match
            // the stored item code. An empty string throws here because Substring needs at least
            // one character.
            if (strCode.Substring(0,1) == "C" && strCode.Length == 3) {
                strCode = "C " + strCode.Substring(1, 2);
            }
            switch (strCode.Length) {
                case 1:
                    // Any one-character code filters for code 'C', whatever character was passed.
                    dv = new System.Data.DataView(dtHang, "code='C'", "", System.Data.DataViewRowState.CurrentRows);
                    break;
                case 2:
                    // Quotes are doubled so the code stays a literal inside the row filter
                    // expression.
                    dv = new System.Data.DataView(dtHang, "code='" + strCode.Replace("'", "''") + "'", "", System.Data.DataViewRowState.CurrentRows);
                    break;
                default:
                    // Codes of three or more characters, including the rewritten "C 01", are
                    // looked up in the item table.
                    dv = new System.Data.DataView(dtMok, "code='" + strCode.Replace("'", "''") + "'", "", System.Data.DataViewRowState.CurrentRows);
                    break;
            }
            // An unknown code gives an empty string rather than an error, and only the first
            // matching row is used.
            if (dv != null && dv.Count > 0) {
                strRes = dv[0].Row["name"].ToString();
            } else {
                strRes = "";
            }
            return strRes;
        }
    }
}
