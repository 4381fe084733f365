/*
 * Serves two kinds of record lists, one keyed by task id and one by effect code, each from its own
 * index and resource file pair, and caches each list it builds in a Hashtable. IDX_Load turns both
 * index files into byte start and length per key and leaves both resource files open. A lookup
 * then tries the cache, then the index, and only on an index hit seeks into the open file, parses
 * that block and caches it. DB_Load can instead fill the effect-code cache from the EM_BSUBY
 * table, and Dispose empties every table and closes both streams.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Torvero;

namespace BizMasterObject
{
    /// <summary>
    /// 단위  : 단일
    /// 프로젝트 : 바칙 및 특수질환 마스터
    /// 설명  : 수가보험코드 그룹 
    /// </summary>
    /// 바칙 관리 관련
    public class clsBsuby
    {

        #region idx 관련
        /// <summary>
        /// Separates records inside one resource block; fields within a record and within an index
        /// line are split on FieldSeparate.
        /// </summary>
        private const string LineSeparate                       = "^";
        private const string FieldSeparate                      = "|";

        private const string subDirectory                       = "\\Resource Data\\";
        /// <summary>
        /// Index and resource pair for task-id lookups: each index line is "key|length", where
        /// length is the byte size of that key's block in the resource file.
        /// </summary>
        private const string filename_IDX                       = "EM_BSUBY_IDX.IDX";
        private const string filename_RES                       = "EM_BSUBY_RES.RES";

        /// <summary>
        /// Index and resource pair for effect-code lookups, laid out the same way as the task-id
        /// pair.
        /// </summary>
        private const string filename_CODE_IDX                  = "EM_BSUBY_CODE_IDX.IDX";
        private const string filename_CODE_RES                  = "EM_BSUBY_CODE_RES.RES";

        /// <summary>
        /// Task id to STRUCT_IDX_BSUBY start offset and length in EM_BSUBY_RES.RES, filled by
        /// IDX_Load.
        /// </summary>
        public Hashtable IDX_BSUBY_HASH                         { get; set; }   //BSUBY Index hashTable
        /// <summary>
        /// Task id to List&lt;STRUCT_EM_BSUBY&gt;, filled one key at a time by
        /// get_master_bsuby_taskid.
        /// </summary>
        public Hashtable BSUBY_HASH                             { get; set; }   //BSUBY chache 관리
        /// <summary>
        /// Effect code to STRUCT_IDX_BSUBY_CODE start offset and length in EM_BSUBY_CODE_RES.RES,
        /// filled by IDX_Load.
        /// </summary>
        public Hashtable IDX_BSUBY_CODE_HASH                    { get; set; }   //BSUBY Index hashTable
        /// <summary>
        /// Effect code to List&lt;STRUCT_EM_BSUBY_CODE&gt;, filled in bulk by DB_Load or one code
        /// at a time by get_master_bsuby.
        /// </summary>
        public Hashtable BSUBY_CODE_HASH                        { get; set; }   //BSUBY chache 관리

        /// <summary>
        /// Opened by IDX_Load and kept open so that LoadFile can seek into it on each cache miss;
        /// fileCodeResource plays the same role for LoadFile_Code.
        /// </summary>
        private FileStream  fileResource;                                       //바이너리 파일 리드용
        private FileStream  fileCodeResource;                                   //바이너리 파일 리드용

        /// <summary>
        /// Set true by IDX_Load or DB_Load and false by the constructor and Dispose; nothing in
        /// this class reads it.
        /// </summary>
        public bool IsLoad                                      { get; set; }   // 로딩 판단

        public Torvero.sqlConn Database { get; set; }
        
        /// <summary>
        /// Creates empty tables and, unless TrPublic.loginInfo.blLocal is set, loads both indexes
        /// at once, so construction throws FileNotFoundException when any of the four files is
        /// missing.
        /// </summary>
        public clsBsuby()
        {
            IsLoad                                              = false;
            BSUBY_HASH                                          = new Hashtable();
            IDX_BSUBY_HASH                                      = new Hashtable();

            BSUBY_CODE_HASH                                     = new Hashtable();
            IDX_BSUBY_CODE_HASH                                 = new Hashtable();

            // 로컬 파일 사용중이면 로딩 막도록
            if( !TrPublic.loginInfo.blLocal ) {
                IDX_Load();
            }
        }

        /// <summary>
        /// 수가보험 이력 정보 IDX 로딩
        /// </summary>
        /// <returns></returns>
        public bool IDX_Load()
        {
            // All four files are checked before any stream is opened, so a missing file fails with
            // a FileNotFoundException that carries only the file name.
            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_IDX);
            }

            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_CODE_IDX);
            }

            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_CODE_RES);
            }

            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            // st sums the block lengths, so each key starts where the previous block ended: lines
            // "A|120" and "B|80" give A start 0 and B start 120, and a third key would start at
            // 200. The blocks must therefore sit back to back in the resource file in index-line
            // order.
            int    st       = 0;
            string sCode;
            string[]    code_st_ln;

            // Both resource streams stay open after this method returns, because the LoadFile
            // methods seek into them later.
            fileResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            fileCodeResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_RES), FileMode.Open, FileAccess.Read);

            StreamReader sr1 = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);
            StreamReader sr2 = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_CODE_IDX), Encoding.Default);

            while (sr1.Peek() > -1)
            {
                // A line without '|', including an empty line, has no second field, so
                // code_st_ln[1] throws IndexOutOfRangeException.
                code_st_ln = sr1.ReadLine().Split(FieldSeparate.ToCharArray());         //필드 분리
                sCode = code_st_ln[0];

                STRUCT_IDX_BSUBY idx_el = new STRUCT_IDX_BSUBY();
                idx_el.iStart_Res = st;
                idx_el.iLength_Res = TrFuncs.StrToInt(code_st_ln[1]);

                // Hashtable.Add throws ArgumentException on a repeated key, so each code may
                // appear only once per index file. A second IDX_Load call without Dispose also
                // fails here, because the tables still hold the first call's keys.
                IDX_BSUBY_HASH.Add(sCode, idx_el);
                st += idx_el.iLength_Res;              //바이너리 시작 인덱스 - 전체 Length 누적 / index.bin 파일 한번 읽어서 캐싱 한번에
            }

            sr1.Close();

            // The code index describes a separate file, so its offsets restart at 0.
            st = 0;
            while (sr2.Peek() > -1)
            {
                code_st_ln  = sr2.ReadLine().Split(FieldSeparate.ToCharArray());         //필드 분리
                sCode       = code_st_ln[0];

                STRUCT_IDX_BSUBY_CODE idx_el = new STRUCT_IDX_BSUBY_CODE();
                idx_el.iStart_Res = st;
                idx_el.iLength_Res = TrFuncs.StrToInt(code_st_ln[1]);

                IDX_BSUBY_CODE_HASH.Add(sCode, idx_el);
                st += idx_el.iLength_Res;              //바이너리 시작 인덱스 - 전체 Length 누적 / index.bin 파일 한번 읽어서 캐싱 한번에
            }

            sr2.Close();

            IsLoad = true;

            return true;
        }

        /// <summary>
        /// 적응증 코드로 DB 로딩 처리
        /// </summary>
        /// <returns></returns>
        public bool DB_Load()
        {
            string sEffectCode  = string.Empty;
            string sEffectCode12= string.Empty;
            StringBuilder sb    = new StringBuilder();
            // The query keeps rows whose bDelete is 'N' (a null bDelete counts as 'Y') and whose
            // cdApplyEnd is not before the date that TrFuncs.AddXYear gives for today with -3. The
            // ORDER BY groups each effect code's rows together and places rows that share bunru,
            // cheGubun and start side by side, which the grouping loop relies on.
            sb.Append("  SELECT dbo.md(2,1,1,cast(cTaskId as integer)+1, 1) + cTaskGubun as cTaskId     ,     ");
            sb.Append("     cEffectBunru,  ");
            sb.Append("     cEffectCode, ");
            sb.Append("     cCheGubun,  ");
            sb.Append("     cdApplyStart, ");
            sb.Append("     cdApplyEnd ");
            sb.Append(" FROM EM_BSUBY                                         ");
            sb.Append(" WHERE isnull(bDelete,'Y') = 'N'                ");
            sb.Append("     and cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "' ");
            sb.Append("     and ( dbo.md(2,1,1,cast(cTaskId as integer)+1, 1)    < '16000000' ");
            sb.Append("  OR dbo.md(2,1,1,cast(cTaskId as integer)+1, 1)    > '18000000' ) ");
            sb.Append("  ORDER BY cEffectCode, cEffectBunru, cCheGubun, cdApplyStart ");

            // A null table makes DB_Load return false and leaves the cache unchanged.
            DataTable dTb = this.Database.CmdTable(sb.ToString());

            if (dTb == null)
            {
                return false;
            }

            // struct_t is a value type, so each Add stores a copy, and later changes to struct_t
            // leave entries already in a list unchanged.
            STRUCT_EM_BSUBY_CODE struct_t;

            List<STRUCT_EM_BSUBY_CODE> struct_Temp = new List<STRUCT_EM_BSUBY_CODE>();
            sEffectCode     = string.Empty;

            struct_t.cTaskId = string.Empty;
            struct_t.cCheGubun = string.Empty;
            struct_t.cEffectBunru = string.Empty;
            struct_t.cdApplyEnd = string.Empty;
            struct_t.cdApplyStart = string.Empty;
            struct_t.bDelete = "N";

            // Consecutive rows with the same effect code, cEffectBunru, cCheGubun, start and end
            // become one entry whose cTaskId joins their task ids. Example: rows (E1,T1) and
            // (E1,T2) with equal keys, followed by (E2,T3). The third row pushes the E1 entry with
            // cTaskId "T1T2" and caches [T1T2] under E1; the E2 entry is added after the loop.
            foreach (DataRow oR in dTb.Rows)
            {
                // This check runs before the effect-code check so that the previous code's last
                // merged entry is in struct_Temp before that list is cached.
                if (!string.IsNullOrWhiteSpace(sEffectCode12)
                    && sEffectCode12 != (
                                            oR["cEffectCode"].ToString()
                                            + oR["cEffectBunru"].ToString()
                                            + oR["cCheGubun"].ToString()
                                            + oR["cdApplyStart"].ToString()
                                            + oR["cdApplyEnd"].ToString()
                                       )) // 계중약품구분 적용일자가 다르면
                {
                    struct_Temp.Add(struct_t);                  // 코드별 리스트에 추가하고, 아래에서 다른 코드 처리
                    struct_t.cTaskId = string.Empty;
                }

                if (!string.IsNullOrEmpty(sEffectCode) && sEffectCode != oR["cEffectCode"].ToString().Trim())    // 적용증 코드가 다르면 
                {
                    // The cache key is the trimmed code, while the composite comparison uses the
                    // raw values. Add throws if the code is already cached, for example by an
                    // earlier get_master_bsuby call.
                    BSUBY_CODE_HASH.Add(sEffectCode, struct_Temp);                                              // 적용증 코드 캐싱
                    struct_Temp = new List<STRUCT_EM_BSUBY_CODE>();                                             // 새로운 적용증 코드에 대한 리스트 생성
                }

                struct_t.cTaskId = struct_t.cTaskId + oR["cTaskId"].ToString();

                // 같은 청구구분의 경우도 추가 합산
                struct_t.cCheGubun      = oR["cCheGubun"].ToString();
                struct_t.cEffectBunru   = oR["cEffectBunru"].ToString();
                struct_t.cdApplyEnd     = oR["cdApplyEnd"].ToString();
                struct_t.cdApplyStart   = oR["cdApplyStart"].ToString();
                sEffectCode             = oR["cEffectCode"].ToString().Trim();
                sEffectCode12           = oR["cEffectCode"].ToString() + oR["cEffectBunru"].ToString() + oR["cCheGubun"].ToString()+ oR["cdApplyStart"].ToString()+ oR["cdApplyEnd"].ToString();


            }



            // The last composite's entry is still pending when the loop ends, so it is added here
            // and its code is cached.
            struct_Temp.Add(struct_t);                  // 코드별 리스트에 추가
            BSUBY_CODE_HASH.Add(sEffectCode, struct_Temp);       //테이터 캐싱 처리

            // DB_Load leaves the task-id tables alone, so get_master_bsuby_taskid still depends on
            // IDX_Load.
            IsLoad = true;
            return true;
        }
        #endregion

        #region Loadfile 비교
        /// <summary>
        /// 적응증 코드 수가보험 정보 반환함수
        /// </summary>
        /// <param name="sEffectCode"></param>
        /// <returns></returns>
        public List<STRUCT_EM_BSUBY_CODE> get_master_bsuby(string sEffectCode)
        {
            // 적응증 앞에 빈칸 있을시 치환
            sEffectCode = sEffectCode.Trim();

            // 바이너리 로딩 방식
            // 캐시에서 먼저 찾고
            if (BSUBY_CODE_HASH.ContainsKey(sEffectCode))
            {
                // A hit returns the cached list itself, so a caller that modifies it changes what
                // later callers receive.
                return (List<STRUCT_EM_BSUBY_CODE>)BSUBY_CODE_HASH[sEffectCode];
            }

            // 없으면 인덱스에서 찾고, 없으면 끝
            if (!IDX_BSUBY_CODE_HASH.Contains(sEffectCode))
            {
                // A code missing from the index gets a new, uncached empty list; before IDX_Load
                // has run, the index is empty and every uncached code ends here.
                return new List<STRUCT_EM_BSUBY_CODE>();
            }

            // 인덱스에 있으면 binary 에서 읽고 캐싱처리
            List<STRUCT_EM_BSUBY_CODE> record   = LoadFile_Code(sEffectCode, (STRUCT_IDX_BSUBY_CODE)IDX_BSUBY_CODE_HASH[sEffectCode]);           //실제 RES 파일에서 읽음
            BSUBY_CODE_HASH.Add(sEffectCode, record);      
            return record;
        }

        /// <summary>
        /// .Res 바이너리 파일 접근 - 적응증코드
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="idx_bsuby_code"></param>
        /// <returns></returns>
        private List<STRUCT_EM_BSUBY_CODE> LoadFile_Code(string sCode, STRUCT_IDX_BSUBY_CODE idx_bsuby_code)
        {
            // Reads the code's block, splits it on '^' into records and each record on '|' into
            // fields, and skips blank records and records with fewer fields than
            // ENUM_BSUBY_CODE_RES has members. Example: "B1|C1|N|20200101|99991231|T1" gives
            // cEffectBunru B1, cCheGubun C1, bDelete N, start 20200101, end 99991231 and cTaskId
            // T1.
            List<STRUCT_EM_BSUBY_CODE> rt_data   = new List<STRUCT_EM_BSUBY_CODE>();

            // The start is a byte position, so the index lengths must count bytes of the
            // Encoding.Default text decoded below.
            fileCodeResource.Position           = idx_bsuby_code.iStart_Res;
            int length                          = Enum.GetValues(typeof(ENUM_BSUBY_CODE_RES)).Length;

            byte[] data                         = new byte[idx_bsuby_code.iLength_Res];
            fileCodeResource.Read(data, 0, data.Length);

            string record                       = System.Text.Encoding.Default.GetString(data);
            string[] records                    = record.Split(LineSeparate.ToCharArray());


            foreach (string _record in records)
            {   
                if (string.IsNullOrWhiteSpace(_record))
                {
                    continue;
                }

                string[] s_data = _record.Split(FieldSeparate.ToCharArray());

                if (s_data.Length >= length)
                {
                    STRUCT_EM_BSUBY_CODE _struct_Bsuby = new STRUCT_EM_BSUBY_CODE();

                    _struct_Bsuby.cEffectBunru          = s_data[0];
                    _struct_Bsuby.cCheGubun             = s_data[1];
                    _struct_Bsuby.bDelete               = s_data[2];
                    // Field 3 holds the start and field 4 the end, even though the end is assigned
                    // first.
                    _struct_Bsuby.cdApplyEnd            = s_data[4];
                    _struct_Bsuby.cdApplyStart          = s_data[3];
                    _struct_Bsuby.cTaskId               = s_data[5];

                    rt_data.Add(_struct_Bsuby);
                }
            }

            return rt_data;
        }

        /// <summary>
        /// 수가보험코드로 정보 반환함수
        /// </summary>
        /// <param name="sTaskId"></param>
        /// <returns></returns>
        public List<STRUCT_EM_BSUBY> get_master_bsuby_taskid(string sTaskId, string sTaskGbn, char cUnrecogu)
        {
            // cUnrecogu 안쓰고 있음
            // 수가코드 앞에 빈칸 있을시 치환
            sTaskId = sTaskId.Trim();

            // 바이너리 로딩 방식
            // 캐시에서 먼저 찾고
            if (BSUBY_HASH.ContainsKey(sTaskId))
            {
                // Uses the same cache-then-index lookup as get_master_bsuby over the task-id
                // tables; only sTaskId takes part in it.
                return (List<STRUCT_EM_BSUBY>)BSUBY_HASH[sTaskId];
            }

            // 없으면 인덱스에서 찾고, 없으면 끝
            if (!IDX_BSUBY_HASH.Contains(sTaskId))
            {
                return new List<STRUCT_EM_BSUBY>();
            }

            // 인덱스에 있으면 binary 에서 읽고 캐싱처리
            List<STRUCT_EM_BSUBY> record        = LoadFile(sTaskId, (STRUCT_IDX_BSUBY)IDX_BSUBY_HASH[sTaskId]);           //실제 RES 파일에서 읽음
            BSUBY_HASH.Add(sTaskId, record);        //테이터 캐싱 처리
            return record;
        }

        /// <summary>
        /// .Res 바이너리 파일 접근 - 수가보험코드
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="idx_bsuby"></param>
        /// <returns></returns>
        private List<STRUCT_EM_BSUBY> LoadFile(string sCode, STRUCT_IDX_BSUBY idx_bsuby)
        {
            // Parses a task-id block the same way as LoadFile_Code, with fields in the order
            // cTaskGubun, cCheGubun, cEffectCode, cEffectBunru, start, end and bDelete, and a
            // minimum field count taken from ENUM_BSUBY_RES.
            List<STRUCT_EM_BSUBY> rt_data   = new List<STRUCT_EM_BSUBY>();

            fileResource.Position   = idx_bsuby.iStart_Res;
            int length              = Enum.GetValues(typeof(ENUM_BSUBY_RES)).Length;

            byte[] data             = new byte[idx_bsuby.iLength_Res];
            fileResource.Read(data, 0, data.Length);

            string record           = System.Text.Encoding.Default.GetString(data);
            string[] records        = record.Split(LineSeparate.ToCharArray());


            foreach (string _record in records)
            {
                if (string.IsNullOrWhiteSpace(_record))
                {
                    continue;
                }

                string[] s_data = _record.Split(FieldSeparate.ToCharArray());

                if (s_data.Length >= length)
                {
                    STRUCT_EM_BSUBY _struct_Bsuby = new STRUCT_EM_BSUBY();

                    _struct_Bsuby.cTaskGubun        = s_data[0];
                    _struct_Bsuby.cCheGubun         = s_data[1];
                    _struct_Bsuby.cEffectCode       = s_data[2];
                    _struct_Bsuby.cEffectBunru      = s_data[3];
                    _struct_Bsuby.cdApplyEnd        = s_data[5];
                    _struct_Bsuby.cdApplyStart      = s_data[4];
                    _struct_Bsuby.bDelete           = s_data[6];

                    rt_data.Add(_struct_Bsuby);
                }
            }

            return rt_data;
        }
        #endregion

        #region 적응증코드 비교
        /// <summary>
        /// 적응증 코드로 수가보험코드 반환 함수
        /// </summary>
        /// <param name="byakas"></param>
        /// <returns></returns>
        public List<STRUCT_EM_BSUBY_CODE> getbsuby_effectcode_match(List<STRUCT_GM_BYAKA> byakas)
        {
            // For each byaka ending on 99991231, it fetches that effect code's list and keeps the
            // entries whose cEffectBunru equals the byaka's. Matches from all byakas go into one
            // list, so two byakas with the same code and bunru add the same entries twice; empty
            // input gives an empty list.
            List<STRUCT_EM_BSUBY_CODE> results        = new List<STRUCT_EM_BSUBY_CODE>();
            List<STRUCT_EM_BSUBY_CODE> record         = new List<STRUCT_EM_BSUBY_CODE>();

            foreach (STRUCT_GM_BYAKA byaka in byakas)
            {
                // 적용종료일이 99991231인 경우에만 수가보험 코드 추가
                if (byaka.cdApplyEnd == "99991231")
                {
                    // The list returned here is the cached instance; it is only iterated, so the
                    // cache stays unchanged.
                    results = get_master_bsuby(byaka.cEffectCode);

                    foreach (STRUCT_EM_BSUBY_CODE result in results)
                    {
                        if (result.cEffectBunru == byaka.cEffectBunru)
                        {
                            record.Add(result);
                        }
                    }
                }
            }

            return record;
        }
        #endregion

        /// <summary>
        /// Empties all four tables and closes both streams; lookups then return empty lists until
        /// IDX_Load runs again, and DB_Load refills only the effect-code cache.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;
            BSUBY_HASH.Clear();
            IDX_BSUBY_HASH.Clear();
            BSUBY_CODE_HASH.Clear();
            IDX_BSUBY_CODE_HASH.Clear();

            if( this.fileResource != null ) {
                this.fileResource.Close();
            }

            if( this.fileCodeResource != null ) {
                this.fileCodeResource.Close();
            }
        }
    }
}
