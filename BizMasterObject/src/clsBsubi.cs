/*
 * Serves two groupings of EM_BSUBI data: lists keyed by a task-id form and lists keyed by cSang.
 * In file mode IDX_Load reads two index files of code|length lines, turns them into byte offsets
 * into two resource files, and keeps those resource streams open. get_master_bsubi_taskid and
 * get_em_bsubi then read a code's slice on first request and cache the parsed list. DB_Load
 * instead fills the cSang cache directly from the database. Dispose clears all four tables and
 * closes the streams, after which every lookup returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Collections;
using Torvero;


namespace BizMasterObject
{
    public class clsBsubi
    {
        public bool IsLoad { get; set; }
        /// <summary>
        /// Maps a task key to its STRUCT_IDX_BSUBI offset and length in EM_BSUBI_RES.RES.
        /// BSUBI_HASH caches the lists already parsed from those slices.
        /// </summary>
        public Hashtable IDX_BSUBI_HASH { get; set; }
        public Hashtable BSUBI_HASH { get; set; }
        /// <summary>
        /// Same pairing for the cSang lookup: these are offsets into EM_BSUBI_CODE_RES.RES, and the
        /// parsed or database-loaded lists live in BSUBI_CODE_HASH.
        /// </summary>
        public Hashtable IDX_BSUBI_CODE_HASH { get; set; }
        public Hashtable BSUBI_CODE_HASH { get; set; }

        public sqlConn Database { get; set; }

        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = @"\Resource Data\";

        private const string filename_IDX = @"EM_BSUBI_IDX.IDX";
        private const string filename_RES = @"EM_BSUBI_RES.RES";

        private const string filename_CODE_IDX = @"EM_BSUBI_CODE_IDX.IDX";
        private const string filename_CODE_RES = @"EM_BSUBI_CODE_RES.RES";

        /// <summary>
        /// IDX_Load opens these and leaves them open so LoadFile and LoadFile_Code can seek into
        /// them later; only Dispose closes them.
        /// </summary>
        private FileStream fileResource;
        private FileStream fileCodeResource;

        public clsBsubi()
        {
            IsLoad = false;
            BSUBI_HASH = new Hashtable();
            IDX_BSUBI_HASH = new Hashtable();
            BSUBI_CODE_HASH = new Hashtable();
            IDX_BSUBI_CODE_HASH = new Hashtable();
            if (!TrPublic.loginInfo.blLocal)
            {
                IDX_Load();
            }

        }

        /// <summary>
        /// All four files are checked before any is opened, so a missing one throws
        /// FileNotFoundException without leaving streams open.
        /// </summary>
        public bool IDX_Load()
        {
            if (!File.Exists($"{TrPublic.AppPath}{subDirectory}{filename_IDX}"))
            {
                throw new FileNotFoundException("File Not Found", filename_IDX);
            }

            if (!File.Exists($"{TrPublic.AppPath}{subDirectory}{filename_CODE_IDX}"))
            {
                throw new FileNotFoundException("File Not Found", filename_CODE_IDX);
            }

            if (!File.Exists($"{TrPublic.AppPath}{subDirectory}{filename_CODE_RES}"))
            {
                throw new FileNotFoundException("File Not Found", filename_CODE_RES);
            }

            if (!File.Exists($"{TrPublic.AppPath}{subDirectory}{filename_RES}"))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            string strCode;
            int _Codestart = 0;

            fileResource = new FileStream($"{TrPublic.AppPath}{subDirectory}{filename_RES}", System.IO.FileMode.Open, System.IO.FileAccess.Read);
            fileCodeResource = new FileStream($"{TrPublic.AppPath}{subDirectory}{filename_CODE_RES}", System.IO.FileMode.Open, System.IO.FileAccess.Read);
            StreamReader bsubiIndex = new StreamReader($"{TrPublic.AppPath}{subDirectory}{filename_IDX}", System.Text.Encoding.Default);
            StreamReader bsubiCodeIndex = new StreamReader($"{TrPublic.AppPath}{subDirectory}{filename_CODE_IDX}", System.Text.Encoding.Default);

            // Offsets are running sums of the lengths in file order, so the index must list codes
            // in the same order as the resource file's slices. For example lines "A|120" and
            // "B|80" give A start 0 length 120 and B start 120 length 80. A repeated code makes
            // Hashtable.Add throw.
            while (bsubiIndex.Peek() > -1)
            {
                string[] sfield = bsubiIndex.ReadLine().Split(FieldSeparate.ToCharArray());

                strCode = sfield[0];
                STRUCT_IDX_BSUBI _struct = new STRUCT_IDX_BSUBI();
                _struct.iStart_Res = _Codestart;
                _struct.iLength_Res = sfield[1].StrToInt();
                IDX_BSUBI_HASH.Add(strCode, _struct);
                _Codestart += _struct.iLength_Res;
            }

            bsubiIndex.Close();

            // The code index describes a separate resource file, so its offsets restart at zero.
            _Codestart = 0;

            while (bsubiCodeIndex.Peek() > -1)
            {
                string[] sfield = bsubiCodeIndex.ReadLine().Split(FieldSeparate.ToCharArray());

                strCode = sfield[0];
                STRUCT_IDX_BSUBI_CODE _struct = new STRUCT_IDX_BSUBI_CODE();
                _struct.iStart_Res = _Codestart;
                _struct.iLength_Res = sfield[1].StrToInt();

                IDX_BSUBI_CODE_HASH.Add(strCode, _struct);
                _Codestart += _struct.iLength_Res;
            }

            bsubiCodeIndex.Close();
            IsLoad = true;

            return true;
        }

        /// <summary>
        /// Builds one STRUCT_EM_BSUBI_CODE per run of consecutive rows that share cSangUnrecogu,
        /// cSang, cdApplyStart, cdApplyEnd and cIsGroup, concatenating each row's task id and gubun
        /// into cTaskId. The entries for each cSang are stored as one list, which relies on the
        /// ORDER BY keeping those rows adjacent.
        /// </summary>
        public bool DB_Load()
        {
            string strCode = string.Empty;
            string strCode2 = string.Empty;

            // dataTable Db Load
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT cTaskId, cTaskGubun, cSangUnrecogu, cSang, cdApplyStart, cdApplyEnd, cIsGroup ");
            sb.Append("   FROM EM_BSUBI ");
            // Only rows whose cdApplyEnd is not earlier than a cutoff built by
            // ConvStrYMD().AddXYear(-3) on today's date are read, and of those only rows with
            // bDelete 'N' and task ids outside the two bounds.
            sb.Append(" WHERE cdApplyEnd >= '" + DateTime.Now.ConvStrYMD().AddXYear(-3) + "' ");
            sb.Append("  AND ( cTaskID < '16000000' or cTaskID > '17999999' ) ");
            sb.Append("  AND bDelete = 'N' ");
            sb.Append("  ORDER BY cSang, cSangUnrecogu, cIsGroup, cdApplyStart, cdApplyEnd, cTaskId, cTaskGubun ");

            DataTable result = Database.CmdTable(sb.ToString());

            if (result == null)
            {
                return false;
            }

            // StBsubi is a value type, since its fields are assigned without new. Each Add
            // therefore stores a copy, and later changes to StBsubi don't affect entries already
            // stored.
            STRUCT_EM_BSUBI_CODE StBsubi;
            List<STRUCT_EM_BSUBI_CODE> table_bsubi = new List<STRUCT_EM_BSUBI_CODE>();

            strCode = string.Empty;
            strCode2 = string.Empty;
            StBsubi.cTaskId = string.Empty;
            StBsubi.cSangUnrecogu = string.Empty;
            StBsubi.cIsGroup = string.Empty;
            StBsubi.cdApplyEnd = string.Empty;
            StBsubi.cdApplyStart = string.Empty;

            foreach (DataRow row in result.Rows)
            {
                // When the composite key changes, the finished entry is stored and cTaskId is
                // reset; the other fields are overwritten below. The first row skips this because
                // strCode is still empty.
                if (!string.IsNullOrWhiteSpace(strCode))
                {
                    if (strCode != row["cSangUnrecogu"].ToString().Trim() + row["cSang"].ToString() + row["cdApplyStart"].ToString() + row["cdApplyEnd"].ToString() + row["cIsGroup"].ToString())
                    {
                        table_bsubi.Add(StBsubi);
                        StBsubi.cTaskId = string.Empty;
                    }
                }

                // This runs after the group check above, so the last entry of the previous cSang
                // is already in table_bsubi when that list is stored under the previous cSang.
                if (!string.IsNullOrEmpty(strCode2) && strCode2 != row["cSang"].ToString().Trim())
                {
                    BSUBI_CODE_HASH.Add(strCode2, table_bsubi);
                    table_bsubi = new List<STRUCT_EM_BSUBI_CODE>();
                }

                // For example, two adjacent rows with the same key and task values T1+G and T2+G
                // give one entry whose cTaskId is T1GT2G.
                StBsubi.cTaskId += row["cTaskId"].ToString() + row["cTaskGubun"].ToString();
                StBsubi.cSangUnrecogu = row["cSangUnrecogu"].ToString();
                StBsubi.cIsGroup = row["cIsGroup"].ToString();
                StBsubi.cdApplyEnd = row["cdApplyEnd"].ToString();
                StBsubi.cdApplyStart = row["cdApplyStart"].ToString();
                strCode2 = row["cSang"].ToString().Trim();
                strCode = row["cSangUnrecogu"].ToString().Trim() + row["cSang"].ToString() + row["cdApplyStart"].ToString() + row["cdApplyEnd"].ToString() + row["cIsGroup"].ToString();
            }

            // Flushes the last entry and list. With zero rows this still stores one entry of empty
            // strings under the empty key. A cSang already in the table, such as one cached by
            // get_em_bsubi, makes Add throw.
            table_bsubi.Add(StBsubi);
            BSUBI_CODE_HASH.Add(strCode2, table_bsubi);

            IsLoad = true;

            return true;
        }
        /// <summary>
        /// Returns the cached list when present; otherwise it parses the indexed slice and caches
        /// it. An unknown code returns a new empty list that is not cached. The argument is trimmed
        /// first, so keys that differ only by surrounding spaces share one entry.
        /// </summary>
        public List<STRUCT_EM_BSUBI_CODE> get_em_bsubi(string sSang)
        {
            sSang = sSang.Trim();

            if (BSUBI_CODE_HASH.ContainsKey(sSang))
            {
                return (List<STRUCT_EM_BSUBI_CODE>)BSUBI_CODE_HASH[sSang];
            }

            if (!IDX_BSUBI_CODE_HASH.Contains(sSang))
            {
                return new List<STRUCT_EM_BSUBI_CODE>();
            }

            // code에 해당하는 파일 정보를 읽고 해시테이블에 저장
            List<STRUCT_EM_BSUBI_CODE> table_bsubi = LoadFile_Code(sSang, (STRUCT_IDX_BSUBI_CODE)IDX_BSUBI_CODE_HASH[sSang]);
            BSUBI_CODE_HASH.Add(sSang, table_bsubi);

            return table_bsubi;
        }

        /// <summary>
        /// index에서 sCode에 해당하는 정보를 찾아서 파일 읽은 후 table 리턴
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="idx_bsubi_code"></param>
        /// <returns></returns>
        private List<STRUCT_EM_BSUBI_CODE> LoadFile_Code(string sCode, STRUCT_IDX_BSUBI_CODE idx_bsubi_code)
        {
            // res파일에서 읽어들일 위치(start resource)를 이동
            fileCodeResource.Position = idx_bsubi_code.iStart_Res;

            // A record is used only if it has at least as many '|' fields as ENUM_BSUBI_CODE_RES
            // has members; shorter records are skipped silently. Fields are picked by each
            // member's numeric value.
            int _iCount_Col = System.Enum.GetValues(typeof(ENUM_BSUBI_CODE_RES)).Length;

            // stream으로 bsubiResource 파일에서 데이터 읽음
            byte[] readData = new byte[idx_bsubi_code.iLength_Res];
            // Reads the indexed byte range from the shared stream, which must still be open, so
            // this works only after IDX_Load and before Dispose.
            fileCodeResource.Read(readData, 0, readData.Length);
            string strData = Encoding.Default.GetString(readData);
            string[] sarr_bsubi = strData.Split(LineSeparate.ToCharArray());

            List<STRUCT_EM_BSUBI_CODE> table_bsubi = new List<STRUCT_EM_BSUBI_CODE>();

            foreach (string str in sarr_bsubi)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    string[] sfield = str.Split(FieldSeparate.ToCharArray());

                    if (sfield.Length >= _iCount_Col)
                    {
                        STRUCT_EM_BSUBI_CODE StBsubi;

                        StBsubi.cSangUnrecogu = sfield[(int)ENUM_BSUBI_CODE_RES.cSangUnrecogu];
                        StBsubi.cIsGroup = sfield[(int)ENUM_BSUBI_CODE_RES.cIsGroup];
                        StBsubi.cdApplyEnd = sfield[(int)ENUM_BSUBI_CODE_RES.cdApplyEnd];
                        StBsubi.cdApplyStart = sfield[(int)ENUM_BSUBI_CODE_RES.cdApplyStart];
                        StBsubi.cTaskId = sfield[(int)ENUM_BSUBI_CODE_RES.cTaskId];
                        table_bsubi.Add(StBsubi);
                    }
                }
            }
            return table_bsubi;
        }

        /// <summary>
        /// 1레벨부서ID에 해당하는 부서정보 리턴
        /// </summary>
        /// <param name="sTaskId"></param>
        /// <returns></returns>
        public List<STRUCT_EM_BSUBI> get_master_bsubi_taskid(string sTaskId)
        {
            // The cache key is MidX(1, 6) of the argument followed by "00", so different ids that
            // share that part resolve to the same list.
            sTaskId = $"{sTaskId.MidX(1, 6)}00";

            if (BSUBI_HASH.ContainsKey(sTaskId))
            {
                return (List<STRUCT_EM_BSUBI>)BSUBI_HASH[sTaskId];
            }

            if (!IDX_BSUBI_HASH.Contains(sTaskId))
            {
                return new List<STRUCT_EM_BSUBI>();
            }

            // code에 해당하는 파일 정보를 읽고 해시테이블에 저장
            List<STRUCT_EM_BSUBI> table_bsubi = LoadFile(sTaskId, (STRUCT_IDX_BSUBI)IDX_BSUBI_HASH[sTaskId]);
            BSUBI_HASH.Add(sTaskId, table_bsubi);

            return table_bsubi;
        }


        /// <summary>
        /// index에서 sCode에 해당하는 정보를 찾아서 파일 읽은 후 table 리턴
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="idx_bsubi"></param>
        /// <returns></returns>
        private List<STRUCT_EM_BSUBI> LoadFile(string sCode, STRUCT_IDX_BSUBI idx_bsubi)
        {
            // res파일에서 읽어들일 위치(start resource)를 이동
            fileResource.Position = idx_bsubi.iStart_Res;

            // Same record rules as LoadFile_Code, with ENUM_BSUBI_RES giving the field count and
            // positions.
            int _iCount_Col = System.Enum.GetValues(typeof(ENUM_BSUBI_RES)).Length;


            // stream으로 bsubiResource 파일에서 데이터 읽음
            byte[] readData = new byte[idx_bsubi.iLength_Res];
            fileResource.Read(readData, 0, readData.Length);
            string strData = Encoding.Default.GetString(readData);
            string[] sarr_bsubi = strData.Split(LineSeparate.ToCharArray()); ;

            List<STRUCT_EM_BSUBI> table_bsubi = new List<STRUCT_EM_BSUBI>();

            foreach (string str in sarr_bsubi)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    string[] sfield = str.Split(FieldSeparate.ToCharArray());
                    if (sfield.Length >= _iCount_Col)
                    {
                        STRUCT_EM_BSUBI StBsubi;

                        StBsubi.cTaskGubun = sfield[(int)ENUM_BSUBI_RES.cTaskGubun];
                        StBsubi.cSang = sfield[(int)ENUM_BSUBI_RES.cSang];
                        StBsubi.cSangUnrecogu = sfield[(int)ENUM_BSUBI_RES.cSangUnrecogu];
                        StBsubi.cIsGroup = sfield[(int)ENUM_BSUBI_RES.cIsGroup];
                        StBsubi.cdApplyEnd = sfield[(int)ENUM_BSUBI_RES.cdApplyEnd];
                        StBsubi.cdApplyStart = sfield[(int)ENUM_BSUBI_RES.cdApplyStart];
                        StBsubi.bDelete = sfield[(int)ENUM_BSUBI_RES.bDelete];

                        table_bsubi.Add(StBsubi);
                    }
                }
            }
            return table_bsubi;
        }



        public void Dispose()
        {
            IsLoad = false;
            BSUBI_HASH.Clear();
            IDX_BSUBI_HASH.Clear();

            BSUBI_CODE_HASH.Clear();
            IDX_BSUBI_CODE_HASH.Clear();

            // The null checks cover the case where IDX_Load never ran, such as when the
            // constructor skipped it.
            if (fileResource != null)
            {
                fileResource.Close();
            }

            if (fileCodeResource != null)
            {
                fileCodeResource.Close();
            }
        }
    }
}
