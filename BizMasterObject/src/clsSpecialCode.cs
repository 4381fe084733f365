/*
 * Holds special-code records from GM_SPECIAL_RES.RES, a '|'-separated text file with one record
 * per line. On a non-local login the constructor runs IDX_Load, which reads the whole file at once
 * into SPECIALCODE_HASH, grouping lines by their trimmed code, and get_SpecialCode reads from that
 * table. All_GetSpecial reads the file again on its own and returns every record as a DataTable,
 * with seven fields turned into booleans. Dispose only clears the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;


namespace BizMasterObject
{
    public class clsSpecialCode
    {
        const string FieldSeparate = "|";
        const string subDirectory = "\\Resource Data\\";
        const string filename_RES = "GM_SPECIAL_RES.RES";


        public clsSpecialCode()
        {
            IsLoad = false;
            SPECIALCODE_HASH = new Hashtable();
            if (Torvero.TrPublic.loginInfo.blLocal != true)
                IDX_Load();
        }

        private delegate List<STRUCT_GM_SPECIAL> LoadBSpecialCode(string cp_code);

        public Hashtable SPECIALCODE_HASH { get; set; }

        public bool IsLoad { get; set; }


        public Torvero.sqlConn Database { get; set; }



        private FileStream fileResource;


        /// <summary>
        /// Lines with the same trimmed code in field 1 must be adjacent, because a code seen again
        /// after another code makes Hashtable.Add throw ArgumentException. Every line needs at
        /// least 14 fields, since field 13 is read without a length check.
        /// </summary>
        public bool IDX_Load()
        {
            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_RES);

            string sPrev_Code = string.Empty;

            string[] strSplit;

            STRUCT_GM_SPECIAL special = new STRUCT_GM_SPECIAL();

            List<STRUCT_GM_SPECIAL> list = new List<STRUCT_GM_SPECIAL>();
            System.IO.StreamReader sr = new System.IO.StreamReader(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);


            while (sr.Peek() > -1)
            {
                strSplit = sr.ReadLine().Split(FieldSeparate.ToCharArray());

                // A change of code closes the previous code's list, while the first line only
                // starts a list. Example: codes A, A, B store A with two records when the B line
                // arrives; B is stored after the loop.
                if (string.IsNullOrEmpty(sPrev_Code) != true && sPrev_Code != strSplit[1].Trim())
                {
                    SPECIALCODE_HASH.Add(sPrev_Code, list);
                    list = new List<STRUCT_GM_SPECIAL>();
                }
                // Field positions: 0 cCodeGubun, 1 cCode, 2 nvCodeKorName, 3 nvCodeType, 4
                // vCodeInfor, 5 cdApplyStart, 6 cdApplyEnd, 7 cBohum, 8 cSanjae, 9 cJabo, 10 cDRG,
                // 11 cYoyang, 12 cHanbang, 13 cNDRG. cCode keeps its untrimmed value.
                special.cCode = strSplit[1];
                special.cCodeGubun = strSplit[0];
                special.cdApplyStart = strSplit[5];
                special.cdApplyEnd = strSplit[6];
                special.cBohum = strSplit[7];
                special.cDRG = strSplit[10];
                special.cHanbang = strSplit[12];
                special.cSanjae = strSplit[8];
                special.cNDRG = strSplit[13];
                special.cJabo = strSplit[9];
                special.cYoyang = strSplit[11];
                special.nvCodeKorName = strSplit[2];
                special.nvCodeType = strSplit[3];
                special.vCodeInfor = strSplit[4];

                // The trimmed code becomes the key, matching the comparison above.
                sPrev_Code = strSplit[1].Trim();

                list.Add(special);
            }

            // Stores the final list. The count check keeps an empty file from adding an empty list
            // under the empty key.
            if (list.Count > 0)
                SPECIALCODE_HASH.Add(sPrev_Code, list);

            sr.Close();

            this.IsLoad = true;
            return true;
        }



        /// <summary>
        /// Loads nothing and returns true; the table stays as the constructor left it.
        /// </summary>
        public bool DB_Load()
        {
            return true;
        }


        /// <summary>
        /// Looks up cCode exactly as given, but keys were trimmed at load, so untrimmed input
        /// misses. A missing code gives null, since Hashtable's indexer returns null for an absent
        /// key.
        /// </summary>
        public List<STRUCT_GM_SPECIAL> get_SpecialCode(string cCode)
        {
            try
            {
                if (this.SPECIALCODE_HASH.ContainsKey(cCode) != true)
                {
                    return (List<STRUCT_GM_SPECIAL>)SPECIALCODE_HASH[cCode];
                }
                else
                {
                    return (List<STRUCT_GM_SPECIAL>)SPECIALCODE_HASH[cCode];
                }
            }
            catch
            {
                return (List<STRUCT_GM_SPECIAL>)SPECIALCODE_HASH[cCode];
            }
        }



        /// <summary>
        /// Reads the file again on each call, independent of SPECIALCODE_HASH and of the login
        /// type. Columns come from the public fields of STRUCT_GM_SPECIAL: the seven code, date and
        /// text fields keep their own type, and every other field becomes a Boolean column.
        /// </summary>
        public DataTable All_GetSpecial()
        {
            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_RES);

            DataTable dt = new DataTable();
            string[] strSplit;

            STRUCT_GM_SPECIAL special = new STRUCT_GM_SPECIAL();

            System.IO.StreamReader sr = new System.IO.StreamReader(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);


            int iCnt = Enum.GetValues(typeof(ENUM_SPECIAL_RES)).Length;

            foreach (System.Reflection.FieldInfo columnName in special.GetType().GetFields())
            {
                if (columnName.Name == "cCode" || columnName.Name == "cCodeGubun" || columnName.Name == "cdApplyStart" || columnName.Name == "cdApplyEnd" || columnName.Name == "nvCodeKorName" || columnName.Name == "nvCodeType" || columnName.Name == "vCodeInfor")
                {
                    dt.Columns.Add(columnName.Name, columnName.FieldType);
                }
                else
                {
                    dt.Columns.Add(columnName.Name, System.Type.GetType("System.Boolean"));
                }
            }

            DataRow dr;
            while (sr.Peek() > -1)
            {
                strSplit = sr.ReadLine().Split(FieldSeparate.ToCharArray());

                // Lines with fewer fields than ENUM_SPECIAL_RES has members are skipped. Enum
                // member names serve as column names, so each must match a field name ignoring
                // case, as DataColumnCollection lookup allows; otherwise the DataRow indexer
                // throws ArgumentException.
                if (iCnt <= strSplit.Length)
                {
                    dr = dt.NewRow();
                    dr[ENUM_SPECIAL_RES.CCODE.ToString()] = strSplit[1];
                    dr[ENUM_SPECIAL_RES.CCODEGUBUN.ToString()] = strSplit[0];
                    dr[ENUM_SPECIAL_RES.CDAPPLYSTART.ToString()] = strSplit[5];
                    dr[ENUM_SPECIAL_RES.CDAPPLYEND.ToString()] = strSplit[6];
                    // A flag is true only when its field is exactly "1"; any other text, including
                    // a blank field, gives false.
                    dr[ENUM_SPECIAL_RES.CBOHUM.ToString()] = strSplit[7].ToString() == "1" ? true : false;
                    dr[ENUM_SPECIAL_RES.CDRG.ToString()] = strSplit[10].ToString() == "1" ? true : false;
                    dr[ENUM_SPECIAL_RES.CHANBANG.ToString()] = strSplit[12].ToString() == "1" ? true : false;
                    dr[ENUM_SPECIAL_RES.CSANJAE.ToString()] = strSplit[8].ToString() == "1" ? true : false;
                    dr[ENUM_SPECIAL_RES.CNDRG.ToString()] = strSplit[13].ToString() == "1" ? true : false;
                    dr[ENUM_SPECIAL_RES.CJABO.ToString()] = strSplit[9].ToString() == "1" ? true : false;
                    dr[ENUM_SPECIAL_RES.CYOYANG.ToString()] = strSplit[11].ToString() == "1" ? true : false;
                    dr[ENUM_SPECIAL_RES.NVCODEKORNAME.ToString()] = strSplit[2];
                    dr[ENUM_SPECIAL_RES.NVCODETYPE.ToString()] = strSplit[3];
                    dr[ENUM_SPECIAL_RES.VCODEINFOR.ToString()] = strSplit[4];
                    dt.Rows.Add(dr);
                }
            }
            sr.Close();

            return dt;
        }


        /// <summary>
        /// Only the table is cleared, and IsLoad goes back to false.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;
            this.SPECIALCODE_HASH.Clear();
        }

    }
}
