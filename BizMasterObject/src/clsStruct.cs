/*
 * Declares structs with a fixed unmanaged layout. Sequential with Pack = 1 keeps the fields in
 * declaration order without padding. Each ByValTStr string is marshalled as an inline buffer of
 * SizeConst characters, and that count includes the terminating null.
 */
using System.Runtime.InteropServices;

namespace BizMasterObject
{
    /// <summary>
    /// With the default Ansi character set this marshals to 44 bytes: 40 for the five strings and 4
    /// for the I4 integer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BNUSE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cCode_M;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cCode_S;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cPayGubun;
        [MarshalAs(UnmanagedType.I4)]
        public int iExcep_Day;
    }

    /// <summary>
    /// Marshals to 1532 characters of inline text, 1500 of them in the three 500-character buffers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BRULM
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cTaskGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cChGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
        public string vcChName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string cErrType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
        public string vcApplyBase;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
        public string vcGaeyo;
    }
}
