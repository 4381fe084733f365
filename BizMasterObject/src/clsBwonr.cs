/*
 * Looks up fee records (apply period, pay type, cost, unit data) by code, either from a database
 * query or from two flat data files addressed through an index. The constructor picks the source
 * once, from the login's local flag, and binds it to the get_wonr delegate. In file mode it first
 * reads the index, which gives for each code the byte lengths of its master and resource blocks
 * and yields running offsets. get_wonrs caches non-empty results per code, and Like_LoadFile finds
 * codes by prefix or by a byte search of the master data and loads each through the same delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using Torvero;

namespace BizMasterObject
{
    public class clsBwonr       // 보건원 수가 매칭.
    {
        /// <summary>
        /// Separates records inside a master or resource block, so a block is one stretch of bytes
        /// rather than a set of text lines.
        /// </summary>
        private const string LineSeparate = "^";
        /// <summary>
        /// Separates fields within a record and within each index line.
        /// </summary>
        private const string FieldSeparate = "|";

        /// <summary>
        /// Appended directly to TrPublic.AppPath, which therefore should not end with a backslash.
        /// </summary>
        private const String subDirectory = "\\Resource Data\\";

        /// <summary>
        /// Index file: one line per code, 'code|resource length|master length', in the same order
        /// as the blocks in the two data files.
        /// </summary>
        private const String filename_IDX = "GM_BWONR_IDX.IDX";
        private const String filename_MST = "GM_BWONR_MST.MST";
        private const String filename_RES = "GM_BWONR_RES.RES";

        /// <summary>
        /// Both streams stay open from IDX_Load until Dispose, and LoadFile repositions them on
        /// every lookup.
        /// </summary>
        private FileStream fileMaster;
        private FileStream fileResource;
        private delegate List<STRUCT_GM_BWONR> LoadBWonr(string cp_code);
        /// <summary>
        /// Set once in the constructor to Load_FromDB or Load_FromFile; all lookups in this class
        /// go through it.
        /// </summary>
        private LoadBWonr get_wonr;

        #region 생성자

        public clsBwonr()
        {
            IsLoad = false;
            WONR_HASH     = new Hashtable();
            IDX_WONR_HASH = new Hashtable();

            // A local login reads from the database and never opens the files; otherwise the index
            // is read here, so a missing file throws FileNotFoundException from the constructor.
            if (TrPublic.loginInfo.blLocal == true)
            {
                get_wonr = new LoadBWonr(Load_FromDB);
            }
            else
            {
                this.IDX_Load();
                get_wonr = new LoadBWonr(Load_FromFile);
            }
        }

        #endregion


        #region 속성 - 프로퍼티

        /// <summary>
        /// Code to STRUCT_IDX_WONR holding the byte offsets and lengths of that code's blocks;
        /// stays empty in database mode.
        /// </summary>
        public Hashtable IDX_WONR_HASH { get; set; }

        public Hashtable WONR_HASH { get; set; }

        /// <summary>
        /// True only after IDX_Load has read the whole index; Dispose resets it.
        /// </summary>
        public bool IsLoad { get; set; }

        /// <summary>
        /// Must be assigned before any lookup in database mode, because Load_FromDB queries through
        /// it.
        /// </summary>
        public sqlConn Database { get; set; }

        #endregion

        /// <summary>
        /// Each entry's start is the sum of the lengths before it: index lines 'A|30|20' then
        /// 'B|10|15' give A resource 0 to 30 and master 0 to 20, and B resource 30 to 40 and master
        /// 20 to 35. A repeated code makes Hashtable.Add throw ArgumentException. Lengths are byte
        /// counts, because LoadFile uses them as stream positions.
        /// </summary>
        public bool IDX_Load()
        {
            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
                throw new FileNotFoundException("File Not Found" + filename_IDX, filename_IDX);

            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST)))
                throw new FileNotFoundException("File Not Found" + filename_MST, filename_MST);

            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
                throw new FileNotFoundException("File Not Found" + filename_RES, filename_RES);

            String sKey;
            string[] fields;
            int iStart_Res = 0;
            int iStart_Mst = 0;

            fileMaster = new FileStream(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST),
                                        FileMode.Open, FileAccess.Read);
            fileResource = new FileStream(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES),
                                          FileMode.Open, FileAccess.Read);

            StreamReader reader = new StreamReader(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            while (reader.Peek() > -1)
            {
                fields = reader.ReadLine().Split(FieldSeparate.ToCharArray());
                sKey = fields[0];

                STRUCT_IDX_WONR idx_wonr;
                idx_wonr.iStart_Res = iStart_Res;
                idx_wonr.iStart_Mst = iStart_Mst;
                idx_wonr.iLength_Res = TrFuncs.StrToInt(fields[1]);
                idx_wonr.iLength_Mst = TrFuncs.StrToInt(fields[2]);

                IDX_WONR_HASH.Add(sKey, idx_wonr);

                iStart_Res += idx_wonr.iLength_Res;
                iStart_Mst += idx_wonr.iLength_Mst;
            }
            reader.Close();

            IsLoad = true;
            return true;
        }


        /// <summary>
        /// Only non-empty lists are cached, so an unknown code is looked up again on every call;
        /// the cache key is sCode as given, untrimmed.
        /// </summary>
        public List<STRUCT_GM_BWONR> get_wonrs(string sCode)
        {
            if (WONR_HASH.ContainsKey(sCode))
                return (List<STRUCT_GM_BWONR>) WONR_HASH[sCode];

            List<STRUCT_GM_BWONR> wonrs = get_wonr(sCode);

            if (wonrs.Count > 0)
                WONR_HASH.Add(sCode, wonrs);

            return wonrs;
        }


        /// <summary>
        /// A code missing from the index yields an empty list rather than an exception.
        /// </summary>
        public List<STRUCT_GM_BWONR> Load_FromFile(string sCode)
        {
            sCode = sCode.Trim();
            if (IDX_WONR_HASH.Contains(sCode) == false)
                return new List<STRUCT_GM_BWONR>();

            return LoadFile(sCode, (STRUCT_IDX_WONR)IDX_WONR_HASH[sCode]);
        }


        /// <summary>
        /// The master block supplies the shared descriptive fields from its first record with at
        /// least as many fields as ENUM_WONR_MST has members. If none qualifies, they stay empty
        /// and lStanQtty stays 0. Each resource record with enough fields then adds one entry that
        /// combines those shared fields with its own apply dates, pay type and cost.
        /// </summary>
        private List<STRUCT_GM_BWONR> LoadFile(String sCode, STRUCT_IDX_WONR idx_yaka)
        {
            fileMaster.Position = idx_yaka.iStart_Mst;
            fileResource.Position = idx_yaka.iStart_Res;

            // Minimum field counts come from the number of enum members, so adding a member raises
            // the minimum a record needs.
            int iResFields = Enum.GetValues(typeof(ENUM_WONR_RES)).Length;
            int iMstFields = Enum.GetValues(typeof(ENUM_WONR_MST)).Length;

            byte[] buf = new byte[idx_yaka.iLength_Mst];
            fileMaster.Read(buf, 0, buf.Length);
            string resource = Encoding.Default.GetString(buf);
            string[] fields;

            string[] arrayLine = resource.Split(LineSeparate.ToCharArray());

            STRUCT_GM_BWONR wonrs;
            List<STRUCT_GM_BWONR> retArray = new List<STRUCT_GM_BWONR>();

            // Defaults kept when no master record qualifies.
            wonrs.cCode = sCode;
            wonrs.vcKukek = String.Empty;
            wonrs.vcCodeName = String.Empty;
            wonrs.cSuipShop = String.Empty;
            wonrs.vcDanwi = String.Empty;
            wonrs.cEffectBunru = String.Empty;
            wonrs.lStanQtty = 0;

            foreach (string s in arrayLine)
            {
                if (String.IsNullOrWhiteSpace(s))
                    continue;

                fields = s.Split(FieldSeparate.ToCharArray());
                if (fields.Length >= iMstFields)
                {
                    wonrs.vcKukek = fields[(int)ENUM_WONR_MST.vcKukek];
                    wonrs.vcCodeName = fields[(int) ENUM_WONR_MST.vcCodeName];
                    wonrs.cSuipShop = fields[(int) ENUM_WONR_MST.cSuipShop];
                    wonrs.vcDanwi = fields[(int)ENUM_WONR_MST.vcDanwi];
                    wonrs.cEffectBunru = fields[(int) ENUM_WONR_MST.cEffectBunru];
                    wonrs.lStanQtty = TrFuncs.StrToDouble(fields[(int) ENUM_WONR_MST.lStanQtty],true);

                    break;
                }
            }

            buf = new byte[idx_yaka.iLength_Res];
            this.fileResource.Read(buf, 0, buf.Length);
            resource = Encoding.Default.GetString(buf);

            arrayLine = resource.Split(LineSeparate.ToCharArray());

            foreach (string s in arrayLine)
            {
                if (string.IsNullOrWhiteSpace(s))
                    continue;

                fields = s.Split(FieldSeparate.ToCharArray());
                if (fields.Length >= iResFields)
                {
                    wonrs.cdApplyStart = fields[(int)ENUM_WONR_RES.cdApplyStart];
                    wonrs.cdApplyEnd = fields[(int)ENUM_WONR_RES.cdApplyEnd];
                    wonrs.cPayGubun = fields[(int)ENUM_WONR_RES.cPayGubun];
                    wonrs.mCost = TrFuncs.StrToInt(fields[(int)ENUM_WONR_RES.mCost], true);
                    // wonrs is a struct local, so each Add stores the values as they stand, and
                    // the next row's assignments do not alter earlier entries.
                    retArray.Add(wonrs);
                }
            }
            return retArray;
        }


        /// <summary>
        /// Returns one record per row, newest apply start first. Pay type '4' takes mMaxCost as
        /// cost and any other value takes mRatailCost. Name, spec and supplier fields are set empty
        /// here, while unit and effect class come from the row.
        /// </summary>
        private List<STRUCT_GM_BWONR> Load_FromDB(String sCode)
        {
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.Append(" SELECT cCode                        ,");
            sbQuery.Append("        cdApplyStart                 ,");
            sbQuery.Append("        cdApplyEnd                   ,");
            sbQuery.Append("        vcCodeName                   ,");
            sbQuery.Append("        cSuipShop                    ,");
            sbQuery.Append("        cPayGubun                    ,");
            sbQuery.Append("        case cPayGubun                ");
            sbQuery.Append("          when '4' then mMaxCost      ");
            sbQuery.Append("          else mRatailCost end mCost ,");
            // lStanQtty comes from the first five characters of vcKukek according to the unit: ML
            // and CC are used as they are, and L is multiplied by 1000, so unit 'L' with vcKukek
            // '0.5' gives '500'. Any other unit gives '0'.
            sbQuery.Append("        case isnull(substring(vcDanwi,1,2),' ')                                           ");
            sbQuery.Append("           when 'ML' then substring(vcKukek,1,5)                                          ");
            sbQuery.Append("           when 'L'  then cast(cast(substring(vcKukek,1,5) as float) * 1000 as varchar)   ");
            sbQuery.Append("           when 'L ' then cast(cast(substring(vcKukek,1,5) as float) * 1000 as varchar)   ");
            sbQuery.Append("           when 'CC' then substring(vcKukek,1,5) else '0' end  lStanQtty     ,            ");
            sbQuery.Append("           vcKukek                   ,");
            sbQuery.Append("        cEffectBunru                 ,");
            sbQuery.Append("        vcDanwi                       ");
            sbQuery.Append("   FROM GM_BWONR                                     ");
            // Keeps only rows whose apply end, compared as a string, is not earlier than today's
            // date string moved back three years.
            sbQuery.Append("  WHERE cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now),-3) + "' ");
            // Single quotes in the code are doubled before it goes into the literal, and a null
            // code becomes an empty string.
            sbQuery.Append("  AND cCode = '" + (sCode ?? String.Empty).Replace("'", "''") + "' ");
            sbQuery.Append("  ORDER BY cdApplyStart DESC;            ");
 
            DataTable dbData = Database.CmdTable(sbQuery.ToString());

            STRUCT_GM_BWONR wonrs;
            List<STRUCT_GM_BWONR> retArray = new List<STRUCT_GM_BWONR>();

            foreach (DataRow dr in dbData.Rows)
            {
                wonrs.cCode = sCode;
                wonrs.vcKukek = String.Empty;
                wonrs.vcCodeName = String.Empty;
                wonrs.cSuipShop = String.Empty;
                wonrs.vcDanwi = dr["vcDanwi"].ToString();
                wonrs.cEffectBunru = dr["cEffectBunru"].ToString();
                wonrs.cdApplyStart = dr["cdApplyStart"].ToString();
                wonrs.cdApplyEnd = dr["cdApplyEnd"].ToString();
                wonrs.cPayGubun  = dr["cPayGubun"].ToString();
                wonrs.mCost      = TrFuncs.StrToInt(dr["mCost"].ToString(), true);
                wonrs.lStanQtty  = TrFuncs.StrToDouble(dr["lStanQtty"].ToString(), true);

                retArray.Add(wonrs);
            }
            return retArray;
        }

        /// <summary>
        /// With sGubun "0", returns the records of index keys that start with sCode. Any other
        /// value searches the master bytes for sCode and returns the codes whose blocks contain a
        /// hit. Loads go through get_wonr directly, so nothing here is cached.
        /// </summary>
        public List<STRUCT_GM_BWONR> Like_LoadFile(string sCode, string sGubun)
        {
            byte[] sSearch;
            byte[] sSource;

            int iStart = 0, iPosition = -1, iIdx = 0;
            List<STRUCT_GM_BWONR> retVal = new List<STRUCT_GM_BWONR>();

            sSearch = Encoding.Default.GetBytes(sCode);

            if (sGubun != "0")
            {
                StreamReader reader = new StreamReader(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), Encoding.Default);
                // Only the first line is read, because the master records are separated by '^';
                // the byte positions in this line are compared with the index's master offsets.
                sSource = Encoding.Default.GetBytes(reader.ReadLine());
                reader.Close();

                // Index entries in key order; mapping a hit to a code by walking these starts
                // relies on the master blocks being stored in the same key order.
                SortedList sortIdx = new SortedList(IDX_WONR_HASH);
                List<STRUCT_IDX_WONR> idx = new List<STRUCT_IDX_WONR>();
                foreach (DictionaryEntry de in sortIdx)
                {
                    idx.Add((STRUCT_IDX_WONR)de.Value);
                }

                // With starts A 0, B 20 and C 35 and a hit at 25, the inner loop passes A and B
                // and stops at C because 25 < 35. It adds B (entry iIdx - 1) and moves iPosition
                // to 34, so the next search starts at C's block and each code is added at most
                // once.
                while ((iPosition = TrFuncs.IndexOf(sSource, sSearch, iPosition + 1)) > -1)
                {
                    while (iIdx < idx.Count)
                    {
                        STRUCT_IDX_WONR tmp = idx[iIdx];

                        if (iStart <= iPosition && iPosition < tmp.iStart_Mst)
                        {
                            object key = sortIdx.GetKey(iIdx - 1);

                            retVal.AddRange(get_wonr(key.ToString()));
                            iPosition = tmp.iStart_Mst - 1;
                            break;
                        }

                        iStart = tmp.iStart_Mst;
                        iIdx++;
                    }

                    // A hit past the last block's start belongs to the last entry, and after it
                    // nothing remains to search.
                    if (iIdx == idx.Count && iIdx > 0 && iStart <= iPosition)
                    {
                        retVal.AddRange(get_wonr(sortIdx.GetKey(iIdx - 1).ToString()));
                        break;
                    }
                }
            }
            else
            {
                foreach (DictionaryEntry de in IDX_WONR_HASH)
                {
                    // Compares the first sCode.Length characters; results follow Hashtable order,
                    // not key order.
                    if (TrFuncs.StrNCmp(sCode, de.Key.ToString(), sCode.Length) == 0)
                    {
                        retVal.AddRange(get_wonr(de.Key.ToString()));
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The streams are reopened only by calling IDX_Load again.
        /// </summary>
        public void  Dispose()
        {
            IsLoad = false;
            WONR_HASH.Clear();
            IDX_WONR_HASH.Clear();

            if (fileMaster != null)
                fileMaster.Close();
            if (fileResource != null)
                fileResource.Close();
        }
    }
}
