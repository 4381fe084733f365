/*
 * Keeps the user exception settings, each a message group and message code pair, in USERSET_HASH
 * keyed as "group|code". In file mode the constructor loads the resource file, and set_userset
 * rewrites that file from the hash after each change. In local mode the caller must run DB_Load,
 * and set_userset writes to EM_USERSET before it updates the hash. get_userset_exists answers from
 * the hash only.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using Torvero;

namespace BizMasterObject
{
    /// <summary>
    /// 사용자 예외설정 (EM_USERSET) : 메시지구분|메시지코드 한 줄에 한 건.
    /// 파일 모드에서는 EM_USERSET_RES.RES 를 읽고 쓰며, 로컬 모드에서는 EM_USERSET 테이블을 쓴다.
    /// </summary>
    public class clsUserSet
    {
        private const string FieldSeparate = "|";
        private const string subDirectory  = @"\Resource Data\";
        private const string filename_RES  = "EM_USERSET_RES.RES";

        public Hashtable USERSET_HASH { get; set; }
        public sqlConn Database { get; set; }

        public clsUserSet()
        {
            USERSET_HASH = new Hashtable();

            // Local mode loads nothing here, so USERSET_HASH stays empty until DB_Load is called
            // with Database set.
            if (!TrPublic.loginInfo.blLocal)
                this.IDX_Load();
        }

        /// <summary>
        /// 파일이 없으면 에러 발생
        /// </summary>
        public bool IDX_Load()
        {
            if (!File.Exists(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES)))
                throw new FileNotFoundException("File Not Found", filename_RES);

            string[] sfield;
            StreamReader sr = new StreamReader(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), Encoding.Default);

            while (sr.Peek() > -1)
            {
                sfield = sr.ReadLine().Split(FieldSeparate.ToCharArray());
                // Lines with fewer fields than ENUM_USERSET_RES has members are skipped. Values
                // are trimmed so the keys match get_userset_exists, which trims as well.
                if (sfield.Length >= Enum.GetValues(typeof(ENUM_USERSET_RES)).Length)
                    add_userset(sfield[(int)ENUM_USERSET_RES.cMsgGbn].Trim(), sfield[(int)ENUM_USERSET_RES.cMsgCode].Trim());
            }
            sr.Close();

            return true;
        }

        public bool DB_Load()
        {
            DataTable dtTemp = Database.CmdTable(" SELECT cMsgGbn, cMsgCode FROM EM_USERSET ");
            // A null table from CmdTable is reported as false and leaves the hash unchanged.
            if (dtTemp == null)
                return false;

            foreach (DataRow dr in dtTemp.Rows)
                add_userset(dr["cMsgGbn"].ToString().Trim(), dr["cMsgCode"].ToString().Trim());

            return true;
        }

        private void add_userset(string sMsgGbn, string sMsgCode)
        {
            STRUCT_EM_USERSET userset;
            userset.cMsgGbn = sMsgGbn;
            userset.cMsgCode = sMsgCode;
            // Duplicate pairs from the file or the table are dropped without an error instead of
            // making Hashtable.Add throw.
            if (!USERSET_HASH.ContainsKey(sMsgGbn + FieldSeparate + sMsgCode))
                USERSET_HASH.Add(sMsgGbn + FieldSeparate + sMsgCode, userset);
        }

        public bool get_userset_exists(string sMsgGbn, string sMsgCode)
        {
            return USERSET_HASH.ContainsKey(sMsgGbn.Trim() + FieldSeparate + sMsgCode.Trim());
        }

        /// <summary>
        /// 예외 설정(isDelete=false) 또는 해제(isDelete=true) 후 파일/DB 에 저장
        /// </summary>
        public bool set_userset(string sMsgGbn, string sMsgCode, bool isDelete)
        {
            sMsgGbn = sMsgGbn.Trim();
            sMsgCode = sMsgCode.Trim();

            if (TrPublic.loginInfo.blLocal)
            {
                // The INSERT is guarded by NOT EXISTS, so setting an exception that already exists
                // adds no second row.
                Database.setCommand(isDelete ? " DELETE FROM EM_USERSET WHERE cMsgGbn = @cMsgGbn AND cMsgCode = @cMsgCode "
                                             : " INSERT INTO EM_USERSET (cMsgGbn, cMsgCode) SELECT @cMsgGbn, @cMsgCode WHERE NOT EXISTS (SELECT 1 FROM EM_USERSET WHERE cMsgGbn = @cMsgGbn AND cMsgCode = @cMsgCode) ");
                Database.CmdParams().AddWithValue("@cMsgGbn", sMsgGbn);
                Database.getParams().AddWithValue("@cMsgCode", sMsgCode);
                // A negative result returns false before the hash is touched, so memory still
                // matches the table.
                if (Database.CmdExecParam() < 0)
                    return false;
            }

            if (isDelete)
                USERSET_HASH.Remove(sMsgGbn + FieldSeparate + sMsgCode);
            else
                add_userset(sMsgGbn, sMsgCode);

            if (TrPublic.loginInfo.blLocal)
                return true;

            // The whole file is rewritten from the hash (append is false). Its line order
            // therefore follows Hashtable enumeration, not the order in which settings were added.
            StreamWriter sw = new StreamWriter(string.Format("{0}{1}{2}", TrPublic.AppPath, subDirectory, filename_RES), false, Encoding.Default);
            foreach (STRUCT_EM_USERSET userset in USERSET_HASH.Values)
                sw.WriteLine(userset.cMsgGbn + FieldSeparate + userset.cMsgCode);
            sw.Close();

            return true;
        }
    }
}
