/*
 * Builds an in-memory lookup from a combined task key (task id plus its gubun) to an nTaskIlyun
 * value, filled either from a '^'-delimited resource file or from the EM_BRULR table. The
 * constructor fills it from the file unless TrPublic.loginInfo.blLocal is set; otherwise it stays
 * empty until IDX_Load or DB_Load is called. Both loaders add to the same BRULR_HASH with
 * Hashtable.Add, so running one after the other throws on the first repeated key. Dispose empties
 * the table so it can be loaded again.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Collections;
using Torvero;


namespace BizMasterObject
{
    public class clsBrulr
    {
        // 공통
        public bool IsLoad { get; set; }
        public Hashtable BRULR_HASH { get; set; }

        public sqlConn Database { get; set; }

        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = @"\Resource Data\";

        private const string filename_RES = @"EM_BRULR_RES.RES";

        public clsBrulr()
        {
            IsLoad = false;
            BRULR_HASH = new Hashtable();

            if (!TrPublic.loginInfo.blLocal)
            {
                IDX_Load();
            }
        }

        /// <summary>
        /// Each '^'-separated record must hold at least two '|'-separated fields: the first becomes
        /// the key and the second the value, and any further fields are ignored. Blank records are
        /// skipped. For example "A1|5^B2|7" yields A1→5 and B2→7.
        /// </summary>
        public bool IDX_Load()
        {
            // RES파일이 있는지 확인
            if (!File.Exists($"{TrPublic.AppPath}{subDirectory}{filename_RES}"))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            // RES 파일 읽음
            StreamReader bsubiResource = new StreamReader($@"{TrPublic.AppPath}{subDirectory}{filename_RES}", Encoding.Default);
            string[] sarr_bsubi_data, sarr_bsubi_field;
            sarr_bsubi_data = bsubiResource.ReadToEnd().Split(LineSeparate.ToCharArray());
            bsubiResource.Close();

            // BRULR_HASH 입력
            foreach (string str in sarr_bsubi_data)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    sarr_bsubi_field = str.Split(FieldSeparate.ToCharArray());
                    if (sarr_bsubi_field.Length < 2)
                    {
                        throw new System.Exception("EM_BRULR Array out of range");
                    }
                    BRULR_HASH.Add(sarr_bsubi_field[0], sarr_bsubi_field[1]);
                }
            }

            IsLoad = true;

            return true;
        }


        /// <summary>
        /// DataTable 로딩
        /// </summary>
        /// <returns></returns>
        public bool DB_Load()
        {
            // dataTable Db Load
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT nTaskIlyun, ");
            // The column is aliased back to cTaskid but holds cTaskid followed by cTaskGubun, so
            // lookups must pass the combined string.
            sb.Append("        cTaskid=cTaskid+cTaskGubun");
            sb.Append("   FROM EM_BRULR ");
            // A null bExecution counts as 'Y', so only an explicit 'N' in either case excludes a
            // row; task ids between the two bounds are excluded by string comparison.
            sb.Append("  WHERE UPPER(isnull(bExecution,'Y')) != 'N' ");
            sb.Append("  AND ( cTaskId < '16000000' OR cTaskId > '18000000') ");
            sb.Append("  AND bDelete = 'N' ");
            sb.Append(" ORDER BY cTaskId, cTaskGubun, nTaskIlyun ");
            DataTable result = Database.CmdTable(sb.ToString());

            if (result == null)
            {
                return false;
            }

            foreach (DataRow dr in result.Rows)
            {
                BRULR_HASH.Add(dr["cTaskid"].ToString(), dr["nTaskIlyun"].ToString());
            }
            result.Dispose();
            IsLoad = true;

            return true;
        }

        /// <summary>
        /// clsReference.EM_BRULR 에서 nTaskIlyun관련 값을 리턴한다.
        /// </summary>
        /// <param name="sRulenum"></param>
        /// <returns></returns>
        public string get_master_brulr_taskilyun(string sRulenum)
        {
            // The key is trimmed before lookup. A missing key returns an empty string, and a null
            // argument throws before the lookup.
            sRulenum = sRulenum.Trim();

            if (BRULR_HASH.ContainsKey(sRulenum))
            {
                return (string)BRULR_HASH[sRulenum];
            }

            return string.Empty;
        }

        public void Dispose()
        {
            IsLoad = false;
            BRULR_HASH.Clear();
        }
    }
}
