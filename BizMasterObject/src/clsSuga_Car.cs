/*
 * Gives per-code lists of GM_BSUGA records. Each record holds dated pay-type and cost values, and
 * in file mode also name and classification fields. The constructor picks a database loader or a
 * file loader from TrPublic.loginInfo.blLocal, calling IDX_Load first for the file loader.
 * get_load_suga caches non-empty results in SUGA_HASH in front of that loader. File mode uses an
 * index of byte offsets into a master file and a resource file, and keeps both streams open until
 * Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using Torvero;

namespace BizMasterObject
{
    public class clsSuga_Car
    {
        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = "\\Resource Data\\";
        private const string filename_IDX = "GM_BSUGA_IDX.IDX";
        private const string filename_MST = "GM_BSUGA_MST.MST";
        /// <summary>
        /// The index gives each code's block lengths, the master file its descriptive fields and
        /// the resource file its dated cost rows.
        /// </summary>
        private const string filename_RES = "GM_BSUGA_RES.RES";

        private FileStream fileMaster;
        private FileStream fileResource;

        private delegate List<STRUCT_GM_BSUGA> LoadBSuga(string cp_code);
        /// <summary>
        /// Bound once in the constructor to either Load_FromDB or Load_FromFile.
        /// </summary>
        private LoadBSuga get_suga;

        public clsSuga_Car()
        {
            IsLoad = false;
            SUGA_HASH = new Hashtable();
            IDX_SUGA_HASH = new Hashtable();

            if (TrPublic.loginInfo.blLocal)
            {
                get_suga = Load_FromDB;
            }
            else
            {
                // A missing index, master or resource file throws FileNotFoundException from the
                // constructor.
                IDX_Load();
                get_suga = Load_FromFile;
            }
        }

        /// <summary>
        /// Maps code to the start and length of its block in both the master file and the resource
        /// file.
        /// </summary>
        public Hashtable IDX_SUGA_HASH { get; set; }

        public Hashtable SUGA_HASH { get; set; }

        public bool IsLoad { get; set; }

        public sqlConn Database { get; set; }

        public bool IDX_Load()
        {
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_IDX));
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_MST));
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_RES));
            }

            string Key;

            string[] strRow;

            int iMst_Pos = 0;
            int iRes_Pos = 0;

            fileMaster = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), FileMode.Open, FileAccess.Read);
            fileResource = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);

            StreamReader srd = new StreamReader(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            while (srd.Peek() > -1)
            {
                STRUCT_IDX_SUGA Struct_Row;
                // An index line holds the code, the resource block length and the master block
                // length, all in bytes.
                strRow = srd.ReadLine().Split(FieldSeparate.ToCharArray());

                Key = strRow[0];
                // Starts are running sums in index-line order, one for each file. Master lengths
                // 25 and 35 give master starts 0 and 25, and the third code starts at 60.
                Struct_Row.iStart_Res = iRes_Pos;
                Struct_Row.iStart_Mst = iMst_Pos;
                Struct_Row.iLength_Res = TrFuncs.StrToInt(strRow[1]);
                Struct_Row.iLength_Mst = TrFuncs.StrToInt(strRow[2]);

                // Add throws if a code appears twice in the index.
                IDX_SUGA_HASH.Add(Key, Struct_Row);

                iRes_Pos += Struct_Row.iLength_Res;
                iMst_Pos += Struct_Row.iLength_Mst;
            }
            srd.Close();

            IsLoad = true;
            return true;
        }

        public List<STRUCT_GM_BSUGA> get_load_suga(string sCode)
        {
            // Cached under the untrimmed sCode, although Load_FromFile looks up the trimmed code.
            if (SUGA_HASH.ContainsKey(sCode))
            {
                return (List<STRUCT_GM_BSUGA>)SUGA_HASH[sCode];
            }

            List<STRUCT_GM_BSUGA> list = get_suga(sCode);
            // Empty results are not cached, so a missing code hits the file or database on every
            // call.
            if (list.Count > 0)
            {
                SUGA_HASH.Add(sCode, list);
            }

            return list;
        }
        /// <summary>
        /// Trims the code, returns a new empty list for codes not in the index, and otherwise reads
        /// both blocks.
        /// </summary>
        public List<STRUCT_GM_BSUGA> Load_FromFile(string sCode)
        {
            sCode = sCode.Trim();
            // A null sCode throws at Trim before this check is reached.
            if (!IDX_SUGA_HASH.Contains(sCode))
            {
                return new List<STRUCT_GM_BSUGA>();
            }

            return LoadFile(sCode, (STRUCT_IDX_SUGA)IDX_SUGA_HASH[sCode]);
        }

        private List<STRUCT_GM_BSUGA> LoadFile(string sCode, STRUCT_IDX_SUGA idx_suga)
        {
            int EnumLength_Row, EnumLength_Mst;

            byte[] buffer;

            string strRow;
            string[] fieldArray, rowArray;

            STRUCT_GM_BSUGA struct_suga;
            List<STRUCT_GM_BSUGA> Struct_sugaList = new List<STRUCT_GM_BSUGA>();

            // Both streams are positioned before reading; they exist only after IDX_Load.
            fileMaster.Position = idx_suga.iStart_Mst;
            fileResource.Position = idx_suga.iStart_Res;

            EnumLength_Row = Enum.GetValues(typeof(ENUM_SUGA_RES)).Length;
            EnumLength_Mst = Enum.GetValues(typeof(ENUM_SUGA_MST)).Length;

            // ------------------------
            // Master file Read
            buffer = new byte[idx_suga.iLength_Mst];
            fileMaster.Read(buffer, 0, buffer.Length);

            strRow = Encoding.Default.GetString(buffer);

            rowArray = strRow.Split(LineSeparate.ToCharArray());

            // Descriptive fields start empty, so they stay blank if the master block has no row
            // with enough fields.
            struct_suga.cCode = sCode;
            struct_suga.cJH = string.Empty;
            struct_suga.cSusul = string.Empty;
            struct_suga.cBunName = string.Empty;
            struct_suga.vcName = string.Empty;

            foreach (string row in rowArray)
            {
                if (string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }

                fieldArray = row.Split(FieldSeparate.ToCharArray());

                // A master row needs at least as many fields as ENUM_SUGA_MST has members; only
                // the first such row is used.
                if (fieldArray.Length < EnumLength_Mst)
                {
                    continue;
                }

                struct_suga.cJH = fieldArray[(int)ENUM_SUGA_MST.cJH];
                struct_suga.cSusul = fieldArray[(int)ENUM_SUGA_MST.cSusul];
                struct_suga.cBunName = fieldArray[(int)ENUM_SUGA_MST.cBunName];
                struct_suga.vcName = fieldArray[(int)ENUM_SUGA_MST.vcName];

                break;
            }

            // ------------------------
            // Res file Read
            buffer = new byte[idx_suga.iLength_Res];
            fileResource.Read(buffer, 0, buffer.Length);

            strRow = Encoding.Default.GetString(buffer);

            rowArray = strRow.Split(LineSeparate.ToCharArray());

            // Each resource row with enough fields becomes one record that carries the master
            // fields read above.
            foreach (string row in rowArray)
            {
                if (string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }

                fieldArray = row.Split(FieldSeparate.ToCharArray());

                if (fieldArray.Length < EnumLength_Row)
                {
                    continue;
                }

                struct_suga.cdApplyStart = fieldArray[(int)ENUM_SUGA_RES.cdApplyStart];
                struct_suga.cdApplyEnd = fieldArray[(int)ENUM_SUGA_RES.cdApplyEnd];
                struct_suga.cPayGubun = fieldArray[(int)ENUM_SUGA_RES.cPayGubun];
                // Cost fields are parsed with TrFuncs.StrToInt and mValuePoint with
                // TrFuncs.StrToDouble, all with the same true argument.
                struct_suga.mCost = TrFuncs.StrToInt(fieldArray[(int)ENUM_SUGA_RES.mCost], true);
                struct_suga.mCost_Local = TrFuncs.StrToInt(fieldArray[(int)ENUM_SUGA_RES.mCost_Local], true);
                struct_suga.mCost_Dentistry = TrFuncs.StrToInt(fieldArray[(int)ENUM_SUGA_RES.mCost_Dentistry], true);
                struct_suga.mCost_Health = TrFuncs.StrToInt(fieldArray[(int)ENUM_SUGA_RES.mCost_Health], true);
                struct_suga.mCost_Maternity = TrFuncs.StrToInt(fieldArray[(int)ENUM_SUGA_RES.mCost_Maternity], true);
                struct_suga.mCost_Korean = TrFuncs.StrToInt(fieldArray[(int)ENUM_SUGA_RES.mCost_Korean], true);
                struct_suga.mValuePoint = TrFuncs.StrToDouble(fieldArray[(int)ENUM_SUGA_RES.mValuePoint], true);

                // The struct is reused across rows, but Add stores a copy, so the list entries
                // stay separate.
                Struct_sugaList.Add(struct_suga);
            }

            return Struct_sugaList;
        }

        private List<STRUCT_GM_BSUGA> Load_FromDB(string sCode)
        {
            StringBuilder commandText = new StringBuilder();
            commandText.Append(" SELECT cCode          ,");
            commandText.Append("        cdApplyStart   ,");
            commandText.Append("        cdApplyEnd     ,");
            commandText.Append("        cJH            ,");
            commandText.Append("        cPayGubun      ,");
            commandText.Append("        mCost          ,");
            // The numbered cost columns mCost1 to mCost5 go to mCost_Local, mCost_Dentistry,
            // mCost_Health, mCost_Maternity and mCost_Korean in that order.
            commandText.Append("        mCost1         ,");
            commandText.Append("        mCost2         ,");
            commandText.Append("        mCost3         ,");
            commandText.Append("        mCost4         ,");
            commandText.Append("        mCost5         ,");
            commandText.Append("        cSusul         ,");
            commandText.Append("        mValuePoint\t   ");
            commandText.Append("   FROM GM_BSUGA_C      ");
            // Only rows whose cdApplyEnd compares at or after the date string built by
            // TrFuncs.AddXYear with -3 are returned; newest cdApplyStart first.
            commandText.Append("  WHERE cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "'");
            // A null code becomes empty, and single quotes are doubled so that the code stays
            // inside the SQL literal.
            commandText.Append("    AND cCode = '" + (sCode ?? string.Empty).Replace("'", "''") + "'");
            commandText.Append("  ORDER BY cdApplyStart DESC; ");

            // Database must be set before the first lookup in local mode.
            DataTable dtbl = Database.CmdTable(commandText.ToString());

            STRUCT_GM_BSUGA struct_suga;
            List<STRUCT_GM_BSUGA> list_suga = new List<STRUCT_GM_BSUGA>();

            foreach (DataRow dr in dtbl.Rows)
            {
                struct_suga.cCode = sCode;
                // The query returns no name or classification name, so in database mode these are
                // always empty, while cJH and cSusul come from the table.
                struct_suga.vcName = string.Empty;
                struct_suga.cBunName = string.Empty;
                struct_suga.cJH = dr["cJH"].ToString();
                struct_suga.cPayGubun = dr["cPayGubun"].ToString();
                struct_suga.cSusul = dr["cSusul"].ToString();
                struct_suga.cdApplyStart = dr["cdApplyStart"].ToString();
                struct_suga.cdApplyEnd = dr["cdApplyEnd"].ToString();
                struct_suga.mCost = TrFuncs.StrToInt(dr["mCost"].ToString(), true);
                struct_suga.mCost_Local = TrFuncs.StrToInt(dr["mCost1"].ToString(), true);
                struct_suga.mCost_Dentistry = TrFuncs.StrToInt(dr["mCost2"].ToString(), true);
                struct_suga.mCost_Health = TrFuncs.StrToInt(dr["mCost3"].ToString(), true);
                struct_suga.mCost_Maternity = TrFuncs.StrToInt(dr["mCost4"].ToString(), true);
                struct_suga.mCost_Korean = TrFuncs.StrToInt(dr["mCost5"].ToString(), true);
                struct_suga.mValuePoint = TrFuncs.StrToDouble(dr["mValuePoint"].ToString(), true);

                list_suga.Add(struct_suga);
            }
            return list_suga;
        }

        /// <summary>
        /// Clears both tables and closes any open streams; file lookups afterwards need IDX_Load
        /// again.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;
            SUGA_HASH.Clear();
            IDX_SUGA_HASH.Clear();

            if (fileMaster != null)
            {
                fileMaster.Close();
            }
            if (fileResource != null)
            {
                fileResource.Close();
            }
        }
    }
}
