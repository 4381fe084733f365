/*
 * Gathers the master-data loaders into one remotable object. LoadData, LoadXSpecial and
 * SmartcheckLoadData build the loaders and, in local mode, fill them from the database. The lookup
 * methods then filter those records and return them as packed byte arrays or as DataTables. Every
 * loader, the connection and the cached tables sit in static fields, so whichever instance a call
 * reaches sees the same data. CreateDetailTables and CreateSpecialTables must run before LoadData,
 * because LoadData fills those tables in place. The three load methods log failures and return
 * false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using BizMasterObject;
using Torvero;

namespace BizLoadBase
{
	/// <summary>
	/// 마스터 데이터 앞단 : 엔진이 시작할 때 BizMasterObject 로더들을 읽고 IPC remoting 으로 등록한다.
	/// remoting 은 자기 인스턴스를 따로 만들므로 읽은 데이터는 static 으로 두어 모든 인스턴스가 같이 쓴다.
	/// byte[] 결과는 STRUCT_* 레코드를 Marshal.StructureToPtr 한 이미지(각 Marshal.SizeOf 바이트)를
	/// 이어 붙인 것 (TrFuncs.ArrayDeserializeMsg / DeserializeMsg 로 푼다).
	/// </summary>
	public class clsLoadBase : MarshalByRefObject
	{
		public event progress_delegate ProgressChange;

		private static string sYkiho = string.Empty;
		/// <summary>
		/// Assigned only inside LoadData in local mode; in engine mode the loaders receive whatever
		/// it holds, which is null unless an earlier local-mode call set it.
		/// </summary>
		private static sqlConn dbConn;

		// LoadData
		private static clsSuga cSuga;
		private static clsSuga_Car cSugaCar;
		private static clsJaer cJaer;
		private static clsJaer_Car cJaerCar;
		private static clsBwonr cBwonr;
		private static clsByakalow cByakalow;
		private static clsDuplSang cDuplSang;
		private static clsDisease cDisease;
		private static clsPharm cPharm;
		// LoadXSpecial
		private static clsBrulr cBrulr;
		private static clsBsubd cBsubd;
		private static clsBsubi cBsubi;
		private static clsBsubs cBsubs;
		private static clsBsuby cBsuby;
		private static clsByubs cByubs;
		private static clsJangb cJangb;
		private static clsHoliday cHoliday;
		// SmartcheckLoadData
		private static clsBrulm cBrulm;
		private static clsUserSet cUserSet;
		private static clsHospInfor cHospInfor;

		// 요양기관 상세 테이블 (CreateDetailTables), 특수 테이블 (CreateSpecialTables)
		private static DataTable dtYJOJE, dtYOJAE, dtYYAKA, dtYSUGA, dtBSUIP;
		private static DataTable dtBDRG, dtHSANG, dtHHYUL, dtHSUGA, dtHYAKA, dtNDRG;

		public clsLoadBase()
		{
		}

		/// <summary>
		/// Backed by a static field, so a value set through one instance is read through every
		/// other.
		/// </summary>
		public string ykiho
		{
			get { return sYkiho; }
			set { sYkiho = value; }
		}

		/// <summary>
		/// 3년 전 오늘 (yyyyMMdd)
		/// </summary>
		public string s3Year
		{
			get { return TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3); }
		}

		#region 로딩

		/// <summary>
		/// Both text arguments of the event receive sText and every flag is true; with no
		/// subscriber the call does nothing.
		/// </summary>
		private void Progress(int iValue, int iMax, string sText)
		{
			if (ProgressChange != null)
				ProgressChange(iValue, sText, sText, iMax, true, true, true, true);
		}

		/// <summary>
		/// Every column is typed string, which lets File_Table add split fields and Load_Table copy
		/// ToString values without any conversion.
		/// </summary>
		private static DataTable NewTable(params string[] sColumns)
		{
			DataTable dt = new DataTable();
			foreach (string sColumn in sColumns)
				dt.Columns.Add(sColumn, typeof(string));
			return dt;
		}

		/// <summary>
		/// 이미 있으면 그대로 둔다 (claim 마다 불려도 미리 읽은 요양기관 테이블을 지우지 않게)
		/// </summary>
		public void CreateDetailTables()
		{
			if (dtYJOJE != null)
				return;
			dtYJOJE = NewTable("cYkiho", "cCode", "cPayGubun", "cdApplyStart", "cdApplyEnd", "mInAmount");
			dtYOJAE = NewTable("cYkiho", "cCode", "cdBuy", "cdInTerm", "mInCost");
			dtYYAKA = NewTable("cYkiho", "cCode", "cdApplyStart", "cFstBuyGubun", "mInExceAvr");
			dtYSUGA = NewTable("cYkiho", "cCode", "cdApplyStart", "mCost");
			dtBSUIP = NewTable("cYkiho", "cCode", "cdBuy", "cdInTerm", "mAnalCost_1");
		}

		public void CreateSpecialTables()
		{
			// Unlike CreateDetailTables this always builds fresh tables, so calling it after
			// LoadData discards the rows already read from the resource files.
			dtBDRG  = NewTable("cCode");
			dtHSANG = NewTable("cSang", "vcName", "cSex", "cLawEpidGbn", "cdApplyStart", "cdApplyEnd");
			dtHHYUL = NewTable("ACUPT_POINT_CD");
			dtHSUGA = NewTable("cCode", "NGUBUN", "CDAPPLYSTART", "CDAPPLYEND", "MCOST", "MCOST_DENTISTRY", "MCOST_HEALTH", "MCOST_KOREAN", "MVALUEPOINT");
			dtHYAKA = NewTable("cCode", "cPayGubun", "cdApplyStart", "cdApplyEnd", "mCost");
			dtNDRG  = NewTable("cYkiho", "cDrgNo", "cdApplyStart", "cdApplyEnd", "mStdAmount", "mIldAmount", "mBStdAmount", "mBIldAmount", "mInStdAmount", "mInIldAmount", "mInBStdAmount", "mInBIldAmount", "mAvgDay", "mLowDay", "mMaxDay", "mIncenRate");
		}

		/// <summary>
		/// 수가, 약가, 재료, 상병 마스터. bYLoad 면 요양기관 상세 테이블(YJOJE/YOJAE/YYAKA)도 DB 에서 읽는다.
		/// 엔진 모드(blLocal 아님)에서는 BSUIP/DRG/한방 마스터 테이블을 Resource Data 파일에서 채운다.
		/// </summary>
		public bool LoadData(string sKiho, bool bYLoad)
		{
			try
			{
				if (TrPublic.loginInfo.blLocal)
					dbConn = sqlConn.GetsqlConn(TrPublic.loginInfo);

				Progress(0, 9, "수가 마스터");
				cSuga = new clsSuga(); cSuga.Database = dbConn;
				cSugaCar = new clsSuga_Car(); cSugaCar.Database = dbConn;
				Progress(2, 9, "재료 마스터");
				cJaer = new clsJaer(); cJaer.Database = dbConn;
				cJaerCar = new clsJaer_Car(); cJaerCar.Database = dbConn;
				Progress(4, 9, "약가 마스터");
				cBwonr = new clsBwonr(); cBwonr.Database = dbConn;
				cByakalow = new clsByakalow(); cByakalow.Database = dbConn;
				// The low-price drug loader is the only one filled explicitly here: from the
				// database in local mode, from its index file otherwise; the other loaders in this
				// method are only constructed and given the connection.
				if (TrPublic.loginInfo.blLocal) cByakalow.DB_Load(); else cByakalow.IDX_Load();
				cPharm = new clsPharm(); cPharm.Database = dbConn;
				Progress(7, 9, "상병 마스터");
				cDuplSang = new clsDuplSang(); cDuplSang.Database = dbConn;
				cDisease = new clsDisease(); cDisease.Database = dbConn;
				if (!TrPublic.loginInfo.blLocal)
				{
					// These fill the static tables in place, so dtBSUIP must already exist from
					// CreateDetailTables and the rest from CreateSpecialTables; a null table or a
					// missing file throws, and LoadData then returns false.
					File_Table(dtBSUIP, "GM_BSUIP"); File_Table(dtBDRG, "GM_BDRG"); File_Table(dtNDRG, "GM_NDRG");
					File_Table(dtHSANG, "GM_HSANG"); File_Table(dtHHYUL, "GM_HHYUL"); File_Table(dtHSUGA, "GM_HSUGA"); File_Table(dtHYAKA, "GM_HYAKA");
				}
				Progress(9, 9, "마스터 로딩 완료");

				if (bYLoad)
					return LoadYJOJE(sKiho) && LoadYOJAE(sKiho) && LoadYYAKA(sKiho);
				return true;
			}
			catch (Exception ex)
			{
				clsLog.Log("clsLoadBase.LoadData", ex.Message, true);
				return false;
			}
		}

		/// <summary>
		/// 특수심사 기준 마스터 (BSUBD/BSUBI/BSUBS/BSUBY/BYUBS/BRULR/JANGB/휴일)
		/// </summary>
		public bool LoadXSpecial()
		{
			try
			{
				Progress(0, 8, "심사기준 마스터");
				cBrulr = new clsBrulr(); cBrulr.Database = dbConn;
				cBsubd = new clsBsubd(); cBsubd.Database = dbConn;
				cBsubi = new clsBsubi(); cBsubi.Database = dbConn;
				// clsBsubs gets no connection: its constructor reads the EM_BSUBS index files in
				// either mode and throws FileNotFoundException when one is missing, which lands in
				// the catch below.
				cBsubs = new clsBsubs();
				cBsuby = new clsBsuby(); cBsuby.Database = dbConn;
				cByubs = new clsByubs(); cByubs.Database = dbConn;
				cJangb = new clsJangb(); cJangb.Database = dbConn;
				cHoliday = new clsHoliday(); cHoliday.Database = dbConn;
				// Database loads run only in local mode and stop at the first failure; in engine
				// mode the method succeeds once every loader has been constructed.
				if (TrPublic.loginInfo.blLocal &&
					!(cBrulr.DB_Load() && cBsubd.DB_Load() && cBsubi.DB_Load() && cBsuby.DB_Load() && cByubs.DB_Load() && cJangb.DB_Load() && cHoliday.DB_Load()))
					return false;
				Progress(8, 8, "심사기준 마스터 로딩 완료");
				return true;
			}
			catch (Exception ex)
			{
				clsLog.Log("clsLoadBase.LoadXSpecial", ex.Message, true);
				return false;
			}
		}

		/// <summary>
		/// 점검 메시지 (BRULM), 사용자 예외설정, 요양기관 정보
		/// </summary>
		public bool SmartcheckLoadData()
		{
			try
			{
				cBrulm = new clsBrulm(); cBrulm.Database = dbConn;
				cUserSet = new clsUserSet(); cUserSet.Database = dbConn;
				// In engine mode this constructor reads the institution settings file; in local
				// mode get_HospInfor queries the database on each call instead.
				cHospInfor = new clsHospInfor(); cHospInfor.Database = dbConn;
				if (TrPublic.loginInfo.blLocal && !(cBrulm.DB_Load() && cUserSet.DB_Load()))
					return false;
				return true;
			}
			catch (Exception ex)
			{
				clsLog.Log("clsLoadBase.SmartcheckLoadData", ex.Message, true);
				return false;
			}
		}

		#endregion

		#region byte[] 묶기

		/// <summary>
		/// 레코드마다 Marshal.StructureToPtr 이미지를 이어 붙인다.
		/// </summary>
		private static byte[] Pack<T>(IList<T> items)
		{
			// Example: with a 120-byte record and three items the array is 360 bytes and the third
			// record starts at offset 240; an empty list gives a zero-length array, not null. One
			// unmanaged buffer the size of a single record is reused for every item and released
			// in the finally block.
			int nSize = Marshal.SizeOf(typeof(T));
			byte[] bData = new byte[nSize * items.Count];
			IntPtr ptr = Marshal.AllocHGlobal(nSize);
			try
			{
				for (int i = 0; i < items.Count; i++)
				{
					Marshal.StructureToPtr(items[i], ptr, false);
					Marshal.Copy(ptr, bData, i * nSize, nSize);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
			return bData;
		}

		/// <summary>
		/// 적용기간 안의 일자인가 (일자가 비어 있으면 모두)
		/// </summary>
		private static bool InDate(string sStart, string sEnd, string sDate)
		{
			// Dates are compared as ordinal strings, so the periods must be fixed-width yyyyMMdd.
			// The date is cut with TrFuncs.MidX(…, 1, 8) and tested against the trimmed start and
			// end. Example: start 20200101, end 20201231 and date 20200615 give true, while
			// 20210105 fails the end test.
			if (string.IsNullOrWhiteSpace(sDate))
				return true;
			sDate = TrFuncs.MidX(sDate.Trim(), 1, 8);
			return string.CompareOrdinal(sStart.Trim(), sDate) <= 0 && string.CompareOrdinal(sEnd.Trim(), sDate) >= 0;
		}

		#endregion

		#region byte[] 마스터 조회

		/// <summary>
		/// sGaib "1" 은 자동차보험 수가
		/// </summary>
		public byte[] LoadBSuga(string sCode, string sGaib)
		{
			return Pack(sGaib == "1" ? cSugaCar.get_load_suga(sCode) : cSuga.get_load_suga(sCode));
		}

		public byte[] LoadBYaka(string sCode, string sGaib)
		{
			return Pack(cPharm.get_yakas(sCode));
		}

		public byte[] LoadBYakaLow(string sCode)
		{
			return Pack(cByakalow.get_YakAlow(sCode));
		}

		public byte[] LoadBWONR(string sCode)
		{
			return Pack(cBwonr.get_wonrs(sCode));
		}

		public byte[] LoadBJAER(string sCode, string sGaib)
		{
			return Pack(sGaib == "1" ? cJaerCar.get_bajer(sCode) : cJaer.get_bajer(sCode));
		}

		public byte[] LoadDUPLSang(string sCode)
		{
			return Pack(cDuplSang.get_duplsangs(sCode));
		}

		public byte[] LoadBSang(string sCode)
		{
			return Pack(cDisease.get_disease(sCode));
		}

		public byte[] get_yaka_master(string sCode, string sDate)
		{
			// The code lookup returns every record for the code; the filter keeps those whose
			// period contains sDate, or all of them when sDate is blank.
			return Pack(cPharm.get_yakas(sCode).FindAll(x => InDate(x.cdApplyStart, x.cdApplyEnd, sDate)));
		}

		public byte[] get_wonr_master(string sCode, string sDate)
		{
			return Pack(cBwonr.get_wonrs(sCode.Trim()).FindAll(x => InDate(x.cdApplyStart, x.cdApplyEnd, sDate)));
		}

		/// <summary>
		/// cGubun : 분류구분, cIsGroup : 'N' 코드, 'Y' 그룹(앞자리)코드, ' ' 모두
		/// </summary>
		public byte[] get_master_bsubd(char cGubun, string sCode, char cIsGroup, string sDate)
		{
			// A record must match cGubun, must match cIsGroup unless that argument is a space, and
			// must cover sDate. Record fields are trimmed before they are compared with the
			// one-character arguments.
			return Pack(cBsubd.get_master_bsubd(sCode).FindAll(x => x.cGubun.Trim() == cGubun.ToString()
				&& (cIsGroup == ' ' || x.cIsGroup.Trim() == cIsGroup.ToString()) && InDate(x.cdApplyStart, x.cdApplyEnd, sDate)));
		}

		public byte[] get_master_bsubs(char cGubun, string sCode, char cIsGroup, string sDate)
		{
			return Pack(cBsubs.get_master_bsubs(sCode).FindAll(x => x.cGubun.Trim() == cGubun.ToString()
				&& (cIsGroup == ' ' || x.cIsGroup.Trim() == cIsGroup.ToString()) && InDate(x.cdApplyStart, x.cdApplyEnd, sDate)));
		}

		/// <summary>
		/// 효능분류, 주성분코드, 일자
		/// </summary>
		public byte[] get_master_bsuby(string sEffectBunru, string sEffectCode, string sDate)
		{
			return Pack(cBsuby.get_master_bsuby(sEffectCode).FindAll(x => x.cEffectBunru.Trim() == sEffectBunru.Trim() && InDate(x.cdApplyStart, x.cdApplyEnd, sDate)));
		}

		public byte[] get_master_byubs(string sEffectBunru, string sEffectCode)
		{
			return Pack(cByubs.get_master_bsuby(sEffectCode).FindAll(x => x.cEffectBunru.Trim() == sEffectBunru.Trim()));
		}

		/// <summary>
		/// cIsGroup : 'N' 상병코드, 'Y' 상병 앞자리
		/// </summary>
		public byte[] get_em_bsubi(string sSang, char cIsGroup, string sDate)
		{
			return Pack(cBsubi.get_em_bsubi(sSang).FindAll(x => x.cIsGroup.Trim() == cIsGroup.ToString() && InDate(x.cdApplyStart, x.cdApplyEnd, sDate)));
		}

		/// <summary>
		/// sTaskGbn "*", cUnrecogu '*' 은 모두
		/// </summary>
		public byte[] get_master_bsubi_taskid(string sTaskId, string sTaskGbn, char cUnrecogu)
		{
			// Each wildcard skips only its own test, so "*" together with '*' returns every record
			// for the task id.
			return Pack(cBsubi.get_master_bsubi_taskid(sTaskId).FindAll(x => (sTaskGbn == "*" || x.cTaskGubun.Trim() == sTaskGbn)
				&& (cUnrecogu == '*' || x.cSangUnrecogu.Trim() == cUnrecogu.ToString())));
		}

		public byte[] get_master_bsubs_taskid(string sTaskId, string sTaskGbn)
		{
			return Pack(cBsubs.get_master_bsubs_taskid(sTaskId).FindAll(x => sTaskGbn == "*" || x.cTaskGubun.Trim() == sTaskGbn));
		}

		public byte[] get_master_byubs_taskid(string sTaskId, string sTaskGbn)
		{
			return Pack(cByubs.get_master_byubs_taskid(sTaskId).FindAll(x => sTaskGbn == "*" || x.cTaskGubun.Trim() == sTaskGbn));
		}

		/// <summary>
		/// 점검코드(앞 6자리 + 업무구분 2자리)와 구분(cChGubun, '*' 은 모두)에 맞는 BRULM
		/// </summary>
		private List<STRUCT_EM_BRULM> find_brulm(char cChGubun, string sCode, string sDate)
		{
			// The trimmed TrFuncs.MidX(…, 7, 2) value must equal each record's trimmed cTaskGubun.
			// All three conditions are combined with AND.
			string sTaskGubun = TrFuncs.MidX(sCode.Trim(), 7, 2).Trim();
			return cBrulm.get_master_brulm_taskid(sCode).FindAll(x => (cChGubun == '*' || x.cChGubun.Trim() == cChGubun.ToString())
				&& x.cTaskGubun.Trim() == sTaskGubun && InDate(x.cdApplyStart, x.cdApplyEnd, sDate));
		}

		/// <summary>
		/// EM_BRULM 한 건, 없으면 null
		/// </summary>
		public byte[] get_master_msg(char cChGubun, string sCode, string sDate)
		{
			List<STRUCT_EM_BRULM> list = find_brulm(cChGubun, sCode, sDate);
			// Callers get null, not an empty array, when nothing matches; otherwise only the first
			// matching record in loader order is packed.
			if (list.Count == 0)
				return null;
			return Pack(list.GetRange(0, 1));
		}

		/// <summary>
		/// "*" 은 모든 휴일
		/// </summary>
		public byte[] get_Holiday(string sDate)
		{
			if (sDate != "*")
				return Pack(cHoliday.get_holiday(sDate));

			List<STRUCT_GC_MONTH> list = new List<STRUCT_GC_MONTH>();
			// HOLIDAY_HASH is a hash table whose enumeration order is not defined, so the
			// flattened list is sorted ordinally by cdDate to give callers a date-ordered array.
			foreach (List<STRUCT_GC_MONTH> item in cHoliday.HOLIDAY_HASH.Values)
				list.AddRange(item);
			list.Sort((x, y) => string.CompareOrdinal(x.cdDate, y.cdDate));
			return Pack(list);
		}

		#endregion

		#region 값 조회

		public string get_master_brulr_taskilyun(string sRulenum)
		{
			return cBrulr.get_master_brulr_taskilyun(sRulenum);
		}

		public string get_JANGB(string sCode)
		{
			List<STRUCT_GM_JANGB> list = cJangb.get_JANGB(sCode);
			// Only the first record counts; when there is no record the result is an empty string.
			return list.Count > 0 ? list[0].cJangB : string.Empty;
		}

		/// <summary>
		/// 수술(cSusul '9') 수가인가
		/// </summary>
		public bool get_exist_susul_List(string sCode)
		{
			return cSuga.get_load_suga(sCode).Exists(x => x.cSusul.Trim() == "9");
		}

		/// <summary>
		/// 일자에 적용되는 점검기준(BRULM) 건수 (삭제구분 cDelete)
		/// </summary>
		public int get_master_apply_rule(char cChGubun, string sCode, string sDate, char cDelete)
		{
			// Counts instead of packing: these are the records from find_brulm whose trimmed
			// bDelete equals cDelete.
			return find_brulm(cChGubun, sCode, sDate).FindAll(x => x.bDelete.Trim() == cDelete.ToString()).Count;
		}

		#endregion

		#region 사용자 예외설정, 요양기관 정보

		public bool get_userset_exists(string sMsgGbn, string sMsgCode)
		{
			return cUserSet.get_userset_exists(sMsgGbn, sMsgCode);
		}

		public bool set_userset(string sMsgGbn, string sMsgCode, bool isDelete)
		{
			// Loader failures are logged and reported as false, whereas the lookup methods above
			// let exceptions pass through.
			try
			{
				return cUserSet.set_userset(sMsgGbn, sMsgCode, isDelete);
			}
			catch (Exception ex)
			{
				clsLog.Log("clsLoadBase.set_userset", ex.Message, true);
				return false;
			}
		}

		public DataTable get_HospInfor(string sKiho, string sYYMM)
		{
			return cHospInfor.get_HospInfor(sKiho, sYYMM);
		}

		#endregion

		#region DataTable 조회 (온라인은 메모리, 아니면 DB)

		/// <summary>
		/// 새 SQL 은 값을 파라미터(@p0..)로 넘긴다
		/// </summary>
		private static DataTable DB_Table(string sQuery, params string[] sValues)
		{
			DataTable dt = new DataTable();
			// Each value is bound to @p0, @p1 … by position, so the query text must name its
			// placeholders in the same order as sValues.
			SqlDataAdapter da = dbConn.CmdAdapter(sQuery);
			for (int i = 0; i < sValues.Length; i++)
				da.SelectCommand.Parameters.AddWithValue("@p" + i, sValues[i]);
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// sKeys : 컬럼, 값, 컬럼, 값 ...
		/// </summary>
		private static bool Select_Table(bool bOnline, DataTable dtMem, string sTable, ref DataTable dt, params string[] sKeys)
		{
			try
			{
				// Online mode filters the in-memory copy. Clone copies only the schema, and a row
				// is imported only when every key column, trimmed, equals its trimmed value.
				if (bOnline)
				{
					dt = dtMem.Clone();
					foreach (DataRow dr in dtMem.Rows)
					{
						bool bMatch = true;
						for (int i = 0; i < sKeys.Length; i += 2)
							bMatch = bMatch && dr[sKeys[i]].ToString().Trim() == sKeys[i + 1].Trim();
						if (bMatch)
							dt.ImportRow(dr);
					}
					return true;
				}

				// Example: the keys cYkiho, "123", cCode, "A1" build SELECT * FROM T WHERE cYkiho
				// = @p0 AND cCode = @p1 with the values "123" and "A1". With no keys the SELECT
				// has no filter.
				string sQuery = " SELECT * FROM " + sTable;
				string[] sValues = new string[sKeys.Length / 2];
				for (int i = 0; i < sKeys.Length; i += 2)
				{
					sQuery += (i == 0 ? " WHERE " : " AND ") + sKeys[i] + " = @p" + (i / 2);
					sValues[i / 2] = sKeys[i + 1].Trim();
				}
				dt = DB_Table(sQuery, sValues);
				return true;
			}
			catch (Exception ex)
			{
				// After a failure dt may hold a partial or earlier result, so callers must check
				// the returned flag.
				clsLog.Log("clsLoadBase." + sTable, ex.Message, true);
				return false;
			}
		}

		/// <summary>
		/// 요양기관 상세 테이블을 DB 에서 메모리로 읽는다
		/// </summary>
		private static bool Load_Table(DataTable dtMem, string sTable, string sKiho)
		{
			DataTable dt = null;
			// Always reads from the database. The memory table is cleared only after the query
			// succeeds, so a failed read keeps the old rows.
			if (!Select_Table(false, dtMem, TrPublic.loginInfo.sHospDBName + sTable, ref dt, "cYkiho", sKiho))
				return false;
			dtMem.Clear();
			foreach (DataRow dr in dt.Rows)
			{
				DataRow drNew = dtMem.NewRow();
				// Only columns present in both tables are copied, as strings; memory columns
				// missing from the query result stay empty.
				foreach (DataColumn dc in dtMem.Columns)
					if (dt.Columns.Contains(dc.ColumnName))
						drNew[dc.ColumnName] = dr[dc.ColumnName].ToString();
				dtMem.Rows.Add(drNew);
			}
			return true;
		}

		/// <summary>
		/// Resource Data\(sTable)_RES.RES 로 채운다 : 레코드는 '^', 필드는 '|' 로 나누고 필드는 테이블 컬럼 순서
		/// </summary>
		private static void File_Table(DataTable dtMem, string sTable)
		{
			dtMem.Clear();
			// Empty records are dropped, and each record's fields fill the columns by position.
			// More fields than columns make Rows.Add throw, and fewer leave the remaining columns
			// empty.
			foreach (string sRecord in File.ReadAllText(TrPublic.AppPath + "\\Resource Data\\" + sTable + "_RES.RES", Encoding.Default).Split(new char[] { '^' }, StringSplitOptions.RemoveEmptyEntries))
				dtMem.Rows.Add(sRecord.Split('|'));
		}

		public bool LoadYJOJE(string sKiho)
		{
			return Load_Table(dtYJOJE, "GH_YJOJE", sKiho);
		}

		public bool LoadYOJAE(string sKiho)
		{
			return Load_Table(dtYOJAE, "GH_YOJAE", sKiho);
		}

		public bool LoadYYAKA(string sKiho)
		{
			return Load_Table(dtYYAKA, "GH_YYAKA", sKiho);
		}

		/// <summary>
		/// Keyed by both institution and code. In online mode these search only the rows LoadData
		/// read for one institution, so another institution's key finds nothing.
		/// </summary>
		public bool LoadYJOJE(bool bOnline, string sKiho, string sCode, ref DataTable dt, string sGaib)
		{
			return Select_Table(bOnline, dtYJOJE, TrPublic.loginInfo.sHospDBName + "GH_YJOJE", ref dt, "cYkiho", sKiho, "cCode", sCode);
		}

		public bool LoadYOJAE(bool bOnline, string sKiho, string sCode, ref DataTable dt, string sGaib)
		{
			return Select_Table(bOnline, dtYOJAE, TrPublic.loginInfo.sHospDBName + "GH_YOJAE", ref dt, "cYkiho", sKiho, "cCode", sCode);
		}

		public bool LoadYYAKA(bool bOnline, string sKiho, string sCode, ref DataTable dt, string sGaib)
		{
			return Select_Table(bOnline, dtYYAKA, TrPublic.loginInfo.sHospDBName + "GH_YYAKA", ref dt, "cYkiho", sKiho, "cCode", sCode);
		}

		public bool LoadYSUGA(bool bOnline, string sKiho, string sCode, ref DataTable dt, string sGubun)
		{
			return Select_Table(bOnline, dtYSUGA, TrPublic.loginInfo.sHospDBName + "GH_YSUGA", ref dt, "cYkiho", sKiho, "cCode", sCode);
		}

		public bool LoadBSUIP(bool bOnline, string sKiho, string sCode, ref DataTable dt)
		{
			// BSUIP and the tables below are named without the sHospDBName prefix.
			return Select_Table(bOnline, dtBSUIP, "GM_BSUIP", ref dt, "cYkiho", sKiho, "cCode", sCode);
		}

		public bool LoadBDRG(bool bOnline, string sCode, ref DataTable dt)
		{
			return Select_Table(bOnline, dtBDRG, "GM_BDRG", ref dt, "cCode", sCode);
		}

		public bool LoadHanBangSang(bool bOnline, string sCode, ref DataTable dt)
		{
			return Select_Table(bOnline, dtHSANG, "GM_HSANG", ref dt, "cSang", sCode);
		}

		public bool Hanbang_HHyul(bool bOnline, string sCode, ref DataTable dt)
		{
			return Select_Table(bOnline, dtHHYUL, "GM_HHYUL", ref dt, "ACUPT_POINT_CD", sCode);
		}

		public bool get_Master_Hanbang_Yaka(bool bOnline, string sCode, ref DataTable dt)
		{
			return Select_Table(bOnline, dtHYAKA, "GM_HYAKA", ref dt, "cCode", sCode);
		}

		public bool get_Master_Hanbang_Suga(bool bOnline, string sCode, ref DataTable dt, string sGaib)
		{
			return Select_Table(bOnline, dtHSUGA, "GM_HSUGA", ref dt, "cCode", sCode);
		}

		public bool LoadNewDRG(string sKiho, string sDrgNo, ref DataTable dt)
		{
			// Unlike the other lookups, this one chooses online mode from the login mode: the
			// memory table in engine mode and the database in local mode.
			return Select_Table(!TrPublic.loginInfo.blLocal, dtNDRG, "GM_NDRG", ref dt, "cYkiho", sKiho, "cDrgNo", sDrgNo);
		}

		#endregion
	}
}
