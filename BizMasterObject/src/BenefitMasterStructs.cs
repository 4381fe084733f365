/*
 * Declares fixed-layout records that the .NET interop marshaler maps one-to-one onto flat byte
 * buffers. Every struct uses sequential layout with Pack = 1, so fields sit back to back in
 * declaration order with no padding. Each string is an inline, fixed-size character buffer whose
 * SizeConst includes room for a terminating null. Integers and the single double keep their native
 * 4- and 8-byte widths at whatever offset the fields before them leave. The types hold no behavior
 * or shared state; field order and every SizeConst together define the binary record, so changing
 * either moves every later offset and the total size.
 */
using System.Runtime.InteropServices;

namespace BizMasterObject
{
#region "급여계산"

    /// <summary>
    /// Marshaled size is 3+2+10+9+9+2+2 = 37 bytes. STRUCT_EM_BSUBS below has the same field list
    /// and therefore the same 37-byte layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBD
    {
        /// <summary>
        /// Under the default ANSI marshaling, a ByValTStr field takes exactly SizeConst bytes. On
        /// output the marshaler keeps at most SizeConst - 1 characters and writes a terminating
        /// null, so this field carries at most two characters, and a longer value is cut short
        /// rather than rejected. A non-ASCII character can use more than one of those bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cTaskGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cCode;
        /// <summary>
        /// A 9-byte buffer like this one holds at most eight characters before the null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cIsGroup;
    }

    /// <summary>
    /// Marshaled size is 2+2+2+2+9+9+100 = 126 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBD_CODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cCheGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cIsGroup;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        /// <summary>
        /// cTaskId is last, at offset 26, so resizing its 100-byte buffer (99 characters) changes
        /// the total size without moving any other field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string cTaskId;
    }

    /// <summary>
    /// Marshaled size is 3+2+7+9+9+2+2 = 34 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBI
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cTaskGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cSangUnrecogu;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string cSang;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cIsGroup;
    }

    /// <summary>
    /// Marshaled size is 3+2+7+9+1000 = 1021 bytes, almost all of it the trailing cTaskId buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBI_CODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cSangUnrecogu;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cIsGroup;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        /// <summary>
        /// This 1000-byte buffer holds up to 999 characters, and a longer task list is truncated
        /// silently by the marshaler.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1000)]
        public string cTaskId;
    }

    /// <summary>
    /// Same field names, order and sizes as STRUCT_EM_BSUBD, giving the same 37-byte layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cTaskGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cIsGroup;
    }

    /// <summary>
    /// The first six fields match STRUCT_EM_BSUBD_CODE and take 26 bytes. The 230-byte cTaskId
    /// brings the total to 256 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBS_CODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cCheGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cIsGroup;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        /// <summary>
        /// Up to 229 characters fit before the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 230)]
        public string cTaskId;
    }

    /// <summary>
    /// Marshaled size is 3+2+10+4+9+9+2 = 39 bytes. STRUCT_EM_BYUBS has the identical layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBY
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cTaskGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cCheGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cEffectCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cEffectBunru;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
    }

    /// <summary>
    /// Totals 4+2+2+9+9+100 = 126 bytes, the same as STRUCT_EM_BSUBD_CODE, yet the offsets differ:
    /// bDelete is at offset 6 here but at 4 there. Equal size does not make the two buffers
    /// interchangeable.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BSUBY_CODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cEffectBunru;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cCheGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string cTaskId;
    }

    /// <summary>
    /// Field for field the same as STRUCT_EM_BSUBY, so it marshals to the same 39 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BYUBS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cTaskGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cCheGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cEffectCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cEffectBunru;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
    }

    /// <summary>
    /// Marshaled size is 4+2+2+9+9+160 = 186 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_BYUBS_CODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cEffectBunru;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cCheGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string bDelete;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        /// <summary>
        /// Holds up to 159 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 160)]
        public string cTaskId;
    }

    /// <summary>
    /// Marshaled size is 2+9 = 11 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_EM_USERSET
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cMsgGbn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cMsgCode;
    }

    /// <summary>
    /// Marshaled size is 6+61+9 = 76 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GC_JANGB
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string cEquCode;
        /// <summary>
        /// Up to 60 characters of name fit before the null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
        public string vcName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdChange;
    }


    /// <summary>
    /// Marshaled size is 9+2 = 11 bytes, the same total as STRUCT_EM_USERSET but with the fields in
    /// the opposite order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GC_MONTH
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cType;
    }

    /// <summary>
    /// Strings and ints alternate here, and with no padding the marshaled size is exactly 231
    /// bytes. Inserting, removing or resizing any field shifts every field after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GH_INFOR
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string vcContact;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string cConJumin;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string vcYakCon;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string vcJojeCon;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string vcJaeryoCon;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cBohumTrans;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cSanjaeTrans;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cJaboTrans;

        /// <summary>
        /// The first int starts at offset 9+9+21+14+21+21+21+9+9+9 = 143, which is not a multiple
        /// of four. Pack = 1 keeps it there instead of padding to 144, and the four Gasan ints then
        /// fill offsets 143 through 158.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int dBohumGasan;
        [MarshalAs(UnmanagedType.I4)]
        public int dBohoGasan;
        [MarshalAs(UnmanagedType.I4)]
        public int dGongGasan;
        [MarshalAs(UnmanagedType.I4)]
        public int dSanjaeGasan;

        /// <summary>
        /// This 2-byte field sits at offset 159, so dJungAmt and dNaewonAmt follow at 161 and 165.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cJungaekGbn;
        [MarshalAs(UnmanagedType.I4)]
        public int dJungAmt;
        [MarshalAs(UnmanagedType.I4)]
        public int dNaewonAmt;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cChubangGbn;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cColGbn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cIsChart;

        /// <summary>
        /// cJobid starts at offset 175 and holds up to 15 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cJobid;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cLevel;

        /// <summary>
        /// These two ints sit at offsets 193 and 197, right after the 2-byte cLevel.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int dBohumBonin;
        [MarshalAs(UnmanagedType.I4)]
        public int dBohoBonin;

        /// <summary>
        /// dOutIldang, the three dIbwon values, dIbwonNot and dIbwonNight occupy offsets 201, 205,
        /// 209, 213, 217 and 221.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int dOutIldang;
        [MarshalAs(UnmanagedType.I4)]
        public int dIbwon1;
        [MarshalAs(UnmanagedType.I4)]
        public int dIbwon2;
        [MarshalAs(UnmanagedType.I4)]
        public int dIbwon3;

        [MarshalAs(UnmanagedType.I4)]
        public int dIbwonNot;
        [MarshalAs(UnmanagedType.I4)]
        public int dIbwonNight;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cGlevel;

        /// <summary>
        /// dJaboGasan is declared after cGlevel rather than beside the other Gasan ints, so it
        /// lands at offset 227 and closes the record at 231 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int dJaboGasan;
    }


    /// <summary>
    /// Marshaled size is 6+9+9+61+4+25 = 114 bytes, with dEquCnt at offset 85.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GH_JANGB
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string cEquCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
        public string vcName;

        [MarshalAs(UnmanagedType.I4)]
        public int dEquCnt;

        /// <summary>
        /// A 25-byte buffer keeps up to 24 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string dtChange;
    }

    /// <summary>
    /// Marshaled size is 4+9+9+4+16+25 = 67 bytes, with nDetailDocNum at offset 22.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GH_JDRSS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cDetailKwamok;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;

        [MarshalAs(UnmanagedType.I4)]
        public int nDetailDocNum;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cUserId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string dtProcess;
    }

    /// <summary>
    /// Matches STRUCT_GH_JDRSS in field sizes and order: the int sits at offset 22 and the total is
    /// 67 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GH_JIKSS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cGeDeJwCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;

        [MarshalAs(UnmanagedType.I4)]
        public int nDeJwNum;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cUserId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string dtProcess;
    }

    /// <summary>
    /// The strings take 575 bytes, so mMaxCost is at offset 575 and the total is 579 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GM_BJAER
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cCode;
        /// <summary>
        /// The wide text buffers here keep up to SizeConst - 1 characters each, for example 140 for
        /// vcCodeName.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 141)]
        public string vcCodeName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
        public string vcKukek;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string vcDanwi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
        public string vcCompany;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 71)]
        public string vcSuipCmpn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
        public string vcQuality;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cPayGubun;
        [MarshalAs(UnmanagedType.I4)]
        public int mMaxCost;
    }

    /// <summary>
    /// Marshaled size is 7+201+201+2+2+9+9+2+4+4 = 441 bytes. nMinAge and nMaxAge fall at offsets
    /// 433 and 437.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GM_BSANG
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string cSang;
        /// <summary>
        /// Each 201-byte name buffer keeps up to 200 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
        public string vcName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
        public string vcEName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cSex;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cImperfection;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cSpecBonin;

        [MarshalAs(UnmanagedType.I4)]
        public int nMinAge;
        [MarshalAs(UnmanagedType.I4)]
        public int nMaxAge;
    }

    /// <summary>
    /// Marshaled size is 268 bytes: 31 bytes of leading strings, six ints, a 201-byte name, two
    /// 2-byte flags and an 8-byte double.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct STRUCT_GM_BSUGA
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cJH;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cPayGubun;
        /// <summary>
        /// The six cost ints occupy offsets 31, 35, 39, 43, 47 and 51, ending at 55 where vcName
        /// begins.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int mCost;
        [MarshalAs(UnmanagedType.I4)]
        public int mCost_Local;
        [MarshalAs(UnmanagedType.I4)]
        public int mCost_Dentistry;
        [MarshalAs(UnmanagedType.I4)]
        public int mCost_Health;
        [MarshalAs(UnmanagedType.I4)]
        public int mCost_Maternity;
        [MarshalAs(UnmanagedType.I4)]
        public int mCost_Korean;

        /// <summary>
        /// vcName fills offsets 55 through 255.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
        public string vcName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cBunName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cSusul;
        /// <summary>
        /// The double is marshaled as an 8-byte IEEE value at offset 260, also unaligned because of
        /// Pack = 1, and it ends the record at 268 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.R8)]
        public double mValuePoint;
    }


#endregion

}
