/*
 * Declares internal delegate types for lookup routines. Each takes a clsLoadBase plus cp_code and
 * cp_adpt_dt strings, returns an int, and hands its results back through ref parameters. Because
 * the outputs are ref rather than out, callers must assign every ref argument before invoking, and
 * the target may read those incoming values.
 */
namespace Torvero.BizCheckLayout
{
    using BizLoadBase;

    internal delegate int tr_delegate_check_medc(clsLoadBase clsPBT, string cp_code, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1, ref string cp_gnl_nm_cd, ref string cp_low_cost_trans_add_yn);

    internal delegate int tr_delegate_check_std_fee(clsLoadBase clsPBT, string cp_code, string cp_adpt_dt, ref char cp_exist_yn, ref string cp_name_1);

    /// <summary>
    /// Takes cYkiho and sGubun as extra inputs, and writes both a double and a string back through
    /// ref.
    /// </summary>
    internal delegate int tr_delegate_get_jabomaster_un_cost_std_fee(clsLoadBase clsPBT, string cYkiho, string cp_code, string cp_adpt_dt, string sGubun, ref double dp_master_un_cost, ref string duple_un_cost);

    internal delegate int tr_delegate_get_master_un_cost_medc(clsLoadBase clsPBT, string cYkiho, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost, string cp_excep_type_cd, ref string cp_eadj_reason_cd, string cp_offc_inj_type);

    internal delegate int tr_delegate_get_master_un_cost_std_fee(clsLoadBase clsPBT, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost, ref double mValuePoint);

    internal delegate int tr_delegate_get_pay_type_medc(clsLoadBase clsPBT, string cp_code, string cp_adpt_dt, ref string cp_pay_type);

    internal delegate int tr_delegate_get_pay_type_std_fee(clsLoadBase clsPBT, string cp_code, string cp_adpt_dt, ref string cp_pay_type);

    /// <summary>
    /// Reports three separate char flags and an iMinAge–iMaxAge range, all through ref, so the
    /// caller initializes each one first.
    /// </summary>
    internal delegate int tr_delegate_get_sang_sex(clsLoadBase clsPBT, string cp_code, string cp_adpt_dt, string strSex, ref char cp_exist_yn, ref char cp_exist_n, ref char cp_exit, ref string cp_name_1, ref int iMinAge, ref int iMaxAge);
}
