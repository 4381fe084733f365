// Stand-in for the enumerations of the SQL Server 2000 DTS object library; only the members that
// TankDTS uses, with the library's values.
namespace DTS
{
    public enum DTSPackagePriorityClass { DTSPriorityClass_Normal = 2 }
    public enum DTSLineageOptions { DTSLineage_None = 0 }
    public enum DTSIsolationLevel { DTSIsoLevel_ReadCommitted = 4096 }
    public enum DTSRepositoryMetadataOptions { DTSReposMetadata_Default = 0 }
    public enum DTSPackageType { DTSPkgType_Default = 0 }
    public enum DTSStepExecStatus { DTSStepExecStat_Waiting = 1 }
    public enum DTSStepRelativePriority { DTSStepRelativePriority_Normal = 3 }
    public enum DTSFastLoadOptions { DTSFastLoad_CheckConstraints = 2 }
    public enum DTSExceptionFileOptions { DTSExceptionFile_SingleFile70 = 1 }
    public enum DTSForceMode { DTSForceMode_Default = 0 }
}
