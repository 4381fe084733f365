/*
 * Gives per-code lists of EM_BNUSE records, either all read at once from the database or read
 * lazily from a resource file through a byte-offset index. IDX_Load builds IDX_BNUSE_HASH from the
 * index file and opens the resource file; DB_Load fills BNUSE_HASH directly. get_BNUSE answers
 * from the cache first and, on a miss, reads the code's block from the resource file through
 * LoadFile and caches it. File lookups therefore need IDX_Load to run first, and Dispose closes
 * the resource stream.
 */
using Torvero;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace BizMasterObject
{
    public class clsBnuse
    {
        /// <summary>
        /// Records inside a resource block are separated by "^", and fields in both index lines and
        /// records by "|".
        /// </summary>
        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        /// <summary>
        /// Each path is AppPath, then this folder, then the file name, joined by plain
        /// concatenation.
        /// </summary>
        private const string subDirectory = @"\Resource Data\";
        private const string filename_IDX = "EM_BNUSE_IDX.IDX";
        private const string filename_RES = "EM_BNUSE_RES.RES";

        /// <summary>
        /// Opened by IDX_Load and kept open until Dispose; LoadFile seeks in it for every uncached
        /// code.
        /// </summary>
        private FileStream fileResource;

        public clsBnuse()
        {
            IsLoad = false;
            BNUSE_HASH = new Hashtable();
            IDX_BNUSE_HASH = new Hashtable();
        }

        /// <summary>
        /// Maps each code to the start and length of its block in the resource file; filled only by
        /// IDX_Load.
        /// </summary>
        public Hashtable IDX_BNUSE_HASH { get; set; }
        /// <summary>
        /// Cache of code to List&lt;STRUCT_EM_BNUSE&gt;; filled by DB_Load in bulk or by get_BNUSE
        /// one code at a time.
        /// </summary>
        public Hashtable BNUSE_HASH { get; set; }

        public bool IsLoad { get; set; }

        public sqlConn Database { get; set; }

        public bool IDX_Load()
        {
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_IDX));
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_RES));
            }

            string Key;
            string[] strRow;

            int iRes_Pos = 0;

            fileResource = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);

            //IDX
            StreamReader srd = new StreamReader(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            // Both tables are replaced here, so anything DB_Load or earlier lookups cached is
            // dropped.
            BNUSE_HASH = new Hashtable();
            IDX_BNUSE_HASH = new Hashtable();

            while (srd.Peek() > -1)
            {
                STRUCT_IDX_BNUSE Struct_Row;
                // Each index line holds the code, then its block length in bytes.
                strRow = srd.ReadLine().Split(FieldSeparate.ToCharArray());

                Key = strRow[0];
                // Starts are a running sum of lengths in index-line order, so blocks must sit in
                // the resource file in that same order; lengths 120 and 80 give starts 0 and 120,
                // and the next block starts at 200.
                Struct_Row.iStart_Res = iRes_Pos;
                Struct_Row.iLength_Res = TrFuncs.StrToInt(strRow[1]);

                // Hashtable.Add throws on a duplicate code, so each code may appear on only one
                // index line.
                IDX_BNUSE_HASH.Add(Key, Struct_Row);

                iRes_Pos += Struct_Row.iLength_Res;
            }
            srd.Close();

            IsLoad = true;
            return true;
        }

        public bool DB_Load()
        {
            string cp_code = string.Empty;

            StringBuilder commandText = new StringBuilder();
            commandText.Append(" SELECT cCode_M, cCode_S, cPayGubun, cdApplyStart, cdApplyEnd, iExcep_Day ");
            commandText.Append("   FROM EM_BNUSE ");
            // Keeps only rows whose cdApplyEnd compares at or after the date string built from
            // today by TrFuncs.AddXYear with -3.
            commandText.Append(" WHERE cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "'");
            // Grouping below needs all rows of one cCode_M next to each other, which this ordering
            // gives; within a code the newest cdApplyStart comes first.
            commandText.Append("  ORDER BY cCode_M, cCode_S, cdApplyStart DESC ");

            DataTable dtbl = Database.CmdTable(commandText.ToString());

            if (dtbl == null)
            {
                return false;
            }

            STRUCT_EM_BNUSE strBnuse;
            List<STRUCT_EM_BNUSE> listBnuse = new List<STRUCT_EM_BNUSE>();

            cp_code = string.Empty;
            strBnuse.cCode_M = string.Empty;
            strBnuse.cCode_S = string.Empty;
            strBnuse.cPayGubun = string.Empty;
            strBnuse.cdApplyStart = string.Empty;
            strBnuse.cdApplyEnd = string.Empty;
            strBnuse.iExcep_Day = 0;

            foreach (DataRow dr in dtbl.Rows)
            {
                // When the code changes, the finished group is stored under the previous code and
                // a new list is started.
                if (!string.IsNullOrEmpty(cp_code) && (cp_code != dr["cCode_M"].ToString().Trim()))
                {
                    // A code already present in BNUSE_HASH makes Add throw, so this must not
                    // overlap with codes that are already cached.
                    BNUSE_HASH.Add(cp_code, listBnuse);

                    listBnuse = new List<STRUCT_EM_BNUSE>();
                }

                strBnuse.cCode_M = dr["cCode_M"].ToString().Trim();
                strBnuse.cCode_S = dr["cCode_S"].ToString().Trim();
                strBnuse.cPayGubun = dr["cPayGubun"].ToString();
                strBnuse.cdApplyEnd = dr["cdApplyEnd"].ToString();
                strBnuse.cdApplyStart = dr["cdApplyStart"].ToString();
                strBnuse.iExcep_Day = TrFuncs.StrToInt(dr["iExcep_Day"].ToString(), true);

                // STRUCT_EM_BNUSE is a struct, so Add stores a copy and reusing one variable
                // across rows is harmless.
                listBnuse.Add(strBnuse);

                cp_code = dr["cCode_M"].ToString().Trim();
            }

            // The final group has no following code change, so it is stored here; on zero rows
            // nothing is added.
            if (listBnuse.Count > 0)
            {
                BNUSE_HASH.Add(cp_code, listBnuse);
            }

            return true;
        }

        public List<STRUCT_EM_BNUSE> get_BNUSE(string sCode)
        {
            // A null code throws here. The trimmed code is used both as the cache key and as the
            // index key.
            sCode = sCode.Trim();

            if (BNUSE_HASH.ContainsKey(sCode))
            {
                return (List<STRUCT_EM_BNUSE>)BNUSE_HASH[sCode];
            }

            // Codes missing from the index give a new empty list, which is not cached.
            if (!IDX_BNUSE_HASH.Contains(sCode))
            {
                return new List<STRUCT_EM_BNUSE>();
            }

            // Empty results from the file are cached as well, so a code is read from disk at most
            // once.
            List<STRUCT_EM_BNUSE> retStruct = LoadFile(sCode, (STRUCT_IDX_BNUSE)IDX_BNUSE_HASH[sCode]);
            BNUSE_HASH.Add(sCode, retStruct);

            return retStruct;
        }

        /// <summary>
        /// Reads the code's byte block, splits it into records and maps fields by their
        /// ENUM_BNUSE_RES positions.
        /// </summary>
        private List<STRUCT_EM_BNUSE> LoadFile(string sCode, STRUCT_IDX_BNUSE idx_bnuse)
        {
            int EnumLength;
            byte[] buffer;

            string strRow;
            string[] fieldArray, rowArray;

            STRUCT_EM_BNUSE struct_bnuse;
            List<STRUCT_EM_BNUSE> Struct_bnuseList = new List<STRUCT_EM_BNUSE>();

            // Seeks the stream opened by IDX_Load; with a null stream this throws.
            fileResource.Position = idx_bnuse.iStart_Res;

            // A record needs at least as many fields as ENUM_BNUSE_RES has members; shorter or
            // blank records are skipped.
            EnumLength = Enum.GetValues(typeof(ENUM_BNUSE_RES)).Length;

            buffer = new byte[idx_bnuse.iLength_Res];
            fileResource.Read(buffer, 0, buffer.Length);

            strRow = Encoding.Default.GetString(buffer);

            rowArray = strRow.Split(LineSeparate.ToCharArray());

            foreach (string row in rowArray)
            {
                if (string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }

                fieldArray = row.Split(FieldSeparate.ToCharArray());

                if (fieldArray.Length < EnumLength)
                {
                    continue;
                }

                // The code field is taken from the lookup key, not from the record.
                struct_bnuse.cCode_M = sCode;

                struct_bnuse.cCode_S = fieldArray[(int)ENUM_BNUSE_RES.i_Code];
                struct_bnuse.cdApplyStart = fieldArray[(int)ENUM_BNUSE_RES.vc_dApplyFrom];
                struct_bnuse.cdApplyEnd = fieldArray[(int)ENUM_BNUSE_RES.vc_dApplyTo];
                struct_bnuse.cPayGubun = fieldArray[(int)ENUM_BNUSE_RES.vc_payGubun];
                struct_bnuse.iExcep_Day = TrFuncs.StrToInt(fieldArray[(int)ENUM_BNUSE_RES.vc_excepDay], true);

                Struct_bnuseList.Add(struct_bnuse);
            }

            return Struct_bnuseList;
        }

        /// <summary>
        /// Clears both tables and closes the resource stream, so get_BNUSE can only answer again
        /// after a new IDX_Load or DB_Load.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;
            BNUSE_HASH.Clear();
            IDX_BNUSE_HASH.Clear();

            if (fileResource != null)
            {
                fileResource.Close();
            }
        }
    }
}
