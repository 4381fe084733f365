// Stand-in for the SQL Server 2000 DTS data pump task and its transformations (DTS object library:
// CustomTask, DataPumpTask2, Transformation/Transformation2, Column, Properties), which can't be had
// here. Only the members that TankDTS calls. Executing the pump opens its source flat file and
// then its destination through the connection's OLE DB provider (SQLOLEDB, Jet); no OLE DB provider
// exists on this machine, so the destination can't be opened and the task fails with that error.
using System;
using System.Collections.Generic;
using System.IO;

namespace DTS
{
    public abstract class CustomTask
    {
        public string Name { get; set; }
        public string Description { get; set; }

        internal abstract void Execute(Package oPackage);
    }

    public class DataPumpTask2 : CustomTask
    {
        public int SourceConnectionID { get; set; }
        public string SourceObjectName { get; set; }
        public int DestinationConnectionID { get; set; }
        public string DestinationObjectName { get; set; }
        public int ProgressRowCount { get; set; }
        public int MaximumErrorCount { get; set; }
        public int FetchBufferSize { get; set; }
        public bool UseFastLoad { get; set; }
        public int InsertCommitSize { get; set; }
        public string ExceptionFileColumnDelimiter { get; set; }
        public string ExceptionFileRowDelimiter { get; set; }
        public bool AllowIdentityInserts { get; set; }
        public int FirstRow { get; set; }
        public int LastRow { get; set; }
        public DTSFastLoadOptions FastLoadOptions { get; set; }
        public DTSExceptionFileOptions ExceptionFileOptions { get; set; }
        public int DataPumpOptions { get; set; }
        public Transformations Transformations { get; } = new Transformations();

        internal override void Execute(Package oPackage)
        {
            Connection oSource = oPackage.Connections.Find(c => c.ID == SourceConnectionID);
            Connection oDestination = oPackage.Connections.Find(c => c.ID == DestinationConnectionID);
            if (oSource == null || oDestination == null)
                throw new InvalidOperationException("Connection " + (oSource == null ? SourceConnectionID : DestinationConnectionID) + " not found in the package.");
            if (!File.Exists(oSource.DataSource))
                throw new FileNotFoundException("Error opening datafile: " + oSource.DataSource, oSource.DataSource);
            throw new InvalidOperationException("Connection '" + oDestination.Name + "': OLE DB provider '" + oDestination.ProviderID
                + "' is not available, the destination " + DestinationObjectName + " can't be opened.");
        }
    }

    public class Transformations : List<Transformation>
    {
        public Transformation New(string ProgID)
        {
            // Any ProgID other than the copy transformation throws in this stub, whereas the DTS
            // library also creates its other registered transformations, such as the ActiveX
            // script one.
            if (ProgID != "DTS.DataPumpTransformCopy")
                throw new NotSupportedException("Transformation '" + ProgID + "' is not registered.");
            return new Transformation2();
        }
    }

    public class Transformation
    {
        public string Name { get; set; }
        public int TransformFlags { get; set; }
        public DTSForceMode ForceSourceBlobsBuffered { get; set; }
        public bool ForceBlobsInMemory { get; set; }
        public int InMemoryBlobSize { get; set; }
        public Columns SourceColumns { get; } = new Columns();
        public Columns DestinationColumns { get; } = new Columns();
        public Properties TransformServerProperties { get; } = new Properties();
    }

    public class Transformation2 : Transformation
    {
        public int TransformPhases { get; set; }
    }

    public class Columns : List<Column>
    {
        public Column New(string Name, int Ordinal)
        {
            return new Column { Name = Name, Ordinal = Ordinal };
        }
    }

    public class Column
    {
        public string Name { get; set; }
        public int Ordinal { get; set; }
        public int Flags { get; set; }
        public int Size { get; set; }
        public int DataType { get; set; }
        public int Precision { get; set; }
        public int NumericScale { get; set; }
        public bool Nullable { get; set; }
    }

    /// <summary>
    /// Empty in this stub. The DTS Properties collection holds named property values that can be
    /// read and set, and none of them exist here.
    /// </summary>
    public class Properties
    {
    }
}
