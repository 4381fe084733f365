/*
 * Looks up drug price history by drug code, reading either a resource file set (an index plus
 * master and price-block files) or, in local mode, the GM_BYAKA table. The constructor picks one
 * loader delegate for the life of the object; in file mode it first builds a byte-offset index and
 * keeps both data files open. get_yakas is the entry point used by the rest of the class: it trims
 * the code, answers from YAKA_HASH, and otherwise calls the chosen loader, caching non-empty
 * results. getyakas_effectcode_match builds on get_yakas to gather prices of drugs sharing an
 * effect group and code, and Dispose clears both caches and closes the streams.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Torvero;

namespace BizMasterObject
{
    /// <summary>
    /// 약가 마스터 (GM_BYAKA). 파일(IDX/MST/RES) 또는 로컬 모드에서는 GM_BYAKA 테이블에서 읽고
    /// 코드별로 YAKA_HASH 에 캐싱한다.
    /// </summary>
    public class clsPharm       // 약가 정보
    {
        /// <summary>
        /// Separates the records inside one code's MST or RES byte block.
        /// </summary>
        private const string LineSeparate = "^";
        /// <summary>
        /// Separates fields within a line, and also joins the two parts of composite hash keys such
        /// as group|code in getyakas_effectcode_match.
        /// </summary>
        private const string FieldSeparate = "|";

        /// <summary>
        /// Appended to TrPublic.AppPath to locate all three resource files.
        /// </summary>
        private const String subDirectory = "\\Resource Data\\";

        private const String filename_IDX = "GM_BYAKA_IDX.IDX";
        private const String filename_MST = "GM_BYAKA_MST.MST";
        private const String filename_RES = "GM_BYAKA_RES.RES";

        /// <summary>
        /// Opened by IDX_Load and kept open; every file-mode lookup seeks within these two streams,
        /// so they must stay open until Dispose.
        /// </summary>
        private FileStream fileMaster;
        private FileStream fileResource;
        /// <summary>
        /// Shared signature of Load_FromDB and Load_FromFile, so get_yakas can call either one
        /// through get_yaka without checking the mode again.
        /// </summary>
        private delegate List<STRUCT_GM_BYAKA> LoadBYaka(string cp_code);
        private LoadBYaka get_yaka;

        #region 생성자

        public clsPharm()
        {
            YAKA_HASH     = new Hashtable();
            IDX_YAKA_HASH = new Hashtable();

            // The mode is read once here; changing TrPublic.loginInfo.blLocal later does not
            // switch the loader. In local mode Database must be assigned before the first lookup,
            // because Load_FromDB queries through it.
            if (TrPublic.loginInfo.blLocal == true)
            {
                get_yaka = new LoadBYaka(Load_FromDB);
            }
            else
            {
                // In file mode the constructor throws FileNotFoundException if any of the three
                // files is missing. The index must exist before Load_FromFile can resolve any
                // code.
                this.IDX_Load();
                get_yaka = new LoadBYaka(Load_FromFile);
            }
        }

        #endregion

        #region 속성 - 프로퍼티

        /// <summary>
        /// Maps each code from the IDX file to its STRUCT_IDX_YAKA offsets and lengths; stays empty
        /// in local mode.
        /// </summary>
        public Hashtable IDX_YAKA_HASH { get; set; }

        /// <summary>
        /// Per-code cache of loaded price lists, filled only by get_yakas.
        /// </summary>
        public Hashtable YAKA_HASH { get; set; }

        public sqlConn Database { get; set; }

        #endregion

        /// <summary>
        /// 인덱스 라인 : 코드|RES 길이|MST 길이 (길이는 Encoding.Default 바이트 수)
        /// </summary>
        public bool IDX_Load()
        {
            // All three files are checked before any stream is opened, so a missing MST or RES
            // file leaves nothing open.
            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
                throw new FileNotFoundException("File Not Found" + filename_IDX, filename_IDX);

            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST)))
                throw new FileNotFoundException("File Not Found" + filename_MST, filename_MST);

            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
                throw new FileNotFoundException("File Not Found" + filename_RES, filename_RES);

            string[] fields;
            // Running byte offsets: each code's block starts where the previous code's block
            // ended, so the IDX line order must match the block order in MST and RES. For example,
            // if the first line gives a RES length of 10 and an MST length of 20, the second code
            // starts at RES offset 10 and MST offset 20.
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

                STRUCT_IDX_YAKA idx_yaka;
                idx_yaka.iStart_Res = iStart_Res;
                idx_yaka.iStart_Mst = iStart_Mst;
                idx_yaka.iLength_Res = TrFuncs.StrToInt(fields[(int)ENUM_YAKA_IDX.RES]);
                idx_yaka.iLength_Mst = TrFuncs.StrToInt(fields[(int)ENUM_YAKA_IDX.MST]);

                // Hashtable.Add throws ArgumentException if a code appears twice in the IDX file.
                // A line that lacks one of the indexed fields throws IndexOutOfRangeException.
                IDX_YAKA_HASH.Add(fields[(int)ENUM_YAKA_IDX.CODE], idx_yaka);

                iStart_Res += idx_yaka.iLength_Res;
                iStart_Mst += idx_yaka.iLength_Mst;
            }
            reader.Close();

            return true;
        }

        /// <summary>
        /// 약품코드의 약가 이력. 빈 결과는 캐싱하지 않는다.
        /// </summary>
        public List<STRUCT_GM_BYAKA> get_yakas(string sCode)
        {
            // Trimming first makes " A01" and "A01" share one cache entry. A null code throws
            // NullReferenceException here.
            sCode = sCode.Trim();
            if (YAKA_HASH.ContainsKey(sCode))
                return (List<STRUCT_GM_BYAKA>)YAKA_HASH[sCode];

            List<STRUCT_GM_BYAKA> yakas = get_yaka(sCode);

            // A code with no records is never cached, so every later call for it goes back to the
            // file or the database.
            if (yakas.Count > 0)
                YAKA_HASH.Add(sCode, yakas);

            return yakas;
        }

        private List<STRUCT_GM_BYAKA> Load_FromFile(string sCode)
        {
            // A code absent from the index returns an empty list rather than throwing, and
            // get_yakas then leaves it uncached.
            if (IDX_YAKA_HASH.Contains(sCode) == false)
                return new List<STRUCT_GM_BYAKA>();

            return LoadFile(sCode, (STRUCT_IDX_YAKA)IDX_YAKA_HASH[sCode]);
        }

        /// <summary>
        /// MST 블록의 첫 완전한 레코드를 모든 RES 레코드에 복사한다.
        /// </summary>
        private List<STRUCT_GM_BYAKA> LoadFile(String sCode, STRUCT_IDX_YAKA idx_yaka)
        {
            // Both shared streams are repositioned on every call, so a lookup never depends on
            // where the previous one stopped reading.
            fileMaster.Position = idx_yaka.iStart_Mst;
            fileResource.Position = idx_yaka.iStart_Res;

            // A line counts as a record only if it has at least as many fields as the enum has
            // members. Shorter lines and blank lines are skipped.
            int iResFields = Enum.GetValues(typeof(ENUM_YAKA_RES)).Length;
            int iMstFields = Enum.GetValues(typeof(ENUM_YAKA_MST)).Length;

            byte[] buf = new byte[idx_yaka.iLength_Mst];
            fileMaster.Read(buf, 0, buf.Length);
            string[] fields;
            string[] arrayLine = Encoding.Default.GetString(buf).Split(LineSeparate.ToCharArray());

            // Holds the descriptive fields taken from the master block. Each price line below sets
            // only its period and price fields on it before adding it.
            STRUCT_GM_BYAKA yaka = new STRUCT_GM_BYAKA();
            List<STRUCT_GM_BYAKA> retArray = new List<STRUCT_GM_BYAKA>();

            yaka.cCode = sCode;

            // Only the first master line with enough fields is used, because of the break; later
            // master lines for the same code are ignored. If no line qualifies, the descriptive
            // fields keep their defaults and only cCode is set.
            foreach (string s in arrayLine)
            {
                if (String.IsNullOrWhiteSpace(s))
                    continue;

                fields = s.Split(FieldSeparate.ToCharArray());
                if (fields.Length >= iMstFields)
                {
                    yaka.vcKukek      = fields[(int)ENUM_YAKA_MST.VCKUKEK];
                    yaka.vcCodeName   = fields[(int)ENUM_YAKA_MST.VCCODENAME];
                    yaka.vcCompany    = fields[(int)ENUM_YAKA_MST.VCCOMPANY];
                    yaka.vcDanwi      = fields[(int)ENUM_YAKA_MST.VCDANWI];
                    yaka.cGeCode      = fields[(int)ENUM_YAKA_MST.CGECODE];
                    yaka.cExtraDrug1  = fields[(int)ENUM_YAKA_MST.CEXTRADRUG1];
                    yaka.cExtraDrug2  = fields[(int)ENUM_YAKA_MST.CEXTRADRUG2];
                    yaka.cExtraDrug3  = fields[(int)ENUM_YAKA_MST.CEXTRADRUG3];
                    yaka.cExtraDrug4  = fields[(int)ENUM_YAKA_MST.CEXTRADRUG4];
                    yaka.cExtraDrug5  = fields[(int)ENUM_YAKA_MST.CEXTRADRUG5];
                    yaka.cTuyeRoute   = fields[(int)ENUM_YAKA_MST.CTUYEROUTE];
                    yaka.cEffectBunru = fields[(int)ENUM_YAKA_MST.CEFFECTBUNRU];
                    yaka.cEffectCode  = fields[(int)ENUM_YAKA_MST.CEFFECTCODE];
                    yaka.cSpcGeGubun  = fields[(int)ENUM_YAKA_MST.CSPCGEGUBUN];
                    yaka.cAltGubun    = fields[(int)ENUM_YAKA_MST.CALTGUBUN];
                    yaka.lStanQtty    = TrFuncs.StrToDouble(fields[(int)ENUM_YAKA_MST.LSTANQTTY], true);
                    break;
                }
            }

            buf = new byte[idx_yaka.iLength_Res];
            this.fileResource.Read(buf, 0, buf.Length);
            arrayLine = Encoding.Default.GetString(buf).Split(LineSeparate.ToCharArray());

            // Each qualifying RES line yields one list entry, kept in file order. A code with
            // three price periods therefore returns three entries with identical master fields.
            foreach (string s in arrayLine)
            {
                if (string.IsNullOrWhiteSpace(s))
                    continue;

                fields = s.Split(FieldSeparate.ToCharArray());
                if (fields.Length >= iResFields)
                {
                    yaka.cdApplyStart = fields[(int)ENUM_YAKA_RES.CDAPPLYSTART];
                    yaka.cdApplyEnd   = fields[(int)ENUM_YAKA_RES.CDAPPLYEND];
                    yaka.cPayGubun    = fields[(int)ENUM_YAKA_RES.CPAYGUBUN];
                    yaka.cLowCostGbn  = fields[(int)ENUM_YAKA_RES.CLOWCOSTGBN];
                    yaka.mCost        = TrFuncs.StrToInt(fields[(int)ENUM_YAKA_RES.MCOST], true);
                    yaka.mLowAddCost  = TrFuncs.StrToInt(fields[(int)ENUM_YAKA_RES.MLOWADDCOST], true);
                    yaka.cTransExcept = fields[(int)ENUM_YAKA_RES.CTRANSEXCEPT];
                    retArray.Add(yaka);
                }
            }
            return retArray;
        }

        private List<STRUCT_GM_BYAKA> Load_FromDB(String sCode)
        {
            List<STRUCT_GM_BYAKA> retArray = new List<STRUCT_GM_BYAKA>();
            STRUCT_GM_BYAKA yaka = new STRUCT_GM_BYAKA();

            // Only periods ending on or after the cut-off set in DB_Table are returned, newest
            // start date first, one entry per row.
            foreach (DataRow dr in DB_Table(" SELECT * FROM GM_BYAKA WHERE cCode = @cCode AND cdApplyEnd >= @cdLimit ORDER BY cdApplyStart DESC ", sCode).Rows)
            {
                yaka.cCode        = sCode;
                yaka.cdApplyStart = dr["cdApplyStart"].ToString();
                yaka.cdApplyEnd   = dr["cdApplyEnd"].ToString();
                yaka.cPayGubun    = dr["cPayGubun"].ToString();
                yaka.cLowCostGbn  = dr["cLowCostGbn"].ToString();
                yaka.mCost        = TrFuncs.StrToInt(dr["mCost"].ToString(), true);
                yaka.mLowAddCost  = TrFuncs.StrToInt(dr["mLowAddCost"].ToString(), true);
                yaka.cGeCode      = dr["cGeCode"].ToString();
                yaka.vcCodeName   = dr["vcCodeName"].ToString();
                yaka.vcCompany    = dr["vcCompany"].ToString();
                yaka.cExtraDrug1  = dr["cExtraDrug1"].ToString();
                yaka.cExtraDrug2  = dr["cExtraDrug2"].ToString();
                yaka.cExtraDrug3  = dr["cExtraDrug3"].ToString();
                yaka.cExtraDrug4  = dr["cExtraDrug4"].ToString();
                yaka.cExtraDrug5  = dr["cExtraDrug5"].ToString();
                yaka.cTuyeRoute   = dr["cTuyeRoute"].ToString();
                yaka.vcDanwi      = dr["vcDanwi"].ToString();
                yaka.vcKukek      = dr["vcKukek"].ToString();
                yaka.cEffectBunru = dr["cEffectBunru"].ToString();
                yaka.cEffectCode  = dr["cEffectCode"].ToString();
                yaka.cTransExcept = dr["cTransExcept"].ToString();
                yaka.cSpcGeGubun  = dr["cSpcGeGubun"].ToString();
                yaka.cAltGubun    = dr["cAltGubun"].ToString();
                yaka.lStanQtty    = TrFuncs.StrToDouble(dr["lStanQtty"].ToString(), true);
                retArray.Add(yaka);
            }
            return retArray;
        }

        /// <summary>
        /// 값은 파라미터로 넘긴다 (@cCode, 3년 전 기준일 @cdLimit)
        /// </summary>
        private DataTable DB_Table(string sQuery, string sCode)
        {
            DataTable dt = new DataTable();
            // Database must be set before this runs. Both values are bound as named parameters, so
            // the code is never pasted into the SQL text.
            SqlDataAdapter da = Database.CmdAdapter(sQuery);
            da.SelectCommand.Parameters.AddWithValue("@cCode", sCode);
            // The cut-off is today's date moved back three years through TrFuncs. A price period
            // that ended before that date is left out of both queries.
            da.SelectCommand.Parameters.AddWithValue("@cdLimit", TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3));
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// 효능분류(cEffectBunru)와 주성분코드(cEffectCode)가 같은 약품들의 약가 이력.
        /// T 는 두 필드를 가진 레코드 (STRUCT_EM_BYUBS, STRUCT_EM_BSUBY ...)
        /// </summary>
        public List<STRUCT_GM_BYAKA> getyakas_effectcode_match<T>(List<T> items)
        {
            List<STRUCT_GM_BYAKA> record = new List<STRUCT_GM_BYAKA>();
            Hashtable effects = new Hashtable();

            foreach (T item in items)
            {
                // Reflection reads public fields named cEffectCode and cEffectBunru. For a T
                // without them, GetField returns null and the call throws NullReferenceException.
                string sEffectCode = typeof(T).GetField("cEffectCode").GetValue(item).ToString().Trim();
                string sEffectBunru = typeof(T).GetField("cEffectBunru").GetValue(item).ToString().Trim();
                // Keys combine group and code with "|", so each pair counts once however many
                // items share it. For example, items with (A, 123), (A, 123) and (B, 123) give the
                // two keys A|123 and B|123.
                if (!effects.ContainsKey(sEffectBunru + FieldSeparate + sEffectCode))
                    effects.Add(sEffectBunru + FieldSeparate + sEffectCode, sEffectCode);
            }

            List<string> codes = new List<string>();
            // Local mode narrows the candidates by querying codes per effect code, passing the
            // effect code through DB_Table's @cCode parameter. File mode has no effect-code index,
            // so every indexed code is loaded through get_yakas and is cached as a result.
            if (TrPublic.loginInfo.blLocal == true)
            {
                foreach (string sEffectCode in effects.Values)
                    foreach (DataRow dr in DB_Table(" SELECT DISTINCT cCode FROM GM_BYAKA WHERE cEffectCode = @cCode AND cdApplyEnd >= @cdLimit ", sEffectCode).Rows)
                        codes.Add(dr["cCode"].ToString().Trim());
            }
            else
            {
                foreach (string sCode in IDX_YAKA_HASH.Keys)
                    codes.Add(sCode);
            }

            foreach (string sCode in codes)
            {
                foreach (STRUCT_GM_BYAKA yaka in get_yakas(sCode))
                {
                    // The group is matched here, after loading, because the candidate query
                    // filters on effect code alone.
                    if (effects.ContainsKey(yaka.cEffectBunru.Trim() + FieldSeparate + yaka.cEffectCode.Trim()))
                        record.Add(yaka);
                }
            }
            return record;
        }

        public void Dispose()
        {
            // After Dispose, a file-mode lookup of a code that is no longer cached reads from
            // closed streams, and FileStream throws ObjectDisposedException.
            YAKA_HASH.Clear();
            IDX_YAKA_HASH.Clear();

            // The streams stay null in local mode, which never opens them.
            if (fileMaster != null)
                fileMaster.Close();
            if (fileResource != null)
                fileResource.Close();
        }
    }
}
