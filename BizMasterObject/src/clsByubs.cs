/*
 * Looks up two sets of EM_BYUBS records: lists keyed by a trimmed effect code, and lists keyed by
 * a task-id prefix padded with "00". Outside a local login the constructor runs IDX_Load, which
 * turns two index files into offset/length tables and keeps the two resource files open. Lookups
 * then seek into those files on first request and cache the parsed list in BYUBS_CODE_HASH or
 * BYUBS_HASH. DB_Load instead fills BYUBS_CODE_HASH for every effect code in one query, so that
 * get_master_bsuby answers from the cache alone. Dispose empties every table and closes the open
 * streams.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;


namespace BizMasterObject
{
    public class clsByubs
    {
        /// <summary>
        /// '^' ends a record inside a resource block, and '|' separates fields in both index lines
        /// and records.
        /// </summary>
        const string LineSeparate = "^";
        const string FieldSeparate = "|";
        /// <summary>
        /// Every path is AppPath followed by this folder and a file name, joined by plain string
        /// formatting.
        /// </summary>
        const string subDirectory = "\\Resource Data\\";
        const string filename_IDX = "EM_BYUBS_IDX.IDX";
        const string filename_RES = "EM_BYUBS_RES.RES";
        const string filename_CODE_IDX = "EM_BYUBS_CODE_IDX.IDX";
        const string filename_CODE_RES = "EM_BYUBS_CODE_RES.RES";

        /// <summary>
        /// All four tables are created before the login check, so on a local login lookups find
        /// empty tables rather than null. Only a non-local login reads the files here, and a
        /// missing file makes construction throw FileNotFoundException.
        /// </summary>
        public clsByubs()
        {
            IsLoad = false;
            BYUBS_HASH = new Hashtable();
            IDX_BYUBS_HASH = new Hashtable();
            BYUBS_CODE_HASH = new Hashtable();
            IDX_BYUBS_CODE_HASH = new Hashtable();

            if (Torvero.TrPublic.loginInfo.blLocal != true)
            {
                IDX_Load();
            }
        }

        /// <summary>
        /// Maps a task-id key to the offset and length of its block in EM_BYUBS_RES.RES; filled
        /// only by IDX_Load.
        /// </summary>
        public Hashtable IDX_BYUBS_HASH { get; set; }
        /// <summary>
        /// Cache of parsed List&lt;STRUCT_EM_BYUBS&gt; per task-id key, filled lazily by
        /// get_master_byubs_taskid.
        /// </summary>
        public Hashtable BYUBS_HASH { get; set; }

        /// <summary>
        /// Maps an effect code to the offset and length of its block in EM_BYUBS_CODE_RES.RES;
        /// filled only by IDX_Load.
        /// </summary>
        public Hashtable IDX_BYUBS_CODE_HASH { get; set; }
        /// <summary>
        /// Cache of List&lt;STRUCT_EM_BYUBS_CODE&gt; per trimmed effect code, filled lazily by
        /// get_master_bsuby or all at once by DB_Load.
        /// </summary>
        public Hashtable BYUBS_CODE_HASH { get; set; }

        /// <summary>
        /// Set true by IDX_Load or DB_Load and back to false by Dispose.
        /// </summary>
        public bool IsLoad { get; set; }


        /// <summary>
        /// Used only by DB_Load, so it must be assigned before that call.
        /// </summary>
        public Torvero.sqlConn Database { get; set; }


        

        /// <summary>
        /// IDX_Load opens these streams and keeps them open so that LoadFile and LoadFile_Code can
        /// seek to a block on each cache miss. Each stream has one shared position, so reads
        /// through the same stream must not overlap.
        /// </summary>
        private FileStream fileResource;
        private FileStream fileCodeResource;

        /// <summary>
        /// All four files are checked before any is opened, so a missing file throws
        /// FileNotFoundException with that file's name and leaves no stream open.
        /// </summary>
        public bool IDX_Load()
        {
            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_IDX)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_IDX);

            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_CODE_IDX)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_CODE_IDX);

            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_CODE_RES)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_CODE_RES);

            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_RES);

            string sCode;
            string[] strSplit;
            // Each index line gives only a length, so a block's start is the running sum of all
            // earlier lengths. Example: lines "A|10" and "B|25" give A = (0, 10) and B = (10, 25).
            // The index must therefore list blocks in the order they sit in the resource file.
            int iStart = 0;

            fileResource = new System.IO.FileStream(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES), System.IO.FileMode.Open, System.IO.FileAccess.Read);
            fileCodeResource = new System.IO.FileStream(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_CODE_RES), System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);
            System.IO.StreamReader sr_code = new System.IO.StreamReader(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_CODE_IDX), Encoding.Default);

            while (sr.Peek() > -1)
            {
                strSplit = sr.ReadLine().Split(FieldSeparate.ToCharArray());
                sCode = strSplit[0];

                STRUCT_IDX_BYUBS idx_byubs;

                idx_byubs.iStart_Res = iStart;
                idx_byubs.iLength_Res = Torvero.TrFuncs.StrToInt(strSplit[1]);

                // Hashtable.Add throws ArgumentException on a repeated code, so each code may
                // appear once per index file. Codes are stored untrimmed.
                this.IDX_BYUBS_HASH.Add(sCode, idx_byubs);
                iStart = iStart + idx_byubs.iLength_Res;
            }
            sr.Close();

            // The code index has its own resource file with its own offsets, so the running offset
            // restarts at zero.
            iStart = 0;
            while (sr_code.Peek() > -1)
            {
                strSplit = sr_code.ReadLine().Split(FieldSeparate.ToCharArray());
                sCode = strSplit[0];

                STRUCT_IDX_BYUBS_CODE idx_byubs_code;

                idx_byubs_code.iStart_Res = iStart;
                idx_byubs_code.iLength_Res = Torvero.TrFuncs.StrToInt(strSplit[1]);

                this.IDX_BYUBS_CODE_HASH.Add(sCode, idx_byubs_code);
                iStart = iStart + idx_byubs_code.iLength_Res;
            }
            sr_code.Close();

            this.IsLoad = true;
            return true;
        }

        /// <summary>
        /// Rows come back sorted by effect code, cEffectBunru, cCheGubun and start date. Rows that
        /// agree on effect code, cEffectBunru, cCheGubun, cdApplyStart and cdApplyEnd are folded
        /// into one record whose cTaskId is the concatenation of their task ids. Returns false when
        /// CmdTable yields null.
        /// </summary>
        public bool DB_Load()
        {
            string sCode = string.Empty;
            string sPrev_Code = string.Empty;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("  SELECT cTaskId + cTaskGubun as cTaskId     ,     ");
            strSql.Append("     cEffectBunru,  ");
            strSql.Append("     cEffectCode, ");
            strSql.Append("     cCheGubun,  ");
            strSql.Append("     cdApplyStart, ");
            strSql.Append("     cdApplyEnd ");
            strSql.Append(" FROM EM_BYUBS                                         ");
            // isnull(bDelete,'Y') treats a null flag as deleted, so only rows explicitly marked
            // 'N' are read. Rows whose end date falls before the cutoff AddXYear derives from
            // today and -3 are dropped.
            strSql.Append(" WHERE isnull(bDelete,'Y') = 'N'                ");
            strSql.Append("     and cdApplyEnd >= '" + Torvero.TrFuncs.AddXYear(Torvero.TrFuncs.ConvStrYMD(DateTime.Now), -3) + "' ");
            strSql.Append("  ORDER BY cEffectCode, cEffectBunru, cCheGubun, cdApplyStart ");

            DataTable dt = Database.CmdTable(strSql.ToString());

            if (dt == null)
                return false;

            List<STRUCT_EM_BYUBS_CODE> list = new List<STRUCT_EM_BYUBS_CODE>();

            // One record is reused for every group. It is a struct, so list.Add stores a copy, and
            // later changes to byubs leave records already added untouched.
            STRUCT_EM_BYUBS_CODE byubs = new STRUCT_EM_BYUBS_CODE();

            sCode = string.Empty;

            byubs.cTaskId = string.Empty;
            byubs.cCheGubun = string.Empty;
            byubs.cEffectBunru = string.Empty;

            byubs.cdApplyEnd = string.Empty;
            byubs.cdApplyStart = string.Empty;
            byubs.bDelete = "N";

            foreach (DataRow row in dt.Rows)
            {
                // When this row's composite key differs from the previous one, the finished group
                // is appended before the code check below, so it lands in the list of the effect
                // code it belongs to. Example: rows (E1,B,G,S,E,"T1"), (E1,B,G,S,E,"T2"),
                // (E2,B,G,S,E,"T3") give E1 → [cTaskId "T1T2"] and E2 → [cTaskId "T3"].
                if (string.IsNullOrWhiteSpace(sCode) != true)
                {
                    if (sCode != row["cEffectCode"].ToString() + row["cEffectBunru"].ToString() + row["cCheGubun"].ToString() + row["cdApplyStart"].ToString() + row["cdApplyEnd"].ToString())
                    {
                        list.Add(byubs);
                        byubs.cTaskId = string.Empty;
                    }
                }

                // A new effect code closes the previous code's list under its trimmed code. This
                // must follow the group append above, or the old code's last group would go into
                // the new code's list.
                if (string.IsNullOrEmpty(sPrev_Code) != true && sPrev_Code != row["cEffectCode"].ToString().Trim())
                {
                    BYUBS_CODE_HASH.Add(sPrev_Code, list);
                    list = new List<STRUCT_EM_BYUBS_CODE>();
                }

                // The task id is appended rather than assigned, so rows of one group accumulate
                // their ids; the other fields are equal across a group because they make up its
                // key.
                byubs.cTaskId = byubs.cTaskId + row["cTaskId"].ToString();
                byubs.cCheGubun = row["cCheGubun"].ToString();
                byubs.cEffectBunru = row["cEffectBunru"].ToString();
                byubs.cdApplyEnd = row["cdApplyEnd"].ToString();
                byubs.cdApplyStart = row["cdApplyStart"].ToString();

                sPrev_Code = row["cEffectCode"].ToString().Trim();
                sCode = row["cEffectCode"].ToString() + row["cEffectBunru"].ToString() + row["cCheGubun"].ToString() + row["cdApplyStart"].ToString() + row["cdApplyEnd"].ToString();

            }

            // The loop stores only on a change, so the last group and the last code's list are
            // stored here.
            list.Add(byubs);
            BYUBS_CODE_HASH.Add(sPrev_Code, list);

            this.IsLoad = true;
            return true;
        }

        /// <summary>
        /// A code absent from the index yields a new empty list that is not cached. The cached list
        /// object itself is returned, so a caller that modifies it changes the cache.
        /// </summary>
        public List<STRUCT_EM_BYUBS_CODE> get_master_bsuby(string sEffectCode)
        {
            sEffectCode = sEffectCode.Trim();

            if (BYUBS_CODE_HASH.ContainsKey(sEffectCode) == true)
            {
                return (List<STRUCT_EM_BYUBS_CODE>)BYUBS_CODE_HASH[sEffectCode];
            }

            //파일에서 로드
            if (IDX_BYUBS_CODE_HASH.Contains(sEffectCode) != true)
            {
                return new List<STRUCT_EM_BYUBS_CODE>();
            }

            List<STRUCT_EM_BYUBS_CODE> list = LoadFile_Code(sEffectCode, (STRUCT_IDX_BYUBS_CODE)IDX_BYUBS_CODE_HASH[sEffectCode]);

            BYUBS_CODE_HASH.Add(sEffectCode, list);

            return list;
        }



        /// <summary>
        /// Reads exactly the block's bytes at its offset and decodes them with the default code
        /// page. It splits them on '^' into records and on '|' into fields, skipping blank records
        /// and records with fewer fields than ENUM_BYUBS_CODE_RES has members.
        /// </summary>
        private List<STRUCT_EM_BYUBS_CODE> LoadFile_Code(string sCode, STRUCT_IDX_BYUBS_CODE idx_byubs_code)
        {
            List<STRUCT_EM_BYUBS_CODE> List_Str = new List<STRUCT_EM_BYUBS_CODE>();

            fileCodeResource.Position = idx_byubs_code.iStart_Res;
            int iCnt = Enum.GetValues(typeof(ENUM_BYUBS_CODE_RES)).Length;
            byte[] result = new byte[idx_byubs_code.iLength_Res];

            fileCodeResource.Read(result, 0, result.Length);
            string sLine = Encoding.Default.GetString(result);

            string[] strSplit;
            string[] strLine = sLine.Split(LineSeparate.ToCharArray());

            STRUCT_EM_BYUBS_CODE byubs;
            foreach (string line in strLine)
            {
                if (string.IsNullOrWhiteSpace(line) == true)
                    continue;

                strSplit = line.Split(FieldSeparate.ToCharArray());
                if (strSplit.Length < iCnt)
                    continue;

                // Field order in a record: 0 cEffectBunru, 1 cCheGubun, 2 bDelete, 3 cdApplyStart,
                // 4 cdApplyEnd, 5 cTaskId.
                byubs.cEffectBunru = strSplit[0];
                byubs.cCheGubun = strSplit[1];
                byubs.bDelete = strSplit[2];
                byubs.cdApplyEnd = strSplit[4];
                byubs.cdApplyStart = strSplit[3];
                byubs.cTaskId = strSplit[5];

                List_Str.Add(byubs);
            }

            return List_Str;
        }




        /// <summary>
        /// All ids that share the same first six characters share one entry. For example,
        /// "12345678" and "12345699" both look up "12345600". Caching and the empty-list case work
        /// as in get_master_bsuby.
        /// </summary>
        public List<STRUCT_EM_BYUBS> get_master_byubs_taskid(string sTaskId)
        {
            //앞에 6자리만 따온다.
            sTaskId = string.Format("{0}00", Torvero.TrFuncs.MidX(sTaskId, 1, 6));

            if (BYUBS_HASH.ContainsKey(sTaskId) == true)
            {
                return (List<STRUCT_EM_BYUBS>)BYUBS_HASH[sTaskId];
            }

            //파일에서 로드
            if (IDX_BYUBS_HASH.Contains(sTaskId) != true)
            {
                return new List<STRUCT_EM_BYUBS>();
            }


            List<STRUCT_EM_BYUBS> list = LoadFile(sTaskId, (STRUCT_IDX_BYUBS)IDX_BYUBS_HASH[sTaskId]);

            BYUBS_HASH.Add(sTaskId, list);

            return list;

        }


        /// <summary>
        /// Reads and parses a block the same way as LoadFile_Code, but from EM_BYUBS_RES.RES, with
        /// the field count taken from ENUM_BYUBS_RES. Field order: 0 cTaskGubun, 1 cCheGubun, 2
        /// cEffectCode, 3 cEffectBunru, 4 cdApplyStart, 5 cdApplyEnd, 6 bDelete.
        /// </summary>
        private List<STRUCT_EM_BYUBS> LoadFile(string sCode, STRUCT_IDX_BYUBS idx_byubs)
        {
            List<STRUCT_EM_BYUBS> List_Str = new List<STRUCT_EM_BYUBS>();

            fileResource.Position = idx_byubs.iStart_Res;
            int iCnt = Enum.GetValues(typeof(ENUM_BYUBS_RES)).Length;
            byte[] result = new byte[idx_byubs.iLength_Res];


            fileResource.Read(result, 0, result.Length);
            string sLine = Encoding.Default.GetString(result);

            string[] strSplit;
            string[] strLine = sLine.Split(LineSeparate.ToCharArray());

            STRUCT_EM_BYUBS byubs;
            foreach (string line in strLine)
            {
                if (string.IsNullOrWhiteSpace(line) == true)
                    continue;

                strSplit = line.Split(FieldSeparate.ToCharArray());

                if (strSplit.Length < iCnt)
                    continue;

                byubs.cTaskGubun = strSplit[0];
                byubs.cCheGubun = strSplit[1];
                byubs.cEffectCode = strSplit[2];
                byubs.cEffectBunru = strSplit[3];
                byubs.cdApplyEnd = strSplit[5];
                byubs.cdApplyStart = strSplit[4];
                byubs.bDelete = strSplit[6];

                List_Str.Add(byubs);
            }
            return List_Str;
        }




        /// <summary>
        /// With the index tables cleared, later lookups return empty lists and never touch the
        /// closed streams. Nothing reloads them afterwards.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;

            this.BYUBS_HASH.Clear();
            this.IDX_BYUBS_HASH.Clear();

            BYUBS_CODE_HASH.Clear();
            IDX_BYUBS_CODE_HASH.Clear();

            if (fileResource != null)
                fileResource.Close();

            if (fileCodeResource != null)
                fileCodeResource.Close();
        }
    }
}
