using System;
using System.Data;
using System.IO;
using TankDTS;
using Xunit;

namespace SmartCheck.Tests
{
    public class TankDTSTests
    {
        // Torvero.Biz's clsDTSPrepare.LoadDTSFile calls it this way (SQL Server, no header row); the package is
        // built and executed, and fails where its SQL Server destination is needed.
        [Fact]
        public void BulkLoad_BuildsPackage_FailsAtDestination()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "MD_IN" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
            File.WriteAllText(sFile, "A|1\r\nB|2\r\n");
            string sTable = "MD_IN", sServer = "127.0.0.1", sDb = "HOSP", sUser = "sa", sPw = "pw";
            bool bSql = true, bHeader = false;
            DTSLoad load = new DTSLoad();

            Assert.False(load.BulkLoad(ref sFile, ref sTable, ref sServer, ref sDb, ref sUser, ref sPw, ref bSql, ref bHeader));
            Assert.Contains("Step 'Copy Data from " + Path.GetFileNameWithoutExtension(sFile) + " to [HOSP].[dbo].[MD_IN] 단계' failed", load.strErrorDescription);
            Assert.Contains("'SQLOLEDB' is not available, the destination [HOSP].[dbo].[MD_IN]", load.strErrorDescription);
        }

        // sp_columns gives a character column's length in PRECISION; variable-length types get flags 104.
        [Fact]
        public void GetColumnType_VarcharTakesSizeFromPrecision()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PRECISION", typeof(int));
            DataRow dr = dt.Rows.Add(20);
            DTS.Column oColumn = new DTS.Columns().New("cName", 1);

            oCustomTask_Trans_Sub.GetColumnType("VARCHAR", true, oColumn, dr);

            Assert.Equal(new object[] { 104, 20, 129, true }, new object[] { oColumn.Flags, oColumn.Size, oColumn.DataType, oColumn.Nullable });
        }
    }
}
