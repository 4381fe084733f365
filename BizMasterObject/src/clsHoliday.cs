/*
 * Groups GC_MONTH entries by their trimmed cdDate into lists in HOLIDAY_HASH, loaded either from a
 * '^'-delimited resource file or from the database. The database load reads dates from a cutoff
 * built by ConvStrYMD().AddXYear(-3) on today's date onward. The constructor loads from the file
 * unless TrPublic.loginInfo.blLocal is set. get_holiday returns the list for an exact date key, or
 * a new empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using Torvero;


namespace BizMasterObject
{
    public class clsHoliday
    {
        public bool IsLoad { get; set; }
        public Hashtable HOLIDAY_HASH { get; set; }

        public sqlConn Database { get; set; }

        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = @"\Resource Data\";
        private const string filename_RES = @"GC_MONTH_RES.RES";

        public clsHoliday()
        {
            IsLoad = false;
            HOLIDAY_HASH = new Hashtable();

            if (!TrPublic.loginInfo.blLocal)
            {
                IDX_Load();
            }
        }

        public bool IDX_Load()
        {
            if (!File.Exists($"{TrPublic.AppPath}{subDirectory}{filename_RES}"))
            {
                throw new FileNotFoundException("File Not Found", filename_RES);
            }

            string strCode = string.Empty;

            // RES
            string[] sfield_PERSON, sfield;
            STRUCT_GC_MONTH StPerson;
            StPerson = new STRUCT_GC_MONTH();
            List<STRUCT_GC_MONTH> table_Holi = new List<STRUCT_GC_MONTH>();

            StreamReader holiResource = new StreamReader($"{ TrPublic.AppPath }{ subDirectory }{ filename_RES }", System.Text.Encoding.Default);

            StPerson.cdDate = string.Empty;
            StPerson.cType = string.Empty;
            sfield_PERSON = holiResource.ReadToEnd().Split(LineSeparate.ToCharArray());
            holiResource.Close();

            // Consecutive records with the same trimmed date are collected into one list, which is
            // stored when the date changes. For example, records "D1|X", "D1|Y", "D2|Z" give
            // D1→[X, Y] and D2→[Z]. Records must therefore be grouped by date: a date that
            // reappears after another makes Hashtable.Add throw.
            foreach (string st in sfield_PERSON)
            {
                if (!string.IsNullOrWhiteSpace(st))
                {
                    // Fields are read by ENUM_GC_MONTH_RES position with no length check, so a
                    // record shorter than those positions throws IndexOutOfRangeException.
                    sfield = st.Split(FieldSeparate.ToCharArray());

                    if (!string.IsNullOrEmpty(strCode) && strCode != sfield[(int)ENUM_GC_MONTH_RES.cdDate].Trim())
                    {
                        HOLIDAY_HASH.Add(strCode, table_Holi);
                        table_Holi = new List<STRUCT_GC_MONTH>();
                    }

                    //구조체에 입력
                    StPerson.cdDate = sfield[(int)ENUM_GC_MONTH_RES.cdDate].Trim();
                    StPerson.cType = sfield[(int)ENUM_GC_MONTH_RES.cType].Trim();
                    table_Holi.Add(StPerson);
                    strCode = StPerson.cdDate;
                }
            }
            // Stores the last date's list. The check keeps an empty or blank file from adding an
            // entry.
            if (table_Holi.Count > 0)
            {
                HOLIDAY_HASH.Add(strCode, table_Holi);
            }
            IsLoad = true;

            return true;
        }

        public bool DB_Load()
        {
            string strCode = string.Empty;

            // dataTable Db Load
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT cdDate , ");
            sb.Append("        cType  ");
            sb.Append("   FROM GC_MONTH ");
            sb.Append("  WHERE cdDate >= '" + DateTime.Now.ConvStrYMD().AddXYear(-3) + "'    ");
            // ORDER BY cdDate keeps each date's rows adjacent, which the flush-on-change grouping
            // below needs, just as in IDX_Load.
            sb.Append("  ORDER BY cdDate ");

            DataTable result = Database.CmdTable(sb.ToString());

            if (result == null)
            {
                return false;
            }

            STRUCT_GC_MONTH StBsubi;
            List<STRUCT_GC_MONTH> table_bsubi = new List<STRUCT_GC_MONTH>();

            strCode = string.Empty;
            StBsubi.cdDate = string.Empty;
            StBsubi.cType = string.Empty;

            //Row 추가
            foreach (DataRow row in result.Rows)
            {
                if (!string.IsNullOrEmpty(strCode) && strCode != row["cdDate"].ToString().Trim())
                {
                    HOLIDAY_HASH.Add(strCode, table_bsubi);
                    table_bsubi = new List<STRUCT_GC_MONTH>();
                }

                //구조체에 입력
                StBsubi.cdDate = row["cdDate"].ToString().Trim();
                StBsubi.cType = row["cType"].ToString().Trim();
                table_bsubi.Add(StBsubi);
                strCode = row["cdDate"].ToString().Trim();
            }

            // With zero rows the list is empty and nothing is added, so an empty result leaves the
            // table as it was.
            if (table_bsubi.Count > 0)
            {
                HOLIDAY_HASH.Add(strCode, table_bsubi);
            }
            IsLoad = true;

            return true;
        }

        /// <summary>
        /// code에 해당하는 휴일정보
        /// </summary>
        /// <param name="cCode"></param>
        /// <returns></returns>
        public List<STRUCT_GC_MONTH> get_holiday(string cCode)
        {
            // The key is not trimmed, unlike the stored dates, so it must match a stored date
            // exactly.
            if (!HOLIDAY_HASH.ContainsKey(cCode))
            {
                return new List<STRUCT_GC_MONTH>();
            }
            return (List<STRUCT_GC_MONTH>)HOLIDAY_HASH[cCode];
        }

        public void Dispose()
        {
            IsLoad = false;
            HOLIDAY_HASH.Clear();
        }
    }
}
