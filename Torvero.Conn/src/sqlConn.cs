/*
 * Wraps one SQL Server connection together with a shared command oCmd and a current transaction
 * tr, which most methods read. Reading methods build their own adapter on cn and enlist it in tr
 * when tr is set. Writing methods either open and commit a transaction per call (CmdExecute,
 * CmdExecute_NotTransaction, CmdProc) or run inside one the caller started with BeginTrans or
 * sqlTrans and later ended with CommitTrans or RollbackTrans. Parameters are placed on oCmd
 * through CmdParams or getParams before an execute call. Static GetsqlConn overloads hand out
 * either a shared instance or a new one, and errors are mostly swallowed into null, "", 0 or -1.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace Torvero
{
	public class sqlConn
	{
		/// <summary>
		/// Timeout in seconds, set by most query methods. CmdExec, CmdExecParam and the ref-adapter
		/// CmdTable do not set it themselves.
		/// </summary>
		const int nCommandTimeout = 18000;
		SqlConnection cn;
		SqlTransaction tr;
		/// <summary>
		/// Shared by the execute, reader and scalar methods, so its text, parameters, type and
		/// transaction carry over from one call to the next unless a method resets them.
		/// </summary>
		SqlCommand oCmd = new SqlCommand();

		static sqlConn sConn;
		/// <summary>
		/// The first call creates an unconnected instance, and the caller must call Connect on it.
		/// Later calls return that same object.
		/// </summary>
		public static sqlConn GetsqlConn()
		{
			if ( sConn == null)
			{
				sConn = new sqlConn();
				return sConn;
			}
			else
			{
				return sConn;
			}
			
			
		}

		/// <summary>
		/// Replaces the shared instance with a new one and returns it whatever Connect returned.
		/// </summary>
		public static sqlConn GetsqlConn(string sServer, string sDBName, string sDBUser, string sDBPass)
		{
			sConn = new sqlConn();
			sConn.Connect(sServer, sDBName, sDBUser, sDBPass);

			return sConn;
		}

		/// <summary>
		/// Builds a separate instance that is not stored as the shared one. It returns null when
		/// Connect fails.
		/// </summary>
		public static sqlConn GetsqlConn(clsLoginInfo loginInfo)
		{
			sqlConn oConn = new sqlConn();
			if(oConn.Connect(loginInfo.sServer, loginInfo.sDBName, loginInfo.sDBUser, loginInfo.sDBPass))
				return oConn;

			return null;
		}

		public sqlConn()
		{
		}

		public SqlConnection Connection
		{
			get{ return this.cn; }
		}

		/// <summary>
		/// 서버명,DB명,로그인ID,암호입력하여 DB연결
		/// </summary>
		/// <param name="strServer">서버명</param>
		/// <param name="strDatabase">DB명</param>
		/// <param name="strUserid">로그인ID</param>
		/// <param name="strPassword">암호</param>
		/// <returns></returns>
		public bool Connect(string strServer, string strDatabase, string strUserid,string strPassword)
		{
			string strConnection = "";
			try
			{
				// The builder handles quoting of each value, and null arguments become empty
				// strings. With PersistSecurityInfo false, the password is left out of
				// ConnectionString once the connection is open.
				SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
				csb.PersistSecurityInfo = false;
				csb.UserID = strUserid ?? "";
				csb.Password = strPassword ?? "";
				csb.InitialCatalog = strDatabase ?? "";
				csb.DataSource = strServer ?? "";
				strConnection = csb.ConnectionString;
				cn = new SqlConnection();
				cn.ConnectionString = strConnection;
				cn.Open();
				// Rebinds the shared command so the execute methods use this new connection.
				oCmd.Connection = cn;

				return true;
			}
			catch (Exception ex)
			{
				cn.Dispose();
				MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

		}
		/// <summary>
		/// DataBase CONN 제거
		/// </summary>
		public void Disconnect()
		{
			// Both calls need cn to be set by an earlier Connect. After Dispose, Connect must run
			// again before any query.
			cn.Close();
			cn.Dispose();
		}

		/// <summary>
		/// command Parameter Clear
		/// </summary>
		/// <returns></returns>
		public SqlParameterCollection CmdParams()
		{
            // Clears first, unlike getParams. The usual order is CmdParams, then add parameters,
            // then call an execute method.
            oCmd.Parameters.Clear();
            return oCmd.Parameters;
		}

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <returns></returns>
		public SqlDataReader CmdReader(string strCommand)
		{
			try
			{
				oCmd.Connection = cn;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType = CommandType.Text;
				oCmd.CommandText = strCommand;
				// The reader keeps cn busy. Under standard SqlClient rules, other commands on this
				// connection fail until the reader is closed, unless MARS is enabled. Any
				// parameters left on oCmd are sent with this query.
				return oCmd.ExecuteReader();
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}

		}

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <returns></returns>
		public DataSet CmdData(string strCommand)
		{
			DataSet dataSet = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter();
			try
			{
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cn;
				// SqlClient requires a command on a connection with a pending transaction to carry
				// that transaction, so each adapter query copies tr when it is set.
				if(tr != null)
				da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText = strCommand;
				da.Fill(dataSet);
				return dataSet;
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}
			finally
			{
				da.Dispose();
				dataSet.Dispose();
			}

		}

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <param name="strTableName">테이블명 정의</param>
		/// <returns></returns>
		public DataSet CmdData(string strCommand,string strTableName)
		{
			DataSet dataSet = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter();
			try
			{
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cn;
				if(tr != null)
				da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText = strCommand;
				// strTableName becomes the name of the filled table inside the DataSet.
				da.Fill(dataSet,strTableName);
				return dataSet;
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}
			finally
			{
				da.Dispose();
				dataSet.Dispose();
			}
		}

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <returns></returns>
		public DataTable CmdTable(string strCommand)
		{
			DataTable dataTable = new DataTable();
			SqlDataAdapter da =new SqlDataAdapter();
			try
			{
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cn;
				if(tr != null)
				da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText = strCommand;
				da.Fill(dataTable);
				return dataTable;
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}			
		}

		public string GetStrField(string strCommand)
		{
			DataTable dataTable = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter();
			try
			{
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cn;
				if(tr != null)
					da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText = strCommand;
				da.Fill(dataTable);

				if(dataTable == null)
					return string.Empty;
				if(dataTable.Rows.Count == 0)
					return string.Empty;

				// A NULL first cell gives "" through DBNull's ToString, the same result as an
				// empty result set.
				return dataTable.Rows[0][0].ToString();
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return string.Empty;
			}
		}

		public int GetNumField(string strCommand)
		{
			DataTable dataTable = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter();
			try
			{
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cn;
				if(tr != null)
					da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText = strCommand;
				da.Fill(dataTable);

				if(dataTable == null)
					return 0;
				if(dataTable.Rows.Count == 0)
					return 0;

				// "12" becomes 12. An empty result gives 0, but any error, including a non-numeric
				// cell, gives -1.
				return Convert.ToInt32(dataTable.Rows[0][0].ToString());
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return -1;
			}
		}

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <param name="strTableName">테이블명</param>
		/// <returns></returns>
		public DataTable CmdTable(string strCommand, string strTableName)
		{
			// The table name is set on the DataTable itself, not on a DataSet.
			DataTable dataTable = new DataTable(strTableName);
			SqlDataAdapter da =new SqlDataAdapter();
			try
			{
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cn;
				if(tr != null)
					da.SelectCommand.Transaction = tr;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText = strCommand;
				da.Fill(dataTable);
				return dataTable;
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}			
		}

		public SqlDataAdapter CmdAdapter(string strCommand)
		{
			SqlDataAdapter da =new SqlDataAdapter();
			try
			{
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cn;
				da.SelectCommand.CommandTimeout = nCommandTimeout;
				da.SelectCommand.CommandType = CommandType.Text;
				da.SelectCommand.CommandText = strCommand;
				// This adapter gets tr when one is open at the time of this call.
				if(tr != null)
					da.SelectCommand.Transaction = tr;
				// The adapter is returned unfilled, and the caller fills and disposes it.
				return da;
			}
			catch
			{
				return null;
			}			
		}

		/// <summary>
		/// 쿼리 실행
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <returns></returns>
		public int CmdExecute(string strCommand)
		{
			int result = 0;
			SqlTransaction own = null;
			try
			{
				// Each call starts its own transaction and stores it in tr. If another transaction
				// is already pending on cn, BeginTransaction throws and the call returns -1.
				own = cn.BeginTransaction();
				tr = own;
				oCmd.Transaction = tr;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType = CommandType.Text;
				oCmd.CommandText = strCommand;
				result = oCmd.ExecuteNonQuery();
				tr.Commit();
				// Parameters are cleared only after a successful commit, so on failure they remain
				// on oCmd for the next call.
				oCmd.Parameters.Clear();

				return result;
			}
			catch
			{
				// Only the transaction opened by this call is rolled back.
				if(own != null)
					own.Rollback();
				return -1;
			}

		}

		/// <summary>
		/// 쿼리 실행
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <returns></returns>
		public int CmdExecute_NotTransaction(string strCommand)
		{
			int result = 0;
			SqlTransaction own = null;
			try
			{
				// Same steps as CmdExecute: the call opens its own transaction, stores it in tr,
				// and commits or rolls it back.
				own = cn.BeginTransaction();
				tr = own;
				oCmd.Transaction = tr;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType = CommandType.Text;
				oCmd.CommandText = strCommand;
				result = oCmd.ExecuteNonQuery();
				tr.Commit();
				oCmd.Parameters.Clear();

				return result;
			}
			catch
			{
				if(own != null)
					own.Rollback();
				return -1;
			}
		}

		/// <summary>
		/// 트렌젝션 이미 구현된 상태에서 쿼리실행
		/// </summary>
		/// <param name="strCommand"></param>
		/// <returns></returns>
		public int CmdTrans(string strCommand)
		{
			int result = 0;
			try
			{
				// When tr is null, oCmd keeps whatever transaction an earlier call left on it.
				// Nothing is committed here; the caller ends the work with CommitTrans or
				// RollbackTrans.
				if(tr != null)
					oCmd.Transaction = tr;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType = CommandType.Text;
				oCmd.CommandText = strCommand;
				result = oCmd.ExecuteNonQuery();				
				oCmd.Parameters.Clear();

				return result;
			}
			catch
			{
				return -1;
			}

		}

		/// <summary>
		/// Sqlcommand객체를 외부로 받아 실행시 사용됨.
		/// </summary>
		/// <param name="oCmd"></param>
		/// <param name="strCommand"></param>
		/// <returns></returns>
		public int CmdPrepare(ref SqlCommand oCmd, string strCommand)
		{
			try
			{
				// This works on the caller's command, which shadows the field of the same name.
				// The shared oCmd is left untouched.
				oCmd.Connection = cn;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType = CommandType.Text;
				oCmd.CommandText = strCommand;
				oCmd.Prepare();
				return 1;
			}
			catch
			{
				return -1;
			}

		}

		/// <summary>
		/// procedure 실행
		/// </summary>
		/// <param name="strCommand">procedure이름</param>
		/// <returns></returns>
		public int CmdProc(string strCommand)
		{
			int result = 0;
			SqlTransaction own = null;
			try
			{
				own = cn.BeginTransaction();
				tr = own;
				oCmd.Transaction = tr;
				oCmd.Connection = cn;
				oCmd.CommandTimeout = nCommandTimeout;
				// strCommand is the procedure name. Its arguments come from parameters already
				// added through CmdParams or getParams.
				oCmd.CommandType = CommandType.StoredProcedure;
				oCmd.CommandText = strCommand;
				result = oCmd.ExecuteNonQuery();
				// Here parameters are cleared before the commit, so they are gone even if the
				// commit then fails.
				oCmd.Parameters.Clear();
				tr.Commit();

				return result;
			}
			catch
			{
				if(own != null)
					own.Rollback();
				return -1;
			}

		}

		public string GetOneField(string strCommand)
		{
			try
			{
				oCmd.Connection = cn;
				oCmd.CommandTimeout = nCommandTimeout;
				oCmd.CommandType = CommandType.Text;
				oCmd.CommandText = strCommand;
				// A query with no rows makes ExecuteScalar return null, ToString throws, and the
				// catch returns "".
				return oCmd.ExecuteScalar().ToString();
			}
			catch
			{
				return "";
			}
		}

		public bool CmdExist(string strCommand)
		{
			// A row whose first value is NULL or an empty string counts as not existing, the same
			// as no row.
			if(GetOneField(strCommand) == "")
				return false;
			else
				return true;
		}

		/// <summary>
		/// 트랜잭션 시작
		/// </summary>
		/// <returns></returns>
		public bool BeginTrans()
		{
			try
			{
				// Storing the transaction in tr makes CmdTrans and the adapter-based queries run
				// inside it until CommitTrans or RollbackTrans.
				tr = cn.BeginTransaction();
				oCmd.Transaction = tr;
				return true;
			}
			catch
			{
				return false;
			}

		}

		/// <summary>
		/// 트랜잭션 적용
		/// </summary>
		/// <returns></returns>
		public bool CommitTrans()
		{
			try
			{
				tr.Commit();
				// Reset so later adapter queries stop trying to enlist in the finished
				// transaction.
				tr = null;
				return true;
			}
			catch
			{
				return false;
			}

		}

		/// <summary>
		/// 트랜잭션 롤백
		/// </summary>
		/// <returns></returns>
		public bool RollbackTrans()
		{
			try
			{
				// With no transaction started, tr is null, the call throws, and the method returns
				// false.
				tr.Rollback();
				tr = null;
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 트랜잭션 클래스 반환
		/// </summary>
		/// <returns></returns>
		public SqlTransaction sqlTrans()
		{
			// The returned transaction is also stored in tr, so the adapter-based queries
			// enlist in it as oCmd does.
			SqlTransaction s = cn.BeginTransaction();
			// The caller may end it through the returned object or through CommitTrans or
			// RollbackTrans, but only those two methods reset tr.
			tr = s;

			oCmd.Transaction = s;
			return s;
		}

        /// <summary>
        /// Pair with getParams and CmdExecParam to run a parameterized statement on oCmd.
        /// </summary>
        public void setCommand(string sCommand)
        {
            oCmd.CommandText = sCommand;
        }

        public SqlParameterCollection getParams()
        {
            return oCmd.Parameters;
        }

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="strCommand">쿼리</param>
		/// <returns></returns>
		public DataTable CmdTable(string strCommand, ref SqlDataAdapter nDa)
		{
			DataTable dataTable = new DataTable();
			if (nDa == null)
			{
				nDa = new SqlDataAdapter();
			}

			try
			{
				nDa.SelectCommand = new SqlCommand();
				nDa.SelectCommand.Connection = cn;
				if(tr != null)
					nDa.SelectCommand.Transaction = tr;
				nDa.SelectCommand.CommandType = CommandType.Text;
				nDa.SelectCommand.CommandText = strCommand;
				// The command builder lets the caller later call nDa.Update on the returned table.
				// SqlClient can only build update and delete commands when the SELECT returns a
				// primary key or unique column.
				SqlCommandBuilder cb = new SqlCommandBuilder(nDa);
				nDa.Fill(dataTable);
				return dataTable;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}
		}

        public int CmdExecParam()
        {
            int result = 0;
            try
            {
            
                // Runs whatever text, parameters, connection and transaction oCmd already holds,
                // and leaves its parameters in place afterward.
                result = oCmd.ExecuteNonQuery();
            
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                result = -1;
            }

            return result;
        }

        public int CmdExec(string strCommand)
        {
            int result = 0;
            try
            {
                // Only the text and connection are set, so CommandType, timeout and transaction
                // stay as the last call left them; after CmdProc, for example, CommandType is
                // still StoredProcedure.
                oCmd.CommandText = strCommand;
                oCmd.Connection = cn;
                result = oCmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                result = -1;
            }

            return result;
        }
					
	}
}
