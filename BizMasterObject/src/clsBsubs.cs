using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Torvero;

/// <summary>
/// Mater 용 EM_BSUBS파일을 Hash 로 관리 
/// </summary>
namespace BizMasterObject
{
    /// <summary>
    /// Keeps two lookups over EM_BSUBS data in memory, one keyed by task id and one keyed by code,
    /// each backed by an index file and a resource file read on demand.
    /// </summary>
    public class clsBsubs
    {

        /// <summary>
        /// Records inside one resource block are separated by "^", and fields inside a record by
        /// "|".
        /// </summary>
        private const string LineSeparate    = "^";
        private const string FieldSeparate   = "|";
        private const string subDirectory    = @"\Resource Data\";
        private const string filename_IDX      = "EM_BSUBS_IDX.IDX";
        private const string filename_RES      = "EM_BSUBS_RES.RES";

        private const string filename_CODE_IDX = "EM_BSUBS_CODE_IDX.IDX";
        private const string filename_CODE_RES = "EM_BSUBS_CODE_RES.RES";

        public clsBsubs()
        {
 
            this.BSUBS_HASH = new Hashtable();
            this.IDX_BSUBS_HASH = new Hashtable();

            this.BSUBS_CODE_HASH = new Hashtable();
            this.IDX_BSUBS_CODE_HASH = new Hashtable();

            // BSUBS 는 파일로만 제공되므로 로컬 모드에서도 인덱스를 읽는다
            this.IDX_Load();

        }


        public Hashtable IDX_BSUBS_HASH     { get; set; }     //idx 파일
        public Hashtable BSUBS_HASH         { get; set; }    // FileData
        public Hashtable IDX_BSUBS_CODE_HASH { get; set; }     //idx 파일
        public Hashtable BSUBS_CODE_HASH    { get; set; }    // FileData

        private FileStream  fileResource;
        private FileStream fileCodeResource;
        

        /// <summary>
        /// Builds the offset tables from both index files and opens both resource files, which stay
        /// open. Throws FileNotFoundException if any of the four files is missing.
        /// </summary>
        public bool IDX_Load()
        {
            //EM_BSUBS_RES 파일이 없으면 에러 발생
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
            // These streams are kept as fields because LoadFile and LoadFile_Code seek into them
            // on every cache miss.
            fileResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            fileCodeResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_RES), FileMode.Open, FileAccess.Read);
            StreamReader readerIdx = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);
            StreamReader readerIdx_Code = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_IDX), Encoding.Default);
		

            // Each index line is "key|length". A block's start is the running sum of the lengths
            // before it, so index lines must be in the same order as the blocks in the resource
            // file. For example, lengths 120, 80 and 50 give starts 0, 120 and 200.
            while (readerIdx.Peek() > -1)
            {
                 sline       = readerIdx.ReadLine().Split(FieldSeparate.ToCharArray());
                 sKey        = sline[0];
                 STRUCT_IDX_BSUBS idx_bsubs;

                 idx_bsubs.iStart_Res = iStart_Res;
                 idx_bsubs.iLength_Res = TrFuncs.StrToInt(sline[1]);
                 // Hashtable.Add throws on a duplicate key, so a key repeated in the index file
                 // aborts the whole load.
                 this.IDX_BSUBS_HASH.Add(sKey,idx_bsubs);
                 iStart_Res += idx_bsubs.iLength_Res;
            }

            readerIdx.Close();
 

            // The code resource file is a separate file, so its offsets start again from zero.
            iStart_Res = 0;
           
            while (readerIdx_Code.Peek() > -1)
            {
                sline = readerIdx_Code.ReadLine().Split(FieldSeparate.ToCharArray());
                sKey = sline[0];
                STRUCT_IDX_BSUBS_CODE idx_bsubs_code;

                idx_bsubs_code.iStart_Res = iStart_Res;
                idx_bsubs_code.iLength_Res = TrFuncs.StrToInt(sline[1]);
                this.IDX_BSUBS_CODE_HASH.Add(sKey, idx_bsubs_code);
                iStart_Res += idx_bsubs_code.iLength_Res;
            }

            readerIdx_Code.Close();

            return true;
        }

        /// <summary>
        /// Returns the cached list for a code, or loads it from the resource file on first use and
        /// caches it. An unknown code yields a new empty list, which is not cached.
        /// </summary>
        public List<STRUCT_EM_BSUBS_CODE> get_master_bsubs(string sCode)
        {
            sCode = sCode.Trim();

            //1.1 Hashtable에 해당 데이터가 있는지 검사
            if (this.BSUBS_CODE_HASH.ContainsKey(sCode))
                return (List<STRUCT_EM_BSUBS_CODE>)this.BSUBS_CODE_HASH[sCode];

            //1.2 IDX(index) 파일에 해당 데이터가 있는지 검사
            if (!this.IDX_BSUBS_CODE_HASH.Contains(sCode))
                return new List<STRUCT_EM_BSUBS_CODE>();

            //2. 해당 데이터가 IDX(index) 파일에 있을 경우 RES 파일에서 데이터 추출
            List<STRUCT_EM_BSUBS_CODE> lstbsubs = LoadFile_Code(sCode, (STRUCT_IDX_BSUBS_CODE)this.IDX_BSUBS_CODE_HASH[sCode]);
             //3.RES파일에서 가져온 데이터를 Hashtable 리스트에 추가
            this.BSUBS_CODE_HASH.Add(sCode, lstbsubs); 

           return lstbsubs;

        }

        /// <summary>
        /// Seeks to the block start and reads exactly its length, then splits it into records.
        /// Records with fewer fields than ENUM_BSUBS_CODE_RES has members are skipped. The sCode
        /// argument is not used.
        /// </summary>
        private List<STRUCT_EM_BSUBS_CODE> LoadFile_Code(string sCode, STRUCT_IDX_BSUBS_CODE idx_bsubs_code)
        {
            List<STRUCT_EM_BSUBS_CODE> lstbsubs = new List<STRUCT_EM_BSUBS_CODE>();
            string[] sline;
            STRUCT_EM_BSUBS_CODE bsubs_code;

            fileCodeResource.Position = idx_bsubs_code.iStart_Res;

            int iFieldCount = Enum.GetValues(typeof(ENUM_BSUBS_CODE_RES)).Length;
            //해당 데이터의 길이를 읽어 byte배열에 담고 
            byte[] bytes = new byte[idx_bsubs_code.iLength_Res];
            fileCodeResource.Read(bytes, 0, bytes.Length);


            // Offsets count bytes, so the bytes are read first and decoded with Encoding.Default,
            // the same encoding used to read the index.
            string resultString = System.Text.Encoding.Default.GetString(bytes);
            string[] sLine      = resultString.Split(LineSeparate.ToCharArray());

            foreach (string sLineItem in sLine)
            {
                if (!string.IsNullOrWhiteSpace(sLineItem))
                {

                    sline = sLineItem.Split(FieldSeparate.ToCharArray());

                    if (sline.Length >= iFieldCount)
                    {
                        bsubs_code.cGubun = sline[(int)ENUM_BSUBS_CODE_RES.CGUBUN];
                        bsubs_code.cCheGubun = sline[(int)ENUM_BSUBS_CODE_RES.CCHEGUBUN];
                        bsubs_code.bDelete = sline[(int)ENUM_BSUBS_CODE_RES.BDELETE];
                        bsubs_code.cIsGroup = sline[(int)ENUM_BSUBS_CODE_RES.CISGROUP];
                        bsubs_code.cdApplyEnd = sline[(int)ENUM_BSUBS_CODE_RES.CDAPPLYEND];
                        bsubs_code.cdApplyStart = sline[(int)ENUM_BSUBS_CODE_RES.CDAPPLYSTART];
                        bsubs_code.cTaskId = sline[(int)ENUM_BSUBS_CODE_RES.CTASKID];
                        lstbsubs.Add(bsubs_code); 
                    }
                }
            }
          

            return lstbsubs;
        }


       /// <summary>
        /// Key로 검색용
        /// </summary>
        /// <param name="sTaskId"></param>
        public List<STRUCT_EM_BSUBS> get_master_bsubs_taskid(string sTaskId)
        {
            sTaskId = sTaskId.Trim();

            //1.1 Hashtable에 해당 데이터가 있는지 검사
            if (this.BSUBS_HASH.ContainsKey(sTaskId))
                return (List<STRUCT_EM_BSUBS>)this.BSUBS_HASH[sTaskId];

            //1.2 IDX(index) 파일에 해당 데이터가 있는지 검사
            if (!this.IDX_BSUBS_HASH.Contains(sTaskId))
                return new List<STRUCT_EM_BSUBS>();

            //2. 해당 데이터가 IDX(index) 파일에 있을 경우 RES 파일에서 데이터 추출
            List<STRUCT_EM_BSUBS> lstbsubs = LoadFile(sTaskId, (STRUCT_IDX_BSUBS)this.IDX_BSUBS_HASH[sTaskId]);
            //3.RES파일에서 가져온 데이터를 Hashtable 리스트에 추가
            this.BSUBS_HASH.Add(sTaskId, lstbsubs);

            return lstbsubs;
        }

        /// <summary>
        /// 정확하게 일치하는 데이터만
        /// </summary>
        /// <param name="sCode"></param>
        private List<STRUCT_EM_BSUBS> LoadFile(string sCode, STRUCT_IDX_BSUBS idx_bsubs)
        {
            List<STRUCT_EM_BSUBS> lstbsubs = new List<STRUCT_EM_BSUBS>();
            string[] sline;
            STRUCT_EM_BSUBS bsubs;

            fileResource.Position = idx_bsubs.iStart_Res;

            int iFieldCount = Enum.GetValues(typeof(ENUM_BSUBS_RES)).Length;
            //해당 데이터의 길이를 읽어 byte배열에 담고 
            byte[] bytes = new byte[idx_bsubs.iLength_Res];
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
                        bsubs.cTaskGubun    = sline[(int)ENUM_BSUBS_RES.CTASKGUBUN];
                        bsubs.cCode = sline[(int)ENUM_BSUBS_RES.CCODE];
                        bsubs.cGubun = sline[(int)ENUM_BSUBS_RES.CGUBUN];
                        bsubs.cIsGroup = sline[(int)ENUM_BSUBS_RES.CISGROUP];
                        bsubs.cdApplyEnd = sline[(int)ENUM_BSUBS_RES.CDAPPLYEND];
                        bsubs.cdApplyStart = sline[(int)ENUM_BSUBS_RES.CDAPPLYSTART];
                        bsubs.bDelete = sline[(int)ENUM_BSUBS_RES.BDELETE];
                        lstbsubs.Add(bsubs); 
                    }
                }
            }
          

            return lstbsubs;
        }
    }
}
