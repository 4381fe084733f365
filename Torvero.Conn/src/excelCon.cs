/*
 * Opens one OLE DB connection, to an Excel workbook or a password-protected Access file, and runs
 * text commands on it through the shared cn field. Connect must succeed before any other member is
 * used. Each method catches its own failures, writes most of them to the console and returns null
 * or a negative count, so callers test return values rather than catch exceptions.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Torvero
{
	public class excelCon
	{
		private System.Data.DataTable dtSheetName = null;
		// ACCESS DATABSE
		private OleDbConnection cn;
		public  excelCon()
		{
			;
		}
		/// <summary>
		/// bExcel picks the connection string: the Excel form ignores strPassword and sets HDR=YES
		/// so the first sheet row gives column names, while the other form sends strPassword as the
		/// database password for the Admin user; a failed Open returns false.
		/// </summary>
		public bool Connect(string strFile, bool bExcel, string strPassword)
		{								
			string sCon = string.Empty;
			if (bExcel)
			{
				sCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile + 
					";Extended Properties=\"Excel 8.0;HDR=YES\"" ;
			}
			else
			{
				sCon= "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" 
					+ strPassword + ";User Id=Admin;Data Source=" + strFile;
			}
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
		/// Each get re-reads the table list from the open connection, keeping only rows whose
		/// fourth restriction, TABLE_TYPE, matches; a value given to set lasts only until the next
		/// get.
		/// </summary>
		public DataTable GetTable
		{
			get 
			{
				dtSheetName = cn.GetOleDbSchemaTable( OleDbSchemaGuid.Tables, new object[]{null,null,null,"Table"});
				return dtSheetName;
			}
			set { dtSheetName = value; }
		}
		/// <summary>
		/// Failure returns -2, which keeps it apart from the -1 that ExecuteNonQuery itself reports
		/// for statements without a row count.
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
				return nRowsAffected;
			}
			catch(Exception exp2)
			{
				Console.WriteLine(exp2.Message);
				nRowsAffected = -2;
			}	
			return nRowsAffected;
		}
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
		/// Returns null on error and also when the query yields no row, because ExecuteScalar then
		/// gives null and ToString throws into the catch.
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
