/*
 * Opens an Oracle connection through OLE DB and runs text commands, stored procedures and scalar
 * queries on it, each with a new command object and no transaction. Connect must succeed first,
 * because every method uses the cn field it sets. Errors are caught and returned as null or -1.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Torvero
{
	public class orcConn
	{
		private OleDbConnection cn;
		public  orcConn()
		{
			;
		}
		/// <summary>
		/// strDatabase fills Data Source; with Persist Security Info=False the password is dropped
		/// from ConnectionString once the connection is open.
		/// </summary>
		public bool Connect(string strServer, string strDatabase, string strUserid, string strPassword)
		{								
			string sCon;
			sCon = "Provider=OraOLEDB.Oracle;Persist Security Info=False;User ID="
				+strUserid+";Password="+strPassword+";Data Source="+
				strDatabase+";Extended Properties=";
			
			try
			{
				cn = new OleDbConnection();
				cn.ConnectionString = sCon;
				cn.Open();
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
		/// -1 is both the failure value and what ExecuteNonQuery reports for statements without a
		/// row count, so on its own it doesn't mean an error.
		/// </summary>
		public int CmdExecute(string strCommand)
		{
			int nRowsAffected = 0;
			OleDbCommand oCmd = new OleDbCommand();

			try
			{
				oCmd.Connection   = cn;
				oCmd.CommandType  = CommandType.Text;
				oCmd.CommandText  = strCommand;
				nRowsAffected = oCmd.ExecuteNonQuery();
			}
			catch
			{
				nRowsAffected = -1;
			}
			return nRowsAffected;
		}
		/// <summary>
		/// strCommand is the procedure name; the same -1 result covers failure.
		/// </summary>
		public int SpExecute(string strCommand)
		{
			int nRowsAffected = 0;
			OleDbCommand oCmd = new OleDbCommand();

			try
			{
				oCmd.Connection   = cn;
				oCmd.CommandType  = CommandType.StoredProcedure;
				oCmd.CommandText  = strCommand;
				nRowsAffected = oCmd.ExecuteNonQuery();
			}
			catch
			{
				nRowsAffected = -1;
			}
			return nRowsAffected;
		}
		/// <summary>
		/// No row makes ExecuteScalar return null, so ToString throws and null comes back as on
		/// error, while a NULL value gives an empty string.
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
	}
}
