/*
 * Keeps EM_BSUBD master data in two pairs of Hashtables. One pair is keyed by task id, with its
 * own index and resource files; the other is keyed by code, with a second pair of files. IDX_Load
 * turns both index files into byte offsets and keeps both resource files open for seeking.
 * get_master_bsubd and get_master_bsubd_taskid serve rows from their cache, or read a block
 * through LoadFile_Code or LoadFile and cache it. DB_Load fills only the code-keyed cache, merging
 * rows that share every field except the task id. Like_LoadFile_Code collects the blocks of all
 * codes that start with a prefix.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Torvero;

/// <summary>
/// Mater 용 EM_BSUBD파일을 Hash 로 관리 
/// </summary>
namespace BizMasterObject
{
    public class clsBsubd
    {

        private const string LineSeparate    = "^";
        private const string FieldSeparate   = "|";
        private const string subDirectory    = @"\Resource Data\";
        private const string filename_IDX      = "EM_BSUBD_IDX.IDX";
        private const string filename_RES      = "EM_BSUBD_RES.RES";

        /// <summary>
        /// Index and resource pair for the code-keyed table, read through fileCodeResource.
        /// </summary>
        private const string filename_CODE_IDX = "EM_BSUBD_CODE_IDX.IDX";
        private const string filename_CODE_RES = "EM_BSUBD_CODE_RES.RES";

        /// <summary>
        /// IDX_Load runs only when TrPublic.loginInfo.blLocal is false. It throws
        /// FileNotFoundException out of the constructor if any of the four files is missing.
        /// </summary>
        public clsBsubd()
        {
 
            IsLoad = false;
            this.BSUBD_HASH = new Hashtable();
            this.IDX_BSUBD_HASH = new Hashtable();

            this.BSUBD_CODE_HASH = new Hashtable();
            this.IDX_BSUBD_CODE_HASH = new Hashtable();

            if (!TrPublic.loginInfo.blLocal)
            { 
                this.IDX_Load();
            }

        }


        /// <summary>
        /// Task-id key to STRUCT_IDX_BSUBD offset and length in the EM_BSUBD_RES file.
        /// </summary>
        public Hashtable IDX_BSUBD_HASH     { get; set; }     //idx 파일
        public Hashtable BSUBD_HASH         { get; set; }    // FileData
        /// <summary>
        /// Code key to STRUCT_IDX_BSUBD_CODE offset and length in the EM_BSUBD_CODE_RES file.
        /// </summary>
        public Hashtable IDX_BSUBD_CODE_HASH { get; set; }     //idx 파일
        /// <summary>
        /// Code key to List&lt;STRUCT_EM_BSUBD_CODE&gt;, filled by DB_Load or lazily by
        /// get_master_bsubd.
        /// </summary>
        public Hashtable BSUBD_CODE_HASH    { get; set; }    // FileData
        public bool      IsLoad             { get; set; }    // 로딩정보
        public sqlConn   Database           { get; set; }    // Database Object

        /// <summary>
        /// Both streams stay open after IDX_Load so later lookups can seek into them; Dispose
        /// closes them.
        /// </summary>
        private FileStream  fileResource;
        private FileStream fileCodeResource;
        

        /// <summary>
        /// Checks all four files before opening any of them.
        /// </summary>
        public bool IDX_Load()
        {
            //EM_BSUBD_RES 파일이 없으면 에러 발생
            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_IDX);
            }
            else if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_CODE_IDX);
 
            }
            else if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_CODE_RES);
            }
            else if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            string sKey;
            string[] sline;
            int iStart_Res = 0;
            // Unlike the EM_BRULM loader, this method does not recreate the tables. A second call
            // adds the same keys again, and Hashtable.Add throws.
            fileResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            fileCodeResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_RES), FileMode.Open, FileAccess.Read);
            StreamReader readerIdx = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);
            StreamReader readerIdx_Code = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_IDX), Encoding.Default);
		

            // Offsets are running sums of the lengths in file order. For example, "K1|12" then
            // "K2|30" give K1 at 0 and K2 at 12.
            while (readerIdx.Peek() > -1)
            {
                 sline       = readerIdx.ReadLine().Split(FieldSeparate.ToCharArray());
                 sKey        = sline[0];
                 STRUCT_IDX_BSUBD idx_bsubd;

                 idx_bsubd.iStart_Res = iStart_Res;
                 idx_bsubd.iLength_Res = TrFuncs.StrToInt(sline[1]);
                 this.IDX_BSUBD_HASH.Add(sKey,idx_bsubd);
                 iStart_Res += idx_bsubd.iLength_Res;
            }

            readerIdx.Close();
 

            // Each resource file is addressed from its own start, so the running offset restarts
            // at zero for the second index.
            iStart_Res = 0;
           
            while (readerIdx_Code.Peek() > -1)
            {
                sline = readerIdx_Code.ReadLine().Split(FieldSeparate.ToCharArray());
                sKey = sline[0];
                STRUCT_IDX_BSUBD_CODE idx_bsubd_code;

                idx_bsubd_code.iStart_Res = iStart_Res;
                idx_bsubd_code.iLength_Res = TrFuncs.StrToInt(sline[1]);
                this.IDX_BSUBD_CODE_HASH.Add(sKey, idx_bsubd_code);
                iStart_Res += idx_bsubd_code.iLength_Res;
            }

            readerIdx_Code.Close();

            this.IsLoad = true;

            return true;
        }

        /// <summary>
        /// DB 에서 데이터 읽어와서 
        /// HashTable 에 add
        /// Key, 특정Object
        /// </summary>
        public bool DB_Load()
        {

            // sKey is the composite of cCode, cGubun, cCheGubun, cdApplyStart, cdApplyEnd and
            // cIsGroup for the last row; rows with an equal composite are merged into one entry.
            // sBeforeCode is the trimmed cCode, and the list is stored under it when it changes.
            string sKey = string.Empty;
            string sBeforeCode = string.Empty;
           
            STRUCT_EM_BSUBD_CODE   info;
            List<STRUCT_EM_BSUBD_CODE> list = new List<STRUCT_EM_BSUBD_CODE>();
            StringBuilder Sql = new StringBuilder();


            Sql.Append(" SELECT a.cCode                                 , ");
            Sql.Append("        a.cdApplyStart                          , ");
            Sql.Append("        a.cdApplyEnd                          , ");
            Sql.Append("        a.cGubun                        , ");
            Sql.Append("        a.cCheGubun                          ,");
            Sql.Append("\t\t a.cIsGroup   ,                         ");
            // cTaskId is built from dbo.md applied to the task id plus one, followed by cTaskGubun
            // left-padded with '0' to two characters. For example, cTaskGubun "3" becomes "03".
            Sql.Append("        rtrim(dbo.md(2,1,1,cast(a.cTaskId as integer)+1, 1)  + case len(a.cTaskGubun)        ");
            Sql.Append("         when 1 then '0'+a.cTaskGubun               ");
            Sql.Append("         when 2 then a.cTaskGubun end) cTaskId     ");
            Sql.Append("   FROM EM_BSUBD a INNER join EM_BRULR b ");
            // Joins each EM_BSUBD row to the EM_BRULR row whose cTaskId times two minus one equals
            // its own cTaskId, with the same cTaskGubun.
            Sql.Append("     on cast(b.cTaskId as integer) * 2 - 1 = cast(a.cTaskId as integer) ");
            Sql.Append("    AND b.cTaskGubun = a.cTaskGubun            ");
            // Keeps rows whose cdApplyEnd string is not before the value TrFuncs.AddXYear returns
            // for today with -3.
            Sql.Append("  WHERE a.cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "'          ");
            Sql.Append(" AND a.bDelete = 'N' ");
            
            Sql.Append("  AND ( b.cTaskID < '16000000' or b.cTaskID > '17999999' ) ");
            // The ORDER BY makes rows with the same code, and the same composite key, adjacent;
            // the merging below depends on that.
            Sql.Append("  ORDER BY cCode, cGubun, cCheGubun, cIsGroup, cdApplyStart, cdApplyEnd, a.cTaskId, a.cTaskGubun ");

            DataTable dtTemp = Database.CmdTable(Sql.ToString());

            if (dtTemp == null)
                return false;

            // info is a struct, so list.Add stores a copy. bDelete is "N" for every entry,
            // matching the bDelete = 'N' filter.
            info.cTaskId        = string.Empty;
            info.cCheGubun      = string.Empty;
            info.cGubun         = string.Empty;
            info.cIsGroup       = string.Empty;
            info.cdApplyEnd     = string.Empty;
            info.cdApplyStart   = string.Empty;
            info.bDelete        = "N";

            sKey = string.Empty;

            foreach (DataRow dr in dtTemp.Rows)
            {
                
                // When the composite key changes, the merged entry is added before the code check
                // below. That way it lands in the list of the code it belongs to.
                if (!string.IsNullOrWhiteSpace(sKey) && sKey != (dr["cCode"].ToString()+dr["cGubun"].ToString()+ dr["cCheGubun"].ToString()+ dr["cdApplyStart"].ToString()+ dr["cdApplyEnd"].ToString()+ dr["cIsGroup"].ToString()))
                {
                    list.Add(info);
                    // Only cTaskId is cleared, because it accumulates with +=; the other fields
                    // are overwritten by the next row.
                    info.cTaskId = string.Empty;
                }
                if (!string.IsNullOrEmpty(sBeforeCode))
                {
                    if (sBeforeCode != dr["cCode"].ToString().Trim())
                    {
                        this.BSUBD_CODE_HASH.Add(sBeforeCode, list);
                        list = new List<STRUCT_EM_BSUBD_CODE>( );
                    }
                }
               

                // Concatenates task ids across rows of one composite key. For example, rows with
                // "AB" and "CD" give a single entry "ABCD".
                info.cTaskId        += dr["cTaskId"].ToString();
                info.cCheGubun      = dr["cCheGubun"].ToString();
                info.cGubun         = dr["cGubun"].ToString();
                info.cIsGroup       = dr["cIsGroup"].ToString();
                info.cdApplyEnd     = dr["cdApplyEnd"].ToString();
                info.cdApplyStart   = dr["cdApplyStart"].ToString();

                sBeforeCode         = dr["cCode"].ToString().Trim();
                sKey                =  dr["cCode"].ToString() + dr["cGubun"].ToString()      + dr["cCheGubun"].ToString()          + dr["cdApplyStart"].ToString() + dr["cdApplyEnd"].ToString()          + dr["cIsGroup"].ToString();
            }
            // The final entry and list are stored unconditionally. With no rows, this stores one
            // entry with empty fields under the empty key.
            list.Add(info);
            this.BSUBD_CODE_HASH.Add(sBeforeCode, list);

            this.IsLoad = true;
            return true; 
        }

        /// <summary>
        /// Matches the trimmed code exactly. A cached code returns the same list object each time,
        /// while an unknown code gets a new empty list that is not cached.
        /// </summary>
        public List<STRUCT_EM_BSUBD_CODE> get_master_bsubd(string sCode)
        {
            sCode = sCode.Trim();

            //1.1 Hashtable에 해당 데이터가 있는지 검사
            if (this.BSUBD_CODE_HASH.ContainsKey(sCode))
                return (List<STRUCT_EM_BSUBD_CODE>)this.BSUBD_CODE_HASH[sCode];

            //1.2 IDX(index) 파일에 해당 데이터가 있는지 검사
            if (!this.IDX_BSUBD_CODE_HASH.Contains(sCode))
                return new List<STRUCT_EM_BSUBD_CODE>();

            //2. 해당 데이터가 IDX(index) 파일에 있을 경우 RES 파일에서 데이터 추출
            List<STRUCT_EM_BSUBD_CODE> lstbsubd = LoadFile_Code(sCode, (STRUCT_IDX_BSUBD_CODE)this.IDX_BSUBD_CODE_HASH[sCode]);
             //3.RES파일에서 가져온 데이터를 Hashtable 리스트에 추가
            this.BSUBD_CODE_HASH.Add(sCode, lstbsubd); 

           return lstbsubd;

        }

        /// <summary>
        /// Reads the block at its stored offset from fileCodeResource and decodes it with
        /// Encoding.Default. It keeps records that have at least as many '|' fields as
        /// ENUM_BSUBD_CODE_RES has members.
        /// </summary>
        private List<STRUCT_EM_BSUBD_CODE> LoadFile_Code(string sCode, STRUCT_IDX_BSUBD_CODE idx_bsubd_code)
        {
            List<STRUCT_EM_BSUBD_CODE> lstbsubd = new List<STRUCT_EM_BSUBD_CODE>();
            string[] sline;
            STRUCT_EM_BSUBD_CODE bsubd_code;

            fileCodeResource.Position = idx_bsubd_code.iStart_Res;

            int iFieldCount = Enum.GetValues(typeof(ENUM_BSUBD_CODE_RES)).Length;
            //해당 데이터의 길이를 읽어 byte배열에 담고 
            byte[] bytes = new byte[idx_bsubd_code.iLength_Res];
            fileCodeResource.Read(bytes, 0, bytes.Length);


            string resultString = System.Text.Encoding.Default.GetString(bytes);
            string[] sLine      = resultString.Split(LineSeparate.ToCharArray());

            foreach (string sLineItem in sLine)
            {
                if (!string.IsNullOrWhiteSpace(sLineItem))
                {

                    sline = sLineItem.Split(FieldSeparate.ToCharArray());

                    if (sline.Length >= iFieldCount)
                    {
                        bsubd_code.cGubun = sline[(int)ENUM_BSUBD_CODE_RES.subd_gubn];
                        bsubd_code.cCheGubun = sline[(int)ENUM_BSUBD_CODE_RES.subd_chegubun];
                        bsubd_code.bDelete = sline[(int)ENUM_BSUBD_CODE_RES.subd_delete];
                        bsubd_code.cIsGroup = sline[(int)ENUM_BSUBD_CODE_RES.subd_isgroup];
                        bsubd_code.cdApplyEnd = sline[(int)ENUM_BSUBD_CODE_RES.subd_enddt];
                        bsubd_code.cdApplyStart = sline[(int)ENUM_BSUBD_CODE_RES.subd_startdt];
                        bsubd_code.cTaskId = sline[(int)ENUM_BSUBD_CODE_RES.subd_taskid];
                        lstbsubd.Add(bsubd_code); 
                    }
                }
            }
          

            return lstbsubd;
        }


       /// <summary>
        /// Key로 검색용
        /// </summary>
        /// <param name="sTaskId"></param>
        public List<STRUCT_EM_BSUBD> get_master_bsubd_taskid(string sTaskId, string sTaskGbn, char cUnrecogu )
        {
            // Only the trimmed sTaskId selects the result. A key found only in the index needs
            // fileResource, so IDX_Load must have run.
            sTaskId = sTaskId.Trim();

            //1.1 Hashtable에 해당 데이터가 있는지 검사
            if (this.BSUBD_HASH.ContainsKey(sTaskId))
                return (List<STRUCT_EM_BSUBD>)this.BSUBD_HASH[sTaskId];

            //1.2 IDX(index) 파일에 해당 데이터가 있는지 검사
            if (!this.IDX_BSUBD_HASH.Contains(sTaskId))
                return new List<STRUCT_EM_BSUBD>();

            //2. 해당 데이터가 IDX(index) 파일에 있을 경우 RES 파일에서 데이터 추출
            List<STRUCT_EM_BSUBD> lstbsubd = LoadFile(sTaskId, (STRUCT_IDX_BSUBD)this.IDX_BSUBD_HASH[sTaskId]);
            //3.RES파일에서 가져온 데이터를 Hashtable 리스트에 추가
            this.BSUBD_HASH.Add(sTaskId, lstbsubd);

            return lstbsubd;
        }

        /// <summary>
        /// 정확하게 일치하는 데이터만
        /// </summary>
        /// <param name="sCode"></param>
        private List<STRUCT_EM_BSUBD> LoadFile(string sCode, STRUCT_IDX_BSUBD idx_bsubd)
        {
            List<STRUCT_EM_BSUBD> lstbsubd = new List<STRUCT_EM_BSUBD>();
            string[] sline;
            STRUCT_EM_BSUBD bsubd;

            fileResource.Position = idx_bsubd.iStart_Res;

            int iFieldCount = Enum.GetValues(typeof(ENUM_BSUBD_RES)).Length;
            //해당 데이터의 길이를 읽어 byte배열에 담고 
            byte[] bytes = new byte[idx_bsubd.iLength_Res];
            fileResource.Read(bytes, 0, bytes.Length);


            string resultString = System.Text.Encoding.Default.GetString(bytes);
            string[] sLine      = resultString.Split(LineSeparate.ToCharArray());

            foreach (string sLineItem in sLine)
            {
                if (!string.IsNullOrWhiteSpace(sLineItem))
                {

                    sline = sLineItem.Split(FieldSeparate.ToCharArray());

                    if (sline.Length >= iFieldCount)
                    {
                        bsubd.cTaskGubun    = sline[(int)ENUM_BSUBD_RES.subd_taskgubun];
                        bsubd.cCode = sline[(int)ENUM_BSUBD_RES.subd_code];
                        bsubd.cGubun = sline[(int)ENUM_BSUBD_RES.subd_gubn];
                        bsubd.cIsGroup = sline[(int)ENUM_BSUBD_RES.subd_isgroup];
                        bsubd.cdApplyEnd = sline[(int)ENUM_BSUBD_RES.subd_enddt];
                        bsubd.cdApplyStart = sline[(int)ENUM_BSUBD_RES.subd_startdt];
                        bsubd.bDelete = sline[(int)ENUM_BSUBD_RES.subd_delete];
                        lstbsubd.Add(bsubd); 
                    }
                }
            }
          

            return lstbsubd;
        }

        /// <summary>
        /// Visits every index key and compares its first sCode.Length characters with sCode. Each
        /// match is read from the file on every call, bypassing BSUBD_CODE_HASH, and the results
        /// follow Hashtable enumeration order.
        /// </summary>
        public List<STRUCT_EM_BSUBD_CODE> Like_LoadFile_Code(string sCode)
        {
            List<STRUCT_EM_BSUBD_CODE> lstbrulm = new List<STRUCT_EM_BSUBD_CODE>();

            byte[] searchByte = System.Text.Encoding.Default.GetBytes(sCode);


            STRUCT_IDX_BSUBD_CODE idx_bsubd_code;
            foreach (DictionaryEntry de in IDX_BSUBD_CODE_HASH)
            {
                idx_bsubd_code = (STRUCT_IDX_BSUBD_CODE)de.Value;

                //검색  
                if (TrFuncs.StrNCmp(sCode, de.Key.ToString(), sCode.Length) == 0)
                {
                    lstbrulm.AddRange(LoadFile_Code(de.Key.ToString(), idx_bsubd_code));
                }


            }
            return lstbrulm;
        }



        /// <summary>
        /// Not an IDisposable implementation, so it must be called explicitly. After it runs,
        /// lookups find no keys and return empty lists.
        /// </summary>
        public void Dispose()
        {
            this.IsLoad = false;
            this.BSUBD_HASH.Clear();
            this.IDX_BSUBD_HASH.Clear();
            this.BSUBD_CODE_HASH.Clear();
            this.IDX_BSUBD_CODE_HASH.Clear();

            if (this.fileResource != null)
                this.fileResource.Close();
            if (this.fileCodeResource != null)
                this.fileCodeResource.Close();
        }
        


    }
}
