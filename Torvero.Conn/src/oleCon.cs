/*
 * Holds one OLE DB connection, opened on an Excel workbook or a password-protected Access file,
 * with a shared command for transactional statements and fresh commands for reads. BeginTrans
 * stores a transaction in tr, CmdTrans runs statements inside it, and CommitTrans or RollbackTrans
 * ends it and clears tr; CmdExecute instead wraps one statement in its own transaction. Errors
 * become null, an empty string, false or -1.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace Torvero
{
	public class oleCon
	{
		OleDbCommand oCmd = new OleDbCommand();
		
		private DataTable dtSheetName = null;
		private OleDbConnection cn = null;
		private OleDbTransaction tr = null;
		private const int nCommandTimeout = 600;
		public  oleCon()
		{
			;
		}
		/// <summary>
		/// Returns false when no connection has been opened, since cn is still null, or when cn
		/// refuses a new transaction.
		/// </summary>
		public bool BeginTrans()
		{
			try 
			{ 
				tr = cn.BeginTransaction(); 
				return true;
			}
			catch { return false; }
		}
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
		/// Joins tr if one is open and leaves ending it to CommitTrans or RollbackTrans; parameters
		/// are cleared only after a successful run, and errors are shown in a message box.
		/// </summary>
		public int CmdTrans(string strCommand)
		{
			int nRowsAffected = 0;
			try
			{
				if (tr != null) oCmd.Transaction = tr;
				oCmd.Connection   = cn;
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
		/// strPassword is not placed in the string; HDR=YES makes the first sheet row supply the
		/// column names.
		/// </summary>
		public bool ConnectExcel(string strFile, string strPassword)
		{	
			string sCon = string.Empty;
			sCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile + 
					";Extended Properties=\"Excel 8.0;HDR=YES\"" ;
			try
			{
				cn = new OleDbConnection();
				cn.ConnectionString = sCon;
				cn.Open();
				return true;
			}
			catch (Exception)
			{
				cn.Dispose();
				return false;
			}
		}
		/// <summary>
		/// Opens strFile as the Admin user, with strPassword as the database password.
		/// </summary>
		public bool ConnectMDB(string strFile, string strPassword)
		{
			string sCon = string.Empty;
			sCon= "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" 
				+ strPassword + ";User Id=Admin;Data Source=" + strFile;

			try
			{
				cn = new OleDbConnection();
				cn.ConnectionString = sCon;
				cn.Open();
				return true;
			}
			catch (Exception)
			{
				cn.Dispose();
				return false;
			}
		}
		/// <summary>
		/// Treats loginInfo.sDBName as the file path and sDBPass as its password, and returns null
		/// when the file can't be opened.
		/// </summary>
		static public oleCon GetOleCon(clsLoginInfo loginInfo)
		{
			oleCon cnt = new oleCon();
			if (cnt.ConnectMDB(loginInfo.sDBName, loginInfo.sDBPass))
			{
				return cnt;
			}
			else
			{
				return null;
			}
		}
		public void Disconnect()
		{
			cn.Close();
			cn.Dispose();
		}
		/// <summary>
		/// Uses a fresh command with no transaction, so while BeginTrans has one pending the OLE DB
		/// provider rejects it and the catch returns null.
		/// </summary>
		public OleDbDataReader CmdReader(string strCommand)
		{
			OleDbCommand oCmd = new OleDbCommand();

			try
			{
				oCmd.Connection   = cn;
				oCmd.CommandType  = CommandType.Text;
				oCmd.CommandText  = strCommand;
				return oCmd.ExecuteReader();
			} 
			catch(Exception exp2)
			{
				Console.WriteLine(exp2.Message);
				return null;
			}
		}
		public DataTable CmdTable(string strCommand)
		{
			DataTable dt = new DataTable();
			OleDbDataAdapter	da = new OleDbDataAdapter();
			
			try
			{
				da.SelectCommand = new OleDbCommand();
				da.SelectCommand.Connection   = cn;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(dt);
				return dt;
			}
			catch(Exception exp2)
			{
				Console.WriteLine(exp2.Message);
				return null;
			}
		}
		/// <summary>
		/// Every get re-reads the schema, keeping only rows whose TABLE_TYPE restriction matches; a
		/// value set here lasts until the next get.
		/// </summary>
		public DataTable GetTable
		{
			get {
				dtSheetName = cn.GetOleDbSchemaTable( OleDbSchemaGuid.Tables, new object[]{null,null,null,"Table"});
				return dtSheetName;
			}
			set { dtSheetName = value; }
		}
		public int CmdExecute(string strCommand)
		{
			int nRowsAffected = 0;
			OleDbTransaction trOwn = null;

			try
			{
					// Replaces tr; while a transaction opened by BeginTrans is still open, this
					// throws and tr keeps that transaction.
					trOwn = cn.BeginTransaction();
					tr = trOwn;
					oCmd.Transaction = tr;
					oCmd.Connection   = cn;
					oCmd.CommandTimeout = nCommandTimeout;
					oCmd.CommandType  = CommandType.Text;
					oCmd.CommandText  = strCommand;
					nRowsAffected = oCmd.ExecuteNonQuery();
					tr.Commit();
					return nRowsAffected;
			}
			catch(Exception exp2)
			{
				Console.WriteLine(exp2.Message);
				// Only a transaction opened by this call is rolled back; one opened by BeginTrans
				// is left to the caller.
				if (trOwn != null) trOwn.Rollback();
				nRowsAffected = -1;
			}	
			return nRowsAffected;
		}
		/// <summary>
		/// No row makes ExecuteScalar return null, so ToString throws and null is returned, as on
		/// any error.
		/// </summary>
		public string GetOneField(string strCommand)
		{
			string strRes = "";
			OleDbCommand oCmd = new OleDbCommand();

			try
			{
				oCmd.Connection   = cn;
				oCmd.CommandType  = CommandType.Text;
				oCmd.CommandText  = strCommand;
                strRes = oCmd.ExecuteScalar().ToString();
				return strRes;
			} 
			catch(Exception exp2)
			{
				Console.WriteLine(exp2.Message);
				return null;
			}

		}
		/// <summary>
		/// Only row 0, column 0 is read; no rows or an error give an empty string.
		/// </summary>
		public string GetStrField(string strCommand)
		{
			DataTable	dt = new DataTable();
			OleDbDataAdapter	da = new OleDbDataAdapter();

			try
			{
				da.SelectCommand = new OleDbCommand();
				da.SelectCommand.Connection   = cn;
				da.SelectCommand.CommandType  = CommandType.Text;
				da.SelectCommand.CommandText  = strCommand;
				da.Fill(dt);
				if (dt == null) return string.Empty;
				if (dt.Rows.Count == 0) return string.Empty;
				return dt.Rows[0][0].ToString();
			}
			catch(Exception exp2)
			{
				Console.WriteLine(exp2.Message);
				return string.Empty;
			}
		}		
		/// <summary>
		/// Clears and returns the shared command's parameters, which CmdTrans and CmdExecute then
		/// send; CmdTrans clears them again after it succeeds.
		/// </summary>
		public OleDbParameterCollection CmdParams()
		{
			oCmd.Parameters.Clear();
			return oCmd.Parameters; 
		}
	}
}
