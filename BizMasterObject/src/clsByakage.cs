/*
 * Serves age-rule lists per effect code, either grouped straight from GM_BYAKAGE by DB_Load or
 * read lazily from an index and resource file pair after IDX_Load, and caches each list in
 * BYAKAGE_HASH. get_YakAge checks the cache, then the index, and on an index hit parses the code's
 * block from the open stream. GetAgeLoadFile instead scans the whole resource file, filters
 * records by an age rule and maps each hit's byte offset back to the effect code whose block
 * contains it.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using Torvero;

namespace BizMasterObject
{
    /// <summary>
    /// 단위  : 단일
    /// 프로젝트 : 바칙 및 특수질환 마스터
    /// 설명  : 약가 그룹 로드
    ///         동일 품목명 그룹 로드
    /// </summary>
    /// 약가 이력 정보 조회 인덱싱 관련 이력 및 특수 질환 기호 처리 관련
    public class clsByakage
    {
        #region idx 관련
        /// <summary>
        /// '^' separates records inside a block and '|' separates fields, the same layout that
        /// clsBsuby reads.
        /// </summary>
        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory   = "\\Resource Data\\";
        /// <summary>
        /// Each index line is "code|length", where length is the byte size of that code's block in
        /// GM_BYAKAGE_RES.RES.
        /// </summary>
        private const string filename_IDX   = "GM_BYAKAGE_IDX.IDX";
        private const string filename_RES   = "GM_BYAKAGE_RES.RES";

        /// <summary>
        /// Effect code to the STRUCT_IDX_BYAKAGE start and length, rebuilt on every IDX_Load call.
        /// </summary>
        public Hashtable IDX_BYAKAGE_HASH   { get; set; }   //BYAKAGE Idex hashTable
        
        /// <summary>
        /// Assigned by IDX_Load and kept open for LoadFile's seeks; Dispose closes it.
        /// </summary>
        private FileStream  fileResource;                   //바이너리 파일 리드용

        /// <summary>
        /// Effect code to List&lt;STRUCT_GM_BYAKAGE&gt;; a hit returns the cached list itself.
        /// </summary>
        public Hashtable BYAKAGE_HASH     { get; set; }         //BYAKAGE chache 관리
        public bool IsLoad { get; set; }                        // 로딩 판단

        public Torvero.sqlConn Database { get; set; }

        /// <summary>
        /// Creates empty tables only; IDX_Load or DB_Load must run before any lookup can find
        /// something.
        /// </summary>
        public clsByakage()
        {
            IsLoad              = false;
            BYAKAGE_HASH        = new Hashtable();
            IDX_BYAKAGE_HASH    = new Hashtable();
        }

        /// <summary>
        /// 약가 정보 IDX 로딩
        /// </summary>
        /// <returns></returns>
        public bool IDX_Load()
        {
            // Both files are checked before any stream is opened, so a missing one throws
            // FileNotFoundException naming just that file.
            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw new FileNotFoundException("File Not Found", filename_IDX);
            }

            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            // nSt sums the block lengths: lines "A|120" and "B|80" give A start 0 and B start 120,
            // so the blocks must sit back to back in index order.
            int nSt     = 0;
            string sCode;
            string[] code_st_ln;

            fileResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            // Both tables are replaced rather than cleared, so repeated calls do not collide on
            // existing keys, but every cached list, including DB_Load's, is dropped.
            BYAKAGE_HASH        = new Hashtable();
            IDX_BYAKAGE_HASH    = new Hashtable();

            while (sr.Peek() > -1)
            {
                // A line without '|' makes code_st_ln[1] throw IndexOutOfRangeException, and a
                // repeated code makes Add throw ArgumentException.
                code_st_ln  = sr.ReadLine().Split(FieldSeparate.ToCharArray());         //필드 분리
                sCode       = code_st_ln[0];

                STRUCT_IDX_BYAKAGE idx_el = new STRUCT_IDX_BYAKAGE();
                idx_el.iStart_Res           = nSt;
                idx_el.iLength_Res          = TrFuncs.StrToInt(code_st_ln[1]);

                IDX_BYAKAGE_HASH.Add(sCode, idx_el);
                nSt += idx_el.iLength_Res;              //바이너리 시작 인덱스 - 전체 Length 누적 / index.bin 파일 한번 읽어서 캐싱 한번에
            }

            sr.Close();
            IsLoad = true;

            return true;
        }

        #endregion

        #region DB로딩 관련
        /// <summary>
        /// 적응증 약가이력 DB로딩
        /// </summary>
        /// <returns></returns>
        public bool DB_Load()
        {
            string sEffectCode      = string.Empty;
            StringBuilder sb        = new StringBuilder();
            sb.Append(" SELECT cEffectCode ") ;
            sb.Append(" , cdApplyStart ");
            sb.Append(" , cdApplyEnd ") ;
            sb.Append(" , cPayGubun ") ;
            sb.Append(" , cAge ") ;
            sb.Append(" , cAgeGubun ");                
            sb.Append(" , cAge_PRS_CND_CD ") ;
            sb.Append("   FROM GM_BYAKAGE ");
            // Keeps rows whose cdApplyEnd is not before the date TrFuncs.AddXYear gives for today
            // with -3. The sort by code, then cdApplyStart descending, keeps each code's rows
            // together with the newest start first.
            sb.Append(" WHERE cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "'");
            sb.Append(" ORDER BY cEffectCode ASC, cdApplyStart DESC ");
            
            DataTable dTb           = this.Database.CmdTable(sb.ToString());
            
            // A null table returns false and leaves the cache as it was.
            if(dTb == null)
            {
                return false;
            }

            // struct_t is a value type, so each Add stores a copy, and overwriting it for the next
            // row leaves earlier entries intact.
            STRUCT_GM_BYAKAGE    struct_t;
            List<STRUCT_GM_BYAKAGE> struct_Temp = new List<STRUCT_GM_BYAKAGE>();
            sEffectCode = string.Empty;

            struct_t.cAge                   = 0;
            struct_t.cAgeGubun              = string.Empty;
            struct_t.cPayGubun              = string.Empty;
            struct_t.cdApplyStart           = string.Empty;
            struct_t.cdApplyEnd             = string.Empty;
            struct_t.cAge_PRS_CND_CD        = string.Empty;            

            // No rows are merged: each row becomes one entry, and a list is cached when the
            // trimmed code changes. Rows (X,20230101), (X,20200101) and (Y,20210101) cache X as
            // [20230101, 20200101] on reaching Y; Y is cached after the loop.
            foreach (DataRow oR in dTb.Rows)
            {
                if (!string.IsNullOrEmpty(sEffectCode) && sEffectCode != oR["cEffectCode"].ToString().Trim())     
                {
                    BYAKAGE_HASH.Add(sEffectCode, struct_Temp);   
                    struct_Temp = new List<STRUCT_GM_BYAKAGE>();     
                }
                struct_t.cPayGubun          = oR["cPayGubun"].ToString();
                struct_t.cAge               = TrFuncs.StrToInt(oR["cAge"].ToString(), true);
                struct_t.cAgeGubun          = oR["cAgeGubun"].ToString();
                struct_t.cdApplyEnd         = oR["cdApplyEnd"].ToString();
                struct_t.cdApplyStart       = oR["cdApplyStart"].ToString();
                struct_t.cAge_PRS_CND_CD    = oR["cAge_PRS_CND_CD"].ToString();

                struct_Temp.Add(struct_t);                 
                sEffectCode = oR["cEffectCode"].ToString().Trim();
            }     

            // With zero rows the count is 0 and nothing is cached; otherwise the last code's list,
            // still pending after the loop, is stored here.
            if( struct_Temp.Count > 0 )
            {
                BYAKAGE_HASH.Add(sEffectCode, struct_Temp);       //테이터 캐싱 처리
            }
            
            IsLoad = true;
            return true;
        }
        #endregion

        #region Loadfile 비교
        /// <summary>
        /// 약가이력 관련 데이터 반환함수
        /// </summary>
        /// <param name="sEffectCode"></param>
        /// <returns></returns>
        public List<STRUCT_GM_BYAKAGE> get_YakAge(string sEffectCode)
        {
            sEffectCode = sEffectCode.Trim();

            // Looks up in the same order as clsBsuby.get_master_bsuby: cached list, then index,
            // then a file read whose result is cached. A code missing from the index gets an
            // uncached empty list.
            if (BYAKAGE_HASH.ContainsKey(sEffectCode))
            {
                return (List<STRUCT_GM_BYAKAGE>)BYAKAGE_HASH[sEffectCode];
            }

            if (!IDX_BYAKAGE_HASH.Contains(sEffectCode))
            {
                return new List<STRUCT_GM_BYAKAGE>();
            }

            List<STRUCT_GM_BYAKAGE> record  = LoadFile(sEffectCode, (STRUCT_IDX_BYAKAGE)IDX_BYAKAGE_HASH[sEffectCode]);           //실제 RES 파일에서 읽음
            BYAKAGE_HASH.Add(sEffectCode, record);
            return record;
        }

        /// <summary>
        /// .Res 바이너리 파일 접근 
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="idx_byakage"></param>
        /// <returns></returns>
        private List<STRUCT_GM_BYAKAGE> LoadFile(string sCode, STRUCT_IDX_BYAKAGE idx_byakage)
        {
            // Reads the code's block, splits it into '^' records and '|' fields, and skips blank
            // records and those with fewer fields than ENUM_BYAKAGE_RES has members. Example:
            // "1|19|2|20200101|99991231|1" gives cPayGubun 1, cAge 19, cAgeGubun 2, start
            // 20200101, end 99991231 and cAge_PRS_CND_CD 1.
            List<STRUCT_GM_BYAKAGE> rt_data     = new List<STRUCT_GM_BYAKAGE>();

            fileResource.Position   = idx_byakage.iStart_Res;
            int length              = Enum.GetValues(typeof(ENUM_BYAKAGE_RES)).Length;

            byte[] data             = new byte[idx_byakage.iLength_Res];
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
                    STRUCT_GM_BYAKAGE _struct_Byakage = new STRUCT_GM_BYAKAGE();

                    _struct_Byakage.cPayGubun           = s_data[0];
                    _struct_Byakage.cAge                = TrFuncs.StrToInt(s_data[1],true);
                    _struct_Byakage.cAgeGubun           = s_data[2];
                    _struct_Byakage.cdApplyStart        = s_data[3];
                    _struct_Byakage.cdApplyEnd          = s_data[4];
                    _struct_Byakage.cAge_PRS_CND_CD     = s_data[5];

                    rt_data.Add(_struct_Byakage);
                }
            }

            return rt_data;
        }
         #endregion

        #region 연령비교
        /// <summary>
        /// 연령 조건에 맞는 적응증 코드 목록 반환함수
        /// </summary>
        /// <param name="sAge"></param>
        /// <param name="sGubun"></param>
        /// <returns></returns>
        public List<STRUCT_EM_BSUBY> GetAgeLoadFile(string sAge,string sGubun)
        {
            // Returns one entry per effect code whose block holds at least one record that passes
            // the sGubun age rule against sAge; only cEffectCode carries a value. The method reads
            // the resource file line by line, filters each record, finds the record's bytes in its
            // line and walks the key-sorted index entries to the block whose range contains that
            // offset.
            List<STRUCT_EM_BSUBY> rt_data   = new List<STRUCT_EM_BSUBY>();
            
            int length                      =6;
            int StartIdx                    = -1;
            int par_end                     = 0;
            int cur_end                     = 0;
            int j                           = 0;
            object key;
            string record           = string.Empty;
            STRUCT_EM_BSUBY _struct_byakage;
            _struct_byakage                     = new STRUCT_EM_BSUBY();

            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            length                              = Enum.GetValues(typeof(ENUM_BYAKAGE_RES)).Length;

            fileResource = new FileStream(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);

            // IDX_Load rebuilds both tables here, so this call also drops any lists cached by
            // get_YakAge or DB_Load.
            IDX_Load();
            // SortedList orders the entries by key, so lst[j] and newsl.GetKey(j) refer to the
            // same code. The offset walk below needs iStart_Res to rise along this order, which
            // holds when the index file lists its codes sorted.
            SortedList newsl = new SortedList(IDX_BYAKAGE_HASH);
            List<STRUCT_IDX_BYAKAGE> lst            = new List<STRUCT_IDX_BYAKAGE>();

            foreach (DictionaryEntry strEntry in newsl)
            {
                lst.Add((STRUCT_IDX_BYAKAGE)strEntry.Value);
            }

            while (sr.Peek() > -1)
            {

                record = sr.ReadLine();
                string[] records        = record.Split(LineSeparate.ToCharArray());

                byte[] data             = System.Text.Encoding.Default.GetBytes(record);

                foreach (string _record in records)
                {
                    string[] s_data = _record.Split(FieldSeparate.ToCharArray());

                    if (s_data.Length >= length)
                    {
                        // In LoadFile's layout, field 1 is cAge, field 2 is cAgeGubun and field 5
                        // is cAge_PRS_CND_CD. Inside this switch, continue moves on to the next
                        // record and break sends the record to the offset lookup. An sGubun that
                        // matches no case lets every record with enough fields through.
                        switch (sGubun)
                        {
                            case "1":
                                // Case 1 passes a record when field 2 is "1", field 5 is "1" and
                                // the age is below sAge. With sAge "19", an age of 15 passes and
                                // an age of 20 is skipped.
                                if ((s_data[2] != "1"    // 연령기준코드가1(초과)아니거나
                                    || s_data[5] != "1")//  or 연령조건코드가1(초과)아니면건너뜀
                                  )
                                {
                                    continue;
                                }
                                if (TrFuncs.StrToInt(s_data[1]) < TrFuncs.StrToInt(sAge))
                                {
                                    break;
                                }
                                continue;
                            case "2":      //19세 초과
                                if ((s_data[2] != "2"    // 연령기준코드가2(이상)아니거나
                                    || s_data[5] != "1")// or 연령조건코드가1(초과)아니면 continue
                                  )
                                {
                                    continue;
                                }
                                if (TrFuncs.StrToInt(s_data[1]) < TrFuncs.StrToInt(sAge))
                                {
                                    break;
                                }
                                continue;
                            case "3":      //19세 이상
                                if ((s_data[2] != "3"    // 연령기준코드가3(미만)아니거나
                                    || s_data[5] != "1")// 연령조건코드가1(초과)아니면건너뜀
                                  )
                                {
                                    continue;
                                }
                                if (TrFuncs.StrToInt(s_data[1]) < TrFuncs.StrToInt(sAge))
                                {
                                    break;
                                }
                                continue;
                            // Case 4 needs field 2 "3" and field 5 "4" and passes when the age is
                            // at least sAge. Cases 2 and 3 use case 1's rule with field 2 set to
                            // "2" or "3".
                            case "4":      //12세이상19세미만
                                if ((s_data[2] != "3"    // 연령기준코드가3(미만)아니거나
                                    || s_data[5] != "4")// 연령조건코드가4(이상)아니면건너뜀
                                  )
                                {
                                    continue;
                                }
                                if (TrFuncs.StrToInt(s_data[1]) >= TrFuncs.StrToInt(sAge))
                                {
                                    break;
                                }
                                continue;
                            // Case 5 needs field 2 "3" and field 5 "3" and passes only when the
                            // age exceeds sAge, for example an age of 20 against an sAge of 12.
                            case "5":        //12세이상
                                if ((s_data[2] != "3"    // 연령기준코드가3 아니거나
                                  || s_data[5] != "3")// 연령조건코드가3(이상)아니면건너뜀
                                  )
                                {
                                    continue;
                                }
                                if (TrFuncs.StrToInt(s_data[1]) <= TrFuncs.StrToInt(sAge))
                                {
                                    continue;
                                }
                                break;
                        }

                        // The search starts one byte past the previous hit, so identical records
                        // further along resolve to later offsets; only a result above -1 counts as
                        // found.
                        byte[] szLine = System.Text.Encoding.Default.GetBytes(_record);
                        StartIdx = TrFuncs.IndexOf(data, szLine, StartIdx+1);
                        if (StartIdx > -1)
                        {
                            // j and par_end persist across hits, so the walk resumes at the
                            // previous hit's block. With starts [0, 120, 200], a hit at 130 stops
                            // at j 2 and takes key 1; a later hit at 250 reaches j 3, where
                            // nextStart is int.MaxValue, and takes key 2.
                            for (; j <= lst.Count && lst.Count > 0; j++)
                            {
                                int nextStart = j < lst.Count ? lst[j].iStart_Res : int.MaxValue;
                                if (par_end <= StartIdx && StartIdx < nextStart)
                                {
                                    // A hit inside the last code's block has no later start and
                                    // is matched against an open end.
                                    key                                 = newsl.GetKey(j - 1);
                                    // The other fields are blanked so that every entry for one
                                    // code has the same values and the IndexOf check skips
                                    // repeats.
                                    _struct_byakage.cEffectBunru        = "";
                                    _struct_byakage.cCheGubun           = "";
                                    _struct_byakage.cdApplyEnd          = "";
                                    _struct_byakage.cdApplyStart        = "";
                                    _struct_byakage.cTaskGubun          = "";
                                    _struct_byakage.bDelete             = "";
                                    _struct_byakage.cEffectCode         = key.ToString();
                                    if (rt_data.IndexOf(_struct_byakage) == -1)
                                    {
                                        rt_data.Add(_struct_byakage);
                                    }
                                    break;
                                }
                                par_end                         = nextStart;
                            }
                        }
                    }
                }
               
            }
            sr.Close();

            return rt_data;
        }
        #endregion
        /// <summary>
        /// Empties both tables and closes the resource stream; lookups then return empty lists
        /// until IDX_Load or DB_Load runs again.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;
            BYAKAGE_HASH.Clear();
            IDX_BYAKAGE_HASH.Clear();

            if (this.fileResource != null)
            {
                this.fileResource.Close();
            }
        }
    }
}
