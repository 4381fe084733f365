/*
 * Reads the effect code resource file into a DataTable built from the public fields of
 * STRUCT_GM_EFFECTCODE. Lines split on '|' with at least as many fields as ENUM_EFFECTCODE_RES has
 * members become rows holding code and name, and shorter lines are skipped. DB_Load returns true
 * and does nothing else.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using Torvero;

namespace BizMasterObject
{
    public class clsEffectCode      // 효능정보코드
    {
        private const string FieldSeparate = "|";

        private const String subDirectory = "\\Resource Data\\";

        private String filename_RES = "GM_EFFECTCODE_RES.RES";

        private FileStream fileResource;

        #region 생성자

        public clsEffectCode()
        {
            IsLoad = false;
        }

        #endregion

        #region 속성 - 프로퍼티

        public bool IsLoad { get; set; }

        public sqlConn Database { get; set; }

        #endregion

        public bool DB_Load()
        {
            return true;
        }

        public DataTable All_GetEffectCode()
        {
            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
                throw new FileNotFoundException("File Not Found", filename_RES);

            DataTable dtSource = new DataTable();
            string[] arrayLine;
            STRUCT_GM_EFFECTCODE arrayStructure = new STRUCT_GM_EFFECTCODE();
            StreamReader sr = new StreamReader(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);
            int iResFields = Enum.GetValues(typeof(ENUM_EFFECTCODE_RES)).Length;

            // Columns mirror the struct's field names and types, so it must declare fields named
            // cCode and vcName for the assignments below.
            foreach (System.Reflection.FieldInfo field in arrayStructure.GetType().GetFields())
            {
                dtSource.Columns.Add(field.Name, field.FieldType);
            }

            while (sr.Peek() > -1)
            {
                arrayLine = sr.ReadLine().Split(FieldSeparate.ToCharArray());
                if (iResFields <= arrayLine.Length)
                {
                    DataRow newRow = dtSource.NewRow();

                    // Any struct fields beyond code and name are left DBNull.
                    newRow["cCode"] = arrayLine[(int)ENUM_EFFECTCODE_RES.cCode];
                    newRow["vcName"] = arrayLine[(int)ENUM_EFFECTCODE_RES.vcName];

                    dtSource.Rows.Add(newRow);
                }
            }
            sr.Close();
            return dtSource;
        }
    }
}
