/*
 * Wraps a single SqlConnection, a shared SqlCommand and an optional current transaction for
 * running SQL text and stored procedures. Connect must succeed first, because every method reads
 * cn and several rely on Connect having bound the shared command to it. Adapter-based reads build
 * their own command but enlist in tr when it is set. Errors are caught and turned into null, an
 * empty string, -1 or false, sometimes after writing the message to the console.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TankDTS.Torvero
{
    public class sqlConn
    {
        // PRIVATE MEMBER
        private SqlConnection cn;
        /// <summary>
        /// The current transaction. BeginTrans, sqlTrans, CmdExecute and CmdProc set it, and only
        /// CommitTrans and RollbackTrans set it back to null.
        /// </summary>
        private SqlTransaction tr;
        /// <summary>
        /// A command reused by CmdReader, CmdExecute, CmdTrans, CmdProc, GetOneField, CmdExec and
        /// CmdExecParam. Its text, type, transaction and parameters carry over from one call to the
        /// next unless a method overwrites them.
        /// </summary>
        private SqlCommand oCmd;
        /// <summary>
        /// The timeout is in seconds, so 600 gives each command up to ten minutes.
        /// </summary>
        private const int nCommandTimeout = 600;
        private static sqlConn sConn = null;

        // CONSTRUCTOR
        public sqlConn()
        {
            // No connection exists yet. cn stays null until Connect runs.
            tr = null;
            oCmd = new SqlCommand();
        }
        public SqlConnection Connection
        {
            get
            {
                return cn;
            }
        }
        // PUBLIC METHOD
        public bool Connect(string strServer, string strDatabase, string strUserid, string strPassword)
        {
            string strConn;
            bool toReturn;

            // For example, Connect("srv","Shop","u","p") yields "Persist Security Info=False;User
            // ID=u;password=p;Initial Catalog=Shop;Data Source=srv", so SQL Server authentication
            // is used.
            strConn = "Persist Security Info=False;User ID=" + strUserid
                + ";password=" + strPassword
                + ";Initial Catalog=" + strDatabase
                + ";Data Source=" + strServer;

            try
            {
                cn = new SqlConnection();
                cn.ConnectionString = strConn;
                cn.Open();
                // This binds the shared command to the new connection, which CmdExecute, CmdTrans
                // and CmdExecParam depend on because they never set Connection themselves.
                oCmd.Connection = cn;

                toReturn = true; ;
            }
            catch (Exception err)
            {
                // When Open fails, the connection is disposed and the caller only sees false; the
                // exception text is dropped.
                cn.Dispose();
                toReturn = false;
            }
            return toReturn;
            
        }
        public void Disconnect()
        {
            // Disposing here means Connect must be called again to build a fresh connection before
            // further use.
            cn.Close();
            cn.Dispose();
        }
        public SqlParameterCollection CmdParams()
        {
            // Clearing first gives the caller an empty collection for the next shared-command
            // call. CmdExecute, CmdTrans and CmdProc clear it again after a successful run.
            oCmd.Parameters.Clear();
            return oCmd.Parameters;
        }
        /// <summary>
        /// The reader keeps the connection busy, and the connection string does not enable multiple
        /// active result sets. It must therefore be closed before another command runs on cn. The
        /// reader uses whatever Transaction the shared command last held.
        /// </summary>
        public SqlDataReader CmdReader(string strCommand)
        {
            SqlDataReader reader;
            
            try
            {
                oCmd.Connection = cn;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;

                reader = oCmd.ExecuteReader();

                return reader;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return null;
            }
        }
        public DataSet CmdData(string strCommand)
        {
            SqlDataAdapter da;
            DataSet dt = new DataSet();

            da = new SqlDataAdapter();
            try
            {

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                if (tr != null)
                    da.SelectCommand.Transaction = tr;
                da.SelectCommand.CommandTimeout = nCommandTimeout;
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = strCommand;

                // Fill(DataSet) puts the rows into a table named "Table".
                da.Fill(dt);

                return dt;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return null;
            }
            finally
            {
                da.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same as the other overload, except the rows go into a table named by strTableName inside
        /// the DataSet.
        /// </summary>
        public DataSet CmdData(string strCommand, string strTableName)
        {
            SqlDataAdapter da;
            DataSet dt = new DataSet();

            da = new SqlDataAdapter();

            try
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                if (tr != null)
                    da.SelectCommand.Transaction = tr;
                da.SelectCommand.CommandTimeout = nCommandTimeout;
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = strCommand;

                da.Fill(dt, strTableName);

                return dt;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return null;
            }
            finally
            {
                da.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Returns the rows as one DataTable, or null after logging the error.
        /// </summary>
        public DataTable CmdTable(string strCommand)
        {
            SqlDataAdapter da;
            DataTable dt = new DataTable();

            da = new SqlDataAdapter();
            try
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                if (tr != null)
                    da.SelectCommand.Transaction = tr;
                da.SelectCommand.CommandTimeout = nCommandTimeout;
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = strCommand;

                da.Fill(dt);

                return dt;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the first column of the first row as text, or an empty string when there are no
        /// rows or the query fails. A NULL value also gives an empty string, because DBNull
        /// converts to "".
        /// </summary>
        public string GetStrField(string strCommand)
        {
            SqlDataAdapter da;
            DataTable dt = new DataTable();

            da = new SqlDataAdapter();
            try
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                if (tr != null)
                    da.SelectCommand.Transaction = tr;
                da.SelectCommand.CommandTimeout = nCommandTimeout;
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = strCommand;

                da.Fill(dt);

                if (dt == null)
                    return string.Empty;
                if (dt.Rows.Count == 0)
                    return string.Empty;

                return dt.Rows[0][0].ToString();
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// The result is 0 when there are no rows and -1 on any failure. For example, "42" gives
        /// 42, while "12.5" or a NULL cell fails Int32.Parse and also gives -1.
        /// </summary>
        public int GetNumField(string strCommand)
        {
            SqlDataAdapter da;
            DataTable dt = new DataTable();

            da = new SqlDataAdapter();
            try
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                if (tr != null)
                    da.SelectCommand.Transaction = tr;
                da.SelectCommand.CommandTimeout = nCommandTimeout;
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = strCommand;

                da.Fill(dt);

                if (dt == null)
                    return 0;
                if (dt.Rows.Count == 0)
                    return 0;

                return Int32.Parse(dt.Rows[0][0].ToString());
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return -1;
            }
        }

        /// <summary>
        /// The table is created with strTableName as its name before Fill, so the returned
        /// DataTable carries that name.
        /// </summary>
        public DataTable CmdTable(string strCommand, string strTableName)
        {
            SqlDataAdapter da;
            DataTable dt = new DataTable(strTableName);

            da = new SqlDataAdapter();
            try
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                if (tr != null)
                    da.SelectCommand.Transaction = tr;
                da.SelectCommand.CommandTimeout = nCommandTimeout;
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = strCommand;

                da.Fill(dt);

                return dt;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return null;
            }
        }
        /// <summary>
        /// The command is only configured, not run; the caller fills the adapter and owns disposing
        /// it. It gets tr when one is open at the time of this call.
        /// </summary>
        public SqlDataAdapter CmdAdapter(string strCommand)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            
            try
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                da.SelectCommand.CommandTimeout = nCommandTimeout;
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = strCommand;
                if (tr != null)
                    da.SelectCommand.Transaction = tr;

                return da;
            }
            catch (Exception err)
            {
                return null;
            }

        }
        /// <summary>
        /// Runs the SQL text inside a new transaction and commits it, returning the affected-row
        /// count. On failure it rolls back when the transaction was started and returns -1.
        /// BeginTransaction throws when another transaction is already open on cn, so this also
        /// returns -1 then. Parameters are cleared only on success.
        /// </summary>
        public int CmdExecute(string strCommand)
        {
            int nRowsAffected = 0;
            SqlTransaction trRun = null;

            try
            {
                trRun = cn.BeginTransaction();
                tr = trRun;
                oCmd.Transaction = tr;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;

                nRowsAffected = oCmd.ExecuteNonQuery();   

                tr.Commit();       

                oCmd.Parameters.Clear();
                return nRowsAffected;
            }
            catch (Exception err)
            {
                if (trRun != null)
                    trRun.Rollback();
                return -1;
            }
        }

        /// <summary>
        /// Runs on the shared command without starting a transaction, enlisting only when tr is
        /// set. Errors are shown in a Windows Forms message box rather than written to the console.
        /// </summary>
        public int CmdTrans(string strCommand)
        {
            int nRowsAffected = 0;

            try
            {
                if (tr != null)
                    oCmd.Transaction = tr;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;

                nRowsAffected = oCmd.ExecuteNonQuery();

                oCmd.Parameters.Clear();
                return nRowsAffected;
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message.ToString());
                return -1;
            }
        }

        /// <summary>
        /// The oCmd parameter hides the field, so this configures and prepares the caller's command
        /// on cn. It returns 1 on success and -1 on failure.
        /// </summary>
        public int CmdPrepare(ref SqlCommand oCmd, string strCommand)
        {
            try
            {
                oCmd.Connection = cn;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;
                oCmd.Prepare();

                return 1;
            }
            catch (Exception err)
            {
                return -1;
            }
        }

        /// <summary>
        /// strCommand is a stored procedure name, and its parameters come from a prior CmdParams or
        /// getParams call. As in CmdExecute, the work runs in its own transaction, with rollback
        /// and -1 on failure.
        /// </summary>
        public int CmdProc(string strCommand)
        {
            int nRowsAffected = 0;
            SqlTransaction trRun = null;

            try
            {
                trRun = cn.BeginTransaction();
                tr = trRun;
                oCmd.Transaction = tr;
                oCmd.Connection = cn;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.CommandText = strCommand;

                nRowsAffected = oCmd.ExecuteNonQuery();

                oCmd.Parameters.Clear();
                tr.Commit();

                return nRowsAffected;
            }
            catch (Exception err)
            {
                if (trRun != null)
                    trRun.Rollback();
                return -1;
            }
        }

        /// <summary>
        /// An empty string covers several cases: no rows (ExecuteScalar gives null and ToString
        /// throws), a NULL or empty value, or any error.
        /// </summary>
        public string GetOneField(string strCommand)
        {
            try
            {
                oCmd.Connection = cn;
                oCmd.CommandTimeout = nCommandTimeout;
                oCmd.CommandType = CommandType.Text;
                oCmd.CommandText = strCommand;

                return (oCmd.ExecuteScalar().ToString());
            }
            catch (Exception err)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns true only when the query's first value is non-empty text, so a NULL first column
        /// counts as not existing.
        /// </summary>
        public bool CmdExist(string strCommand)
        {
            if (GetOneField(strCommand) == "")
                return false;
            return true;
        }

        public bool BeginTrans()
        {
            try
            {
                // A failure, such as a transaction already open on cn, returns false and leaves tr
                // unchanged.
                tr = cn.BeginTransaction();
                oCmd.Transaction = tr;
                return true;
            }
            catch (Exception err)
            {
                return false;
            }
        }
        public bool CommitTrans()
        {
            try
            {
                // When no transaction is open, tr is null and the call throws; the catch turns
                // that into false.
                tr.Commit();
                tr = null;
                return true;
            }
            catch (Exception err)
            {
                return false;
            }
        }
        public bool RollbackTrans()
        {
            try
            {
                tr.Rollback();
                tr = null;
                return true;
            }
            catch (Exception err)
            {
                return false;
            }
        }

        /// <summary>
        /// The returned transaction is attached to the shared command and also stored in tr, so
        /// the adapter methods enlist in it as the shared command does.
        /// </summary>
        public SqlTransaction sqlTrans()
        {
            // Unlike BeginTrans, any exception from BeginTransaction reaches the caller.
            tr = cn.BeginTransaction();
            oCmd.Transaction = tr;
            return tr;
        }

        public void setCommand(string sCommand)
        {
            // Only the text changes; connection, type, timeout, transaction and parameters stay as
            // the shared command last had them. It pairs with getParams and CmdExecParam.
            oCmd.CommandText = sCommand;
        }

        public SqlParameterCollection getParams()
        {
            // Unlike CmdParams, this does not clear existing parameters.
            return oCmd.Parameters;
        }
        /// <summary>
        /// Reuses the caller's adapter or creates one and hands it back through nDa. The
        /// SqlCommandBuilder attached to it lets a later nDa.Update derive insert, update and
        /// delete commands from this SELECT, which needs a key column in the result. No timeout is
        /// set, so the command default applies.
        /// </summary>
        public DataTable CmdTable(string strCommand, ref SqlDataAdapter nDa)
        {
            DataTable dt = new DataTable();

            if (nDa == null)
                nDa = new SqlDataAdapter();
            try
            {
                nDa.SelectCommand = new SqlCommand();
                nDa.SelectCommand.Connection = cn;
                if (tr != null)
                    nDa.SelectCommand.Transaction = tr;
                nDa.SelectCommand.CommandType = CommandType.Text;
                nDa.SelectCommand.CommandText = strCommand;

                SqlCommandBuilder objCommandBuilder = new SqlCommandBuilder(nDa);
                
                nDa.Fill(dt);

                return dt;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return null;
            }
        }
        public int CmdExecParam()
        {
            int nRowsAffected = 0;

            try
            {
                // Runs the shared command exactly as left by setCommand, getParams or an earlier
                // call, including its type and transaction.
                nRowsAffected = oCmd.ExecuteNonQuery();

                return nRowsAffected;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return -1;
            }
        }
        public int CmdExec(string strCommand)
        {
            int nRowsAffected = 0;

            try
            {
                // Only text and connection are set, so command type, timeout and transaction are
                // those left on the shared command by the last call.
                oCmd.CommandText = strCommand;
                oCmd.Connection = cn;
                nRowsAffected = oCmd.ExecuteNonQuery();

                return nRowsAffected;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.Message);
                return -1;
            }
        }
    }
}
