/*
 * Looks up lists of STRUCT_GM_BSUGA records by code, either from the GM_BSUGA table or from three
 * flat files in the application's resource folder. The constructor picks the source once, from
 * TrPublic.loginInfo.blLocal. In file mode, IDX_Load turns the IDX file into a table of byte
 * offsets and lengths into the MST and RES files and keeps both files open. LoadFile then seeks
 * into them and parses one code's block. get_load_suga caches non-empty results in SUGA_HASH,
 * Like_LoadFile finds codes by prefix or by text search, and Dispose clears both tables and closes
 * the files.
 */
using System;
using Torvero;

namespace BizMasterObject
{
    public class clsSuga
    {
        #region [ Constant Declaration ]
        /// <summary>
        /// Separates records inside one code's MST or RES block.
        /// </summary>
        const string LineSeparate = "^";
        const string FieldSeparate = "|";
        /// <summary>
        /// Appended directly to TrPublic.AppPath with no separator added, so it supplies both
        /// backslashes itself.
        /// </summary>
        const string subDirectory = "\\Resource Data\\";
        const string filename_IDX = "GM_BSUGA_IDX.IDX";
        const string filename_MST = "GM_BSUGA_MST.MST";
        const string filename_RES = "GM_BSUGA_RES.RES";
        #endregion

        #region [ Variable Declaration ]
        /// <summary>
        /// Both streams stay open from IDX_Load until Dispose and are shared by every LoadFile
        /// call, which repositions them before each read.
        /// </summary>
        System.IO.FileStream             fileMaster;
        System.IO.FileStream             fileResource;

        private delegate System.Collections.Generic.List<STRUCT_GM_BSUGA> LoadBSuga(string cp_code);

        /// <summary>
        /// Set once in the constructor to Load_FromDB or Load_FromFile; get_load_suga and
        /// Like_LoadFile both call through it.
        /// </summary>
        private LoadBSuga get_suga;
        #endregion

        #region [ Initialize Function ]
        public clsSuga()
        {
            this.IsLoad   = false;
            this.SUGA_HASH           = new System.Collections.Hashtable();
            this.IDX_SUGA_HASH       = new System.Collections.Hashtable();
            // In database mode IDX_Load is not called, so IDX_SUGA_HASH stays empty and the file
            // streams stay null.
            if (TrPublic.loginInfo.blLocal == true)
            {
                this.get_suga = this.Load_FromDB;
            }
            else
            {
                this.IDX_Load();
                this.get_suga = this.Load_FromFile;
            }
        }
        #endregion

        #region [ Property Declaration ]
        /// <summary>
        /// Maps each code from the IDX file to a STRUCT_IDX_SUGA holding the start offset and
        /// length of its block in the MST and RES files.
        /// </summary>
        public System.Collections.Hashtable IDX_SUGA_HASH
        {
            get;
            set;
        }

        /// <summary>
        /// Cache filled by get_load_suga, keyed by the code string exactly as passed in.
        /// </summary>
        public System.Collections.Hashtable SUGA_HASH
        {
            get;
            set;
        }

        public bool IsLoad
        {
            get;
            set;
        }

        /// <summary>
        /// Must be set before any lookup in database mode, because Load_FromDB calls CmdTable on it
        /// without a null check.
        /// </summary>
        public sqlConn Database
        {
            get;
            set;
        }
        #endregion

        #region [ IDX Function Declaration ]
        public bool IDX_Load()
        {
            // All three files are checked before anything is opened, so a missing file throws
            // before either stream exists; the exception carries only the bare file name.
            if (System.IO.File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)) == false)
            {
                throw new System.IO.FileNotFoundException("File Not Found", filename_IDX);
            }
            if (System.IO.File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST)) == false)
            {
                throw new System.IO.FileNotFoundException("File Not Found", filename_MST);
            }
            if (System.IO.File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)) == false)
            {
                throw new System.IO.FileNotFoundException("File Not Found", filename_RES);
            }

            string                         idx_name;
            string[]                       arr_tmpVarChar_1 = null;
            int                            start_index_master;
            int                            start_index_resource;

            start_index_master = 0;
            start_index_resource = 0;

            fileMaster   = new System.IO.FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), System.IO.FileMode.Open, System.IO.FileAccess.Read);
            fileResource = new System.IO.FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), System.IO.FileMode.Open, System.IO.FileAccess.Read);

            using (System.IO.StreamReader r = new System.IO.StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), System.Text.Encoding.Default))
            {
                // Each IDX line has the form code|RES length|MST length, and blocks are laid end
                // to end in file order. For example, lines "A|10|20" and "B|5|8" give A RES 0/10
                // and MST 0/20, and B RES 10/5 and MST 20/8.
                while (r.Peek() > -1)
                {
                    arr_tmpVarChar_1 = r.ReadLine().Split(FieldSeparate.ToCharArray());

                    idx_name = arr_tmpVarChar_1[0];
                    // Hashtable.Add throws on a duplicate code, so a repeated code stops the load
                    // partway through.
                    IDX_SUGA_HASH.Add(idx_name, new   STRUCT_IDX_SUGA(){
                                                                         iStart_Res = start_index_resource,
                                                                         iStart_Mst = start_index_master ,
                                                                         iLength_Res = TrFuncs.StrToInt   (arr_tmpVarChar_1[1]),
                                                                         iLength_Mst = TrFuncs.StrToInt   (arr_tmpVarChar_1[2])
                                                                       });

                    start_index_resource += TrFuncs.StrToInt(arr_tmpVarChar_1[1]);
                    start_index_master += TrFuncs.StrToInt(arr_tmpVarChar_1[2]);
                }
            }

            this.IsLoad = true;
            return true;
        }

        public System.Collections.Generic.List<STRUCT_GM_BSUGA> get_load_suga(string sCode)
        {
            // Only non-empty lists are cached, so a code with no records goes back to the loader
            // on every call.
            if (this.SUGA_HASH.ContainsKey(sCode) == true)
            {
                return (System.Collections.Generic.List<STRUCT_GM_BSUGA>)this.SUGA_HASH[sCode];
            }

            System.Collections.Generic.List<STRUCT_GM_BSUGA> list = this.get_suga(sCode);

            if (list.Count > 0)
            {
                this.SUGA_HASH.Add(sCode, list);
            }
            return list;
        }

        public System.Collections.Generic.List<STRUCT_GM_BSUGA> Load_FromFile(string sCode)
        {
            // The code is trimmed here, but get_load_suga caches under the untrimmed key, so " A"
            // and "A" get separate cache entries.
            sCode = sCode.Trim();
            if (this.IDX_SUGA_HASH.Contains(sCode) == false)
            {
                return new System.Collections.Generic.List<STRUCT_GM_BSUGA>();
            }

            return this.LoadFile(sCode, (STRUCT_IDX_SUGA)this.IDX_SUGA_HASH[sCode]);
        }

        private System.Collections.Generic.List<STRUCT_GM_BSUGA> LoadFile(string sCode, STRUCT_IDX_SUGA idx_suga)
        {
            System.Collections.Generic.List<STRUCT_GM_BSUGA> list = new System.Collections.Generic.List<STRUCT_GM_BSUGA>();

            // Offsets come from IDX_Load's running sums and are byte positions, so the IDX lengths
            // must be byte counts in the files' Default encoding.
            this.fileMaster.Position   = idx_suga.iStart_Mst;
            this.fileResource.Position = idx_suga.iStart_Res;

            int                            resource_len;
            int                            master_len;
            byte[]                         tmpVarBytes_1;
            string                         tmpVarChar_1;
            string[]                       arr_tmpVarChar_1=null , arr_tmpVarChar_2=null;

            // A line qualifies only if it has at least as many fields as the enum has members, so
            // every enum value cast to int is a valid index.
            resource_len  = System.Enum.GetValues(typeof(ENUM_SUGA_RES)).Length;
            master_len    = System.Enum.GetValues(typeof(ENUM_SUGA_MST)).Length;

            //마스터 파일
            tmpVarBytes_1 = new byte[idx_suga.iLength_Mst];
            this.fileMaster.Read(tmpVarBytes_1, 0, tmpVarBytes_1.Length);
            tmpVarChar_1 = System.Text.Encoding.Default.GetString(tmpVarBytes_1);
            arr_tmpVarChar_1 = tmpVarChar_1.Split(LineSeparate.ToCharArray());

            STRUCT_GM_BSUGA suga = new STRUCT_GM_BSUGA();
            suga.cCode    = sCode;
            suga.cJH      = string.Empty;
            suga.cSusul   = string.Empty;
            suga.cBunName = string.Empty;
            suga.vcName   = string.Empty;
            // Only the first qualifying master line is used; its four text fields are shared by
            // every entry built from the resource block.
            foreach (string line in arr_tmpVarChar_1)
            {
                if (string.IsNullOrWhiteSpace(line) == false)
                {
                    arr_tmpVarChar_2 = line.Split(FieldSeparate.ToCharArray());
                    if (arr_tmpVarChar_2.Length >= master_len)
                    {
                            suga.cJH      = arr_tmpVarChar_2[(int)ENUM_SUGA_MST.cJH     ];
                            suga.cSusul   = arr_tmpVarChar_2[(int)ENUM_SUGA_MST.cSusul  ];
                            suga.cBunName = arr_tmpVarChar_2[(int)ENUM_SUGA_MST.cBunName];
                            suga.vcName   = arr_tmpVarChar_2[(int)ENUM_SUGA_MST.vcName  ];
                        break;
                    }
                }
            }

            tmpVarBytes_1 = new byte[idx_suga.iLength_Res];
            fileResource.Read(tmpVarBytes_1, 0, tmpVarBytes_1.Length);
            tmpVarChar_1 = System.Text.Encoding.Default.GetString(tmpVarBytes_1);
            arr_tmpVarChar_1 = tmpVarChar_1.Split(LineSeparate.ToCharArray());
            // Each qualifying resource line adds one entry with its own dates, pay type and costs;
            // fields the parse does not reach keep the master values set above.
            foreach (string line in arr_tmpVarChar_1)
            {
                if (string.IsNullOrWhiteSpace(line) == false)
                {
                    arr_tmpVarChar_2 = line.Split(FieldSeparate.ToCharArray());
                    if (arr_tmpVarChar_2.Length >= resource_len)
                    {
                        suga.cdApplyStart       = arr_tmpVarChar_2[(int)ENUM_SUGA_RES.cdApplyStart     ];
                        suga.cdApplyEnd         = arr_tmpVarChar_2[(int)ENUM_SUGA_RES.cdApplyEnd       ];
                        suga.cPayGubun          = arr_tmpVarChar_2[(int)ENUM_SUGA_RES.cPayGubun        ];
                        suga.mCost              = TrFuncs.StrToInt(arr_tmpVarChar_2[(int)ENUM_SUGA_RES.mCost           ], true);
                        suga.mCost_Local        = TrFuncs.StrToInt(arr_tmpVarChar_2[(int)ENUM_SUGA_RES.mCost_Local     ], true);
                        suga.mCost_Dentistry    = TrFuncs.StrToInt(arr_tmpVarChar_2[(int)ENUM_SUGA_RES.mCost_Dentistry ], true);
                        suga.mCost_Health       = TrFuncs.StrToInt(arr_tmpVarChar_2[(int)ENUM_SUGA_RES.mCost_Health    ], true);
                        suga.mCost_Maternity    = TrFuncs.StrToInt(arr_tmpVarChar_2[(int)ENUM_SUGA_RES.mCost_Maternity ], true);
                        suga.mCost_Korean       = TrFuncs.StrToInt(arr_tmpVarChar_2[(int)ENUM_SUGA_RES.mCost_Korean    ], true);
                        suga.mValuePoint        = TrFuncs.StrToDouble(arr_tmpVarChar_2[(int)ENUM_SUGA_RES.mValuePoint   ], true);
                        list.Add(suga);
                    }
                }
            }

            return list;
        }

        private System.Collections.Generic.List<STRUCT_GM_BSUGA> Load_FromDB(string sCode)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(" SELECT cCode          ,");
            sb.Append("        cdApplyStart   ,");
            sb.Append("        cdApplyEnd     ,");
            sb.Append("        cJH            ,");
            sb.Append("        cPayGubun      ,");
            sb.Append("        mCost          ,");
            sb.Append("        mCost1         ,");
            sb.Append("        mCost2         ,");
            sb.Append("        mCost3         ,");
            sb.Append("        mCost4         ,");
            sb.Append("        mCost5         ,");
            sb.Append("        cSusul         ,");
            sb.Append("        mValuePoint\t   ");
            sb.Append("   FROM GM_BSUGA\t\t   ");
            // Keeps rows whose cdApplyEnd is no earlier than today minus three years, compared as
            // strings in the form ConvStrYMD produces. The ORDER BY puts the newest start date
            // first.
            sb.Append("  WHERE cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(System.DateTime.Now), -3) + "'");
            // Doubling single quotes keeps a quote in the code inside the SQL string literal.
            // Unlike Load_FromFile, the code is not trimmed.
            sb.Append("    AND cCode = '" + (sCode ?? string.Empty).Replace("'", "''") + "'");
            sb.Append("  ORDER BY cdApplyStart DESC; ");

            System.Data.DataTable dt_res = this.Database.CmdTable(sb.ToString());

            System.Collections.Generic.List<STRUCT_GM_BSUGA> list = new System.Collections.Generic.List<STRUCT_GM_BSUGA>();

            STRUCT_GM_BSUGA res = new STRUCT_GM_BSUGA();

            // mCost1 through mCost5 map in order to Local, Dentistry, Health, Maternity and
            // Korean. vcName and cBunName have no column here and stay empty.
            foreach (System.Data.DataRow r in dt_res.Rows)
            {
                res.cCode = sCode;
                res.vcName = string.Empty;
                res.cBunName = string.Empty;
                res.cJH = r["cJH"].ToString();
                res.cPayGubun = r["cPayGubun"].ToString();
                res.cSusul = r["cSusul"].ToString();
                res.cdApplyStart = r["cdApplyStart"].ToString();
                res.cdApplyEnd = r["cdApplyEnd"].ToString();
                res.mCost = TrFuncs.StrToInt(r["mCost"].ToString(), true);
                res.mCost_Local = TrFuncs.StrToInt(r["mCost1"].ToString(), true);
                res.mCost_Dentistry = TrFuncs.StrToInt(r["mCost2"].ToString(), true);
                res.mCost_Health = TrFuncs.StrToInt(r["mCost3"].ToString(), true);
                res.mCost_Maternity = TrFuncs.StrToInt(r["mCost4"].ToString(), true);
                res.mCost_Korean = TrFuncs.StrToInt(r["mCost5"].ToString(), true);
                res.mValuePoint = TrFuncs.StrToDouble(r["mValuePoint"].ToString(), true);

                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// With sGubun "0", returns the entries of every indexed code that starts with sCode. With
        /// any other value, returns the entries of every code whose MST block contains sCode as
        /// bytes. Results come from get_suga directly, so SUGA_HASH is neither read nor filled.
        /// </summary>
        public System.Collections.Generic.List<STRUCT_GM_BSUGA> Like_LoadFile(string sCode, string sGubun)
        {
            byte[]                         idx_name;
            byte[]                         idx;
            object                         vCode;
            int                            beforeIdx = 0;
            int                            currIdx = -1;
            int                            ii = 0;

            idx          = System.Text.Encoding.Default.GetBytes(sCode);

            System.Collections.Generic.List<STRUCT_GM_BSUGA> list = new System.Collections.Generic.List<STRUCT_GM_BSUGA>();

            if (sGubun != "0")
            {
                using (System.IO.StreamReader r = new System.IO.StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), System.Text.Encoding.Default))
                {
                    // Only the MST file's first line is read and then re-encoded to bytes, so
                    // match positions line up with iStart_Mst only when the block text lies on
                    // that first line.
                    idx_name = System.Text.Encoding.Default.GetBytes(r.ReadLine());
                }

                // Sorting by key assumes block start offsets rise in key order, which holds when
                // the IDX file lists codes in sorted order.
                System.Collections.SortedList sList = new System.Collections.SortedList(this.IDX_SUGA_HASH);

                System.Collections.Generic.List<STRUCT_IDX_SUGA> valuelist = new System.Collections.Generic.List<STRUCT_IDX_SUGA>();
                foreach (System.Collections.DictionaryEntry item in sList)
                {
                    valuelist.Add((STRUCT_IDX_SUGA)item.Value);
                }

                // Each match offset is mapped to the code of the last record that starts at or
                // before it. That is the entry before the first one whose start offset is greater
                // than the match.
                while ((currIdx = TrFuncs.IndexOf(idx_name, idx, currIdx + 1)) > -1)
                {
                    while (ii < valuelist.Count)
                    {
                        STRUCT_IDX_SUGA idx_item = valuelist[ii];
                        if (beforeIdx <= currIdx && currIdx < idx_item.iStart_Mst)
                        {
                            vCode = sList.GetKey(ii - 1);
                            list.AddRange(this.get_suga(vCode.ToString()));
                            // The next search resumes at the start of the following block, so a
                            // block with several matches is added only once. For example, with
                            // starts 0, 20 and 28, a match at 25 selects the second code and
                            // searching resumes at 28.
                            currIdx = idx_item.iStart_Mst - 1;
                            break;
                        }
                        beforeIdx = idx_item.iStart_Mst;
                        ii++;
                    }
                    // A match past the last block start belongs to the last code. Because no later
                    // block can follow, the search stops after adding it; with starts 0, 20 and
                    // 28, a match at 30 selects the third code.
                    if (ii > 0 && ii == valuelist.Count && beforeIdx <= currIdx)
                    {
                        vCode = sList.GetKey(ii - 1);
                        list.AddRange(this.get_suga(vCode.ToString()));
                        break;
                    }
                }
            }
            else
            {
                // Hashtable order is unspecified, so prefix matches come back in no particular
                // order; an empty sCode matches every code.
                foreach (System.Collections.DictionaryEntry item in this.IDX_SUGA_HASH)
                {
                    if(TrFuncs.StrNCmp(sCode, item.Key.ToString(), sCode.Length) == 0)
                    {
                        list.AddRange(this.get_suga(item.Key.ToString()));
                    }
                }
            }
            return list;
        }
        #endregion

        #region [ Dispose Function Declaration ]
        /// <summary>
        /// After this the index and cache are empty and the streams are closed, so file lookups
        /// need IDX_Load to run again.
        /// </summary>
        public void Dispose()
        {
            this.IsLoad = false;
            this.SUGA_HASH.Clear();
            this.IDX_SUGA_HASH.Clear();
            if (fileMaster != null)
            {
                fileMaster.Close();
            }
            if (fileResource != null)
            {
                fileResource.Close();
            }
        }
        #endregion
    }
}
