/*
 * Reads GM_WONAESAYU_RES.RES, a '|'-separated text file, into a new DataTable on every call to
 * All_GetWonaeSayu, with no caching. Columns are created from every public field of
 * STRUCT_GM_WONNAESAYU. Each line with at least as many fields as ENUM_WONNAESAYU_RES has members
 * becomes a row.
 */
using System;
using System.Text;
using System.IO;
using System.Data;


namespace BizMasterObject
{
    public class clsWonaeSayu
    {
        const string FieldSeparate = "|";
        const string subDirectory = "\\Resource Data\\";


        public clsWonaeSayu()
        {
            IsLoad = false;
        }

        public bool IsLoad { get; set; }


        public Torvero.sqlConn Database { get; set; }



        private FileStream fileResource;

        private string filename_RES = "GM_WONAESAYU_RES.RES";
        

        /// <summary>
        /// Loads nothing and returns true.
        /// </summary>
        public bool DB_Load()
        {
            return true;
        }



        public DataTable All_GetWonaeSayu()
        {
            if (System.IO.File.Exists(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES)) != true)
                throw new System.IO.FileNotFoundException("File Not Found", filename_RES);

            DataTable dt = new DataTable();
            string[] strSplit;

            STRUCT_GM_WONNAESAYU wonnaesayu = new STRUCT_GM_WONNAESAYU();

            // The using block disposes the reader even when parsing throws.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(String.Format("{0}{1}{2}", Torvero.TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default))
            {


            int iCnt = Enum.GetValues(typeof(ENUM_WONNAESAYU_RES)).Length;

            foreach (System.Reflection.FieldInfo columnName in wonnaesayu.GetType().GetFields())
            {
                dt.Columns.Add(columnName.Name, columnName.FieldType);
            }

            DataRow dr;
            while (sr.Peek() > -1)
            {
                strSplit = sr.ReadLine().Split(FieldSeparate.ToCharArray());

                if (iCnt <= strSplit.Length)
                {
                    dr = dt.NewRow();
                    // Only cCode (field 0) and vcName (field 1) are filled, so the struct must
                    // have fields with these names; any other columns stay DBNull.
                    dr["cCode"] = strSplit[0];
                    dr["vcName"] = strSplit[1];
                    dt.Rows.Add(dr);
                }
            }
            }

            return dt;
        }
    }
}
