/*
 * Supplies institution settings filtered by treatment month. In engine mode the constructor reads
 * the settings file once into INFOR_TABLE and lookups filter that table; in local mode each lookup
 * queries the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Torvero;

namespace BizMasterObject
{
    /// <summary>
    /// 요양기관 정보 (GH_INFOR). 파일 모드에서는 Environment\GH_INFOR.SET (ENUM_GH_INFOR 순서의
    /// "|" 필드, 한 줄에 적용기간 하나), 로컬 모드에서는 GH_INFOR 테이블에서 읽는다.
    /// 컬럼 이름은 ENUM_GH_INFOR 의 이름과 같다.
    /// </summary>
    public class clsHospInfor
    {
        private const string FieldSeparate = "|";
        private const string filename_SET  = @"\Environment\GH_INFOR.SET";

        public DataTable INFOR_TABLE { get; set; }
        public sqlConn Database { get; set; }

        public clsHospInfor()
        {
            INFOR_TABLE = new DataTable();
            foreach (string sName in Enum.GetNames(typeof(ENUM_GH_INFOR)))
                INFOR_TABLE.Columns.Add(sName, typeof(string));

            if (!TrPublic.loginInfo.blLocal)
                this.IDX_Load();
        }

        /// <summary>
        /// 설정 파일이 없으면 빈 테이블 (GH_JANGB.SET 등과 같이)
        /// </summary>
        public bool IDX_Load()
        {
            string[] sfield;

            if (File.Exists(TrPublic.AppPath + filename_SET))
            {
                StreamReader sr = new StreamReader(TrPublic.AppPath + filename_SET, Encoding.Default);
                while (sr.Peek() > -1)
                {
                    sfield = sr.ReadLine().Split(FieldSeparate.ToCharArray());
                    // Lines with fewer fields than columns are dropped and extra fields are cut
                    // off. Example: with 10 columns, a 12-field line keeps its first 10 fields and
                    // a 9-field line is skipped. Rows are appended, so a second call adds them
                    // again.
                    if (sfield.Length >= INFOR_TABLE.Columns.Count)
                    {
                        Array.Resize(ref sfield, INFOR_TABLE.Columns.Count);
                        INFOR_TABLE.Rows.Add(sfield);
                    }
                }
                sr.Close();
            }

            return true;
        }

        /// <summary>
        /// 진료년월(yyyymm)이 적용기간 안에 있는 행
        /// </summary>
        public DataTable get_HospInfor(string sYkiho, string sYYMM)
        {
            if (TrPublic.loginInfo.blLocal)
            {
                DataTable dt = new DataTable();
                // Both period dates are compared on their first six characters with sYYMM, newest
                // period first, so several rows can come back.
                SqlDataAdapter da = Database.CmdAdapter(" SELECT * FROM " + TrPublic.loginInfo.sHospDBName + "GH_INFOR WHERE cYkiho = @cYkiho AND SUBSTRING(cdApplyStart, 1, 6) <= @cYYMM AND SUBSTRING(cdApplyEnd, 1, 6) >= @cYYMM ORDER BY cdApplyStart DESC ");
                da.SelectCommand.Parameters.AddWithValue("@cYkiho", sYkiho);
                da.SelectCommand.Parameters.AddWithValue("@cYYMM", sYYMM);
                da.Fill(dt);
                return dt;
            }

            DataTable dtRet = INFOR_TABLE.Clone();
            foreach (DataRow dr in INFOR_TABLE.Rows)
            {
                // The file-mode path keeps file order and compares the first six characters
                // through TrFuncs.StrNCmp.
                if (TrFuncs.StrNCmp(dr[ENUM_GH_INFOR.cdApplyStart.ToString()].ToString(), sYYMM, 6) <= 0 &&
                    TrFuncs.StrNCmp(dr[ENUM_GH_INFOR.cdApplyEnd.ToString()].ToString(), sYYMM, 6) >= 0)
                    dtRet.ImportRow(dr);
            }
            return dtRet;
        }
    }
}
