/*
 * Enumerations naming field positions in delimited records. Members take their implicit values 0,
 * 1, 2 and so on in declaration order, so each value indexes the array produced by splitting a
 * record, and inserting or reordering members shifts every later position. clsByakalow and
 * clsJaer_Car also use the member counts of ENUM_BYAKALOW_RES, ENUM_JAER_RES and ENUM_JAER_MST as
 * the least number of fields a record must have. Many data sets pair an _IDX enum for index lines
 * with a _RES enum, and sometimes an _MST enum, for the records those lines point to.
 */
namespace BizMasterObject
{
    public enum ENUM_BNUSE_IDX
    {
        CCODE_M,
        RES
    }

    public enum ENUM_BNUSE_RES
    {
        i_Code,
        vc_dApplyFrom,
        vc_dApplyTo,
        vc_payGubun,
        vc_excepDay
    }

    public enum ENUM_BRULM_IDX
    {
        CCHCODE,
        RES
    }

    /// <summary>
    /// Nine members, the same count as STRUCT_EM_BRULM has fields.
    /// </summary>
    public enum ENUM_BRULM_RES
    {
        chcode_taskgubun,
        chcode_taskgubun2,
        chcode_Name,
        chcode_startdt,
        chcode_enddt,
        chcode_ErrorType,
        chcode_delete,
        chcode_ApplyBase,
        chcode_gaeyo
    }

    public enum ENUM_BSUBD_CODE_IDX
    {
        CCODE,
        RES
    }

    /// <summary>
    /// Repeats ENUM_BSUBS_CODE_RES position for position, with the group flag at 3 and the task id
    /// at 6. ENUM_BSUBD_RES likewise repeats ENUM_BSUBS_RES.
    /// </summary>
    public enum ENUM_BSUBD_CODE_RES
    {
        subd_gubn,
        subd_chegubun,
        subd_delete,
        subd_isgroup,
        subd_startdt,
        subd_enddt,
        subd_taskid
    }

    public enum ENUM_BSUBD_IDX
    {
        CTASKID,
        RES
    }

    public enum ENUM_BSUBD_RES
    {
        subd_taskgubun,
        subd_gubn,
        subd_code,
        subd_startdt,
        subd_enddt,
        subd_delete,
        subd_isgroup
    }

    public enum ENUM_BSUBI_CODE_IDX
    {
        CSANG,
        RES
    }

    /// <summary>
    /// Five members against seven in ENUM_BSUBS_CODE_RES. With no separate chegubun or delete
    /// field, cdApplyStart is 2 here rather than 4.
    /// </summary>
    public enum ENUM_BSUBI_CODE_RES
    {
        cSangUnrecogu,
        cIsGroup,
        cdApplyStart,
        cdApplyEnd,
        cTaskId
    }

    public enum ENUM_BSUBI_IDX
    {
        CTASKID,
        RES
    }

    /// <summary>
    /// Follows the same sequence as ENUM_BSUBS_RES, with cSangUnrecogu and cSang in the places of
    /// CGUBUN and CCODE.
    /// </summary>
    public enum ENUM_BSUBI_RES
    {
        cTaskGubun,
        cSangUnrecogu,
        cSang,
        cdApplyStart,
        cdApplyEnd,
        bDelete,
        cIsGroup
    }

    public enum ENUM_BSUBS_CODE_IDX
    {
        CCODE,
        RES
    }

    public enum ENUM_BSUBS_CODE_RES
    {
        CGUBUN,
        CCHEGUBUN,
        BDELETE,
        CISGROUP,
        CDAPPLYSTART,
        CDAPPLYEND,
        CTASKID
    }

    public enum ENUM_BSUBS_IDX
    {
        CTASKID,
        RES
    }

    /// <summary>
    /// The field names overlap with ENUM_BSUBS_CODE_RES but the order differs: CGUBUN is 1 here and
    /// 0 there, and BDELETE is 5 against 2. A position taken from one of the two can't be used on
    /// the other's records.
    /// </summary>
    public enum ENUM_BSUBS_RES
    {
        CTASKGUBUN,
        CGUBUN,
        CCODE,
        CDAPPLYSTART,
        CDAPPLYEND,
        BDELETE,
        CISGROUP
    }

    public enum ENUM_BSUBY_CODE_IDX
    {
        CEFFECTCODE,
        RES
    }

    public enum ENUM_BSUBY_CODE_RES
    {
        CEFFECTBUNRU,
        CCHEGUBUN,
        BDELETE,
        CDAPPLYSTART,
        CDAPPLYEND,
        CTASKID
    }

    public enum ENUM_BSUBY_IDX
    {
        CTASKID,
        RES
    }

    public enum ENUM_BSUBY_RES
    {
        CTASKGUBUN,
        CCHEGUBUN,
        CEFFECTCODE,
        CEFFECTBUNRU,
        CDAPPLYSTART,
        CDAPPLYEND,
        BDELETE
    }

    public enum ENUM_BYAKAGE_IDX
    {
        CEFFECTCODE,
        RES
    }

    public enum ENUM_BYAKAGE_RES
    {
        CPAYGUBUN,
        CAGE,
        CAGEGUBUN,
        CDAPPLYSTART,
        CDAPPLYEND,
        CAGE_PRS_CND_CD
    }

    /// <summary>
    /// Matches the index line read by clsByakalow.IDX_Load: the key at 0 and the RES block byte
    /// length at 1. That method reads these positions by literal index, so editing this enum alone
    /// does not change the parsing.
    /// </summary>
    public enum ENUM_BYAKALOW_IDX
    {
        CCODE,
        RES
    }

    /// <summary>
    /// Order of the fields in one RES record, which differs from the column order of DB_Load's
    /// SELECT: the pay gubun is last here. CBAESU at 1 is the field passed through
    /// TrFuncs.StrToInt.
    /// </summary>
    public enum ENUM_BYAKALOW_RES
    {
        CCODE2,
        CBAESU,
        CDAPPLYSTART,
        CDAPPLYEND,
        CPAYGUBUN
    }

    public enum ENUM_BYAKIMBU_IDX
    {
        CEFFECTCODE,
        RES
    }

    public enum ENUM_BYAKIMBU_RES
    {
        CEXAMTYPE,
        CCONTRAD,
        CDAPPLYSTART,
        CDAPPLYEND,
        CPAYGUBUN
    }

    public enum ENUM_BYUBS_CODE_IDX
    {
        CEFFECTCODE,
        RES
    }

    /// <summary>
    /// Identical to ENUM_BSUBY_CODE_RES, and ENUM_BYUBS_RES is identical to ENUM_BSUBY_RES, so the
    /// two data sets share record positions.
    /// </summary>
    public enum ENUM_BYUBS_CODE_RES
    {
        CEFFECTBUNRU,
        CCHEGUBUN,
        BDELETE,
        CDAPPLYSTART,
        CDAPPLYEND,
        CTASKID
    }

    public enum ENUM_BYUBS_IDX
    {
        CTASKID,
        RES
    }

    public enum ENUM_BYUBS_RES
    {
        CTASKGUBUN,
        CCHEGUBUN,
        CEFFECTCODE,
        CEFFECTBUNRU,
        CDAPPLYSTART,
        CDAPPLYEND,
        BDELETE
    }

    /// <summary>
    /// Has the same members in the same order as ENUM_JAER_IDX, so RES is 1 and MST is 2 here too.
    /// ENUM_SUGA_IDX, ENUM_WONR_IDX and ENUM_YAKA_IDX share this shape.
    /// </summary>
    public enum ENUM_DISEASE_IDX
    {
        CODE,
        RES,
        MST
    }

    public enum ENUM_DISEASE_MST
    {
        vcName,
        vcEName,
        cSex,
        cImperfection,
        cSpecBonin
    }

    public enum ENUM_DISEASE_RES
    {
        cdApplyStart,
        cdApplyEnd,
        nMinAge,
        nMaxAge
    }

    public enum ENUM_DUPLSANG_IDX
    {
        CSANG,
        RES
    }

    public enum ENUM_DUPLSANG_RES
    {
        CSANG2,
        CDAPPLYSTART,
        CDAPPLYEND
    }

    public enum ENUM_EDICODE_RES
    {
        cCode,
        vcName,
        vcEName
    }

    public enum ENUM_EFFECTCODE_RES
    {
        cCode,
        vcName
    }

    public enum ENUM_ESTKIHO_RES
    {
        cCode,
        vcName,
        cdApplyStart,
        cdApplyEnd
    }

    public enum ENUM_GC_JANGB
    {
        cEquCode,
        vcName,
        cdChange
    }

    /// <summary>
    /// Thirty-two members, ending with dJaboGasan at 31. Adding a field at the end keeps all
    /// earlier positions.
    /// </summary>
    public enum ENUM_GH_INFOR
    {
        cdApplyStart,
        cdApplyEnd,
        vcContact,
        cConJumin,
        vcYakCon,
        vcJojeCon,
        vcJaeryoCon,
        cBohumTrans,
        cSanjaeTrans,
        cJaboTrans,
        dBohumGasan,
        dBohoGasan,
        dGongGasan,
        dSanjaeGasan,
        cJungaekGbn,
        dJungAmt,
        dNaewonAmt,
        cChubangGbn,
        cColGbn,
        cIsChart,
        cJobid,
        cLevel,
        dBohumBonin,
        dBohoBonin,
        dOutIldang,
        dIbwon1,
        dIbwon2,
        dIbwon3,
        dIbwonNot,
        dIbwonNight,
        cGlevel,
        dJaboGasan
    }

    public enum ENUM_GH_JANGB
    {
        cOtftCd,
        cAdptFrDt,
        cAdptToDt,
        vcName,
        dEquCnt,
        dtChange
    }

    /// <summary>
    /// ENUM_GH_JIKSS below has the same six members in the same order.
    /// </summary>
    public enum ENUM_GH_JDRSS
    {
        CD,
        STR,
        CNT,
        END,
        cUserId,
        dtProcess
    }

    public enum ENUM_GH_JIKSS
    {
        CD,
        STR,
        CNT,
        END,
        cUserId,
        dtProcess
    }

    public enum ENUM_HWAKINCODE_RES
    {
        cCode,
        vcName,
        vcEName
    }

    /// <summary>
    /// Matches clsJaer_Car.IDX_Load, which reads the key, RES length and MST length from positions
    /// 0, 1 and 2, so every index line needs all three fields.
    /// </summary>
    public enum ENUM_JAER_IDX
    {
        CODE,
        RES,
        MST
    }

    /// <summary>
    /// The member count is the minimum number of fields an MST record needs; clsJaer_Car reads
    /// the fields by these positions.
    /// </summary>
    public enum ENUM_JAER_MST
    {
        _vcName,
        _vcKukek,
        _vcDanwi,
        _vcQuality,
        _vcCompany,
        _vcSuipCmpn
    }

    /// <summary>
    /// Four members, so clsJaer_Car.LoadFile drops RES records with fewer than four fields.
    /// _vcMaxCost goes through TrFuncs.StrToInt into mMaxCost; the other three are copied as text.
    /// </summary>
    public enum ENUM_JAER_RES
    {
        _vcdFrom,
        _vcdTo,
        _vcPaygubun,
        _vcMaxCost
    }

    public enum ENUM_JANGB_RES
    {
        CCODE,
        CJANGB
    }

    public enum ENUM_GC_MONTH_RES
    {
        cdDate,
        cType
    }

    public enum ENUM_SAM_STRUCT
    {
        nBunya,
        cVer,
        cGubun,
        cColumn,
        nSEQ,
        cType,
        cISPK,
        cISNULL,
        nPosition,
        nLength,
        nInteger,
        nDecimal
    }

    public enum ENUM_SAYU_RES
    {
        cGubun,
        cCode,
        vcName
    }

    /// <summary>
    /// Fourteen members, from CCODEGUBUN at 0 to CNDRG at 13.
    /// </summary>
    public enum ENUM_SPECIAL_RES
    {
        CCODEGUBUN,
        CCODE,
        NVCODEKORNAME,
        NVCODETYPE,
        VCODEINFOR,
        CDAPPLYSTART,
        CDAPPLYEND,
        CBOHUM,
        CSANJAE,
        CJABO,
        CDRG,
        CYOYANG,
        CHANBANG,
        CNDRG
    }

    public enum ENUM_SUGA_IDX
    {
        CODE,
        RES,
        MST
    }

    public enum ENUM_SUGA_MST
    {
        cJH,
        cSusul,
        cBunName,
        vcName
    }

    /// <summary>
    /// Ten members; after cPayGubun at 2, the seven members from mCost at 3 to mValuePoint at 9
    /// fill the rest.
    /// </summary>
    public enum ENUM_SUGA_RES
    {
        cdApplyStart,
        cdApplyEnd,
        cPayGubun,
        mCost,
        mCost_Local,
        mCost_Dentistry,
        mCost_Health,
        mCost_Maternity,
        mCost_Korean,
        mValuePoint
    }

    public enum ENUM_USERSET_RES
    {
        cMsgGbn,
        cMsgCode
    }

    /// <summary>
    /// 예외설정 파일(EM_USERSET_RES.RES)의 한 줄을 엔진이 읽는 위치 : 청구(메시지)구분|실제코드
    /// </summary>
    public enum ENUM_USERSET_LEVEL
    {
        cChungGubun,
        cActualCode
    }

    /// <summary>
    /// 실제코드(8자리 메시지코드) 안에서 메시지구분 문자로 쓰는 위치 : 끝자리 (규칙+"01" 은 '1', +"02" 는 '2')
    /// </summary>
    public enum ENUM_USERSET_LEVEL_Level
    {
        Special = 7
    }

    /// <summary>
    /// 예외 목록 파일(Environment\ExceptionList.ini) : 코드|명칭
    /// </summary>
    public enum ENUM_USERSET_RES_Level
    {
        Code,
        Name
    }

    public enum ENUM_WONNAESAYU_RES
    {
        cCode,
        vcName
    }

    public enum ENUM_WONR_IDX
    {
        CODE,
        RES,
        MST
    }

    public enum ENUM_WONR_MST
    {
        vcKukek,
        vcCodeName,
        cSuipShop,
        vcDanwi,
        cEffectBunru,
        lStanQtty
    }

    public enum ENUM_WONR_RES
    {
        cdApplyStart,
        cdApplyEnd,
        cPayGubun,
        mCost
    }

    public enum ENUM_YAKA_IDX
    {
        CODE,
        RES,
        MST
    }

    /// <summary>
    /// Sixteen members. The five CEXTRADRUG entries take positions 5 to 9, so CEFFECTCODE sits at
    /// 12 and LSTANQTTY at 15.
    /// </summary>
    public enum ENUM_YAKA_MST
    {
        VCKUKEK,
        VCCODENAME,
        VCCOMPANY,
        VCDANWI,
        CGECODE,
        CEXTRADRUG1,
        CEXTRADRUG2,
        CEXTRADRUG3,
        CEXTRADRUG4,
        CEXTRADRUG5,
        CTUYEROUTE,
        CEFFECTBUNRU,
        CEFFECTCODE,
        CSPCGEGUBUN,
        CALTGUBUN,
        LSTANQTTY
    }

    public enum ENUM_YAKA_RES
    {
        CDAPPLYSTART,
        CDAPPLYEND,
        CPAYGUBUN,
        CLOWCOSTGBN,
        MCOST,
        MLOWADDCOST,
        CTRANSEXCEPT
    }
}
