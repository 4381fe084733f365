/*
 * Builds a DTS package in code and runs it to load a pipe-delimited text file into a table. The
 * package gets a flat-file source connection (ID 1), a destination connection (ID 2) that is
 * either SQL Server through SQLOLEDB or an Access database through Jet, and one step;
 * Task_Sub.Task then adds the tasks before Execute. While a load runs, the package is also held in
 * evPackage, which is cleared on success and on failure. A failure appends its message to
 * strErrorDescription and makes BulkLoad return false.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DTS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TankDTS
{
    public class DTSLoad
    {
        /// <summary>
        /// Links the field to the evPackage property. It holds the running package from its
        /// assignment at the start of a load until it is reset after Execute or in the catch block.
        /// </summary>
        [AccessedThroughProperty("evPackage")]
        private DTS.Package _evPackage;

        private string strCommand;

        private int nAffected;

        private bool bFileSelectAll;

        private bool bDataSelectAll;

        private string strExistDoctorCode;

        private short nErrorCount;

        /// <summary>
        /// Nothing here resets this text, so messages from successive failed loads pile up, each
        /// prefixed with a CRLF.
        /// </summary>
        public string strErrorDescription;

        private DTS.Package evPackage
        {
            get
            {
                return _evPackage;
            }
            // Synchronized locks on the instance only around assignment; the getter takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _evPackage = value;
            }
        }

        /// <summary>
        /// Returns true only when the whole build, Execute and UnInitialize sequence finishes
        /// without throwing. Several arguments are passed on by ref to Task_Sub.Task, so that call
        /// may change the caller's variables.
        /// </summary>
        public bool BulkLoad(ref string strFileName, ref string strTableName, ref string strServer, ref string strDataBase, ref string strDbUser, ref string strDbPw, ref bool bIsSqlServer, ref bool bIsFirstRowColumnName)
        {
            // 청구데이타를 buk insert 합니다.
            bool result = false;

            // Created before the try so the catch block can still UnInitialize it.
            DTS.Package2 package = new DTS.Package2Class();
            DTS.Step oStep;
            DTS.Connection oConnection;

            try
            {
                // Example: "C:\data\claim.txt" gives "claim". It is used only to build the step
                // and task names.
                string strSourceFile = Path.GetFileNameWithoutExtension(strFileName);
                string strDelimiter = "|";

                // Lets the UI handle pending messages before the synchronous build and execution
                // that follow.
                System.Windows.Forms.Application.DoEvents();

                // FailOnError is set so that a failing step fails the whole package, which
                // surfaces in the catch block.
                this.evPackage = (DTS.Package)package;
                package.Name = "BulkLoad";
                package.Description = "메모리상에 있는 청구자료를 데이타베이스로 입력";
                package.WriteCompletionStatusToNTEventLog = false;
                package.FailOnError = true;
                package.PackagePriorityClass = DTS.DTSPackagePriorityClass.DTSPriorityClass_Normal;
                package.MaxConcurrentSteps = 4;
                package.LineageOptions = DTS.DTSLineageOptions.DTSLineage_None;
                package.UseTransaction = true;
                package.TransactionIsolationLevel = DTS.DTSIsolationLevel.DTSIsoLevel_ReadCommitted;
                package.AutoCommitTransaction = true;
                package.RepositoryMetadataOptions = DTS.DTSRepositoryMetadataOptions.DTSReposMetadata_Default;
                package.UseOLEDBServiceComponents = true;
                package.LogToSQLServer = false;
                package.FailPackageOnLogFailure = false;
                package.ExplicitGlobalVariables = false;
                package.PackageType = DTS.DTSPackageType.DTSPkgType_Default;

                oConnection = package.Connections.New("DTSFlatFile");
                oConnection.ConnectionProperties.Item("Data Source").Value = strFileName;                         // source file path
                oConnection.ConnectionProperties.Item("Mode").Value = 1;
                // Each CRLF-terminated line is one row, and "|" separates its columns.
                oConnection.ConnectionProperties.Item("Row Delimiter").Value = "\r\n";
                oConnection.ConnectionProperties.Item("File Format").Value = 1;
                oConnection.ConnectionProperties.Item("Column Delimiter").Value = strDelimiter;
                oConnection.ConnectionProperties.Item("File Type").Value = 1;
                oConnection.ConnectionProperties.Item("Skip Rows").Value = 0;
                // No rows are skipped, so this flag alone decides whether the first line is read
                // as headers or as data.
                oConnection.ConnectionProperties.Item("First Row Column Name").Value = bIsFirstRowColumnName;
                oConnection.Name = "연결 1";
                // DTS tasks refer to connections by ID, so the source must stay 1 and the
                // destination 2.
                oConnection.ID = 1;
                oConnection.Reusable = true;
                oConnection.ConnectImmediate = false;
                oConnection.DataSource = strFileName;
                oConnection.ConnectionTimeout = 0;
                oConnection.UseTrustedConnection = false;
                oConnection.UseDSL = false;
                package.Connections.Add(oConnection);
                // Cleared after Add so the same variable can be reused for the destination
                // connection.
                oConnection = null;

                // Create a new Connection as the destination connection
                if (bIsSqlServer == true)
                {
                    //MSSQL 연결
                    oConnection = package.Connections.New("SQLOLEDB");
                    oConnection.ConnectionProperties.Item("Persist Security Info").Value = true;
                    oConnection.ConnectionProperties.Item("User ID").Value = strDbUser;
                    oConnection.ConnectionProperties.Item("Password").Value = strDbPw;
                    oConnection.ConnectionProperties.Item("Initial Catalog").Value = strDataBase;
                    oConnection.ConnectionProperties.Item("Data Source").Value = strServer;
                    oConnection.ConnectionProperties.Item("Application Name").Value = "DTS 가져오기/내보내기 마법사";
                }
                else
                {
                    //MSACCESS 연결
                    oConnection = package.Connections.New("Microsoft.Jet.OLEDB.4.0");
                    // For Access, strDataBase is the database file path. strServer and strDbUser
                    // are not used in this branch.
                    oConnection.ConnectionProperties.Item("Data Source").Value = strDataBase;
                    oConnection.ConnectionProperties.Item("Jet OLEDB:Database Password").Value = strDbPw;
                    // ADO mode 3 opens the database for both read and write.
                    oConnection.ConnectionProperties.Item("Mode").Value = 3;
                }

                oConnection.Name = "연결 2";
                oConnection.ID = 2;
                oConnection.Reusable = true;
                oConnection.ConnectImmediate = false;
                oConnection.UseTrustedConnection = false;
                oConnection.UseDSL = false;

                // The branches use different timeouts: 0 for SQL Server and 60 for Access.
                if (bIsSqlServer == true)
                {
                    oConnection.ConnectionTimeout = 0;
                    oConnection.Catalog = strDataBase;
                    oConnection.UserID = strDbUser;
                }
                else
                {
                    oConnection.ConnectionTimeout = 60;
                }

                package.Connections.Add(oConnection);
                oConnection = null;

                // Create a new Step.
                oStep = package.Steps.New();

                if (bIsSqlServer == true)
                {
                    // Example: file "claim", database "Hosp" and table "T1" give "Copy Data from
                    // claim to [Hosp].[dbo].[T1] 단계".
                    oStep.Name = string.Concat(new string[]
                    {
                        "Copy Data from ",
                        strSourceFile,
                        " to [",
                        strDataBase,
                        "].[dbo].[",
                        strTableName,
                        "] 단계"
                    });
                    oStep.Description = string.Concat(new string[]
                    {
                        "Copy Data from ",
                        strSourceFile,
                        " to [",
                        strDataBase,
                        "] .[dbo].[",
                        strTableName,
                        "] 단계"
                    });
                    // A DTS step is bound to its task by TaskName, so the task added later must
                    // carry exactly this name.
                    oStep.TaskName = string.Concat(new string[]
                    {
                        "Copy Data from ",
                        strSourceFile,
                        " to [",
                        strDataBase,
                        "].[dbo].[",
                        strTableName,
                        "] 작업"
                    });
                }
                else
                {
                    // The Access names leave out the database and schema, e.g. "Copy Data from
                    // claim to T1 단계".
                    oStep.Name = "Copy Data from " + strSourceFile + " to " + strTableName + " 단계";
                    oStep.Description = "Copy Data from " + strSourceFile + " to " + strTableName + " 단계";
                    oStep.TaskName = "Copy Data from " + strSourceFile + " to " + strTableName + " 작업";
                }

                oStep.ExecutionStatus = DTS.DTSStepExecStatus.DTSStepExecStat_Waiting;
                oStep.CommitSuccess = false;
                oStep.RollbackFailure = false;
                oStep.ScriptLanguage = "VBScript";
                oStep.AddGlobalVariables = true;
                oStep.RelativePriority = DTS.DTSStepRelativePriority.DTSStepRelativePriority_Normal;
                oStep.CloseConnection = false;
                // Runs the step on the calling thread, so Execute blocks until the copy finishes.
                oStep.ExecuteInMainThread = true;
                oStep.IsPackageDSORowset = false;
                oStep.JoinTransactionIfPresent = false;
                oStep.DisableStep = false;
                package.Steps.Add(oStep);
                oStep = null;

                // Call procedure to create all needed tasks.
                DTS.Package taskPackage = (DTS.Package)package;
                // The package goes in by ref as Package and is cast back to Package2 afterwards.
                // That cast needs the returned reference to still be a Package2.
                Task_Sub.Task(ref taskPackage, ref strServer, ref strDataBase, ref strDbUser, ref strDbPw, ref strTableName, ref strFileName, 1000, ref bIsSqlServer, ref bIsFirstRowColumnName);
                package = (DTS.Package2)taskPackage;

                package.Execute();

                // Cleared before UnInitialize so the property never refers to a released package.
                this.evPackage = null;

                package.UnInitialize();

                package = null;

                result = true;
            }
            catch (Exception ex)
            {
                // These two calls mirror Visual Basic's Err object around the handling of the
                // exception.
                ProjectData.SetProjectError(ex);
                this.strErrorDescription = this.strErrorDescription + Constants.vbCrLf + ex.Message;
                this.evPackage = null;
                // The null check covers a failure that happens after the package reference has
                // already been cleared.
                if (package != null)
                {
                    package.UnInitialize();
                }
                package = null;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// Example: "C:\x\Claim.dts" gives "Claim". Replace removes every occurrence of the
        /// extension, so "a.dts.dts" gives "a".
        /// </summary>
        private string GetTableName(string sDtsFileName)
        {
            // 전체 파일명에서 파일명(.dts)만 분리해 냅니다.
            string fileName = Path.GetFileName(sDtsFileName);
            return fileName.Replace(Path.GetExtension(sDtsFileName), "");
        }
    }
}
