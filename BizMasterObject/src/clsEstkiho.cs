/*
 * Reads GM_ESTKIHO_RES.RES into a new DataTable whose columns come from the public fields of
 * STRUCT_GM_ESTKIHO. Nothing is cached: each All_GetEstkiho call rereads the file. DB_Load does no
 * work and reports success.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Reflection;
using Torvero;


namespace BizMasterObject
{
    public class clsEstkiho
    {
        public bool IsLoad { get; set; }
        public sqlConn Database { get; set; }

        private const string FieldSeparate = "|";
        private const string subDirectory = @"\Resource Data\";
        private FileStream fileResource;
        private string filename_RES = @"GM_ESTKIHO_RES.RES";

        public clsEstkiho()
        {
            IsLoad = false;
        }

        public bool DB_Load()
        {
            return true;
        }

        public DataTable All_GetEstkiho()
        {

            if (!File.Exists($"{TrPublic.AppPath}{subDirectory}{filename_RES}"))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            DataTable EstKiho_Table = new DataTable();

            // RES
            string[] sfield;
            STRUCT_GM_ESTKIHO StEstKiho;

            StEstKiho = new STRUCT_GM_ESTKIHO();

            StreamReader estkihoResource = new StreamReader($"{ TrPublic.AppPath }{ subDirectory }{ filename_RES }", System.Text.Encoding.Default);

            //Column 추가
            int _iCount_Col = System.Enum.GetValues(typeof(ENUM_ESTKIHO_RES)).Length;
            // Column names and types come from the struct's fields by reflection. Its field names
            // must include the ENUM_ESTKIHO_RES member names used below, or setting the row values
            // throws.
            foreach (FieldInfo sourceInfo in StEstKiho.GetType().GetFields())
            {
                EstKiho_Table.Columns.Add(sourceInfo.Name, sourceInfo.FieldType);
            }

            // Records here are one per text line, not '^'-separated. A line with fewer '|' fields
            // than ENUM_ESTKIHO_RES has members is skipped, and only the first four fields are
            // copied.
            while (estkihoResource.Peek() > -1)
            {
                sfield = estkihoResource.ReadLine().Split(FieldSeparate.ToCharArray());
                if (_iCount_Col <= sfield.Length)
                {
                    DataRow row;
                    row = EstKiho_Table.NewRow();
                    row[ENUM_ESTKIHO_RES.cCode.ToString()] = sfield[0];
                    row[ENUM_ESTKIHO_RES.vcName.ToString()] = sfield[1];
                    row[ENUM_ESTKIHO_RES.cdApplyStart.ToString()] = sfield[2];
                    row[ENUM_ESTKIHO_RES.cdApplyEnd.ToString()] = sfield[3];


                    EstKiho_Table.Rows.Add(row);
                }
            }
            estkihoResource.Close();

            return EstKiho_Table;
        }
    }
}
