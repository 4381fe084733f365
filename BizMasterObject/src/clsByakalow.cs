/*
 * Keeps per-code lists of STRUCT_GM_BYAKALOW records in BYAKALOW_HASH, filled either in one pass
 * from the GM_BYAKALOW table by DB_Load or one code at a time from resource files. IDX_Load reads
 * the index file into IDX_BYAKALOW_HASH as offset and length pairs over the RES file and leaves
 * the RES stream open. get_YakAlow then serves a code from the cache, or reads its block once
 * through LoadFile and caches it. IDX_Load replaces both tables, so records DB_Load stored before
 * it are dropped.
 */
namespace BizMasterObject
{
    using Torvero;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;

    public class clsByakalow
    {
        /// <summary>
        /// Separates records inside a RES block; FieldSeparate splits both index lines and RES
        /// records into fields.
        /// </summary>
        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = @"\Resource Data\";
        private const string filename_IDX = "GM_BYAKALOW_IDX.IDX";
        private const string filename_RES = "GM_BYAKALOW_RES.RES";
        /// <summary>
        /// Opened by IDX_Load and kept open so LoadFile can seek into it on each lookup; only
        /// Dispose closes it.
        /// </summary>
        private FileStream fileResource;

        public clsByakalow()
        {
            this.IsLoad = false;
            this.BYAKALOW_HASH = new Hashtable();
            this.IDX_BYAKALOW_HASH = new Hashtable();
        }

        public void Dispose()
        {
            this.IsLoad = false;
            this.BYAKALOW_HASH.Clear();
            this.IDX_BYAKALOW_HASH.Clear();
            if (this.fileResource != null)
            {
                this.fileResource.Close();
            }
        }

        /// <summary>
        /// Returns false only when CmdTable gives no table; an empty table still returns true and
        /// adds nothing. Database must be set first. Hashtable.Add throws ArgumentException on a
        /// key already present, so calling this twice without Dispose, or after get_YakAlow has
        /// cached one of the codes, fails part way through.
        /// </summary>
        public bool DB_Load()
        {
            string cCode = string.Empty;
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT cCode, ");
            builder.Append(" cCode2, ");
            builder.Append(" cBaesu, ");
            builder.Append(" cPaygubun, ");
            builder.Append(" cdApplyStart, ");
            builder.Append(" cdApplyEnd ");
            builder.Append(" FROM GM_BYAKALOW ");
            builder.Append(" WHERE cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "'");
            // Sorting by cCode is what lets the loop group rows. Within each cCode and cCode2,
            // cdApplyStart DESC puts the latest start first.
            builder.Append(" ORDER BY cCode, cCode2, cdApplyStart DESC ");
            DataTable table = this.Database.CmdTable(builder.ToString());
            if (table == null)
            {
                return false;
            }
            STRUCT_GM_BYAKALOW struct_gm_byakalow = new STRUCT_GM_BYAKALOW();
            List<STRUCT_GM_BYAKALOW> listByakalow = new List<STRUCT_GM_BYAKALOW>();
            cCode = string.Empty;
            struct_gm_byakalow.cBaesu = 0;
            struct_gm_byakalow.cCode = string.Empty;
            struct_gm_byakalow.cCode2 = string.Empty;
            struct_gm_byakalow.cPayGubun = string.Empty;
            struct_gm_byakalow.cdApplyStart = string.Empty;
            struct_gm_byakalow.cdApplyEnd = string.Empty;
            foreach (DataRow row in table.Rows)
            {
                // Example: codes A, A, B give the list [A, A], stored under A when the B row
                // arrives; B's list is stored after the loop. The key is trimmed, but the record
                // keeps the untrimmed cCode from the row.
                if (!string.IsNullOrEmpty(cCode) && (cCode != row["cCode"].ToString().Trim()))
                {
                    this.BYAKALOW_HASH.Add(cCode, listByakalow);
                    listByakalow = new List<STRUCT_GM_BYAKALOW>();
                }
                struct_gm_byakalow.cCode = row["cCode"].ToString();
                struct_gm_byakalow.cCode2 = row["cCode2"].ToString();
                struct_gm_byakalow.cPayGubun = row["cPayGubun"].ToString();
                struct_gm_byakalow.cBaesu = TrFuncs.StrToInt(row["cBaesu"].ToString(), true);
                struct_gm_byakalow.cdApplyEnd = row["cdApplyEnd"].ToString();
                struct_gm_byakalow.cdApplyStart = row["cdApplyStart"].ToString();
                listByakalow.Add(struct_gm_byakalow);
                cCode = row["cCode"].ToString().Trim();
            }
            if (listByakalow.Count > 0)
            {
                this.BYAKALOW_HASH.Add(cCode, listByakalow);
            }
            return true;
        }

        /// <summary>
        /// Trims the code, then takes the first of three outcomes. It returns the cached list, or
        /// it reads and caches the block named by the index, or, for a code in neither table, it
        /// returns a new empty list that is not cached. A cached list comes back as the same
        /// instance each time, so a caller's changes to it show in later lookups.
        /// </summary>
        public List<STRUCT_GM_BYAKALOW> get_YakAlow(string cCode)
        {
            cCode = cCode.Trim();
            if (this.BYAKALOW_HASH.ContainsKey(cCode))
            {
                return (List<STRUCT_GM_BYAKALOW>)this.BYAKALOW_HASH[cCode];
            }
            if (!this.IDX_BYAKALOW_HASH.Contains(cCode))
            {
                return new List<STRUCT_GM_BYAKALOW>();
            }
            List<STRUCT_GM_BYAKALOW> list = this.LoadFile(cCode, (STRUCT_IDX_BYAKALOW)this.IDX_BYAKALOW_HASH[cCode]);
            this.BYAKALOW_HASH.Add(cCode, list);
            return list;
        }

        /// <summary>
        /// Throws FileNotFoundException naming the missing file, checking the index file first.
        /// Each line is key|length, and start offsets are summed from the lengths before them: for
        /// lines A|30 and B|45, A covers RES bytes 0–29 and B bytes 30–74. The lengths must
        /// therefore count bytes of the encoded RES file. A line without a second field throws, and
        /// a repeated key makes Add throw.
        /// </summary>
        public bool IDX_Load()
        {
            string[] strRow;
            string sKey;

            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_IDX);
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }
            int iRes_Pos = 0;
            this.fileResource = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);
            this.BYAKALOW_HASH = new Hashtable();
            this.IDX_BYAKALOW_HASH = new Hashtable();
            while (reader.Peek() > -1)
            {
                strRow = reader.ReadLine().Split(FieldSeparate.ToCharArray());
                sKey = strRow[0];
                STRUCT_IDX_BYAKALOW struct_idx_byakalow;
                struct_idx_byakalow.iStart_Res = iRes_Pos;
                struct_idx_byakalow.iLength_Res = TrFuncs.StrToInt(strRow[1]);
                this.IDX_BYAKALOW_HASH.Add(sKey, struct_idx_byakalow);
                iRes_Pos += struct_idx_byakalow.iLength_Res;
            }
            reader.Close();
            this.IsLoad = true;
            return true;
        }

        /// <summary>
        /// Reads iLength_Res bytes from the block start and splits them on ^ into records, then on
        /// | into fields. Blank pieces, such as the one after a trailing ^, are skipped. Records
        /// with fewer than five fields (the ENUM_BYAKALOW_RES member count) are dropped without
        /// error. The record holds no code, so cCode comes from the trimmed key.
        /// </summary>
        private List<STRUCT_GM_BYAKALOW> LoadFile(string sCode, STRUCT_IDX_BYAKALOW idx_byakalow)
        {
            List<STRUCT_GM_BYAKALOW> list = new List<STRUCT_GM_BYAKALOW>();

            this.fileResource.Position = idx_byakalow.iStart_Res;
            int nResFieldCnt = Enum.GetValues(typeof(ENUM_BYAKALOW_RES)).Length;
            byte[] buffer = new byte[idx_byakalow.iLength_Res];
            this.fileResource.Read(buffer, 0, buffer.Length);
            string sBlock = Encoding.Default.GetString(buffer);
            string[] sRecords = sBlock.Split(LineSeparate.ToCharArray());
            foreach (string sRecord in sRecords)
            {
                if (!string.IsNullOrWhiteSpace(sRecord))
                {
                    string[] sFields = sRecord.Split(FieldSeparate.ToCharArray());
                    if (sFields.Length >= nResFieldCnt)
                    {
                        STRUCT_GM_BYAKALOW item = new STRUCT_GM_BYAKALOW();
                        item.cCode = sCode.Trim();
                        item.cPayGubun = sFields[(int)ENUM_BYAKALOW_RES.CPAYGUBUN];
                        item.cBaesu = TrFuncs.StrToInt(sFields[(int)ENUM_BYAKALOW_RES.CBAESU], true);
                        item.cCode2 = sFields[(int)ENUM_BYAKALOW_RES.CCODE2];
                        item.cdApplyStart = sFields[(int)ENUM_BYAKALOW_RES.CDAPPLYSTART];
                        item.cdApplyEnd = sFields[(int)ENUM_BYAKALOW_RES.CDAPPLYEND];
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        public sqlConn Database { get; set; }

        public Hashtable IDX_BYAKALOW_HASH { get; set; }

        public Hashtable BYAKALOW_HASH { get; set; }

        public bool IsLoad { get; set; }
    }
}
