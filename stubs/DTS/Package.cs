// Stand-in for the SQL Server 2000 DTS package runtime (DTS object library: Package/Package2,
// Connections, Steps, Tasks, Connection, Step, Task), which can't be had here. Only the members
// that TankDTS calls. Execute() runs each enabled step's task; see DataPumpTask.cs for why the
// data pump fails on this machine.
using System;
using System.Collections.Generic;

namespace DTS
{
    public class Package
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool WriteCompletionStatusToNTEventLog { get; set; }
        public bool FailOnError { get; set; }
        public DTSPackagePriorityClass PackagePriorityClass { get; set; }
        public int MaxConcurrentSteps { get; set; }
        public DTSLineageOptions LineageOptions { get; set; }
        public bool UseTransaction { get; set; }
        public DTSIsolationLevel TransactionIsolationLevel { get; set; }
        public bool AutoCommitTransaction { get; set; }
        public DTSRepositoryMetadataOptions RepositoryMetadataOptions { get; set; }
        public bool UseOLEDBServiceComponents { get; set; }
        public bool LogToSQLServer { get; set; }
        public bool FailPackageOnLogFailure { get; set; }
        public bool ExplicitGlobalVariables { get; set; }
        public DTSPackageType PackageType { get; set; }

        public Connections Connections { get; } = new Connections();
        public Steps Steps { get; } = new Steps();
        public Tasks Tasks { get; } = new Tasks();

        /// <summary>
        /// Runs the enabled steps in order, each through the task named by its TaskName. With
        /// FailOnError a failed step stops the package with an error, as DTS does.
        /// </summary>
        public void Execute()
        {
            foreach (Step oStep in Steps)
            {
                if (oStep.DisableStep)
                    continue;
                try
                {
                    Task oTask = Tasks.Find(t => t.Name == oStep.TaskName);
                    if (oTask == null)
                        throw new InvalidOperationException("Task '" + oStep.TaskName + "' not found.");
                    oTask.CustomTask.Execute(this);
                }
                catch (Exception ex)
                {
                    // With FailOnError off, the error is dropped here and nothing is recorded on
                    // the step. In DTS, each step's execution status and result can still be read
                    // after the run.
                    if (FailOnError)
                        throw new Exception("Package failed because Step '" + oStep.Name + "' failed: " + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Releases what the package holds (connections, tasks, steps); the stand-in holds nothing open.
        /// </summary>
        public void UnInitialize()
        {
        }
    }

    public class Package2 : Package
    {
    }

    public class Package2Class : Package2
    {
    }

    public class Connections : List<Connection>
    {
        public Connection New(string ProviderID)
        {
            return new Connection { ProviderID = ProviderID };
        }
    }

    public class Connection
    {
        public string ProviderID { get; set; }
        public OleDBProperties ConnectionProperties { get; } = new OleDBProperties();
        public string Name { get; set; }
        public int ID { get; set; }
        public bool Reusable { get; set; }
        public bool ConnectImmediate { get; set; }
        public string DataSource { get; set; }
        public int ConnectionTimeout { get; set; }
        public bool UseTrustedConnection { get; set; }
        public bool UseDSL { get; set; }
        public string Catalog { get; set; }
        public string UserID { get; set; }
    }

    public class OleDBProperties
    {
        private readonly Dictionary<string, OleDBProperty> dcProperty = new Dictionary<string, OleDBProperty>(StringComparer.OrdinalIgnoreCase);

        public OleDBProperty Item(string Index)
        {
            if (!dcProperty.TryGetValue(Index, out OleDBProperty oProperty))
                dcProperty[Index] = oProperty = new OleDBProperty { Name = Index };
            return oProperty;
        }
    }

    public class OleDBProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class Steps : List<Step>
    {
        public Step New()
        {
            return new Step();
        }
    }

    public class Step
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string TaskName { get; set; }
        public DTSStepExecStatus ExecutionStatus { get; set; }
        public bool CommitSuccess { get; set; }
        public bool RollbackFailure { get; set; }
        public string ScriptLanguage { get; set; }
        public bool AddGlobalVariables { get; set; }
        public DTSStepRelativePriority RelativePriority { get; set; }
        public bool CloseConnection { get; set; }
        public bool ExecuteInMainThread { get; set; }
        public bool IsPackageDSORowset { get; set; }
        public bool JoinTransactionIfPresent { get; set; }
        public bool DisableStep { get; set; }
    }

    public class Tasks : List<Task>
    {
        public Task New(string TaskType)
        {
            // Only the data pump task type can be created in this stub. The DTS library also
            // creates its other task types, such as the Execute SQL task, from their names.
            if (TaskType != "DTSDataPumpTask")
                throw new NotSupportedException("Task type '" + TaskType + "' is not registered.");
            return new Task { CustomTask = new DataPumpTask2() };
        }
    }

    public class Task
    {
        public CustomTask CustomTask { get; internal set; }
        public string Name { get { return CustomTask.Name; } }
    }
}
