/*
 * Gives per-code lists of GM_BJAER records, each carrying date-range, pay-type and maximum-cost
 * values. The constructor chooses the source from TrPublic.loginInfo.blLocal. In local mode,
 * lookups run a database query per code. Otherwise the constructor calls IDX_Load straight away,
 * which indexes and opens a master file and a resource file, and lookups read each code's blocks
 * from both files. get_bajer puts JAER_HASH in front of whichever loader was chosen. Like_LoadFile
 * finds codes by prefix over the index keys, or by searching for a byte pattern in the master
 * file, and gathers each matched code's records through get_bajer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using Torvero;

namespace BizMasterObject
{
    public class clsJaer
    {
        private const string LineSeparate = "^";
        private const string FieldSeparate = "|";
        private const string subDirectory = @"\Resource Data\";
        private const string filename_IDX = "GM_BJAER_IDX.IDX";
        private const string filename_MST = "GM_BJAER_MST.MST";
        /// <summary>
        /// Three files are used. The index gives each code's block lengths, the master file holds
        /// the descriptive fields and the resource file holds the dated rows.
        /// </summary>
        private const string filename_RES = "GM_BJAER_RES.RES";

        /// <summary>
        /// Both streams stay open from IDX_Load until Dispose.
        /// </summary>
        private FileStream fileMaster;
        private FileStream fileResource;

        public clsJaer()
        {
            IsLoad = false;
            JAER_HASH = new Hashtable();
            IDX_JAER_HASH = new Hashtable();

            // In non-local mode a missing file throws FileNotFoundException from the constructor
            // itself.
            if (TrPublic.loginInfo.blLocal)
            {
                get_jaer = LoadBJaer_FromDB;
            }
            else
            {
                IDX_Load();

                get_jaer = Load_FromFile;
            }
        }

        /// <summary>
        /// Maps code to STRUCT_IDX_JAER, which holds the start and length of the code's block in
        /// each of the two data files.
        /// </summary>
        public Hashtable IDX_JAER_HASH { get; set; }

        /// <summary>
        /// Cache of code to record list; only non-empty lists are stored.
        /// </summary>
        public Hashtable JAER_HASH { get; set; }

        public bool IsLoad { get; set; }

        public sqlConn Database { get; set; }

        public bool IDX_Load()
        {
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_IDX));
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_MST));
            }
            if (!File.Exists(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
            {
                throw (new System.IO.FileNotFoundException("File Not Found", filename_RES));
            }

            string Key;
            string[] strRow;

            int iMst_Pos = 0;
            int iRes_Pos = 0;

            fileMaster = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), FileMode.Open, FileAccess.Read);
            fileResource = new FileStream(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), FileMode.Open, FileAccess.Read);

            StreamReader srd = new StreamReader(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_IDX), Encoding.Default);

            while (srd.Peek() > -1)
            {
                STRUCT_IDX_JAER Struct_Row;
                // Each index line holds the code, then the resource block length, then the master
                // block length, all in bytes.
                strRow = srd.ReadLine().Split(FieldSeparate.ToCharArray());

                Key = strRow[0];
                // Both starts are running sums in index-line order. Resource lengths 30 and 40
                // give resource starts 0 and 30; master offsets add up the same way,
                // independently.
                Struct_Row.iStart_Res = iRes_Pos;
                Struct_Row.iStart_Mst = iMst_Pos;
                Struct_Row.iLength_Res = TrFuncs.StrToInt(strRow[1]);
                Struct_Row.iLength_Mst = TrFuncs.StrToInt(strRow[2]);

                // A repeated code makes Add throw.
                IDX_JAER_HASH.Add(Key, Struct_Row);

                iRes_Pos += Struct_Row.iLength_Res;
                iMst_Pos += Struct_Row.iLength_Mst;
            }
            srd.Close();

            IsLoad = true;
            return true;
        }

        private delegate List<STRUCT_GM_BJAER> LoadBJaer(string cp_code);
        /// <summary>
        /// Set once in the constructor, to either LoadBJaer_FromDB or Load_FromFile.
        /// </summary>
        private LoadBJaer get_jaer;

        public List<STRUCT_GM_BJAER> get_bajer(string sCode)
        {
            // The cache key is sCode exactly as passed, while Load_FromFile trims it, so " A" and
            // "A" take separate cache entries.
            if (JAER_HASH.ContainsKey(sCode))
            {
                return (List<STRUCT_GM_BJAER>)JAER_HASH[sCode];
            }

            List<STRUCT_GM_BJAER> list = get_jaer(sCode);
            // Empty results are not cached, so an unknown code runs the loader again on every
            // call.
            if (list.Count > 0)
            {
                JAER_HASH.Add(sCode, list);
            }

            return list;
        }

        private List<STRUCT_GM_BJAER> Load_FromFile(string sCode)
        {
            sCode = sCode.Trim();
            if (!IDX_JAER_HASH.Contains(sCode))
            {
                return new List<STRUCT_GM_BJAER>();
            }
            return LoadFile(sCode, (STRUCT_IDX_JAER)IDX_JAER_HASH[sCode]);
        }

        private List<STRUCT_GM_BJAER> LoadFile(string sCode, STRUCT_IDX_JAER idx_jaer)
        {
            int EnumLength_Row, EnumLength_Mst;

            byte[] buffer;

            string strRow;
            string[] fieldArray, rowArray;

            STRUCT_GM_BJAER struct_jaer;
            List<STRUCT_GM_BJAER> Struct_jaerList = new List<STRUCT_GM_BJAER>();

            fileMaster.Position = idx_jaer.iStart_Mst;
            fileResource.Position = idx_jaer.iStart_Res;

            EnumLength_Row = Enum.GetValues(typeof(ENUM_JAER_RES)).Length;
            EnumLength_Mst = Enum.GetValues(typeof(ENUM_JAER_MST)).Length;

            // ------------------------
            // Master file Read
            buffer = new byte[idx_jaer.iLength_Mst];
            // The master block is decoded with Encoding.Default, the same encoding used for the
            // index file.
            fileMaster.Read(buffer, 0, buffer.Length);

            strRow = Encoding.Default.GetString(buffer);

            rowArray = strRow.Split(LineSeparate.ToCharArray());

            // These values start empty, so a code whose master block has no usable row still
            // produces records with blank descriptive fields.
            struct_jaer.cCode = sCode;
            struct_jaer.cdApplyEnd = string.Empty;
            struct_jaer.cdApplyStart = string.Empty;
            struct_jaer.cPayGubun = string.Empty;
            struct_jaer.vcCodeName = string.Empty;
            struct_jaer.vcCompany = string.Empty;
            struct_jaer.vcDanwi = string.Empty;
            struct_jaer.vcKukek = string.Empty;
            struct_jaer.vcQuality = string.Empty;
            struct_jaer.vcSuipCmpn = string.Empty;
            struct_jaer.mMaxCost = 0;

            // Only the first master row with enough fields is used; the break ends the loop after
            // it.
            foreach (string row in rowArray)
            {
                if (string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }

                fieldArray = row.Split(FieldSeparate.ToCharArray());

                if (fieldArray.Length < EnumLength_Mst)
                {
                    continue;
                }

                struct_jaer.vcCodeName = fieldArray[(int)ENUM_JAER_MST._vcName];
                struct_jaer.vcKukek = fieldArray[(int)ENUM_JAER_MST._vcKukek];
                struct_jaer.vcDanwi = fieldArray[(int)ENUM_JAER_MST._vcDanwi];
                struct_jaer.vcCompany = fieldArray[(int)ENUM_JAER_MST._vcCompany];
                struct_jaer.vcSuipCmpn = fieldArray[(int)ENUM_JAER_MST._vcSuipCmpn];
                struct_jaer.vcQuality = fieldArray[(int)ENUM_JAER_MST._vcQuality];

                break;
            }

            // ------------------------
            // Res file Read
            buffer = new byte[idx_jaer.iLength_Res];
            fileResource.Read(buffer, 0, buffer.Length);

            strRow = Encoding.Default.GetString(buffer);

            rowArray = strRow.Split(LineSeparate.ToCharArray());

            foreach (string row in rowArray)
            {
                if (string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }

                fieldArray = row.Split(FieldSeparate.ToCharArray());

                if (fieldArray.Length < EnumLength_Row)
                {
                    continue;
                }

                struct_jaer.cdApplyStart = fieldArray[(int)ENUM_JAER_RES._vcdFrom];
                struct_jaer.cdApplyEnd = fieldArray[(int)ENUM_JAER_RES._vcdTo];
                struct_jaer.cPayGubun = fieldArray[(int)ENUM_JAER_RES._vcPaygubun];
                struct_jaer.mMaxCost = TrFuncs.StrToInt(fieldArray[(int)ENUM_JAER_RES._vcMaxCost], true);

                // The struct is reused, so every resource row copies the same master fields and
                // overwrites only the four dated fields before Add stores a copy.
                Struct_jaerList.Add(struct_jaer);
            }

            return Struct_jaerList;
        }

        private List<STRUCT_GM_BJAER> LoadBJaer_FromDB(string sCode)
        {
            StringBuilder commandText = new StringBuilder();
            commandText.Append(" SELECT cCode ,   ");
            commandText.Append("        cdApplyStart ,   ");
            commandText.Append("        cdApplyEnd ,   ");
            commandText.Append("        cPayGubun   ,   ");
            commandText.Append("        mMaxCost ");
            commandText.Append("   FROM GM_BJAER ");
            // A null code becomes empty, and single quotes are doubled so that the code stays
            // inside the SQL literal.
            commandText.Append("  WHERE cCode = '" + (sCode ?? string.Empty).Replace("'", "''") + "'");
            commandText.Append("  ORDER BY cdApplyStart DESC;  ");

            DataTable dtbl = Database.CmdTable(commandText.ToString());

            STRUCT_GM_BJAER struct_jaer;
            List<STRUCT_GM_BJAER> list_jaer = new List<STRUCT_GM_BJAER>();

            foreach (DataRow dr in dtbl.Rows)
            {
                struct_jaer.cCode = sCode;
                struct_jaer.cdApplyEnd = dr["cdApplyEnd"].ToString();
                struct_jaer.cdApplyStart = dr["cdApplyStart"].ToString();
                struct_jaer.cPayGubun = dr["cPayGubun"].ToString();
                struct_jaer.mMaxCost = TrFuncs.StrToInt(dr["mMaxCost"].ToString(), true);

                // The database query has no master fields, so in local mode these are always
                // empty.
                struct_jaer.vcCodeName = string.Empty;
                struct_jaer.vcCompany = string.Empty;
                struct_jaer.vcDanwi = string.Empty;
                struct_jaer.vcKukek = string.Empty;
                struct_jaer.vcQuality = string.Empty;
                struct_jaer.vcSuipCmpn = string.Empty;
                
                list_jaer.Add(struct_jaer);
            }
            return list_jaer;
        }

        /// <summary>
        /// With sGubun "0", returns the records of every indexed code that starts with sCode. With
        /// any other value, it searches the first line of the master file for sCode's bytes and
        /// returns the records of each code whose master block contains a match. Both branches use
        /// IDX_JAER_HASH, so they need the file index.
        /// </summary>
        public List<STRUCT_GM_BJAER> Like_LoadFile(string sCode, string sGubun)
        {
            byte[] bData_Row;
            byte[] bData_jaer;
            object key;

            // iA is the start of the block before entry iC, iB is the latest match position and iC
            // walks the key-sorted index entries.
            int iA = 0;
            int iB = -1;
            int iC = 0;

            List<STRUCT_GM_BJAER> Struct_jaerList = new List<STRUCT_GM_BJAER>();

            bData_jaer = Encoding.Default.GetBytes(sCode);
            if (sGubun != "0")
            {
                StreamReader srd = new StreamReader(string.Format(@"{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_MST), Encoding.Default);
                bData_Row = Encoding.Default.GetBytes(srd.ReadLine());
                srd.Close();

                // Sorting by key and then reading iStart_Mst in that order requires that the index
                // file lists codes in key order, so that block starts increase along the list.
                SortedList sortIDX = new SortedList(IDX_JAER_HASH);
                List<STRUCT_IDX_JAER> list = new List<STRUCT_IDX_JAER>();
                foreach (DictionaryEntry item in sortIDX)
                {
                    list.Add((STRUCT_IDX_JAER)item.Value);
                }
                // Example with blocks A, B and C starting at 0, 50 and 90 and a match at 60. The
                // walk passes A and then B, and stops at C because 50 <= 60 < 90. It loads key
                // iC-1, which is B, and sets iB to 89, so the next search starts at 90 and B is
                // not matched twice.
                while ((iB = TrFuncs.IndexOf(bData_Row, bData_jaer, iB + 1)) > -1)
                {
                    while (iC < list.Count)
                    {
                        STRUCT_IDX_JAER st = list[iC];
                        // If iB falls in the last block, no later start exists, so that block is
                        // handled after this loop.
                        if (iA <= iB && iB < st.iStart_Mst)
                        {
                            key = sortIDX.GetKey(iC - 1);
                            Struct_jaerList.AddRange(get_bajer(key.ToString()));
                            iB = st.iStart_Mst - 1;
                            break;
                        }

                        iA = st.iStart_Mst;
                        iC++;
                    }
                    // Once the walk passes the last entry, the match lies in the last block; that
                    // block's code is loaded and the search ends, because no later blocks remain.
                    if (iC >= list.Count)
                    {
                        if (list.Count > 0)
                        {
                            key = sortIDX.GetKey(list.Count - 1);
                            Struct_jaerList.AddRange(get_bajer(key.ToString()));
                        }
                        break;
                    }
                }
            }
            else
            {
                // Hashtable enumeration order is unspecified, so the order of the prefix results
                // is not fixed.
                foreach (DictionaryEntry item in IDX_JAER_HASH)
                {
                    // Compares only the first sCode.Length characters, so an empty sCode matches
                    // every key.
                    if (TrFuncs.StrNCmp(sCode, item.Key.ToString(), sCode.Length) == 0)
                    {
                        Struct_jaerList.AddRange(get_bajer(item.Key.ToString()));
                    }
                }
            }
            return Struct_jaerList;
        }

        /// <summary>
        /// Clears both tables and closes both streams; file lookups after this need a new IDX_Load.
        /// </summary>
        public void Dispose()
        {
            IsLoad = false;
            JAER_HASH.Clear();
            IDX_JAER_HASH.Clear();

            if (fileMaster != null)
            {
                fileMaster.Close();
            }
            if (fileResource != null)
            {
                fileResource.Close();
            }
        }
    }
}
