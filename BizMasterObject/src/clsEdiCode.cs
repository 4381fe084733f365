/*
 * Reads the EDI code resource file into a DataTable whose columns take the names and types of
 * STRUCT_GM_EDICODE's public fields. Each line is split on '|', and lines with fewer fields than
 * ENUM_EDICODE_RES has members are skipped. DB_Load does no work and returns true.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text;
using Torvero;

namespace BizMasterObject
{
    public class clsEdiCode      // EDI요양기관코드
    {
        private const string FieldSeparate = "|";

        private const String subDirectory = "\\Resource Data\\";

        private String filename_RES = "GM_EDICODE_RES.RES";

        private FileStream fileResource;

        #region 생성자

        public clsEdiCode()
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

        public DataTable All_GetEdiCode()
        {
            // A missing file raises FileNotFoundException carrying the file name.
            if (!File.Exists(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
                throw new FileNotFoundException("File Not Found", filename_RES);

            DataTable dtSource = new DataTable();
            string[] arrayLine;
            STRUCT_GM_EDICODE arrayStructure = new STRUCT_GM_EDICODE();
            StreamReader sr = new StreamReader(String.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);
            int iResFields = Enum.GetValues(typeof(ENUM_EDICODE_RES)).Length;

            // Column names come from the struct's fields by reflection, so they must include the
            // enum member names used as keys below, or the row indexer throws.
            foreach (FieldInfo field in arrayStructure.GetType().GetFields())
            {
                dtSource.Columns.Add(field.Name, field.FieldType);
            }

            while (sr.Peek() > -1)
            {
                arrayLine = sr.ReadLine().Split(FieldSeparate.ToCharArray());
                if (iResFields <= arrayLine.Length)
                {
                    DataRow newRow = dtSource.NewRow();

                    // Only code, name and English name are filled, and any other columns stay
                    // DBNull.
                    newRow[ENUM_EDICODE_RES.cCode.ToString()] = arrayLine[(int)ENUM_EDICODE_RES.cCode];
                    newRow[ENUM_EDICODE_RES.vcName.ToString()] = arrayLine[(int)ENUM_EDICODE_RES.vcName];
                    newRow[ENUM_EDICODE_RES.vcEName.ToString()] = arrayLine[(int)ENUM_EDICODE_RES.vcEName];

                    dtSource.Rows.Add(newRow);
                }
            }
            sr.Close();
            return dtSource;
        }

    }
}
