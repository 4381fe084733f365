/*
 * Looks up disease records by code, either by seeking into byte blocks of two resource files
 * located through an index file, or by querying GM_BSANG when the login is local. The constructor
 * picks one loader and stores it in get_sang. get_disease and Like_LoadFile both go through that
 * loader and share the DISEASE_HASH cache. In file mode, IDX_Load must run before any lookup, and
 * LoadFile reuses the streams it opens until Dispose closes them.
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
    /// <summary>
    /// Disease code records per code, served from indexed resource files or, when logged in
    /// locally, from the GM_BSANG table; results are cached in DISEASE_HASH.
    /// </summary>
    public class clsDisease          // 상병코드 정보
    {
        /// <summary>
        /// Inside a master or resource block, "^" separates records.
        /// </summary>
        private const string LineSeparate = "^";
        /// <summary>
        /// Splits both the index lines and the fields of each "^" record.
        /// </summary>
        private const string FieldSeparate = "|";

        /// <summary>
        /// Every data path is built as TrPublic.AppPath followed by this folder and a file name, so
        /// AppPath must not end with a backslash of its own.
        /// </summary>
        private const String subDirectory = "\\Resource Data\\";

        private const String filename_IDX = "GM_BSANG_IDX.IDX";
        private const String filename_MST = "GM_BSANG_MST.MST";
        private const String filename_RES = "GM_BSANG_RES.RES";

        /// <summary>
        /// Stays null when the database is used, which is why Dispose checks for null before
        /// closing.
        /// </summary>
        private FileStream fileMaster;
        private FileStream fileResource;

        private delegate List<STRUCT_GM_BSANG> LoadBSang(string cp_code);
        /// <summary>
        /// Set once in the constructor to Load_FromDB or Load_FromFile; get_disease and
        /// Like_LoadFile call whichever it holds.
        /// </summary>
        private LoadBSang get_sang;


        #region 생성자

        public clsDisease()
        {
            IsLoad = false;
            DISEASE_HASH = new Hashtable();
            IDX_DISEASE_HASH = new Hashtable();

            // The loader is fixed at construction; the file path keeps MST and RES streams open
            // until Dispose.
            if (TrPublic.loginInfo.blLocal == true)
            {
                get_sang = new LoadBSang(Load_FromDB);
            }
            else
            {
                IDX_Load();
                get_sang = new LoadBSang(Load_FromFile);
            }
        }

        #endregion

        #region 속성 - 프로퍼티

        /// <summary>
        /// Maps each code from the index file to its byte offsets and lengths in the MST and RES
        /// files; it stays empty in database mode, so Like_LoadFile finds nothing there.
        /// </summary>
        public Hashtable IDX_DISEASE_HASH { get; set; }

        /// <summary>
        /// Keys are the codes exactly as callers pass them to get_disease, before any trimming.
        /// </summary>
        public Hashtable DISEASE_HASH { get; set; }

        /// <summary>
        /// Must be assigned before the first lookup in local mode, because Load_FromDB calls
        /// CmdTable on it without a null check.
        /// </summary>
        public sqlConn Database { get; set; }

        /// <summary>
        /// Becomes true only after IDX_Load reads the whole index, so it remains false in database
        /// mode.
        /// </summary>
        public bool IsLoad { get; set; }

        #endregion


        /// <summary>
        /// Index lines are "code|resource length|master length"; starts are running byte sums, so
        /// line order must match the data files and duplicate codes make Add throw.
        /// </summary>
        private bool IDX_Load()
        {
            // All three files are checked before any stream is opened, so a missing file throws
            // without leaving streams open.
            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
                throw new FileNotFoundException("File Not Found", filename_IDX);

            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST)))
                throw new FileNotFoundException("File Not Found", filename_MST);

            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
                throw new FileNotFoundException("File Not Found", filename_RES);


            String sKey;
            string[] fields;
            int iStart_Res = 0;
            int iStart_Mst = 0;

            fileMaster = new FileStream(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST),
                                        FileMode.Open, FileAccess.Read);
            fileResource = new FileStream(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES),
                                          FileMode.Open, FileAccess.Read);

            // The index is read with Encoding.Default, the same encoding LoadFile uses, so the
            // lengths line up with the decoded blocks.
            StreamReader reader = new StreamReader(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            while (reader.Peek() > -1)
            {
                // Each line needs at least three fields; a shorter line, such as a trailing blank
                // one, throws IndexOutOfRangeException at fields[1] or fields[2].
                fields = reader.ReadLine().Split(FieldSeparate.ToCharArray());
                
                sKey = fields[0];

                STRUCT_IDX_DISEASE idx_disease;
                idx_disease.iStart_Res = iStart_Res;
                idx_disease.iStart_Mst = iStart_Mst;
                // Example: index lines "A01|50|20" and then "A02|30|10" give A02 an iStart_Res of
                // 50 and an iStart_Mst of 20.
                idx_disease.iLength_Res = TrFuncs.StrToInt(fields[1]);
                idx_disease.iLength_Mst = TrFuncs.StrToInt(fields[2]);

                IDX_DISEASE_HASH.Add(sKey, idx_disease);

                iStart_Res += idx_disease.iLength_Res;
                iStart_Mst += idx_disease.iLength_Mst;
            }
            reader.Close();

            IsLoad = true;
            return true;
        }

        /// <summary>
        /// Empty results are not cached, so unknown codes hit the loader every time.
        /// </summary>
        public List<STRUCT_GM_BSANG> get_disease(String sCode)
        {
            // The cache is checked before the loader runs, so a cached code never touches the
            // files or the database again.
            if (DISEASE_HASH.ContainsKey(sCode))
                return (List<STRUCT_GM_BSANG>)DISEASE_HASH[sCode];

            List<STRUCT_GM_BSANG> diseases = get_sang(sCode);

            if (diseases.Count > 0)
                DISEASE_HASH.Add(sCode, diseases);

            return diseases;
        }

        private List<STRUCT_GM_BSANG> Load_FromFile(String sCode)
        {
            // Trimming affects only the index lookup: " A01 " finds the A01 block, but get_disease
            // caches the result under " A01 ".
            sCode = sCode.Trim();
            if (IDX_DISEASE_HASH.Contains(sCode) == false)
                return new List<STRUCT_GM_BSANG>();

            return LoadFile(sCode, (STRUCT_IDX_DISEASE)IDX_DISEASE_HASH[sCode]);
        }

        /// <summary>
        /// Repositions the shared streams, so concurrent calls on one instance would interfere.
        /// </summary>
        private List<STRUCT_GM_BSANG> LoadFile(String sCode, STRUCT_IDX_DISEASE idx_disease)
        {
            // Offsets are byte positions, so both blocks are read as raw bytes and decoded
            // afterwards.
            fileMaster.Position = idx_disease.iStart_Mst;
            fileResource.Position = idx_disease.iStart_Res;

            // The number of enum members sets the minimum field count a record must have to be
            // used.
            int iResFields = Enum.GetValues(typeof(ENUM_DISEASE_RES)).Length;
            int iMstFields = Enum.GetValues(typeof(ENUM_DISEASE_MST)).Length;

            byte[] buf = new byte[idx_disease.iLength_Mst];
            fileMaster.Read(buf, 0, buf.Length);
            string resource = Encoding.Default.GetString(buf);
            string[] fields;

            string[] arrayLine = resource.Split(LineSeparate.ToCharArray());

            STRUCT_GM_BSANG diseases;
            List<STRUCT_GM_BSANG> retArray = new List<STRUCT_GM_BSANG>();

            // cSang holds the trimmed code, and each record returned from this instance carries
            // it.
            diseases.cSang = sCode;
            diseases.vcName = String.Empty;
            diseases.vcEName = String.Empty;
            diseases.cdApplyEnd = string.Empty;
            diseases.cdApplyStart = string.Empty;
            diseases.cImperfection = string.Empty;
            diseases.cSex = string.Empty;
            diseases.cSpecBonin = string.Empty;
            // Ages start as -1 and 999, but every returned record overwrites both from the
            // resource record.
            diseases.nMaxAge = -1;
            diseases.nMinAge = 999;

            // Only the first complete master record supplies names, sex and flags for all returned
            // records.
            foreach (string s in arrayLine)
            {
                if (String.IsNullOrWhiteSpace(s))
                    continue;

                fields = s.Split(FieldSeparate.ToCharArray());
                // If no master record is complete, the names, sex and flags keep the empty values
                // set above.
                if (fields.Length >= iMstFields)
                {
                    diseases.vcName = fields[(int)ENUM_DISEASE_MST.vcName];
                    diseases.vcEName = fields[(int)ENUM_DISEASE_MST.vcEName];
                    diseases.cSex = fields[(int)ENUM_DISEASE_MST.cSex];
                    diseases.cImperfection = fields[(int) ENUM_DISEASE_MST.cImperfection];
                    diseases.cSpecBonin = fields[(int) ENUM_DISEASE_MST.cSpecBonin];
                    break;
                }
            }

            buf = new byte[idx_disease.iLength_Res];
            this.fileResource.Read(buf, 0, buf.Length);
            resource = Encoding.Default.GetString(buf);

            arrayLine = resource.Split(LineSeparate.ToCharArray());

            foreach (string s in arrayLine)
            {
                if (string.IsNullOrWhiteSpace(s))
                    continue;

                fields = s.Split(FieldSeparate.ToCharArray());
                // Each complete resource record yields one result that has its own application
                // dates and ages, plus the shared master values.
                if (fields.Length >= iResFields)
                {
                    diseases.cdApplyStart = fields[(int)ENUM_DISEASE_RES.cdApplyStart];
                    diseases.cdApplyEnd = fields[(int)ENUM_DISEASE_RES.cdApplyEnd];
                    // A blank minimum age becomes 0 and a blank maximum becomes 999, so an empty
                    // field means no limit.
                    diseases.nMinAge = String.IsNullOrWhiteSpace(fields[(int) ENUM_DISEASE_RES.nMinAge])
                                           ? 0 : TrFuncs.StrToInt(fields[(int)ENUM_DISEASE_RES.nMinAge], true);
                    diseases.nMaxAge = String.IsNullOrWhiteSpace(fields[(int)ENUM_DISEASE_RES.nMaxAge])
                                           ? 999 : TrFuncs.StrToInt(fields[(int)ENUM_DISEASE_RES.nMaxAge], true);

                    retArray.Add(diseases);
                }
            }
            return retArray;
        }

        /// <summary>
        /// sGubun "0" is a prefix match on codes; otherwise the first master file line is searched
        /// for the text and each hit is mapped to the code whose block contains it.
        /// </summary>
        public List<STRUCT_GM_BSANG> Like_LoadFile(String sCode, String sGubun)
        {
            byte[] sSearch;
            byte[] sSource;

            // iPosition starts at -1 so that the first search begins at byte 0; iStart and iIdx
            // track the block reached so far.
            int iStart = 0, iPosition = -1, iIdx = 0;
            List<STRUCT_GM_BSANG> retVal = new List<STRUCT_GM_BSANG>();

            // The search text is encoded the same way as the source, so hit positions are byte
            // offsets comparable to iStart_Mst.
            sSearch = Encoding.Default.GetBytes(sCode);

            if (sGubun == "0")
            {
                foreach (DictionaryEntry de in IDX_DISEASE_HASH)
                {
                    if (TrFuncs.StrNCmp(sCode, de.Key.ToString(), sCode.Length) == 0)
                    {
                        retVal.AddRange(get_disease(de.Key.ToString()));
                    }
                }
            }
            else
            {
                StreamReader reader = new StreamReader(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), Encoding.Default);
                // Only the first line is read, so the MST offsets apply here only if the master
                // file is a single line.
                sSource = Encoding.Default.GetBytes(reader.ReadLine());
                reader.Close();

                // Sorting keeps idx positions aligned with sortIdx keys so GetKey(iIdx - 1) names
                // the block holding the hit.
                SortedList sortIdx = new SortedList(IDX_DISEASE_HASH);
                List<STRUCT_IDX_DISEASE> idx = new List<STRUCT_IDX_DISEASE>();
                foreach (DictionaryEntry de in sortIdx)
                {
                    idx.Add((STRUCT_IDX_DISEASE)de.Value);
                }

                while ((iPosition = TrFuncs.IndexOf(sSource, sSearch, iPosition + 1)) > -1)
                {
                    while (iIdx < idx.Count)
                    {
                        STRUCT_IDX_DISEASE tmp = idx[iIdx];

                        // Example: blocks start at 0, 20 and 50, and a hit is at 25. The scan
                        // passes starts 0 and 20 and stops at 50 with iIdx 2, which names the
                        // second code, whose block covers 20 to 49. Position 0 can never satisfy
                        // this test, so iIdx - 1 is at least 0 here.
                        if (iStart <= iPosition && iPosition < tmp.iStart_Mst)
                        {
                            object key = sortIdx.GetKey(iIdx - 1);

                            retVal.AddRange(get_disease(key.ToString()));
                            // The next search starts at the following block, so several hits
                            // inside one block add that code only once.
                            iPosition = tmp.iStart_Mst - 1;
                            break;
                        }

                        iStart = tmp.iStart_Mst;
                        iIdx++;
                    }

                    // A hit at or after the start of the last block belongs to the last code; no
                    // blocks follow, so the search ends there.
                    if (iIdx == idx.Count && iIdx > 0 && iStart <= iPosition)
                    {
                        retVal.AddRange(get_disease(sortIdx.GetKey(iIdx - 1).ToString()));
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Unlike the file path, names are left empty here, and no application-end filter is
        /// applied.
        /// </summary>
        private List<STRUCT_GM_BSANG> Load_FromDB(String sCode)
        {
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.Append(" SELECT cSang, cSex, cImperfection, cdApplyStart, cdApplyEnd, cSpecBonin, nMinAge, nMaxAge ");
            sbQuery.Append(" FROM  GM_BSANG ");
            // Single quotes are doubled because the code is embedded in the SQL text.
            sbQuery.Append("  WHERE cSang = '" + (sCode ?? String.Empty).Replace("'", "''") + "'");
            sbQuery.Append("  ORDER BY cdApplyStart DESC;  ");
 
            DataTable dbData = Database.CmdTable(sbQuery.ToString());

            STRUCT_GM_BSANG diseases;
            List<STRUCT_GM_BSANG> retArray = new List<STRUCT_GM_BSANG>();

            foreach (DataRow dr in dbData.Rows)
            {
                // The database path keeps the untrimmed argument as cSang.
                diseases.cSang = sCode;
                diseases.vcName = "";
                diseases.vcEName = "";
                diseases.cdApplyEnd  = dr["cdApplyEnd"].ToString();
                diseases.cdApplyStart = dr["cdApplyStart"].ToString();
                diseases.cImperfection = dr["cImperfection"].ToString();
                diseases.cSex  = dr["cSex"].ToString();
                diseases.cSpecBonin = dr["cSpecBonin"].ToString();
                // A blank age maps to 0 and 999 here, the same as in the file path, so callers
                // treat missing limits alike.
                diseases.nMinAge = string.IsNullOrWhiteSpace(dr["nMinAge"].ToString()) 
                                       ? 0 : TrFuncs.StrToInt(dr["nMinAge"].ToString(), true);
                diseases.nMaxAge = string.IsNullOrWhiteSpace(dr["nMaxAge"].ToString())
                                       ? 999 : TrFuncs.StrToInt(dr["nMaxAge"].ToString(), true);

                retArray.Add(diseases);
            }
            return retArray;
        }

        /// <summary>
        /// Clears both caches and closes the data streams; the instance cannot load from file
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            // The caches and the index are emptied as well, so any later lookup misses the cache,
            // and Like_LoadFile returns nothing.
            IsLoad = false;
            DISEASE_HASH.Clear();
            IDX_DISEASE_HASH.Clear();

            if (fileMaster != null)
                fileMaster.Close();
            if (fileResource != null)
                fileResource.Close();
        }

    }
}
