/*
 * Looks up per-code lists of STRUCT_GM_BJAER records from one of two sources, chosen once in the
 * constructor. The source is the GM_BJAER_C table when TrPublic.loginInfo.blLocal is true, and
 * otherwise an index, master and resource file trio. get_bajer checks the JAER_HASH cache and
 * otherwise calls the chosen loader through the get_jaer delegate, caching only non-empty results.
 * In file mode the MST and RES streams stay open from construction until Dispose. In database
 * mode, Database must be set before the first lookup.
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

    public class clsJaer_Car
    {
        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = @"\Resource Data\";
        private const string filename_IDX = "GM_BJAER_C_IDX.IDX";
        private const string filename_MST = "GM_BJAER_C_MST.MST";
        private const string filename_RES = "GM_BJAER_C_RES.RES";
        private FileStream fileMaster;
        private FileStream fileResource;
        /// <summary>
        /// Loader bound once in the constructor to Load_FromDB or Load_FromFile; get_bajer reaches
        /// the data only through it.
        /// </summary>
        private LoadBJaer get_jaer;

        public clsJaer_Car()
        {
            this.IsLoad = false;
            this.JAER_HASH = new Hashtable();
            this.IDX_JAER_HASH = new Hashtable();
            if (TrPublic.loginInfo.blLocal)
            {
                // Database mode opens no files, so IDX_JAER_HASH stays empty and Dispose has no
                // streams to close.
                this.get_jaer = new LoadBJaer(this.Load_FromDB);
            }
            else
            {
                // Runs before the delegate is bound, so a missing index, MST or RES file makes the
                // constructor itself throw FileNotFoundException.
                this.IDX_Load();
                this.get_jaer = new LoadBJaer(this.Load_FromFile);
            }
        }

        public void Dispose()
        {
            this.IsLoad = false;
            this.JAER_HASH.Clear();
            this.IDX_JAER_HASH.Clear();
            if (this.fileMaster != null)
            {
                this.fileMaster.Close();
            }
            if (this.fileResource != null)
            {
                this.fileResource.Close();
            }
        }

        /// <summary>
        /// The cache key is sCode as passed, while Load_FromFile trims it, so "A " and "A" are
        /// cached separately but read the same block. Empty results are not cached, so an unknown
        /// code is looked up again on every call, or queried again in database mode. A cached list
        /// comes back as the same instance each time.
        /// </summary>
        public List<STRUCT_GM_BJAER> get_bajer(string sCode)
        {
            List<STRUCT_GM_BJAER> list;

            if (this.JAER_HASH.ContainsKey(sCode))
            {
                return (List<STRUCT_GM_BJAER>)this.JAER_HASH[sCode];
            }
            if ((list = this.get_jaer(sCode)).Count > 0)
            {
                this.JAER_HASH.Add(sCode, list);
            }
            return list;
        }

        /// <summary>
        /// Unlike clsByakalow.IDX_Load, this adds to the existing IDX_JAER_HASH instead of
        /// replacing it. A second call therefore throws ArgumentException on the first key already
        /// present, as does a key repeated in the file. For lines A|20|50 and B|30|40, A reads RES
        /// bytes 0–19 and MST bytes 0–49, and B reads 30 RES bytes from 20 and 40 MST bytes from
        /// 50.
        /// </summary>
        public bool IDX_Load()
        {
            string[] strRow;
            string sKey;

            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_IDX);
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST)))
            {
                throw new FileNotFoundException("File Not Found", filename_MST);
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }
            // iRes_Pos tracks the running offset in the RES file and iMst_Pos the offset in the
            // MST file; the index line order must therefore match the order of the records in both
            // files.
            int iRes_Pos = 0;
            int iMst_Pos = 0;
            this.fileMaster = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), FileMode.Open, FileAccess.Read);
            this.fileResource = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);
            while (reader.Peek() > -1)
            {
                strRow = reader.ReadLine().Split(FieldSeparate.ToCharArray());
                sKey = strRow[0];
                STRUCT_IDX_JAER struct_idx_jaer;
                struct_idx_jaer.iStart_Res = iRes_Pos;
                struct_idx_jaer.iStart_Mst = iMst_Pos;
                struct_idx_jaer.iLength_Res = TrFuncs.StrToInt(strRow[1]);
                struct_idx_jaer.iLength_Mst = TrFuncs.StrToInt(strRow[2]);
                this.IDX_JAER_HASH.Add(sKey, struct_idx_jaer);
                iRes_Pos += struct_idx_jaer.iLength_Res;
                iMst_Pos += struct_idx_jaer.iLength_Mst;
            }
            reader.Close();
            this.IsLoad = true;
            return true;
        }

        /// <summary>
        /// Queries GM_BJAER_C for one code, newest cdApplyStart first. Single quotes are doubled so
        /// the code stays inside the SQL string literal, and a null code becomes an empty literal.
        /// The table has no master columns, so the descriptive fields are set to empty strings, and
        /// cCode keeps the untrimmed argument.
        /// </summary>
        private List<STRUCT_GM_BJAER> Load_FromDB(string sCode)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(" SELECT cCode ,              ");
            builder.Append("        cdApplyStart ,       ");
            builder.Append("        cdApplyEnd ,         ");
            builder.Append("        cPayGubun   ,        ");
            builder.Append("        mMaxCost             ");
            builder.Append("   FROM GM_BJAER_C           ");
            builder.Append("  WHERE cCode = '" + (sCode ?? string.Empty).Replace("'", "''") + "'");
            builder.Append("  ORDER BY cdApplyStart DESC;  ");
            DataTable table = this.Database.CmdTable(builder.ToString());
            STRUCT_GM_BJAER item = new STRUCT_GM_BJAER();
            List<STRUCT_GM_BJAER> list = new List<STRUCT_GM_BJAER>();
            foreach (DataRow row in table.Rows)
            {
                item.cCode = sCode;
                item.cdApplyEnd = row["cdApplyEnd"].ToString();
                item.cdApplyStart = row["cdApplyStart"].ToString();
                item.cPayGubun = row["cPayGubun"].ToString();
                item.mMaxCost = TrFuncs.StrToInt(row["mMaxCost"].ToString(), true);
                item.vcCodeName = string.Empty;
                item.vcCompany = string.Empty;
                item.vcDanwi = string.Empty;
                item.vcKukek = string.Empty;
                item.vcQuality = string.Empty;
                item.vcSuipCmpn = string.Empty;
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Returns a new empty list when the trimmed code has no index entry, which is also the
        /// result for any code after Dispose has cleared the index.
        /// </summary>
        private List<STRUCT_GM_BJAER> Load_FromFile(string sCode)
        {
            sCode = sCode.Trim();
            if (!this.IDX_JAER_HASH.Contains(sCode))
            {
                return new List<STRUCT_GM_BJAER>();
            }
            return this.LoadFile(sCode, (STRUCT_IDX_JAER)this.IDX_JAER_HASH[sCode]);
        }

        /// <summary>
        /// Reads the MST block first and fills the descriptive fields from the first record with at
        /// least six fields, leaving them empty if none has six. It then adds one entry per RES
        /// record with at least four fields, each with those descriptive fields plus its own dates,
        /// pay gubun and maximum cost. For example, MST N|K|D|Q|C|S^ and RES
        /// F1|T1|P1|10^F2|T2|P2|20^ give two entries, both with vcCodeName N and vcQuality Q.
        /// </summary>
        private List<STRUCT_GM_BJAER> LoadFile(string sCode, STRUCT_IDX_JAER idx_jaer)
        {
            List<STRUCT_GM_BJAER> list = new List<STRUCT_GM_BJAER>();

            // Both positions are byte offsets, so the index lengths must count bytes of the files
            // as encoded.
            this.fileMaster.Position = idx_jaer.iStart_Mst;
            this.fileResource.Position = idx_jaer.iStart_Res;
            int nResFieldCnt = Enum.GetValues(typeof(ENUM_JAER_RES)).Length;
            int nMstFieldCnt = Enum.GetValues(typeof(ENUM_JAER_MST)).Length;
            byte[] buffer = new byte[idx_jaer.iLength_Mst];
            this.fileMaster.Read(buffer, 0, buffer.Length);
            string sBlock = Encoding.Default.GetString(buffer);
            string[] sRecords = sBlock.Split(LineSeparate.ToCharArray());
            STRUCT_GM_BJAER item = new STRUCT_GM_BJAER();
            item.cCode = sCode;
            item.cdApplyEnd = string.Empty;
            item.cdApplyStart = string.Empty;
            item.cPayGubun = string.Empty;
            item.vcCodeName = string.Empty;
            item.vcCompany = string.Empty;
            item.vcDanwi = string.Empty;
            item.vcKukek = string.Empty;
            item.vcQuality = string.Empty;
            item.vcSuipCmpn = string.Empty;
            item.mMaxCost = 0;
            foreach (string sRecord in sRecords)
            {
                if (!string.IsNullOrWhiteSpace(sRecord))
                {
                    string[] sFields = sRecord.Split(FieldSeparate.ToCharArray());
                    if (sFields.Length >= nMstFieldCnt)
                    {
                        item.vcCodeName = sFields[(int)ENUM_JAER_MST._vcName];
                        item.vcKukek = sFields[(int)ENUM_JAER_MST._vcKukek];
                        item.vcDanwi = sFields[(int)ENUM_JAER_MST._vcDanwi];
                        item.vcCompany = sFields[(int)ENUM_JAER_MST._vcCompany];
                        item.vcSuipCmpn = sFields[(int)ENUM_JAER_MST._vcSuipCmpn];
                        item.vcQuality = sFields[(int)ENUM_JAER_MST._vcQuality];
                        break;
                    }
                }
            }
            buffer = new byte[idx_jaer.iLength_Res];
            this.fileResource.Read(buffer, 0, buffer.Length);
            sBlock = Encoding.Default.GetString(buffer);
            sRecords = sBlock.Split(LineSeparate.ToCharArray());
            foreach (string sRecord in sRecords)
            {
                if (!string.IsNullOrWhiteSpace(sRecord))
                {
                    string[] sFields = sRecord.Split(FieldSeparate.ToCharArray());
                    if (sFields.Length >= nResFieldCnt)
                    {
                        item.cdApplyStart = sFields[(int)ENUM_JAER_RES._vcdFrom];
                        item.cdApplyEnd = sFields[(int)ENUM_JAER_RES._vcdTo];
                        item.cPayGubun = sFields[(int)ENUM_JAER_RES._vcPaygubun];
                        item.mMaxCost = TrFuncs.StrToInt(sFields[(int)ENUM_JAER_RES._vcMaxCost], true);
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        public sqlConn Database { get; set; }

        public Hashtable IDX_JAER_HASH { get; set; }

        public Hashtable JAER_HASH { get; set; }

        /// <summary>
        /// Set by IDX_Load and reset by Dispose; in database mode it stays false.
        /// </summary>
        public bool IsLoad { get; set; }

        /// <summary>
        /// Signature shared by Load_FromDB and Load_FromFile.
        /// </summary>
        private delegate List<STRUCT_GM_BJAER> LoadBJaer(string cp_code);
    }
}
