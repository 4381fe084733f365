/*
 * Adds one DTS data pump task to the given package. The task copies the file named by strFileName
 * into a table in strDataBase. The task object is made by the package, then named and given its
 * options. It is then passed to oCustomTask_Trans_Sub.Task together with the same connection
 * values and flags. The package registers it only after that call returns.
 */
using System.Linq;
using DTS;

namespace TankDTS
{
    public static class Task_Sub
    {
        public static void Task(ref Package goPackage, ref string strServer, ref string strDataBase, ref string strDbUser, ref string strDbPw,
            ref string strTableName, ref string strFileName, int nProgressRowCount, ref bool bIsSqlServer, ref bool bIsFirstRowColumnName)
        {
            DataPumpTask2 ndtPump = default(DataPumpTask2);
            DTS.Task ndtTask = default(DTS.Task);
            // Only the bare file name is used in the task label, so for "C:\data\sales.csv" the
            // label reads "Copy Data from sales to ...".
            string strOnlyFileName = System.IO.Path.GetFileNameWithoutExtension(strFileName);
          

            ndtTask = goPackage.Tasks.New("DTSDataPumpTask");            
            ndtPump = (DataPumpTask2)ndtTask.CustomTask;

            // The label differs by flag: with bIsSqlServer, db "Shop" and table "Sales" it reads
            // "[Shop].[dbo].[Sales]", otherwise just "Sales". DestinationObjectName below is
            // bracketed either way.
            if (bIsSqlServer)
            {
                ndtPump.Name = "Copy Data from " + strOnlyFileName + " to [" + strDataBase + "].[dbo].[" + strTableName + "] 작업";
                ndtPump.Description = "Copy Data from " + strOnlyFileName + " to [" + strDataBase + "].[dbo].[" + strTableName + "] 작업";
            }
            else
            {
                ndtPump.Name = "Copy Data from " + strOnlyFileName + " to " + strTableName + " 작업";
                ndtPump.Description = "Copy Data from " + strOnlyFileName + " to " + strTableName + " 작업";
            }                       
            // The source uses package connection ID 1 and the destination uses ID 2, so the
            // package must hold connections under those IDs.
            ndtPump.SourceConnectionID = 1;
            ndtPump.SourceObjectName = strFileName;
            ndtPump.DestinationConnectionID = 2;
            ndtPump.DestinationObjectName = "[" + strDataBase + "].[dbo].[" + strTableName + "]";
            ndtPump.ProgressRowCount = nProgressRowCount;
            ndtPump.MaximumErrorCount = 0;
            ndtPump.FetchBufferSize = 1;
            ndtPump.UseFastLoad = true;
            ndtPump.InsertCommitSize = 0;
            ndtPump.ExceptionFileColumnDelimiter = "|";
            ndtPump.ExceptionFileRowDelimiter = "\r\n";
            ndtPump.AllowIdentityInserts = false;
            ndtPump.FirstRow = 0;
            ndtPump.LastRow = 0;
            ndtPump.FastLoadOptions = DTSFastLoadOptions.DTSFastLoad_CheckConstraints;
            ndtPump.ExceptionFileOptions = DTSExceptionFileOptions.DTSExceptionFile_SingleFile70;
            ndtPump.DataPumpOptions = 0;

            oCustomTask_Trans_Sub.Task(ndtPump, ref strServer, ref strDataBase, ref strDbUser, ref strDbPw,
                ref strTableName, ref strFileName, ref bIsSqlServer, ref bIsFirstRowColumnName);
            goPackage.Tasks.Add(ndtTask);
            ndtPump = null;
            ndtTask = null;
        }
    }
}
