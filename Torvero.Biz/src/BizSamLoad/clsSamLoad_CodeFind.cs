/*
 * Holds two in-memory code tables and looks up a code's name by its cGubun and cCode pair. The
 * second table also finds an amount for a date that falls inside an item's apply range. The two
 * collection classes are typed lists searched linearly. clsSamLoad_CodeFind owns one of each and
 * picks an OLE or SQL connection when it is built. Lookups return their results through ref
 * parameters and report success with a bool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Torvero.BizSamLoad
{
    #region ▣ KPIC00010033 관련 자료 클래스
    public class clsSt_Name1
    {
        public string cGubun;
        public string cCode;
        public string n_div_cd;
        public string vcCodeName;
        public string vcCodeName2;
    }

    public class clsSt_Name1_Collection : System.Collections.CollectionBase
    {
        public clsSt_Name1 this[int index]
        {
            get { return ((clsSt_Name1)List[index]); }
            set { List[index] = value; }
        }

        public int Add(clsSt_Name1 value)
        {
            return (List.Add(value));
        }
        /// <summary>
        /// Scans in list order and returns the index of the first element whose cGubun and cCode
        /// both match by ordinal string Equals, or -1 if none does. An element with a null cGubun
        /// throws NullReferenceException.
        /// </summary>
        public int Find(string cGubun, string cCode)
        {
            for (int i = 0; i < (List.Count); i++)
            {
                if (((clsSt_Name1)List[i]).cGubun.Equals(cGubun))
                {
                    if (((clsSt_Name1)List[i]).cCode.Equals(cCode))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        public int IndexOf(clsSt_Name1 value)
        {
            return (List.IndexOf(value));
        }
    }


    #endregion

    #region ▣ KPIC00010033 관련 자료 클래스
    public class clsSt_Name2
    {
        public string cGubun;
        public string cCode;
        /// <summary>
        /// Apply-date ranges for this code. A null item throws inside tr_Expert_find_code2, and its
        /// catch turns that into a false result.
        /// </summary>
        public clsSt_Name2_Item_Collection item;
    }

    public class clsSt_Name2_Item
    {
        /// <summary>
        /// Converted with TrFuncs.StrToLong and compared against the lookup date, with both bounds
        /// inclusive.
        /// </summary>
        public string cdApplyStart;
        public string cdApplyEnd;
        public string vcCodeName;
        public double mAmount;
    }

    public class clsSt_Name2_Item_Collection : System.Collections.CollectionBase
    {
        public clsSt_Name2_Item this[int index]
        {
            get { return ((clsSt_Name2_Item)List[index]); }
            set { List[index] = value; }
        }

        public int Add(clsSt_Name2_Item value)
        {
            return (List.Add(value));
        }
    }

    public class clsSt_Name2_Collection : System.Collections.CollectionBase
    {
        public clsSt_Name2 this[int index]
        {
            get { return ((clsSt_Name2)List[index]); }
            set { List[index] = value; }
        }

        public int Add(clsSt_Name2 value)
        {
            return (List.Add(value));
        }
        /// <summary>
        /// Same first-match scan as clsSt_Name1_Collection.Find, returning -1 when no element
        /// matches both keys.
        /// </summary>
        public int Find(string cGubun, string cCode)
        {
            for (int i = 0; i < (List.Count); i++)
            {
                if (((clsSt_Name2)List[i]).cGubun.Equals(cGubun))
                {
                    if (((clsSt_Name2)List[i]).cCode.Equals(cCode))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        public int IndexOf(clsSt_Name2 value)
        {
            return (List.IndexOf(value));
        }
    }


    #endregion

    public class clsSamLoad_CodeFind
    {
        public System.Data.DataTable st_firm_sym = null;
        public sqlConn dbMain = null;
        public oleCon oConn = null;

        /// <summary>
        /// Both tables are searched by the find methods, but nothing in this class fills them, so
        /// callers must add entries before any lookup.
        /// </summary>
        public clsSt_Name1_Collection cst_name1 = new clsSt_Name1_Collection();
        public clsSt_Name2_Collection cst_name2 = new clsSt_Name2_Collection();
        public string strProduct = string.Empty;
        public string sHospDBName = string.Empty;

        /// <summary>
        /// When strProduct is "M", only oConn is set; otherwise only dbMain is set, and the other
        /// stays null. The strProduct field itself is not copied from logInfo.
        /// </summary>
        public clsSamLoad_CodeFind(clsLoginInfo logInfo)
        {

            if (logInfo.strProduct == "M")
            {
                oConn = oleCon.GetOleCon(logInfo);
            }
            else
            {
                dbMain = sqlConn.GetsqlConn(logInfo);
            }
        }

        /// <summary>
        /// Reuses an existing SQL connection, so oConn stays null.
        /// </summary>
        public clsSamLoad_CodeFind(sqlConn dbCon)
        {
            dbMain = dbCon;

        }

        public bool tr_Expert_find_code1(ref string cGubun, ref string cCode, ref string cp_div_cd_nm)
        {
            // An empty table returns false at once and leaves cp_div_cd_nm unchanged. cGubun and
            // cCode are passed by ref but never written.
            if (cst_name1.Count == 0) return false;

            try
            {
                int index = cst_name1.Find(cGubun, cCode);
                if (index == -1) return false;

                cp_div_cd_nm = cst_name1[index].vcCodeName;
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Walks the items in list order and returns the first whose range contains cp_recu_fr_dt.
        /// Example: with items 20200101–20201231 and 20210101–20211231 and the date 20210315, the
        /// first item fails but its name is copied. The second item matches, so the method sets
        /// both the name and dp_un_cost and returns true.
        /// </summary>
        public bool tr_Expert_find_code2(ref string cGubun, ref string cCode, ref string cp_div_cd_nm,
                                         ref double dp_un_cost, ref string cp_recu_fr_dt)
        {
            try
            {
                int index = cst_name2.Find(cGubun, cCode);
                if (index == -1) return false;

                if ((cst_name2[index]).item.Count == 0) return false;
                for (int i = 0; i < (cst_name2[index]).item.Count; i++)
                {
                    if ((TrFuncs.StrToLong(cp_recu_fr_dt) >=
                         TrFuncs.StrToLong(cst_name2[index].item[i].cdApplyStart)) &&
                        (TrFuncs.StrToLong(cp_recu_fr_dt) <= TrFuncs.StrToLong(cst_name2[index].item[i].cdApplyEnd)))
                    {
                        cp_div_cd_nm = cst_name2[index].item[i].vcCodeName;
                        dp_un_cost = cst_name2[index].item[i].mAmount;
                        return true;
                    }
                    else
                    {
                        // When no item matches, cp_div_cd_nm keeps the last item's name even
                        // though false is returned, and dp_un_cost is left unchanged.
                        cp_div_cd_nm = cst_name2[index].item[i].vcCodeName;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Only drops the reference to st_firm_sym and always returns true. It leaves cst_name1 and
        /// cst_name2 untouched.
        /// </summary>
        public bool tr_Expert_free_firm_sym()
        {
            st_firm_sym = null;
            return true;
        }
    }
}
