/*
 * Gives GM_JANGB cCode/cJangB pairs grouped by code, all loaded at once. In non-local mode the
 * constructor reads the whole resource file. In local mode the caller must set Database and call
 * DB_Load. get_JANGB then reads only the table and never loads anything itself.
 */
using Torvero;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace BizMasterObject
{
    public class clsJangb
    {
        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = "\\Resource Data\\";
        private const string filename_RES = "GM_JANGB_RES.RES";

        public clsJangb()
        {
            IsLoad = false;
            // Unlike the other masters, no index or open stream is kept; every record is held in
            // memory.
            JANGB_HASH = new Hashtable();

            if (!TrPublic.loginInfo.blLocal)
            {
                IDX_Load();
            }
        }

        public Hashtable JANGB_HASH { get; set; }

        public bool IsLoad { get; set; }

        public sqlConn Database { get; set; }

        public bool IDX_Load()
        {
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_RES));
            }

            string cp_code = string.Empty;

            string[] strRow, strFields;

            int iMax;

            STRUCT_GM_JANGB struct_jangb = new STRUCT_GM_JANGB();
            List<STRUCT_GM_JANGB> list_jangb = new List<STRUCT_GM_JANGB>();

            // The whole file is read into memory at once and the reader is closed before parsing
            // begins.
            StreamReader srdRes = new StreamReader(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);

            // Records with fewer fields than ENUM_JANGB_RES has members are skipped; the first two
            // fields are then read by position.
            iMax = Enum.GetValues(typeof(ENUM_JANGB_RES)).Length;

            struct_jangb.cCode = string.Empty;
            struct_jangb.cJangB = string.Empty;

            strRow = srdRes.ReadToEnd().Split(LineSeparate.ToCharArray());

            srdRes.Close();

            foreach (string row in strRow)
            {
                strFields = row.Split(FieldSeparate.ToCharArray());
                if (strFields.Length < iMax)
                {
                    continue;
                }

                // Rows for one code must be contiguous. A code that shows up again after another
                // code makes Add throw on the duplicate key.
                if (!string.IsNullOrEmpty(cp_code) && (cp_code != strFields[0].Trim()))
                {
                    JANGB_HASH.Add(cp_code, list_jangb);

                    list_jangb = new List<STRUCT_GM_JANGB>();
                }

                struct_jangb.cCode = strFields[0].Trim();
                struct_jangb.cJangB = strFields[1].Trim();

                list_jangb.Add(struct_jangb);

                cp_code = struct_jangb.cCode;
            }

            // Stores the last group, which has no following code change to trigger its Add.
            if (list_jangb.Count > 0)
            {
                JANGB_HASH.Add(cp_code, list_jangb);
            }

            IsLoad = true;

            return true;
        }

        public bool DB_Load()
        {
            string cp_code = string.Empty;

            StringBuilder commandText = new StringBuilder();
            commandText.Append(" SELECT cCode , ");
            commandText.Append("        cJangB  ");
            commandText.Append("   FROM GM_JANGB ");
            // Keeps only rows whose cdApplyEnd compares at or after the date string built by
            // TrFuncs.AddXYear with -3.
            commandText.Append("  WHERE cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "'    ");
            // Ordering by cCode keeps each code's rows together, as the grouping below needs.
            commandText.Append("  ORDER BY cCode ");

            DataTable dtbl = Database.CmdTable(commandText.ToString());

            if (dtbl == null)
            {
                return false;
            }

            STRUCT_GM_JANGB struct_jangb;
            List<STRUCT_GM_JANGB> list_jangb = new List<STRUCT_GM_JANGB>();

            cp_code = string.Empty;
            struct_jangb.cCode = string.Empty;
            struct_jangb.cJangB = string.Empty;

            foreach (DataRow dr in dtbl.Rows)
            {
                if (!string.IsNullOrEmpty(cp_code) && (cp_code != dr["cCode"].ToString().Trim()))
                {
                    // Add throws if this code is already in JANGB_HASH, for example when IDX_Load
                    // or an earlier DB_Load has already run.
                    JANGB_HASH.Add(cp_code, list_jangb);

                    list_jangb = new List<STRUCT_GM_JANGB>();
                }

                struct_jangb.cCode = dr["cCode"].ToString().Trim();
                struct_jangb.cJangB = dr["cJangB"].ToString().Trim();

                list_jangb.Add(struct_jangb);

                cp_code = dr["cCode"].ToString().Trim();
            }

            if (list_jangb.Count > 0)
            {
                JANGB_HASH.Add(cp_code, list_jangb);
            }

            IsLoad = true;
            return true;
        }

        public List<STRUCT_GM_JANGB> get_JANGB(string cCode)
        {
            // The key must match exactly, since no trimming is done; a miss gives a new empty
            // list.
            if (!JANGB_HASH.ContainsKey(cCode))
            {
                return new List<STRUCT_GM_JANGB>();
            }
            // The cached List itself is returned, so a caller that changes it also changes what
            // later calls see.
            return (List<STRUCT_GM_JANGB>)JANGB_HASH[cCode];
        }

        public void Dispose()
        {
            IsLoad = false;
            JANGB_HASH.Clear();
        }

    }
}
