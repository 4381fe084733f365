/*
 * Wraps one MySQL connection and one shared command, oCmd, whose text, type, parameters and
 * transaction carry over between calls. Callers take the process-wide instance from GetMysqlConn()
 * and call Connect, or get a separate connected instance from the overload taking login info.
 * BeginTrans, CommitTrans and RollbackTrans manage tr, which most adapter queries attach, while
 * CmdExecute and CmdProc open and commit their own transactions. Errors come back as null, an
 * empty string, false or -1.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace Torvero
{
	public class myConn
	{
		/// <summary>
		/// Reused by CmdReader, GetOneField, the execute methods and the parameter accessors;
		/// parameters added through CmdParams or getParams stay on it until something clears them.
		/// </summary>
		MySqlCommand oCmd = new MySqlCommand();
		
		private MySqlConnection cn = null;
		private MySqlTransaction tr = null;
		private const int nCommandTimeout = 600;

		static myConn sConn = null;

		/// <summary>
		/// Creates the shared instance on first use and returns that same object afterwards; it is
		/// not connected here, so the first user must call Connect.
		/// </summary>
		static public myConn GetMysqlConn()
		{
			if (myConn.sConn == null)
			{
				myConn.sConn = new myConn();
				return myConn.sConn;
			}
			else
			{
				return myConn.sConn;
			}
		}
		/// <summary>
		/// Builds a new instance on every call, separate from the shared one, and returns null when
		/// Connect fails.
		/// </summary>
		static public myConn GetMysqlConn(clsLoginInfo loginInfo)
		{
			myConn cnt = new myConn();
			if (cnt.Connect(loginInfo.sServer, loginInfo.sDBName, loginInfo.sDBUser, loginInfo.sDBPass))
			{
				return cnt;
			}
			else
			{
				return null;
			}
		}

		public MySqlConnection Connection
		{
			get {
				return cn;
			}
		}

		public  myConn()
		{;}	
		/// <summary>
		/// Also points the shared command at the new connection, so methods that never set
		/// Connection themselves, such as CmdTrans, CmdExecute and CmdExecParam, depend on this
		/// call.
		/// </summary>
		public bool Connect(string strServer, string strDatabase, string strUserid, string strPassword)
		{								
			string sCon;
			sCon = "User ID="+strUserid+";password="+strPassword+";Database="+
				strDatabase+";Server="+strServer+";Charset=euckr";
			
			try
			{
				cn = new MySqlConnection();
				cn.ConnectionString = sCon;
				cn.Open();
				oCmd.Connection = cn;
				return true;
			}
			catch
			{
				cn.Dispose();
				return false;
			}
		}
		public void Disconnect()
		{
			cn.Close();
			cn.Dispose();
		}
		/// <summary>
		/// Clears the shared command's parameters and hands back the collection, so the caller adds
		/// fresh ones before CmdTrans, CmdExecute, CmdProc or CmdExecParam runs.
		/// </summary>
		public MySqlParameterCollection CmdParams()
		{
			oCmd.Parameters.Clear();
			return oCmd.Parameters; 
		}
		public MySqlDataReader CmdReader(string strCommand)
		{
			try
			{
				oCmd.Connection   = cn;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType  = CommandType.Text;
				oCmd.CommandText  = strCommand;
				return oCmd.ExecuteReader();
			} 
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return null;
			}
		}
		public DataSet CmdData(string strCommand)
		{
			DataSet ds = new DataSet();
			MySqlDataAdapter	da = new MySqlDataAdapter();
			
			try
			{
				da.SelectCommand = new MySqlCommand();
				da.SelectCommand.Connection = cn;
                if (tr != null) da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(ds);
				return ds;
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return null;
			}
			finally
			{
				da.Dispose();
				ds.Dispose();
			}
		}
		public DataSet CmdData(string strCommand, string strTableName)
		{
			DataSet ds = new DataSet();
			MySqlDataAdapter	da = new MySqlDataAdapter();

			try
			{
				da.SelectCommand = new MySqlCommand();
				da.SelectCommand.Connection   = cn;
                if (tr != null) da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(ds, strTableName);
				return ds;
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return null;
			}
			finally
			{
				da.Dispose();
				ds.Dispose();
			}
		}
		public DataTable CmdTable (string strCommand)
		{
			DataTable dt = new DataTable();
			MySqlDataAdapter	da = new MySqlDataAdapter();

			try
			{
				da.SelectCommand = new MySqlCommand();
				da.SelectCommand.Connection   = cn;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(dt);
				return dt;
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return null;
			}
		}
		/// <summary>
		/// Reads only row 0, column 0 as text; no rows or an error both give an empty string, and a
		/// database NULL also ends up as empty text through DBNull.ToString.
		/// </summary>
		public string GetStrField(string strCommand)
		{
			DataTable	dt = new DataTable();
			MySqlDataAdapter	da = new MySqlDataAdapter();

			try
			{
				da.SelectCommand = new MySqlCommand();
				da.SelectCommand.Connection   = cn;
                if (tr != null) da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(dt);
				if (dt == null) return string.Empty;
				if (dt.Rows.Count == 0) return string.Empty;
				return dt.Rows[0][0].ToString();
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return string.Empty;
			}
		}
		/// <summary>
		/// No rows give 0 and any error gives -1, including a first value that is not an integer:
		/// "12" returns 12, while "abc" makes Convert throw and returns -1.
		/// </summary>
		public int GetNumField(string strCommand)
		{
			DataTable	dt = new DataTable();
			MySqlDataAdapter	da = new MySqlDataAdapter();

			try
			{
				da.SelectCommand = new MySqlCommand();
				da.SelectCommand.Connection   = cn;
                if (tr != null) da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(dt);
				if (dt == null) return 0;
				if (dt.Rows.Count == 0) return 0;
				return Convert.ToInt32(dt.Rows[0][0].ToString());
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return -1;
			}
		}

		public DataTable CmdTable(string strCommand, string strTableName)
		{
			DataTable dt = new DataTable(strTableName);
			MySqlDataAdapter	da = new MySqlDataAdapter();

			try
			{
				da.SelectCommand = new MySqlCommand();
				da.SelectCommand.Connection   = cn;
                if (tr != null) da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(dt);
				return dt;
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return null;
			}
		}
		public MySqlDataAdapter CmdAdapter(string strCommand)
		{
			MySqlDataAdapter da = new MySqlDataAdapter();
			try
			{
				da.SelectCommand = new MySqlCommand();
				da.SelectCommand.Connection   = cn;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				return da;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// CMDExecute(TRANSACTION)
		/// </summary>
		/// <param name="strCommand"></param>
		/// <returns></returns>
		public int CmdExecute(string strCommand)
		{
			int nRowsAffected = 0;
			MySqlTransaction trOwn = null;

			try
			{
				// Each call opens its own transaction and commits right after the statement;
				// parameters are cleared only on success, so after a failure they remain on the
				// shared command.
				trOwn = cn.BeginTransaction();
				tr = trOwn;
				oCmd.Transaction = tr;
				oCmd.CommandType  = CommandType.Text;
				oCmd.CommandText  = strCommand;
				nRowsAffected = oCmd.ExecuteNonQuery();
				tr.Commit();
				oCmd.Parameters.Clear();
				return nRowsAffected;
			}
			catch (Exception)
			{
				// Only a transaction begun by this call is rolled back.
				if (trOwn != null) trOwn.Rollback();
				return -1; 
			}
		}
		/// <summary>
		/// Joins tr when BeginTrans has opened one and never commits or rolls back, leaving that to
		/// CommitTrans or RollbackTrans; errors are shown in a message box and return -1.
		/// </summary>
		public int CmdTrans(string strCommand)
		{
			int nRowsAffected = 0;
			try
			{
				if (tr != null) oCmd.Transaction = tr;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType = CommandType.Text;
				oCmd.CommandText = strCommand;
				nRowsAffected = oCmd.ExecuteNonQuery();
				oCmd.Parameters.Clear();
				return nRowsAffected;
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Configures and prepares the caller's command on this connection without touching the
		/// shared one; returns 1, or -1 if any step throws.
		/// </summary>
		public int CmdPrepare(ref MySqlCommand oCmd, string strCommand)
		{
			try
			{
				oCmd.Connection   = cn;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType  = CommandType.Text;
				oCmd.CommandText  = strCommand;
				oCmd.Prepare();
				return 1;
			}
			catch
			{
				return -1;
			};
		}
		/// <summary>
		/// Runs the stored procedure named strCommand with the shared command's parameters inside
		/// its own transaction, clears the parameters once it has run and rolls back on any
		/// failure.
		/// </summary>
		public int CmdProc(string strCommand)
		{
			int nRowsAffected = 0;
			MySqlTransaction trOwn = null;
			try
			{
				trOwn = cn.BeginTransaction();
				tr = trOwn;
				oCmd.Transaction = tr;
				oCmd.Connection   = cn;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType  = CommandType.StoredProcedure;
				oCmd.CommandText  = strCommand;
				nRowsAffected = oCmd.ExecuteNonQuery();
				oCmd.Parameters.Clear();
				tr.Commit();
				return nRowsAffected;
			}
			catch
			{
				if (trOwn != null) trOwn.Rollback();
				return -1;
			}
		}
		/// <summary>
		/// No row makes ExecuteScalar return null, so ToString throws and the catch returns an
		/// empty string, the same result as an error.
		/// </summary>
		public string GetOneField(string strCommand)
		{
			try
			{
				oCmd.Connection   = cn;
				oCmd.CommandType  = CommandType.Text;
				oCmd.CommandText  = strCommand;
				return oCmd.ExecuteScalar().ToString();
			} 
			catch
			{
				return "";
			}

		}
		/// <summary>
		/// True only for a non-empty first value: no row, a NULL, an empty text value or a failed
		/// query all count as not existing.
		/// </summary>
		public bool CmdExist(string strCommand)
		{
			if (GetOneField(strCommand) == "") return false; 
			return true;
		}
		public bool BeginTrans()
		{
			try 
			{ 
				tr = cn.BeginTransaction();
				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Clearing tr after the commit stops the adapter methods from attaching a finished
		/// transaction; with no transaction open, tr is null and the call returns false.
		/// </summary>
		public bool CommitTrans()
		{
			try 
			{ 
				tr.Commit(); 
				tr = null;
				return true;
			}
			catch { return false; }
		}
		public bool RollbackTrans()
		{
			try 
			{ 
				tr.Rollback();
				tr = null; 
				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// The transaction goes only to the shared command, not to tr, so adapter methods don't
		/// join it and the caller must commit or roll it back itself.
		/// </summary>
		public MySqlTransaction sqlTrans() 
		{
			MySqlTransaction t = cn.BeginTransaction();
			oCmd.Transaction = t; 
			return t;
		}
		public void setCommand(string sCommand) { oCmd.CommandText = sCommand; }
		public MySqlParameterCollection getParams() { return oCmd.Parameters; }
		/// <summary>
		/// The command builder registers with nDa and derives insert, update and delete commands
		/// from the select, so the caller can later pass the changed table to nDa.Update; a null
		/// nDa is replaced by a new adapter returned through ref.
		/// </summary>
		public DataTable CmdTable(string strCommand, ref MySqlDataAdapter nDa)
		{
			DataTable dt = new DataTable();
			if (nDa == null) nDa = new MySqlDataAdapter();

			try
			{
				nDa.SelectCommand = new MySqlCommand();
				nDa.SelectCommand.Connection   = cn;
				nDa.SelectCommand.CommandType  = CommandType.Text;
				nDa.SelectCommand.CommandText  = strCommand;
				new MySqlCommandBuilder(nDa);
				nDa.Fill(dt);
				return dt;
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				return null;
			}
		}
		public int CmdExecParam()
		{
			int nRowsAffected = 0;

			try
			{
				nRowsAffected = oCmd.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				nRowsAffected = -1;
			}	
			return nRowsAffected;
		}
		/// <summary>
		/// Sets only the text and connection; CommandType, transaction and parameters stay as
		/// earlier calls left them, so right after CmdProc the text runs as a stored procedure
		/// name.
		/// </summary>
		public int CmdExec(string strCommand)
		{
			int nRowsAffected = 0;

			try
			{
				oCmd.CommandText  = strCommand;
				oCmd.Connection   = cn;
				nRowsAffected = oCmd.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				Console.WriteLine(exp.Message);
				nRowsAffected = -1;
			}	
			return nRowsAffected;
		}
	}
}
