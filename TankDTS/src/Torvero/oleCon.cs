/*
 * Wraps a single OLE DB connection, opened through the Jet provider on either an Excel workbook or
 * a password-protected .mdb file, and runs text commands over it. ConnectExcel or ConnectMDB must
 * succeed first, because every other method uses cn; Disconnect then closes and disposes it.
 * BeginTrans stores a transaction in tr, which CmdTrans attaches to the shared oCmd until
 * CommitTrans or RollbackTrans clears it. CmdParams hands out that same command's parameter
 * collection for CmdTrans or CmdExecute to send. Failures never throw to the caller: they come
 * back as false, -1 or null, with the message written to the console or, for CmdTrans, shown in a
 * message box.
 */
using System;
using System.Data.OleDb;
using System.Data;
using Microsoft.VisualBasic;

namespace TankDTS.Torvero
{
    public class oleCon
    {
        DataTable dtSheetName;
        System.String sTableName;

        OleDbConnection cn;
        OleDbTransaction tr;
        OleDbCommand oCmd;

        /// <summary>
        /// Only CmdTrans and CmdExecute apply this timeout; the other query methods leave their
        /// commands at the provider default.
        /// </summary>
        const int nCommandTimeout = 600; // Unit is second

        /// <summary>
        /// oCmd is created once here and reused by CmdTrans, CmdExecute and CmdParams, so
        /// parameters and transaction settings made through it carry over between those calls.
        /// </summary>
        public oleCon()
        {
            tr = null;
            oCmd = new OleDbCommand();
        }

        /// <summary>
        /// Keeps the new transaction in tr so the following CmdTrans calls join it; returns false
        /// instead of throwing, for example when no connection is open or another transaction is
        /// already pending.
        /// </summary>
        public bool BeginTrans()
        {
            bool blResult = new bool();
            try
            {
                tr = cn.BeginTransaction();
                blResult = true;
            }
            catch (Exception oError)
            {
                blResult = false;
            }
            return blResult;
        }

        /// <summary>
        /// Clears tr after the commit so later CmdTrans calls no longer attach it; with no pending
        /// transaction tr is null, the call throws inside the try, and false is returned.
        /// </summary>
        public bool CommitTrans()
        {
            bool blResult = new bool();
            try
            {
                tr.Commit();
                tr = null;
                blResult = true;
            }
            catch (Exception oError)
            {
                blResult = false;
            }
            return blResult;
        }

        /// <summary>
        /// Mirrors CommitTrans: tr is cleared only when the rollback itself succeeds, and false is
        /// returned when there is nothing to roll back.
        /// </summary>
        public bool RollbackTrans()
        {
            bool blResult = new bool();
            try
            {
                tr.Rollback();
                tr = null;
                blResult = true;
            }
            catch (Exception oError)
            {
                blResult = false;
            }
            return blResult;
        }

        /// <summary>
        /// Returns the affected-row count from the shared oCmd, so parameters added through
        /// CmdParams are sent with this command and cleared only after it succeeds. On error a
        /// message box appears and -1 comes back, which callers must tell apart from a real count.
        /// </summary>
        public int CmdTrans(string strCommand)
        {
            int nResult = new int();
            int nTotal = 0;

            try
            {
                if ((tr != null))
                    oCmd.Transaction = tr;

                oCmd.Connection = cn;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;

                nTotal = oCmd.ExecuteNonQuery();

                oCmd.Parameters.Clear();
                nResult = nTotal;
            }
            catch (Exception oError)
            {
                System.Windows.Forms.MessageBox.Show(oError.Message.ToString());
                nResult = -1;
            }
            return nResult;
        }

        public bool ConnectExcel(string strFile, string strPassword)
        {
            bool blResult = new bool();
            string strConnectionString = System.String.Empty;

            // HDR=YES makes Jet read the first worksheet row as column names rather than data.
            strConnectionString = ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile +
                       ";Extended Properties=\"Excel 8.0;HDR=YES\"");

            try
            {
                cn = new OleDbConnection();
                cn.ConnectionString = strConnectionString;
                cn.Open();
                blResult = true;
            }
            catch (Exception oError)
            {
                // After a failed open, cn holds no usable connection, so a caller must connect
                // again before any other method.
                cn.Dispose();
                blResult = false;
            }
            return blResult;
        }

        public bool ConnectMDB(string strFile, string strPassword)
        {
            bool blResult = new bool();
            string strConnectionString = System.String.Empty;

            // The database password and the fixed Admin user go into the connection string, which
            // lets Jet open a password-protected .mdb named by strFile.
            strConnectionString = ("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" +
                                   strPassword + ";User Id=Admin;Data Source=" + strFile);
            try
            {
                cn = new OleDbConnection();
                cn.ConnectionString = strConnectionString;
                cn.Open();
                blResult = true;
            }
            catch (Exception oError)
            {
                cn.Dispose();
                blResult = false;
            }
            return blResult;
        }

        /// <summary>
        /// Assumes a Connect method has assigned cn; afterwards every command method needs a new
        /// Connect call.
        /// </summary>
        public void Disconnect()
        {
            cn.Close();
            cn.Dispose();
        }

        /// <summary>
        /// Builds its own command instead of using oCmd, so neither tr nor CmdParams parameters
        /// reach it. The reader is returned still open on cn and the caller must close it; on error
        /// null is returned.
        /// </summary>
        public OleDbDataReader CmdReader(string strCommand)
        {
            OleDbDataReader dreader = null;
            OleDbCommand oCmd = new OleDbCommand();

            try
            {
                oCmd.Connection = cn;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;
                dreader = oCmd.ExecuteReader();
            }
            catch (Exception oError)
            {
                System.Console.WriteLine(oError.Message);
                dreader = null;
            }
            return dreader;
        }

        /// <summary>
        /// Fills a new DataTable through an adapter on the already open cn; a failed query returns
        /// null, not an empty table.
        /// </summary>
        public DataTable CmdTable(string strCommand)
        {
            DataTable dTable = new DataTable();
            OleDbDataAdapter adapter;
            adapter = new OleDbDataAdapter();

            try
            {
                adapter.SelectCommand = new OleDbCommand();
                adapter.SelectCommand.Connection = cn;
                adapter.SelectCommand.CommandType = CommandType.Text;
                adapter.SelectCommand.CommandText = strCommand;
                adapter.Fill(dTable);

                return dTable;
            }
            catch (Exception oError)
            {
                System.Console.WriteLine(oError.Message);
                return null;
            }
        }

        public DataTable GetTableInfor()
        {
            DataTable dTable = new DataTable();
            // The "TABLE" restriction is placed in the fourth position of a Tables schema query,
            // which is the table-type position.
            object[] oRestrictions = { null, null, null, "TABLE" };

            try
            {
                dTable = cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, oRestrictions);
                return dTable;
            }
            catch (Exception oError)
            {
                System.Console.WriteLine(oError.Message);
                return null;
            }
        }

        /// <summary>
        /// The third restriction filters the Columns schema by table name. The sort applies only to
        /// DefaultView, so Rows keeps the provider's order, and callers that walk Rows must match
        /// ORDINAL_POSITION themselves.
        /// </summary>
        public DataTable GetColumnInfor(string strTableName)
        {
            DataTable dTable = new DataTable();
            object[] oRestrictions = { null, null, strTableName, null };

            try
            {
                dTable = cn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, oRestrictions);
                dTable.DefaultView.Sort = " ORDINAL_POSITION ASC ";
                dTable.AcceptChanges();
                return dTable;
            }
            catch (Exception oError)
            {
                System.Console.WriteLine(oError.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a non-query inside a transaction of its own, committing on success and rolling back
        /// on failure, and returns the affected-row count or -1; the ref argument is only read.
        /// </summary>
        public int CmdExecute(ref string strCommand)
        {
            int nResult = new int();
            int nTotal = 0;
            OleDbTransaction trOwn = null;

            try
            {
                // The command runs in its own transaction. Starting this while another transaction
                // from BeginTrans is open fails, and that other transaction is left as it is.
                trOwn = cn.BeginTransaction();
                tr = trOwn;

                oCmd.Transaction = tr;
                oCmd.Connection = cn;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;
                nTotal = oCmd.ExecuteNonQuery();
                tr.Commit();
                nResult = nTotal;
            }
            catch (Exception oError)
            {
                System.Console.WriteLine(oError.Message);
                if (trOwn != null)
                    trOwn.Rollback();
                nResult = -1;
            }
            return nResult;
        }

        /// <summary>
        /// Returns the first column of the first row as text. A database NULL comes back as an
        /// empty string, because DBNull converts to "", while a query with no rows makes
        /// ExecuteScalar return null, ToString throws, and the method returns null.
        /// </summary>
        public string GetOneField(ref string strCommand)
        {
            string strResult = "";
            OleDbCommand oCmd;
            oCmd = new OleDbCommand();

            try
            {
                oCmd.Connection = cn;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;
                strResult = oCmd.ExecuteScalar().ToString();
                return strResult;
            }
            catch (Exception oError)
            {
                System.Console.WriteLine(oError.Message);
                return null;
            }
        }

        /// <summary>
        /// Clears the shared command's parameters and returns the collection; add parameters to it,
        /// then call CmdTrans or CmdExecute, which run on that same command.
        /// </summary>
        public OleDbParameterCollection CmdParams()
        {
            oCmd.Parameters.Clear();
            return oCmd.Parameters;
        }
    }
}
