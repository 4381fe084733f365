/*
 * Serves per-code lists of STRUCT_GM_DUPLSANG records, each a cSang2 value with an apply period,
 * through get_duplsangs. That method checks DUPLSANG_HASH and otherwise calls a loader chosen once
 * in the constructor. On a local login the loader queries GM_DUPLSANG. Otherwise IDX_Load reads
 * the index file into offset/length entries and keeps the resource file open, and the loader reads
 * the code's block from that file. Non-empty results are cached, and Dispose clears both tables
 * and closes the stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;


namespace BizMasterObject
{

    public class clsDuplSang
    {
        const string LineSeparate = "^";
        const string FieldSeparate = "|";
        const string subDirectory = "\\Resource Data\\";
        const string filename_IDX = "GM_DUPLSANG_IDX.IDX";
        const string filename_RES = "GM_DUPLSANG_RES.RES";


        /// <summary>
        /// The loader is fixed here. On a non-local login, IDX_Load throws FileNotFoundException if
        /// either file is missing.
        /// </summary>
        public clsDuplSang()
        {
            IsLoad = false;
            DUPLSANG_HASH = new Hashtable();
            IDX_DUPLSANG_HASH = new Hashtable();

            if (Torvero.TrPublic.loginInfo.blLocal == true)
            {
                get_duplsang = new LoadDuplSang(Load_FromDB);
            }
            else
            {
                IDX_Load();
                get_duplsang = new LoadDuplSang(Load_FromFile);
            }
        }

        private delegate List<STRUCT_GM_DUPLSANG> LoadDuplSang(string cp_code);

        public Hashtable IDX_DUPLSANG_HASH { get; set; }
        public Hashtable DUPLSANG_HASH { get; set; }
        public Torvero.sqlConn Database { get; set; }
        public bool IsLoad { get; set; }


        private FileStream fileResource;
        /// <summary>
        /// Points at Load_FromDB or Load_FromFile and is always set by the constructor before
        /// get_duplsangs can run.
        /// </summary>
        private LoadDuplSang get_duplsang = null;


        /// <summary>
        /// Index lines are "code|length", and a code's offset is the sum of the lengths listed
        /// before it. The index must therefore follow resource-file order, and a repeated code
        /// makes Hashtable.Add throw.
        /// </summary>
        private bool IDX_Load()
        {
            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_IDX)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_IDX);

            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_RES);

            string sCode;
            string[] strSplit;
            int iStart = 0;

            fileResource = new System.IO.FileStream(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES), System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            while (sr.Peek() > -1)
            {
                strSplit = sr.ReadLine().Split(FieldSeparate.ToCharArray());
                sCode = strSplit[0];

                STRUCT_IDX_DUPLSANG idx_duplsang;

                idx_duplsang.iStart_Res = iStart;
                idx_duplsang.iLength_Res = Torvero.TrFuncs.StrToInt(strSplit[1]);

                this.IDX_DUPLSANG_HASH.Add(sCode, idx_duplsang);
                iStart = iStart + idx_duplsang.iLength_Res;
            }
            sr.Close();

            this.IsLoad = true;
            return true;
        }


        /// <summary>
        /// The cache is checked with sCode as given, while Load_FromFile trims it, so " 12" and
        /// "12" are cached separately. Empty results are not cached, so an unknown code reaches the
        /// loader, and on a local login the database, on every call.
        /// </summary>
        public List<STRUCT_GM_DUPLSANG> get_duplsangs(string sCode)
        {
            if (DUPLSANG_HASH.ContainsKey(sCode) == true)
            {
                return (List<STRUCT_GM_DUPLSANG>)DUPLSANG_HASH[sCode];
            }


            List<STRUCT_GM_DUPLSANG> list = this.get_duplsang(sCode);

            if (list.Count > 0)
                DUPLSANG_HASH.Add(sCode, list);

            return list;
        }

        private List<STRUCT_GM_DUPLSANG> Load_FromFile(string sCode)
        {
            // Adds nothing to DUPLSANG_HASH itself; storing is left to get_duplsangs.
            sCode = sCode.Trim();

            if (DUPLSANG_HASH.ContainsKey(sCode) == true)
            {
                return (List<STRUCT_GM_DUPLSANG>)DUPLSANG_HASH[sCode];
            }


            //파일에서 로드
            if (IDX_DUPLSANG_HASH.Contains(sCode) != true)
            {
                return new List<STRUCT_GM_DUPLSANG>();
            }

            List<STRUCT_GM_DUPLSANG> list = LoadFile(sCode, (STRUCT_IDX_DUPLSANG)IDX_DUPLSANG_HASH[sCode]);


            return list;

        }

        /// <summary>
        /// Seeks to the block, reads its bytes and decodes them with the default code page. Records
        /// are split on '^' and fields on '|', and blank records or records with fewer fields than
        /// ENUM_DUPLSANG_RES has members are skipped. Fields are 0 cSang2, 1 cdApplyStart and 2
        /// cdApplyEnd; cSang is the trimmed key.
        /// </summary>
        private List<STRUCT_GM_DUPLSANG> LoadFile(string sCode, STRUCT_IDX_DUPLSANG idx_duplsang)
        {
            List<STRUCT_GM_DUPLSANG> List_Str = new List<STRUCT_GM_DUPLSANG>();

            fileResource.Position = idx_duplsang.iStart_Res;
            int iCnt = Enum.GetValues(typeof(ENUM_DUPLSANG_RES)).Length;
            byte[] result = new byte[idx_duplsang.iLength_Res];


            fileResource.Read(result, 0, result.Length);
            string sLine = Encoding.Default.GetString(result);

            string[] strSplit;
            string[] strLine = sLine.Split(LineSeparate.ToCharArray());

            STRUCT_GM_DUPLSANG dupl;

            foreach (string line in strLine)
            {
                if (string.IsNullOrWhiteSpace(line) == true)
                    continue;

                strSplit = line.Split(FieldSeparate.ToCharArray());

                if (strSplit.Length < iCnt)
                    continue;

                dupl.cSang = sCode;
                dupl.cSang2 = strSplit[0];
                dupl.cdApplyStart = strSplit[1];
                dupl.cdApplyEnd = strSplit[2];

                List_Str.Add(dupl);
            }
            return List_Str;
        }



        /// <summary>
        /// Single quotes are doubled, and null becomes an empty string, before the code goes into
        /// the SQL text. Only rows ending on or after the AddXYear cutoff from today and -3 are
        /// kept, ordered by cSang2 and then latest start first. Each record carries sCode as
        /// passed, and Database must be assigned before the first call.
        /// </summary>
        private List<STRUCT_GM_DUPLSANG> Load_FromDB(string sCode)
        {

            
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT cSang2, cdApplyStart, cdApplyEnd ");
            strSql.Append(" FROM GM_DUPLSANG ");
            strSql.Append(" WHERE cSang = '" + (sCode ?? string.Empty).Replace("'", "''") + "'");
            strSql.Append(" AND cdApplyEnd >= '" + Torvero.TrFuncs.AddXYear(Torvero.TrFuncs.ConvStrYMD(DateTime.Now), -3) + "' ");
            strSql.Append(" ORDER BY cSang2 ASC, cdApplyStart DESC ");

            DataTable dt = Database.CmdTable(strSql.ToString());

            STRUCT_GM_DUPLSANG dupl;

            List<STRUCT_GM_DUPLSANG> List_Str = new List<STRUCT_GM_DUPLSANG>();
            foreach (DataRow row in dt.Rows)
            {
                dupl.cSang = sCode;
                dupl.cSang2 = row["cSang2"].ToString();
                dupl.cdApplyEnd = row["cdApplyEnd"].ToString();
                dupl.cdApplyStart = row["cdApplyStart"].ToString();

                List_Str.Add(dupl);
            }

            return List_Str;
        }


        /// <summary>
        /// The loader delegate is kept. Afterwards a file-backed instance returns empty lists,
        /// while a database-backed one still queries.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;

            this.DUPLSANG_HASH.Clear();
            this.IDX_DUPLSANG_HASH.Clear();

            if (fileResource != null)
                fileResource.Close();
        }
    }
}
