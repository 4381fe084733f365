/*
 * Declares fixed-layout records that the interop marshaller copies to and from contiguous native
 * memory: master-table rows, start/length index entries and a column descriptor. Every struct uses
 * sequential layout with Pack = 1, so fields sit back to back in declaration order with no
 * padding, and the native side must use the same packed sizes and order. Strings are ANSI
 * ByValTStr buffers of exactly SizeConst bytes, Int32 fields take 4 bytes and double fields 8.
 * Each record's size is therefore the plain sum of its fields. The types hold data only, with no
 * methods or shared state.
 */
using System;
using System.Runtime.InteropServices;

namespace BizMasterObject
{
    // 診療行為（マスタ）
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_BWONR
    {
        /// <summary>
        /// Record size is 9+8+8+1+4+140+50+20+10+3+8 = 261 bytes, which is what Marshal.SizeOf
        /// reports and what a buffer must supply per record. ByValTStr reserves the last byte for a
        /// null terminator, so a field of SizeConst N carries at most N-1 characters. Longer
        /// strings are cut when marshalled out, and incoming text ends at the first zero byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cCode;                  // key = 診療行為コード
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string cdApplyStart;           // key = 施行期間（開始日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string cdApplyEnd;             // key = 施行期間（終了日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
        public string cPayGubun;              // key = 負担区分
        /// <summary>
        /// With no padding, mCost starts at byte offset 26, after 9+8+8+1 bytes of strings. That
        /// makes it unaligned in native memory, where it must be read as a packed field.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 mCost;                   // key = 金額

        /// <summary>
        /// Under CharSet.Ansi the 140 is a byte count, so characters that take two bytes in the
        /// ANSI code page halve the number that fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 140)]
        public string vcCodeName;             // 名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string cSuipShop;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string vcDanwi;                 // 単位名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string vcKukek;                 // 区画名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cEffectBunru;           // 効能分類
        /// <summary>
        /// The double begins at offset 253 and fills the last 8 bytes of the 261-byte record.
        /// </summary>
        [MarshalAs(UnmanagedType.R8)]
        public double lStanQtty;              // 基準単位数
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_BYAKA
    {
        /// <summary>
        /// Record size is 314 bytes: 10+9+9+2+3+4+4+10+141+51, then 6×2 for the five extra-drug
        /// fields and cTuyeRoute, then 21+10+4+10+3×2+8. Most flag fields are 2 bytes, leaving room
        /// for one character plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cCode;             // key = 医薬品コード

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;      // key = 施行期間（開始日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;        // key = 施行期間（終了日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cPayGubun;         // 負担区分
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cLowCostGbn;       // 低価格加算区分
        /// <summary>
        /// mCost sits at offset 10+9+9+2+3 = 33 and mLowAddCost at 37, so both are unaligned
        /// because of Pack = 1.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 mCost;              // key = 金額
        [MarshalAs(UnmanagedType.I4)]
        public Int32 mLowAddCost;        // 低価格加算

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cGeCode;           // ジェネリック医薬品のコード

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 141)]
        public string vcCodeName;        // 医薬品名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
        public string vcCompany;         // 医薬品会社名
        /// <summary>
        /// These five one-character fields are marshalled in this exact order. Reordering them or
        /// inserting a field between them shifts every later offset away from the native layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cExtraDrug1;       // 追加医薬品指示1
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cExtraDrug2;       // 追加医薬品指示2
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cExtraDrug3;       // 追加医薬品指示3
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cExtraDrug4;       // 追加医薬品指示4
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cExtraDrug5;       // 追加医薬品指示5
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cTuyeRoute;

        /// <summary>
        /// vcDanwi starts at offset 255, right after cTuyeRoute ends.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string vcDanwi;           // 薬剤単位
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string vcKukek;           // 薬剤区画
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cEffectBunru;      // 効能分類
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cEffectCode;       // 効能コード
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cTransExcept;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cSpcGeGubun;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cAltGubun;
        /// <summary>
        /// lStanQtty begins at offset 306, after the three 2-byte flags that end at 305.
        /// </summary>
        [MarshalAs(UnmanagedType.R8)]
        public double lStanQtty;         // 基準単位数
    }   

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_BYAKAGE
    {
        /// <summary>
        /// Record size is 28 bytes: 2+4+2+9+9+2. Despite its c prefix, cAge is a 4-byte Int32 at
        /// offset 2, holding a number rather than text.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cPayGubun;         // 負担区分
        [MarshalAs(UnmanagedType.I4)]
        public Int32 cAge;               //  対象年齢
        /// <summary>
        /// cAgeGubun follows cAge at offset 6 and holds one character.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cAgeGubun;         //  年齢区分
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;      // 施行日，開始
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;        // 施行日，終了
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cAge_PRS_CND_CD;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_BYAKALOW
    {
        /// <summary>
        /// Record size is 44 bytes: 10+10+4+9+9+2. cBaesu is a 4-byte integer at offset 20, between
        /// the two code strings and the date range.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cCode;             // key = 医薬品コード
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string cCode2;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 cBaesu;             // key = 対象医薬品倍数

        /// <summary>
        /// The dates start at offsets 24 and 33, each holding up to 8 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;      // key = 施行期間（開始日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;        // key = 施行期間（終了日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cPayGubun;         // 負担区分
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_BYAKIMBU
    {
        /// <summary>
        /// Record size is 24 bytes of strings only (2+2+9+9+2), so no field in this record is
        /// numeric.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cExamType;             // key = 検査種別
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cContrad;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;          // 施行期間（開始日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;            // 施行期間（終了日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cPayGubun;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_DUPLSANG
    {
        /// <summary>
        /// Record size is 32 bytes. The two 7-byte codes take 6 characters each, and the 9-byte
        /// dates begin at offsets 14 and 23.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string cSang;            // key = 傷病コード１
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string cSang2;           // key = 傷病コード２
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;     // 施行期間（開始日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;       // 施行期間（終了日）
    }   

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_EDICODE
    {
        /// <summary>
        /// Record size is 605 bytes: 3+301+301. The code holds two characters and each name holds
        /// 300 bytes of text.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cCode;    // key = EDICODE
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcName;   // 名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcEName;
    }   

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_EFFECTCODE
    {
        /// <summary>
        /// Record size is 306 bytes: 5+301. The code holds four characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string cCode;    // key = 効能コード
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcName;   // 名称
    }  
     
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_ESTKIHO
    {
        /// <summary>
        /// Record size is 329 bytes: 6+301+11+11. These date fields are 11 bytes wide (10 usable),
        /// unlike the 9-byte date fields elsewhere in this file. A value longer than 8 characters
        /// taken from here is truncated if marshalled into one of those.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string cCode;    // key
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcName;    // 名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
        public string cdApplyStart;    // 施行期間（開始日）
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
        public string cdApplyEnd;    // 施行期間（終了日）
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_HWAKINCODE
    {
        /// <summary>
        /// Record size is 608 bytes: 6+301+301. It has the same shape as the EDI code record but a
        /// 6-byte code, so the two cannot be read from one buffer layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string cCode;    // key
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcName;    // 名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcEName;
    }  

    //==========================
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_JANGB
    {
        /// <summary>
        /// Record size is 15 bytes. It holds nothing but the pair of codes marked as key, at
        /// offsets 0 and 9.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cCode;     // key
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string cJangB;    // key
    }

    //==========================
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_SAYU
    {
        /// <summary>
        /// Record size is 309 bytes: 3+5+301. Both key parts come first in memory, cGubun then
        /// cCode.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cGubun;    // key = 理由区分
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string cCode;     // key = 理由コード

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcName;    // 名称
    }

    //==========================
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_SPECIAL
    {
        /// <summary>
        /// Record size is 1348 bytes, the largest record here: 2+6+201+106+1001+9+9+7×2. vCodeInfor
        /// alone takes 1001 bytes, with 1000 usable.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cCodeGubun;    // KEY 区分
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string cCode;         // KEY コード

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
        public string nvCodeKorName; // 名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 106)]
        public string nvCodeType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1001)]
        public string vCodeInfor;

        /// <summary>
        /// The dates sit at offsets 1316 and 1325, after the long text fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyStart;  // 施行日，開始
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string cdApplyEnd;    // 施行日，終了

        /// <summary>
        /// The seven trailing 2-byte fields start at offset 1334 and each carries one character.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cBohum;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cSanjae;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cJabo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cDRG;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cYoyang;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cHanbang;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cNDRG;
    }

    //==========================
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_GM_WONNAESAYU
    {
        /// <summary>
        /// Record size is 304 bytes: 3+301, with a two-character code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string cCode;    // key コード
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
        public string vcName;   // 名称
    }

    //==========================
    // コードファイルの各種項目ＩＮＤＥＸ定義
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BNUSE
    {
        /// <summary>
        /// Each two-field index struct is 8 bytes: a 4-byte start at offset 0 and a 4-byte length
        /// at offset 4. All of them share this layout, so their bytes read the same under any of
        /// these types. C# still treats them as distinct types with no conversion between them.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BRULM
    {
        /// <summary>
        /// Same 8-byte start/length layout as the other two-field index structs.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBD
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBD_CODE
    {
        /// <summary>
        /// The _CODE variants use the identical 8-byte layout as their plain counterparts.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBI
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBI_CODE
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBS
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBS_CODE
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBY
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BSUBY_CODE
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BYAKAGE  // 薬品年齢情報
    {
        /// <summary>
        /// This 8-byte start/length pair is the index entry paired by name with the 28-byte age
        /// record above.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BYAKALOW
    {
        /// <summary>
        /// This 8-byte start/length pair is the index entry paired by name with the 44-byte
        /// STRUCT_GM_BYAKALOW record.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BYAKIMBU
    {
        /// <summary>
        /// This 8-byte start/length pair is the index entry paired by name with the 24-byte
        /// STRUCT_GM_BYAKIMBU record.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BYUBS
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_BYUBS_CODE
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_DISEASE
    {
        /// <summary>
        /// Each four-field index struct is 16 bytes. The _Res start and length sit at offsets 0 and
        /// 4, and the _Mst start and length at 8 and 12.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
        /// <summary>
        /// The _Mst pair follows the _Res pair directly. Swapping the two pairs would silently swap
        /// which range native data fills.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Mst;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Mst;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_DUPLSANG
    {
        /// <summary>
        /// This is a two-field index again, 8 bytes, with no _Mst pair.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_JAER
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
        /// <summary>
        /// The _Mst start and length sit at offsets 8 and 12, as in the other four-field index
        /// structs.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Mst;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Mst;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_SUGA
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
        /// <summary>
        /// Same 16-byte layout as the disease and JAER index structs.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Mst;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Mst;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_WONR
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
        /// <summary>
        /// The _Mst fields start at offset 8, the same as in every four-field index here.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Mst;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Mst;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_IDX_YAKA
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Res;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Res;
        /// <summary>
        /// This is the last four-field index struct, 16 bytes, laid out identically to the others.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iStart_Mst;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 iLength_Mst;
    }

    //==========================
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct STRUCT_SAM_STRUCTURE
    {
        /// <summary>
        /// Record size is 64 bytes: 4+4+2+26+4+2+2+2+4+4+4+6. nBunya is at offset 0, cVer at 4,
        /// cGubun at 8, cColumn at 10 and nSEQ at 36.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int nBunya;             // key 分野
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string cVer;            // key バージョン
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cGubun;          // key 区分
        /// <summary>
        /// cColumn holds at most 25 characters of column name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
        public string cColumn;          // 項目名
        [MarshalAs(UnmanagedType.I4)]
        public int nSEQ;               // 番号
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cType;           // 型
        /// <summary>
        /// cISPK and cISNULL are 2-byte strings holding one character each, not booleans, at
        /// offsets 42 and 44.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cISPK;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string cISNULL;
        /// <summary>
        /// nPosition at offset 46 and nLength at 50 are unaligned 4-byte integers under Pack = 1.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int nPosition;          // 位置
        [MarshalAs(UnmanagedType.I4)]
        public int nLength;            // 長さ
        /// <summary>
        /// nInteger is a 4-byte integer at offset 54.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int nInteger;
        /// <summary>
        /// Despite its n prefix, nDecimal is a 6-byte ANSI string at offset 58 with five usable
        /// characters, so numeric use requires parsing it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string nDecimal;
    }
}
