/*
 * Wraps one SQLite connection for the Mono provider and offers query helpers that return
 * DataTable, DataSet, string or int results; they print errors to the console and return null,
 * empty, 0 or -1 instead of throwing. Connect must run first, because every helper reads the
 * sqlite field it sets. A second path uses the shared command sCmd: getParams and setCommand fill
 * it, and CmdExecParam runs it. BInsert uses that path to load a pipe-delimited text file into a
 * table, one INSERT per line, with the column list read from the table's schema.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Mono.Data.Sqlite;

namespace Torvero
{
	public class TankSQLite
	{
		/// <summary>
		/// Null until Connect succeeds, and each call to Connect replaces it with a new, opened
		/// connection.
		/// </summary>
		SqliteConnection sqlite;
		/// <summary>
		/// Parameters added through getParams stay on this command across CmdExecParam calls until
		/// something clears them, as BInsert does.
		/// </summary>
		SqliteCommand sCmd = new SqliteCommand();

		public TankSQLite()
		{
		}

		public TankSQLite(string sDataSource)
		{
			// Connect shows its warning dialog before this throws, so a failed construction shows
			// a message box and then raises an exception.
			if(!this.Connect(sDataSource))
				throw new Exception("DB 연결에 실패하였습니다.");
		}

		public bool Connect(string sDataSource)
		{
			// The data source is inserted as-is after the uri=file: prefix, so the caller passes a
			// file path such as a .db3 file.
			string sConn = string.Format(@"Version=3,uri=file:{0}" ,sDataSource);


			try
			{
				sqlite = new SqliteConnection(sConn);
				sqlite.Open();
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}	
		}

		public void disConnection()
		{
			if(sqlite != null)
				sqlite.Close();
		}

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="sQuery">쿼리</param>
		/// <returns></returns>
		public DataTable cmdTable(string sQuery)
		{
			try
			{
				DataTable data=new DataTable();
				SqliteDataAdapter adapter=new SqliteDataAdapter(sQuery,sqlite);

				adapter.Fill(data);

					
				return data;
			}
			catch (Exception ex)
			{
				// The caller receives null and must check for it before reading Rows.
				System.Console.WriteLine(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// SELECT 쿼리
		/// </summary>
		/// <param name="sQuery">쿼리</param>
		/// <returns></returns>
		public DataSet cmdData(string sQuery)
		{
			try
			{
				DataSet data=new DataSet();
				SqliteDataAdapter adapter=new SqliteDataAdapter(sQuery,sqlite);

				adapter.Fill(data);

					
				return data;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}
		}


		public DataSet cmdData(string sQuery, string sTableName)
		{
			try
			{
				DataSet data=new DataSet();
				SqliteDataAdapter adapter=new SqliteDataAdapter(sQuery,sqlite);

				// The filled table is named sTableName inside the returned DataSet instead of the
				// adapter's default name.
				adapter.Fill(data,sTableName);

				return data;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return null;
			}
		}

		public string GetStrField(string sQuery)
		{
			try
			{
				SqliteCommand mycommand = new SqliteCommand();

				mycommand.CommandText=sQuery;
				mycommand.Connection=sqlite;
				mycommand.CommandTimeout=1800;

				// When the query returns no rows, ExecuteScalar gives null, ToString throws, and
				// the catch turns that into string.Empty.
				return mycommand.ExecuteScalar().ToString();
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return string.Empty;
			}
			
		}

		/// <summary>
		/// 수치형의 데이터 실행
		/// </summary>
		/// <param name="sQuery">select</param>
		/// <returns></returns>
		public int GetNumField(string sQuery)
		{
			try
			{
				DataTable data=new DataTable();
				SqliteDataAdapter adapter=new SqliteDataAdapter(sQuery, sqlite);

				adapter.Fill(data);

				if(data==null)
					return 0;

				if(data.Rows.Count==0)
					return 0;
				
				// The first cell goes through its string form. "42" becomes 42, while a NULL cell
				// ("") or text like "4.5" throws and the catch returns 0.
				return Convert.ToInt32(data.Rows[0][0].ToString());
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return 0;
			}
			
		}

		/// <summary>
		/// insert, update, delete, create, drop 구문 사용
		/// </summary>
		/// <param name="sQuery"></param>
		/// <returns></returns>
		public int cmdExecute(string sQuery)
		{
			try
			{
				int result=0;
				SqliteCommand mycommand = new SqliteCommand();

				mycommand.CommandText=sQuery;
				mycommand.Connection=sqlite;
				mycommand.CommandTimeout=1800;

				result=mycommand.ExecuteNonQuery();

				mycommand.Parameters.Clear();


				return result;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				// -1 tells a failure apart from a statement that affected 0 rows.
				return -1;
			}
			
		}

        public SqliteParameterCollection getParams()
        {
            return sCmd.Parameters;
        }

        public void setCommand(string sCommand)
        {
            sCmd.CommandText = sCommand;
        }

        public int CmdExecParam()
        {
            try
            {
                int result = 0;

                // The connection is assigned on every run, so a Connect made after setCommand (as
                // BInsert does) is still used.
                sCmd.Connection = sqlite;
                sCmd.CommandTimeout = 1800;
                sCmd.CommandType = CommandType.Text;
            
                result = sCmd.ExecuteNonQuery();

                return result;
            
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return -1;
            }
        }

		/// <summary>
		/// Reads the column names and types of sTable and builds one parameterized INSERT. Each
		/// line of the file then fills the parameters and is run through CmdExecParam. It returns
		/// false on the first short line or failed insert.
		/// </summary>
		public bool BInsert(string sTable, string sFileFullname)
		{
			string sCmd = string.Empty;
			string[] scolumns;
			int i = 0;
			DataTable dt = new DataTable();
			StringBuilder sbTable = new StringBuilder();
			StringBuilder sbValue = new StringBuilder();

			SqliteParameterCollection pcmd = getParams();

			StreamReader sr = new StreamReader(sFileFullname, System.Text.Encoding.Default);

			// The connection always goes to Data.db3 under TrPublic.TransPath and replaces any
			// connection opened earlier.
			if( !Connect(TrPublic.TransPath + @"\DB\Data.db3") )
				return false;

			//1. table 스키마 확보
			sbTable.AppendFormat("pragma table_info({0}) ", sTable);

			dt = this.cmdTable(sbTable.ToString());

			sbTable.Remove(0, sbTable.Length);

			//2. 쿼리문 생산
			foreach(DataRow row in dt.Rows)
			{
				// Parameters are added in column order, and the fill loop below relies on that
				// order to line them up with the file fields.
				pcmd.Add("@" + row["name"].ToString(), GetDBType(row["type"].ToString()));

				sbTable.AppendFormat("{0} ,", row["name"].ToString() );
				sbValue.AppendFormat("{0} ,", "@" + row["name"].ToString() );

			}

			// Drops the trailing comma. For columns a and b, "a ,b ," becomes "a ,b ".
			sbTable.Remove( sbTable.Length-1, 1 );
			sbValue.Remove( sbValue.Length-1, 1 );

			// For table T with columns a and b this gives " INSERT INTO T ( a ,b  ) VALUES ( @a
			// ,@b  ) ".
			sCmd = string.Format(" INSERT INTO {0} ( {1} ) VALUES ( {2} ) ", sTable, sbTable.ToString(),  sbValue.ToString());
				
			this.setCommand(sCmd);

			//3. BULK INSERT
			while(sr.Peek() > -1)
			{
				// Each line's field 0 is skipped, so parameter k takes field k+1; a line needs at
				// least one more field than the table has columns, or the load stops.
				i=1;//0번째는 sseq
				string sLine = sr.ReadLine();

				// For the line "7|x|y" and columns a and b, field 0 ("7") is skipped, @a gets "x"
				// and @b gets "y".
				scolumns = sLine.Split('|');

				if(scolumns.Length < pcmd.Count + 1)
				{
					sr.Close();
					pcmd.Clear();
					this.disConnection();
					return false;
				}

				foreach(SqliteParameter param in pcmd)
				{

					param.Value = scolumns[i];
					i++;
				}

				// No transaction is opened here, so rows inserted before a failing line stay in
				// the table.
				if(this.CmdExecParam() == -1 )
				{
					sr.Close();
					pcmd.Clear();
					this.disConnection();
					return false;
				}
			}

			sr.Close();
			// Clearing prevents a later BInsert on this instance from adding its parameters after
			// these.
			pcmd.Clear();

			this.disConnection();

			return true;
		}



		/// <summary>
		/// Matches the declared SQLite type against DbType names, ignoring case. "string" maps to
		/// DbType.String and "double" to DbType.Double. "INTEGER", "TEXT" or "VARCHAR(10)" match no
		/// name and fall back to DbType.Object.
		/// </summary>
		private DbType GetDBType(string sType)
		{

			foreach(DbType dbt in Enum.GetValues(typeof(DbType)))
			{
				if(String.Compare(dbt.ToString() ,sType, true)	== 0)
					return dbt;
			}
			return DbType.Object;
		}


	}
}
