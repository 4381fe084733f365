/*
 * Looks up insurance master data (diagnoses, fees, drugs, materials and acupoints) by code and
 * answers questions about it for a given apply date. Each select method caches the rows for the
 * last requested code in a class-level table or list. It reloads through clsLoadBase only when the
 * cached first row belongs to a different code, so a call for a new code replaces the rows for the
 * previous one. Each check or get method first calls its select, then scans the cached rows for
 * one whose apply period covers the date. It reports existence flags, names, age limits, pay type
 * or unit cost through ref parameters, and returns -1 when a load reports failure, otherwise 1.
 */
using System;
using System.Collections.Generic;


using Torvero;

using BizLoadBase;
using BizMasterObject;

namespace Torvero.BizCheckLayout
{
	/// <summary>
	/// 보험검증과 관련된 비지니스루틴을 모아놓은 Biz Class
	/// </summary>
	public partial class clsBizCheckLayout
	{		
        /// <summary>
        /// Makes dt_YJoje_stack hold the rows for cp_code, reloading only on a cache miss; here the
        /// cached cCode is compared without trimming.
        /// </summary>
        private int tr_auto_select_tbjbh10( BizLoadBase.clsLoadBase clsPBT, string cYkiho
			, string cp_code )
		{
			// bJabo selects the extra filter passed to the loader: "1" when set, otherwise an
			// empty string.
			string sCode = (bJabo == true) ? "1" : "";

			// The first cached row stands for the whole table, since every row in it was loaded
			// for the same code.
			if (dt_YJoje_stack.Rows.Count > 0)
			{
				if (dt_YJoje_stack.Rows[0]["cCode"].ToString().CompareTo(cp_code) == 0)
				{
					return 1;
				}
			}
			// Rows are cleared before the loader fills the same table by ref, so rows from the
			// previous code cannot mix with the new ones.
			dt_YJoje_stack.Rows.Clear();
			// The first argument is true whenever the login is not local.
			if (!clsPBT.LoadYJOJE(TrPublic.loginInfo.blLocal == false, cYkiho, cp_code, ref dt_YJoje_stack, sCode))
			{
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Same cache-then-load pattern as above for dt_YOjae_stack, with the cached code trimmed
		/// before comparing.
		/// </summary>
		private int tr_auto_select_tbjbf10( BizLoadBase.clsLoadBase clsPBT, string cYkiho
			, string cp_code )
		{
			string sCode = (bJabo == true) ? "1" : "";
						
			if (dt_YOjae_stack.Rows.Count > 0)
			{
				if (dt_YOjae_stack.Rows[0]["cCode"].ToString().Trim().CompareTo(cp_code) == 0)
				{
					return 1;
				}
			}
			dt_YOjae_stack.Rows.Clear();
			if (!clsPBT.LoadYOJAE(TrPublic.loginInfo.blLocal == false, cYkiho, cp_code, ref dt_YOjae_stack, sCode))
			{
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Same cache-then-load pattern for dt_YYaka_stack, using LoadYYAKA.
		/// </summary>
		private int tr_auto_select_tbjrc40( BizLoadBase.clsLoadBase clsPBT
			, string cYkiho, string cp_code )
		{
			string sCode = (bJabo == true) ? "1" : "";

			if (dt_YYaka_stack.Rows.Count > 0)
			{
				if (dt_YYaka_stack.Rows[0]["cCode"].ToString().Trim().CompareTo(cp_code) == 0)
				{
					return 1;
				}
			}
			dt_YYaka_stack.Rows.Clear();
			if (!clsPBT.LoadYYAKA(TrPublic.loginInfo.blLocal == false, cYkiho, cp_code, ref dt_YYaka_stack, sCode))
			{
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Same pattern for dt_YSuga_stack, but the caller's sGubun is passed to the loader instead
		/// of the bJabo-derived code.
		/// </summary>
		private int tr_auto_select_tbjbd10_C( BizLoadBase.clsLoadBase clsPBT
			, string cYkiho, string cp_code, string sGubun )
		{
			if (dt_YSuga_stack.Rows.Count > 0)
			{
				if (dt_YSuga_stack.Rows[0]["cCode"].ToString().Trim().CompareTo(cp_code) == 0)
				{
					return 1;
				}
			}
			dt_YSuga_stack.Rows.Clear();
			if (!clsPBT.LoadYSUGA(TrPublic.loginInfo.blLocal == false, cYkiho, cp_code, ref dt_YSuga_stack, sGubun))
			{
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Loads the diagnosis rows for cp_code, then takes the first row whose apply period covers
		/// cp_adpt_dt. It reports whether the code exists, whether the sex fits, the imperfection
		/// flag, the name and the age range.
		/// </summary>
		private int tr_auto_get_sang_sex( BizLoadBase.clsLoadBase clsPBT
			, string cp_code, string cp_adpt_dt, string strSex
			, ref char cp_exist_yn, ref char cp_exist_n
			, ref char cp_exist, ref string cp_name_1, ref int iMinAge, ref int iMaxAge )
        {
            //상병 조회
            if (tr_auto_select_Sang_Yangbang(clsPBT, cp_code) == -1)
            {
                return -1;
            }

            //성별 ^^
            if (strSex == "F")
            {
                // Row sex codes are stored as X and Y, so F maps to X and any other value,
                // including empty, maps to Y.
                strSex = "X";
            }
            else
            {
                strSex = "Y";
            }

            // These defaults (-1 and 999) stay in place when no row covers the date, so an age
            // range check then accepts any age.
            iMinAge = -1;
            iMaxAge = 999;

			cp_exist = 'N';
			cp_exist_n = 'N';
			cp_exist_yn = 'N';
			cp_exist_yn = 'N';

            // Only the first covering row is used; the break stops later overlapping periods from
            // overriding it.
            for (int u = 0; u < st_BSangs.Count; u++)
			{				
                if (st_BSangs[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
					&& st_BSangs[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{					
                    // A blank sex on the row means the diagnosis applies to both sexes.
                    if (st_BSangs[u].cSex.Trim() == "" || st_BSangs[u].cSex == string.Empty)
                    {
                        cp_exist_yn = 'Y';
                    }
                    else if (st_BSangs[u].cSex == strSex)
                    {
                        cp_exist_yn = 'Y';
                    }

                    // cp_exist_n becomes Y only when the row's cImperfection is exactly "N" after
                    // trimming.
                    if (st_BSangs[u].cImperfection.Trim() == "N")
                    {
                        cp_exist_n = 'Y';
                    }

					cp_exist = 'Y';
                    cp_name_1 = st_BSangs[u].vcName;
                    iMinAge = st_BSangs[u].nMinAge;
                    iMaxAge = st_BSangs[u].nMaxAge;

					break;
				}
            }

            // strSex is a by-value parameter, so this mapping and its reversal are visible only
            // inside this method.
            if (strSex == "X")
            {
                strSex = "F";
            }
            else
            {
                strSex = "M";
            }

			return 1;
		}

        /// <summary>
        /// Fills st_BSangs with the diagnosis rows for cp_code, reusing them when the first cached
        /// row has the same trimmed code. It always returns 1.
        /// </summary>
        private int tr_auto_select_Sang_Yangbang(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            //2004.03.29 상병정보를 쿼리 수행후 Table에 저장을 한 뒤 계속 Table만 조회함으로써
            //속도 저하 없애려고 
            cp_code = cp_code.Trim();

            if (st_BSangs.Count > 0)
            {
                if (st_BSangs[0].cSang.Trim().CompareTo(cp_code) == 0)
                {
                    return 1;
                }
            }
            st_BSangs.Clear();
            // LoadBSang returns a message that is deserialized into an array of STRUCT_GM_BSANG
            // and appended to the emptied list.
            st_BSangs.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BSANG>(clsPBT.LoadBSang(cp_code)));          
            return 1;
        }

        /// <summary>
        /// Counterpart of tr_auto_get_sang_sex for the table-based diagnosis cache; it sets no age
        /// limits, and cp_exist_n follows cLawEpidGbn.
        /// </summary>
        private int tr_auto_get_hanbang_sang_sex(BizLoadBase.clsLoadBase clsPBT
            , string cp_code, string cp_adpt_dt, string strSex
            , ref char cp_exist_yn, ref char cp_exist_n
            , ref char cp_exist, ref string cp_name_1, ref int iMinAge, ref int iMaxAge)
        {
            //상병 조회
            if (tr_auto_select_Hanbang_Sang_Yangbang(clsPBT, cp_code) == -1)
            {
                return -1;
            }

            //성별 ^^//
            if (strSex == "F")
            {
                strSex = "X";
            }
            else
            {
                strSex = "Y";
            }

            cp_exist = 'N';
            cp_exist_n = 'N';
            cp_exist_yn = 'N';
            cp_exist_yn = 'N';

            // Dates are compared as strings, so cp_adpt_dt and the row dates must share one
            // fixed-width format (such as yyyyMMdd) for the ordering to hold.
            for (int u = 0; u < dt_HanSang_stack.Rows.Count; u++)
            {
                if (dt_HanSang_stack.Rows[u]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0
                    && dt_HanSang_stack.Rows[u]["cdApplyEnd"].ToString().CompareTo(cp_adpt_dt) >= 0)
                {
                    //성별
                    if (dt_HanSang_stack.Rows[u]["cSex"].ToString().Trim() == "" || dt_HanSang_stack.Rows[u]["cSex"] == System.DBNull.Value
                        || dt_HanSang_stack.Rows[u]["cSex"].ToString().Trim() == strSex)
                    {
                        // A blank, DBNull or matching sex marks the row as applicable.
                        cp_exist_yn = 'Y';
                    }

                    //불구여부
                    if (dt_HanSang_stack.Rows[u]["cLawEpidGbn"].ToString() == "N")
                    {
                        // The "N" test here is on the untrimmed column value.
                        cp_exist_n = 'Y';
                    }

                    cp_exist = 'Y';
                    cp_name_1 = dt_HanSang_stack.Rows[u]["vcName"].ToString();
                    break;
                }
            }

            return 1;
        }

        /// <summary>
        /// Caches dt_HanSang_stack by cSang; the loader receives the trimmed code and returns false
        /// on failure, which becomes -1.
        /// </summary>
        private int tr_auto_select_Hanbang_Sang_Yangbang(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            if (dt_HanSang_stack.Rows.Count > 0)
            {
                if (dt_HanSang_stack.Rows[0]["cSang"].ToString().Trim().CompareTo(cp_code) == 0)
                {
                    return 1;
                }
            }
            dt_HanSang_stack.Rows.Clear();
            if (clsPBT.LoadHanBangSang(TrPublic.loginInfo.blLocal == false, cp_code.Trim(), ref dt_HanSang_stack) == false)
            {
                return -1;
            }
            return 1;
        }

		/// <summary>
		/// Loads acupoint rows for cp_code and sets bIsCheck to whether any exist; bIsCheck starts
		/// false so a failed load leaves it false.
		/// </summary>
		private int tr_auto_select_hhyul( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, ref bool bIsCheck )
		{
			//조회 시작
			bIsCheck = false;

			if (dt_HHyul_stack.Rows.Count > 0)
			{
				//동일한 코드
				if (dt_HHyul_stack.Rows[0]["ACUPT_POINT_CD"].ToString().Trim().CompareTo(cp_code) == 0)
				{
					// A cache hit implies rows exist, because the first row was just read.
					bIsCheck = true;
					return 1;
				}
			}
			dt_HHyul_stack.Rows.Clear();
			if (clsPBT.Hanbang_HHyul(TrPublic.loginInfo.blLocal == false
				, cp_code.Trim(), ref dt_HHyul_stack) == false)
			{
				return -1;
			}

			//존재유무
			if(dt_HHyul_stack.Rows.Count > 0)
			{
				// After a fresh load, existence depends only on whether the query returned any
				// row.
				bIsCheck = true;
			}
			else
			{
				bIsCheck = false;
			}

			return 1;
		}

		/// <summary>
		/// Sets cp_exist_yn to Y when cp_excep_type_cd equals any of the five extra-drug codes on
		/// the drug row chosen for cp_adpt_dt.
		/// </summary>
		private int tr_auto_check_exist_excep_type_cd( BizLoadBase.clsLoadBase clsPBT
			, string cp_code, string cp_adpt_dt, string cp_excep_type_cd
			, ref char cp_exist_yn )
		{			
			if (tr_auto_select_tbjbd40(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			int nSelectRow = 0;

            // After the loop, nSelectRow is the index of the first covering row, or st_BYaka.Count
            // when none covers the date.
            for (nSelectRow = 0; nSelectRow < st_BYaka.Count; nSelectRow++)
			{
                if (st_BYaka[nSelectRow].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
					&& st_BYaka[nSelectRow].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{
					break;
				}
			}
            // If no row covers the date, the last loaded row is used instead. If nothing was
            // loaded, there is no row to compare, so the result stays N.
            if (st_BYaka.Count == 0)
			{
				return 1;
			}
            if (nSelectRow >= st_BYaka.Count)
			{
                nSelectRow = st_BYaka.Count - 1;
			}

            // The comparison is exact, so a value padded with spaces would not match.
            if (cp_excep_type_cd.CompareTo(st_BYaka[nSelectRow].cExtraDrug1) == 0
                || cp_excep_type_cd.CompareTo(st_BYaka[nSelectRow].cExtraDrug2) == 0
                || cp_excep_type_cd.CompareTo(st_BYaka[nSelectRow].cExtraDrug3) == 0
                || cp_excep_type_cd.CompareTo(st_BYaka[nSelectRow].cExtraDrug4) == 0
                || cp_excep_type_cd.CompareTo(st_BYaka[nSelectRow].cExtraDrug5) == 0)
			{
				cp_exist_yn = 'Y';
			}

			return 1;
		}

		/// <summary>
		/// Reports whether any fee row was loaded for cp_code.
		/// </summary>
		private int tr_auto_check_tbjbd10( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1 )
		{			
			//진찰료 입력정보
			if (tr_auto_select_tbjbd10(clsPBT, cp_code) == -1)
			{
				return -1;
			}
			cp_exist_yn = 'N';

            // Y when at least one row is in st_BSuga, N when the list is empty.
            cp_exist_yn = st_BSuga.Count.Equals(0) ? 'N' : 'Y';

			return 1;
		}

		/// <summary>
		/// Reports Y when dt_HSug1_stack holds at least one row after the select.
		/// </summary>
		private int tr_auto_check_tbjbd30( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1 )
		{			
			//치과구강 입력정보
			if (tr_auto_select_tbjbd30(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			if (dt_HSug1_stack.Rows.Count > 0)
			{				
				cp_exist_yn = 'Y';
			}
			return 1;
		}
		
		/// <summary>
		/// Reports Y as soon as any drug row is loaded for the code; a row covering the date also
		/// resets cp_low_cost_trans_add_yn to empty.
		/// </summary>
		private int tr_auto_check_tbjbd40( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1
			, ref string cp_gnl_nm_cd, ref string cp_low_cost_trans_add_yn )
		{			
			//약정보 입력정보
			if (tr_auto_select_tbjbd40(clsPBT, cp_code) == -1)
			{
				return -1;
			}
			cp_exist_yn = 'N';

            for (int i = 0; i < st_BYaka.Count; i++)
			{
				// This runs on the first pass, so any loaded row gives Y before the date test.
				cp_exist_yn = 'Y';
                if (st_BYaka[i].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
					&& st_BYaka[i].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{
					// Left untouched when no row covers the date.
					cp_low_cost_trans_add_yn = string.Empty;

					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Y only when a row in dt_HSug3_stack has an apply period covering cp_adpt_dt.
		/// </summary>
		private int tr_auto_check_tbjbd50( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1
			, ref string cp_gnl_nm_cd, ref string cp_low_cost_trans_add_yn )
		{			
			//한방 수가 입력
			if (tr_auto_select_tbjbd50(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			for (int u = 0; u < dt_HSug3_stack.Rows.Count; u++)
			{
				if (dt_HSug3_stack.Rows[u]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0
					&& dt_HSug3_stack.Rows[u]["cdApplyEnd"].ToString().CompareTo(cp_adpt_dt) >= 0)
				{
					cp_exist_yn = 'Y';
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Y only when a row in st_BWonrs covers cp_adpt_dt.
		/// </summary>
		private int tr_auto_check_tbjbe20( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1 )
		{			
			//원목 재료 정보
			if (tr_auto_select_tbjbe20(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
            for (int u = 0; u < st_BWonrs.Count; u++)
			{
                if (st_BWonrs[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
					&& st_BWonrs[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{
					cp_exist_yn = 'Y';
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Y only when a row in st_BJaer covers cp_adpt_dt.
		/// </summary>
		private int tr_auto_check_tbjbf30( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1 )
		{			
			//한방재료대 적용
			if (tr_auto_select_tbjbf30(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';

            for (int u = 0; u < st_BJaer.Count; u++)
			{
                if (st_BJaer[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
					&& st_BJaer[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{                    
					cp_exist_yn = 'Y';
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Loads rows for the institution code and cp_code, then looks for one whose period
		/// contains the date.
		/// </summary>
		private int tr_auto_check_tbjbe10( BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn )
		{			
			//치과재료 입력정보
			if (tr_auto_select_tbjbe10(clsPBT, cYkiho
				, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			for (int u = 0; u < dt_BSuip_stack.Rows.Count; u++)
			{
				// Here the period runs from cdBuy to cdInTerm rather than from the apply start to
				// the apply end.
				if (dt_BSuip_stack.Rows[u]["cdBuy"].ToString().CompareTo(cp_adpt_dt) <= 0
					&& dt_BSuip_stack.Rows[u]["cdInTerm"].ToString().CompareTo(cp_adpt_dt) >= 0)
				{
					cp_exist_yn = 'Y';
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Y when any row's apply start is on or before cp_adpt_dt; no end date is checked.
		/// </summary>
		private int tr_auto_check_tbjbh10( BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn )
		{			
			//제제수가 입력정보
			if (tr_auto_select_tbjbh10(clsPBT, cYkiho
				, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			for (int u = 0; u < dt_YJoje_stack.Rows.Count; u++)
			{
				// Example: with starts 20070101 and 20090101 and date 20080615, the first row
				// already gives Y.
				if (dt_YJoje_stack.Rows[u]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0)
				{
					cp_exist_yn = 'Y';
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Y when a row's cdBuy to cdInTerm period contains cp_adpt_dt.
		/// </summary>
		private int tr_auto_check_tbjbf10( BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn )
		{			
			//한방재료 관리용 조제부분 입력정보
			if (tr_auto_select_tbjbf10(clsPBT, cYkiho
				, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			for (int u = 0; u < dt_YOjae_stack.Rows.Count; u++)
			{
				if (dt_YOjae_stack.Rows[u]["cdBuy"].ToString().CompareTo(cp_adpt_dt) <= 0
					&& dt_YOjae_stack.Rows[u]["cdInTerm"].ToString().CompareTo(cp_adpt_dt) >= 0)
				{
					cp_exist_yn = 'Y';
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Loads rows with the caller's sGubun, then gives Y when any apply start is on or before
		/// cp_adpt_dt.
		/// </summary>
		private int tr_auto_check_tbjbd10_C( BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code
			, string cp_adpt_dt, string sGubun, ref char cp_exist_yn )
		{
			if (tr_auto_select_tbjbd10_C(clsPBT, cYkiho, cp_code, sGubun) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			for (int u = 0; u < dt_YSuga_stack.Rows.Count; u++)
			{
				if (dt_YSuga_stack.Rows[u]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0)
				{
					cp_exist_yn = 'Y';
					break;
				}
			}
			
			return 1;
		}

		/// <summary>
		/// Y when any drug row's apply start is on or before cp_adpt_dt.
		/// </summary>
		private int tr_auto_check_tbjrc40( BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code
			, string cp_adpt_dt, ref char cp_exist_yn )
		{			
			//약품 입력정보
			if (tr_auto_select_tbjrc40(clsPBT, cYkiho, cp_code) == -1)
			{
				return -1;
			}

			cp_exist_yn = 'N';
			for (int u = 0; u < dt_YYaka_stack.Rows.Count; u++)
			{
				if (dt_YYaka_stack.Rows[u]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0)
				{
					cp_exist_yn = 'Y';
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Copies cPayGubun from the first fee row covering cp_adpt_dt; cp_pay_type keeps the
		/// caller's value when none covers it.
		/// </summary>
		private int tr_auto_get_pay_type_tbjbd10( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref string cp_pay_type )
		{			
			//진찰료 입력정보
			if (tr_auto_select_tbjbd10(clsPBT, cp_code) == -1)
			{
				return -1;
			}

            // The first covering row wins.
            for (int u = 0; u < st_BSuga.Count; u++)
			{
                if (st_BSuga[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
                    && st_BSuga[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{
                    cp_pay_type = st_BSuga[u].cPayGubun;
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Reads cPayGubun from st_BSuga after calling the dental select.
		/// </summary>
		private int tr_auto_get_pay_type_tbjbd30( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref string cp_pay_type )
		{
			//치과구강 입력정보
			if (tr_auto_select_tbjbd30(clsPBT, cp_code) == -1)
			{
				return -1;
			}

            for (int u = 0; u < st_BSuga.Count; u++)
			{
                if (st_BSuga[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
                    && st_BSuga[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{
                    cp_pay_type = st_BSuga[u].cPayGubun;
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Copies cPayGubun from the first drug row covering cp_adpt_dt.
		/// </summary>
		private int tr_auto_get_pay_type_tbjbd40( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref string cp_pay_type )
		{
			//약정보 입력정보
			if (tr_auto_select_tbjbd40(clsPBT, cp_code) == -1)
			{
				return -1;
			}
            for (int u = 0; u < st_BYaka.Count; u++)
			{
                if (st_BYaka[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
                    && st_BYaka[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
                {
                    cp_pay_type = st_BYaka[u].cPayGubun;
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Reads cPayGubun from the first covering row of dt_HSug3_stack.
		/// </summary>
		private int tr_auto_get_pay_type_tbjbd50( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref string cp_pay_type )
		{			
			//치과구강 입력정보
			if (tr_auto_select_tbjbd50(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			for (int u = 0; u < dt_HSug3_stack.Rows.Count; u++)
			{
				if (dt_HSug3_stack.Rows[u]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0
					&& dt_HSug3_stack.Rows[u]["cdApplyEnd"].ToString().CompareTo(cp_adpt_dt) >= 0)
				{
					cp_pay_type = dt_HSug3_stack.Rows[u]["cPayGubun"].ToString();
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Copies cPayGubun from the first covering row of st_BWonrs.
		/// </summary>
		private int tr_auto_get_pay_type_tbjbe20( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref string cp_pay_type )
		{		
	
			//원목재료 입력정보
			if (tr_auto_select_tbjbe20(clsPBT, cp_code) == -1)
			{
				return -1;
			}
			
			for (int u = 0; u < st_BWonrs.Count; u++)
			{
                if (st_BWonrs[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
					&& st_BWonrs[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{   
                    cp_pay_type = st_BWonrs[u].cPayGubun;
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Copies cPayGubun from the first covering row of st_BJaer.
		/// </summary>
		private int tr_auto_get_pay_type_tbjbf30( BizLoadBase.clsLoadBase clsPBT, string cp_code
			, string cp_adpt_dt, ref string cp_pay_type )
		{	
	
			//한방재료 입력정보
			if (tr_auto_select_tbjbf30(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			for (int u = 0; u < st_BJaer.Count; u++)
			{
                if (st_BJaer[u].cdApplyStart.CompareTo(cp_adpt_dt) <= 0
                    && st_BJaer[u].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0)
				{                  
                    cp_pay_type = st_BJaer[u].cPayGubun;
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Unlike the existence check, the pay type lookup checks both the apply start and the
		/// apply end.
		/// </summary>
		private int tr_auto_get_pay_type_tbjbh10( BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code
			, string cp_adpt_dt, ref string cp_pay_type )
		{		
	
			//제제수가 입력정보
			if (tr_auto_select_tbjbh10(clsPBT, cYkiho, cp_code) == -1)
			{
				return -1;
			}

			
			for (int u = 0; u < dt_YJoje_stack.Rows.Count; u++)
			{
				if (dt_YJoje_stack.Rows[u]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0
					&& dt_YJoje_stack.Rows[u]["cdApplyEnd"].ToString().CompareTo(cp_adpt_dt) >= 0)
				{
					cp_pay_type = dt_YJoje_stack.Rows[u]["cPayGubun"].ToString();
					break;
				}
			}

			return 1;
		}

		/// <summary>
		/// Takes the unit cost and value point from the first fee row covering cp_adpt_dt. From
		/// 20080101 on, the cost column is chosen by one character of strSutakKiho.
		/// </summary>
		private int tr_auto_get_master_un_cost_tbjbd10( BizLoadBase.clsLoadBase clsPBT
			, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost, ref double mValuePoint )
		{			
			//진찰료 입력정보
			if (tr_auto_select_tbjbd10(clsPBT, cp_code) == -1)
			{
				return -1;
			}

            for (int u = 0; u < st_BSuga.Count; u++)
			{                
				//적용 시작
				if (cp_adpt_dt.ToString().CompareTo(st_BSuga[u].cdApplyStart) >= 0
					&& cp_adpt_dt.ToString().CompareTo(st_BSuga[u].cdApplyEnd) <= 0)
				{
					// StrNCmp compares the first 8 characters, so dates on or after 20080101 use
					// the column switch below.
					if (TrFuncs.StrNCmp(cp_adpt_dt, "20080101", 8) >= 0)
					{
						// A null from MidX skips the switch, leaving dp_master_un_cost as the
						// caller passed it.
						string cYkiCodeOne = TrFuncs.MidX(strSutakKiho, 3, 1);
						if (cYkiCodeOne != null)
						{
							// Example: a character of "4" or "5" takes mCost_Dentistry. A
							// character with no case, such as "8", leaves the cost unchanged,
							// while mValuePoint is still set.
							switch (cYkiCodeOne)
							{
								case "1":
								case "2":
									dp_master_un_cost = st_BSuga[u].mCost;
									break;
								case "0":
								case "3":
									dp_master_un_cost = st_BSuga[u].mCost_Local;
									break;
								case "4":
								case "5":
									dp_master_un_cost = st_BSuga[u].mCost_Dentistry;
									break;
								case "6":
									dp_master_un_cost = st_BSuga[u].mCost_Maternity;
									break;
								case "7":
									dp_master_un_cost = st_BSuga[u].mCost_Health;
									break;
								case "9":
									dp_master_un_cost = st_BSuga[u].mCost_Korean;
									break;
							}
						}
					}
					else
					{
						// Dates before 20080101 always use mCost.
						dp_master_un_cost = st_BSuga[u].mCost;
					}

					// Set for every covering row, whichever branch chose the cost.
					mValuePoint = st_BSuga[u].mValuePoint;
					break;
				}
			}

			return 1;
		}

		private int tr_auto_get_master_un_cost_tbjbd30( BizLoadBase.clsLoadBase clsPBT
			, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost, ref double mValuePoint )
		{			
			//치과구강 입력정보
			if (tr_auto_select_tbjbd30(clsPBT, cp_code) == -1)
			{
				return -1;
			}

			// The scan does not stop at the first covering row, so a later covering row overwrites
			// earlier values unless the rule below ends it.
			for (int u = 0; u < dt_HSug1_stack.Rows.Count; u++)
			{
				//적용 시작
				if (cp_adpt_dt.ToString().CompareTo(dt_HSug1_stack.Rows[u]["CDAPPLYSTART"].ToString()) >= 0
					&& cp_adpt_dt.ToString().CompareTo(dt_HSug1_stack.Rows[u]["CDAPPLYEND"].ToString()) <= 0)
				{
					//2008.05.02 치과재료 수가 (MCOST_DENTISTRY)
					if (TrFuncs.StrNCmp(cp_adpt_dt, "20080101", 8) >= 0)
					{
						//2003.11.02 기관종류별 ^^
						string cYkiCodeOne = TrFuncs.MidX(strSutakKiho, 3, 1);
						// There is no case for "6" here, so that character leaves
						// dp_master_un_cost unchanged.
						if (cYkiCodeOne != null)
						{
							switch (cYkiCodeOne)
							{
								case "1":
								case "2":
									dp_master_un_cost = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MCOST"].ToString());
									break;
								case "0":
								case "3":
									dp_master_un_cost = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MCOST"].ToString());
									break;
								case "4":
								case "5":
									dp_master_un_cost = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MCOST_DENTISTRY"].ToString());
									break;
								case "7":
									dp_master_un_cost = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MCOST_HEALTH"].ToString());
									break;
								case "9":
									dp_master_un_cost = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MCOST_KOREAN"].ToString());
									break;
							}
						}

						// The value point is read from the same row as the cost.
						mValuePoint = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MVALUEPOINT"].ToString(), true);

						// Example: covering rows with NGUBUN "1" then "2" return the second row's
						// values, and the scan stops there.
						if (dt_HSug1_stack.Rows[u]["NGUBUN"].ToString() == "2")
						{
							break;
						}

						continue;
					}

					//2008.05.02  기존 루틴
					dp_master_un_cost = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MCOST"].ToString());
					// For dates before 20080101 there is no break, so the last covering row's cost
					// and value point are kept.
					mValuePoint = TrFuncs.StrToDouble(dt_HSug1_stack.Rows[u]["MVALUEPOINT"].ToString(), true);
				}
			}

			return 1;
		}

		/// <summary>
		/// Collects every row whose apply start is on or before cp_adpt_dt. The first cost becomes
		/// dp_master_un_cost, and all costs are joined into dp_duple_un_cost once more than one
		/// applies.
		/// </summary>
		private int tr_auto_get_master_un_cost_tbjbd10_C( BizLoadBase.clsLoadBase clsPBT, string cYkiho
			, string cp_code, string cp_adpt_dt, string sGubun
			, ref double dp_master_un_cost, ref string dp_duple_un_cost )
		{
			double dpTempCost = 0;
			if (tr_auto_select_tbjbd10_C(clsPBT, cYkiho, cp_code, sGubun) == -1)
			{
				return -1;
			}

			// The list is reset, but dp_master_un_cost is not, so a nonzero value from the caller
			// counts as the first cost.
			dp_duple_un_cost = string.Empty;
			for (int u = 0; u < dt_YSuga_stack.Rows.Count; u++)
			{
				// Only the start date is checked; rows are taken in loaded order.
				if (cp_adpt_dt.CompareTo(dt_YSuga_stack.Rows[u]["cdApplyStart"].ToString()) >= 0)
				{
					dpTempCost = TrFuncs.StrToDouble(dt_YSuga_stack.Rows[u]["mCost"].ToString());

					// Example: with the caller's cost 0 and rows of 100, 120 and 130, the cost
					// becomes 100 and the list reads "100,120,130".
					if (dp_master_un_cost > 0)
					{
						if (dp_duple_un_cost == string.Empty)
						{
							dp_duple_un_cost = dp_master_un_cost.ToString() + "," + dpTempCost.ToString();
						}
						else
						{
							dp_duple_un_cost = dp_duple_un_cost + "," + dpTempCost.ToString();
						}
					}
					// The first cost found is kept; later rows only extend the list.
					dp_master_un_cost = (dp_master_un_cost == 0) ? dpTempCost : dp_master_un_cost;
				}
			}

			return 1;
		}
    }
}
