/*
 * Keeps rows of EM_BRULM master data in a Hashtable keyed by a six-character code. The table is
 * filled in one of two ways: all at once from the database, or one key at a time from a pair of
 * resource files. IDX_Load turns the index file into byte offsets into the resource file and keeps
 * that file open. get_master_brulm_taskid answers from the cache first, then reads that key's
 * block through LoadFile and caches it. Like_LoadFileKey finds keys by prefix or by searching the
 * resource bytes, and Dispose clears both tables and closes the open file.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Torvero;
using System.Collections.Specialized; 

/// <summary>
/// Mater 용 EM_BRULM파일을 Hash 로 관리 
/// </summary>
namespace BizMasterObject
{
    public class clsBrulm
    {

        /// <summary>
        /// Separates records inside one resource block; LoadFile splits on it before splitting
        /// fields.
        /// </summary>
        private const string LineSeparate    = "^";
        /// <summary>
        /// Field separator in both the index lines and the resource records.
        /// </summary>
        private const string FieldSeparate   = "|";
        /// <summary>
        /// Appended directly to TrPublic.AppPath, so the leading and trailing backslashes form the
        /// full path.
        /// </summary>
        private const string subDirectory    = @"\Resource Data\";
        private const string filename_IDX    = "EM_BRULM_IDX.IDX";
        private const string filename_RES    = "EM_BRULM_RES.RES";


        /// <summary>
        /// Both tables are created before the index load so lookups work even when it is skipped.
        /// When TrPublic.loginInfo.blLocal is true, nothing is loaded here; the cache then fills
        /// only through DB_Load or an explicit IDX_Load call. IDX_Load throws FileNotFoundException
        /// out of the constructor when a file is missing.
        /// </summary>
        public clsBrulm()
        {
            IsLoad = false;
            this.BRULM_HASH = new Hashtable();
            this.IDX_BRULM_HASH = new Hashtable();
            if(!TrPublic.loginInfo.blLocal )
            this.IDX_Load();

        }


        /// <summary>
        /// Maps each key to its STRUCT_IDX_BRULM start offset and byte length within the resource
        /// file.
        /// </summary>
        public Hashtable IDX_BRULM_HASH     { get; set; }     //idx 파일
        /// <summary>
        /// Maps a six-character key to its List&lt;STRUCT_EM_BRULM&gt;. It is filled by DB_Load or
        /// lazily by get_master_brulm_taskid.
        /// </summary>
        public Hashtable BRULM_HASH   { get; set; }    // FileData
        public bool      IsLoad             { get; set; }    // 로딩정보
        /// <summary>
        /// Must be set before DB_Load is called, since it is used without a null check.
        /// </summary>
        public sqlConn   Database           { get; set; }    // Database Object

        /// <summary>
        /// Opened by IDX_Load and left open so LoadFile can seek into it on each cache miss. It is
        /// closed only by Dispose.
        /// </summary>
        private FileStream  fileResource;

        /// <summary>
        /// Both files are checked before either is opened, so a missing file throws before any
        /// table is replaced.
        /// </summary>
        public bool IDX_Load()
        {
            //EM_BRULM_IDX 파일이 없으면 에러 발생
            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_IDX);
            }
            else if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            string sKey;
            string[] sline;
            // Offsets are running sums of the lengths in index-file order. Example: lines "A|10"
            // and "B|25" give A start 0 length 10 and B start 10 length 25. Resource blocks must
            // therefore lie back to back in the same order as the index lines.
            int iStart_Res = 0;
            fileResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            StreamReader readerIdx = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            // Recreating both tables drops anything cached earlier, so a reload cannot collide
            // with older keys.
            this.BRULM_HASH = new Hashtable();
            this.IDX_BRULM_HASH = new Hashtable();

            while (readerIdx.Peek() > -1)
            {
                 // Each line needs at least two fields, or sline[1] throws
                 // IndexOutOfRangeException.
                 sline       = readerIdx.ReadLine().Split(FieldSeparate.ToCharArray());
                 sKey        = sline[0];

                 STRUCT_IDX_BRULM idx_Brulm;
                 idx_Brulm.iStart_Res = iStart_Res;
                 idx_Brulm.iLength_Res = TrFuncs.StrToInt(sline[1]);
                 // Hashtable.Add throws ArgumentException if the index file repeats a key.
                 this.IDX_BRULM_HASH.Add(sKey, idx_Brulm);
                 iStart_Res += idx_Brulm.iLength_Res;
            }

            readerIdx.Close();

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

            // Rows arrive sorted by cChCode, so rows sharing the code part returned by
            // TrFuncs.MidX(code, 1, 6) are adjacent. They are gathered into one list, and that
            // list is stored when the prefix changes.
            string sBeforeCode = string.Empty;
            // info is a struct, so list.Add stores a copy and the same variable can be reused for
            // every row. The fields not set per row keep the empty strings assigned below.
            STRUCT_EM_BRULM info;
           
            List<STRUCT_EM_BRULM> list = new List<STRUCT_EM_BRULM>();
            StringBuilder Sql = new StringBuilder();

            Sql.Append(" SELECT cChGubun     ,");
            Sql.Append("        cChCode      ,");
            Sql.Append("        vcChName     ,");
            Sql.Append("        cdApplyStart ,");
            Sql.Append("        cdApplyEnd    ");
            Sql.Append("   FROM EM_BRULM      ");
            Sql.Append("  WHERE cChGubun < '5'");
            Sql.Append("  AND ( cChCode < '16000000' or cChCode > '17999999' ) ");
            Sql.Append("  AND ISNUMERIC(cChCode) = 1 ");
            Sql.Append("  ORDER BY cChCode, cChGubun, cdApplyStart DESC;  ");

            DataTable dtTemp = Database.CmdTable(Sql.ToString() );
            
            // On a null result the cache is left untouched and IsLoad is not set.
            if (dtTemp == null)
                return false; 

            info.cTaskGubun = string.Empty;
            info.cChGubun = string.Empty;
            info.vcChName = string.Empty;
            info.cdApplyStart = string.Empty;
            info.cdApplyEnd = string.Empty;
            info.cErrType = string.Empty;
            info.bDelete = string.Empty;
            info.vcApplyBase = string.Empty;
            info.vcGaeyo = string.Empty;


            foreach (DataRow dr in dtTemp.Rows)
            {
                if (!string.IsNullOrEmpty(sBeforeCode))
                {
                    if (sBeforeCode != TrFuncs.MidX(dr["cChCode"].ToString(), 1, 6 ))
                    { 
                        // The finished group is stored under the previous prefix. Hashtable.Add
                        // throws if that key is already cached, for example by an earlier lookup
                        // or a second DB_Load.
                        this.BRULM_HASH.Add(sBeforeCode, list);
                        list = new List<STRUCT_EM_BRULM>( );
                    }
                }


                // cTaskGubun comes from characters 7–8 of cChCode via TrFuncs.MidX, not from a
                // column of its own.
                info.cTaskGubun   = TrFuncs.MidX(dr["cChCode"].ToString(), 7, 2 );
                info.cChGubun     = dr["cChGubun"].ToString();
                info.cdApplyEnd   = dr["cdApplyEnd"].ToString();
                info.cdApplyStart = dr["cdApplyStart"].ToString();
                info.vcChName     = dr["vcChName"].ToString();
                list.Add(info);
                sBeforeCode = TrFuncs.MidX( dr["cChCode"].ToString(),1,6 );

            }
 
            // Stores the last group, which the loop never flushes. With no rows nothing is added,
            // but IsLoad still becomes true.
            if ( list.Count > 0 )
            { 
                  this.BRULM_HASH.Add(sBeforeCode, list);
            }


            this.IsLoad = true;

            return true;
        }

        /// <summary>
        /// The key is trimmed and cut through MidX(…,1,6), so a longer code finds its six-character
        /// group. A cached key returns the same list object each time. An unknown key returns a new
        /// empty list that is not cached. A key found only in the index needs fileResource, so
        /// IDX_Load must have run.
        /// </summary>
        public List<STRUCT_EM_BRULM> get_master_brulm_taskid(string sTaskId )
        {
            sTaskId = TrFuncs.MidX(sTaskId.Trim(),1,6)  ;
            //1.1 Hashtable에 해당 데이터가 있는지 검사
            if (this.BRULM_HASH.ContainsKey(sTaskId ))
                return (List<STRUCT_EM_BRULM>)this.BRULM_HASH[sTaskId ];

            //1.2 IDX(index) 파일에 해당 데이터가 있는지 검사
            if (!this.IDX_BRULM_HASH.Contains(sTaskId ))
                return new List<STRUCT_EM_BRULM>();

            //2. 해당 데이터가 IDX(index) 파일에 있을 경우 RES 파일에서 데이터 추출
            List<STRUCT_EM_BRULM> LSTBRULM = LoadFile(sTaskId, (STRUCT_IDX_BRULM)this.IDX_BRULM_HASH[sTaskId] );
             //3.RES파일에서 가져온 데이터를 Hashtable 리스트에 추가
            this.BRULM_HASH.Add(sTaskId, LSTBRULM);

            return LSTBRULM;

        }
       

        /// <summary>
        /// Seeks to the block start, reads exactly its length, and decodes it with
        /// Encoding.Default. It then splits the text into '^' records and '|' fields.
        /// </summary>
        private List<STRUCT_EM_BRULM> LoadFile(string sCode, STRUCT_IDX_BRULM idx_brulm)
        {
            List<STRUCT_EM_BRULM> list = new List<STRUCT_EM_BRULM>();
            string[] sline;
            STRUCT_EM_BRULM brulm;

            fileResource.Position       = idx_brulm.iStart_Res;

            // The number of ENUM_BRULM_RES members is the minimum field count; shorter records are
            // skipped.
            int iFieldCount = Enum.GetValues(typeof(ENUM_BRULM_RES)).Length;
            //해당 데이터의 길이를 읽어 byte배열에 담고 
            byte[] bytes = new byte[idx_brulm.iLength_Res];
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
                         
                        brulm.cTaskGubun    = sline[(int)ENUM_BRULM_RES.chcode_taskgubun];
                        brulm.cChGubun      = sline[(int)ENUM_BRULM_RES.chcode_taskgubun2];
                        brulm.vcChName      = sline[(int)ENUM_BRULM_RES.chcode_Name];
                        brulm.cdApplyStart  = sline[(int)ENUM_BRULM_RES.chcode_startdt];
                        brulm.cdApplyEnd    = sline[(int)ENUM_BRULM_RES.chcode_enddt];
                        brulm.cErrType      = sline[(int)ENUM_BRULM_RES.chcode_ErrorType];
                        brulm.bDelete       = sline[(int)ENUM_BRULM_RES.chcode_delete];
                        brulm.vcApplyBase   = sline[(int)ENUM_BRULM_RES.chcode_ApplyBase];
                        brulm.vcGaeyo       = sline[(int)ENUM_BRULM_RES.chcode_gaeyo];
                        list.Add(brulm);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 전체 파일 읽어서 key 만 빼냄
        /// 메모리에 올리는 형식이기 때문에 paging 처리 불가
        /// </summary>
        /// <param name="sCode">caller 으로 앞6자리만 넘어옴
        /// </param>

        public StringDictionary Like_LoadFileKey(string sCode, int sGubun)
        {
            // iCurrent holds the latest match position plus one. iLstCount and iPagingFrom carry
            // across matches, so the block scan resumes where the previous match stopped.
            int iCurrent          = -1;
            int iLstCount         = 0;
            int iPagingFrom       = 0;
          
            byte[] searchRes;
            byte[] searchByte    = System.Text.Encoding.Default.GetBytes(sCode);
            StringDictionary lst = new StringDictionary();
            string sKey;
             
            // Mode 2 searches the raw resource text for sCode and maps each hit back to the key
            // whose block contains it. Any other value matches sCode as a prefix of the index
            // keys.
            if (sGubun == 2)
            {
                StreamReader reader = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);
                searchRes = System.Text.Encoding.Default.GetBytes(reader.ReadLine());
                reader.Close();
               
                //총 레코드 개수 알아내기 위한 코드
                SortedList idxsort = new SortedList(IDX_BRULM_HASH);

                List<STRUCT_IDX_BRULM> idxlst = new List<STRUCT_IDX_BRULM>();
                foreach (DictionaryEntry de in idxsort )
                {
                    idxlst.Add((STRUCT_IDX_BRULM)de.Value);
                } 
                // Example with blocks starting at 0, 40 and 90 and a hit at 50: iCurrent becomes
                // 51. Blocks 0 and 1 fail the test, so iPagingFrom becomes 40. Block 2 passes
                // because 40 < 51 < 90, and the key at index 1 is added. iLstCount stays at 2 for
                // the next hit.
                while ((iCurrent = TrFuncs.IndexOf(searchRes, searchByte, iCurrent + 1)) > -1)
                {
                    iCurrent++; 
                    for (; iLstCount < idxlst.Count ; iLstCount++)
                    {
                      STRUCT_IDX_BRULM idxitem = idxlst[iLstCount];
 
                     if (iPagingFrom < iCurrent && iCurrent < idxitem.iStart_Res)  
                     {
                            // The hit lies before this block's start, so it belongs to the
                            // previous key. Hits inside the last block are handled after this loop.
                            sKey =idxsort.GetKey(iLstCount-1).ToString() ;
                            // Both branches break at the first matching block, so each hit adds at
                            // most one key.
                            if (lst.ContainsKey(sKey))
                            {
                                break;
                            }
                            else
                            {
                                lst.Add(sKey,"");
                            }       
                            break; 
                      }
                        iPagingFrom = idxitem.iStart_Res;
                    }
                    // Runs only when the block loop ran out, to catch a hit inside the last block,
                    // up to and including its end offset.
                    if (iLstCount == idxlst.Count && idxlst.Count > 0 && iPagingFrom < iCurrent
                        && iCurrent <= idxlst[idxlst.Count - 1].iStart_Res + idxlst[idxlst.Count - 1].iLength_Res)
                    {
                        sKey = idxsort.GetKey(idxlst.Count - 1).ToString();
                        if (!lst.ContainsKey(sKey))
                            lst.Add(sKey, "");
                    }
                }
            }
            else
            {
                // Compares the first sCode.Length characters of each key with sCode; keys come out
                // in Hashtable order.
                foreach (DictionaryEntry de in IDX_BRULM_HASH)
                {
                    //검색  
                    if (TrFuncs.StrNCmp(sCode, de.Key.ToString(), sCode.Length) == 0 && !lst.ContainsKey(de.Key.ToString()) )      
                        lst.Add(de.Key.ToString(), "");           
                }
            }
            // Only the keys carry the result; every value is an empty string. StringDictionary
            // stores its keys in lowercase.
            return lst;
        }



        /// <summary>
        /// The class does not implement IDisposable, so this must be called explicitly. Afterwards
        /// the tables are empty and lookups return empty lists.
        /// </summary>
        public void Dispose()
        {
            this.IsLoad = false;
            this.BRULM_HASH.Clear();
            this.IDX_BRULM_HASH.Clear();


            if (this.fileResource != null)
                this.fileResource.Close();
        }
        


    }
}
