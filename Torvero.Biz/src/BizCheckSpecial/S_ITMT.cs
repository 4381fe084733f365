/*
 * Value-type record of one item line, with public fields only. Being a struct, it is copied on
 * assignment and when passed by value, so changes to a copy never reach the original. In
 * default(S_ITMT) every string field is null and every number is 0.
 */
namespace Torvero.BizCheckSpecial
{
    public struct S_ITMT
    {
        public int l_ln_no;
        public string c_spec_clause_cd;
        public string c_spec_item_cd;
        public string c_div_type_cd;
        public string c_i_ii_type;
        public string c_div_cd;
        public string c_cfr_cd;
        public double f_un_cost;
        public double f_dd_mqty_exec_freq;
        public int i_mdcd_exec_freq;
        public long l_amt;
        public string c_un_cost_chg_dt;
        public string c_den_for_right_upp;
        public string c_den_for_left_upp;
        public string c_den_for_right_low;
        public string c_den_for_left_low;
        public string c_eadj_reason_cd;
        public int i_ln_no_pr_adjst_no;
        /// <summary>
        /// The _tbjfe31 fields parallel the type, code, cost, quantity, frequency and i_ii fields
        /// above as a second set held side by side.
        /// </summary>
        public string c_div_type_cd_tbjfe31;
        public string c_div_cd_tbjfe31;
        public double f_un_cost_tbjfe31;
        public double f_dd_mqty_exec_freq_tbjfe31;
        public int i_mdcd_exec_freq_tbjfe31;
        public long l_admt_amt;
        public string c_i_ii_type_tbjfe31;
        public string c_add_subt_cls;
        public string c_texam_diag_type;
        public string c_field_cls;
        public string c_mprsc_grant_no;
        public int i_mprsc_seq_no;
        public string c_pres_type;
        public string c_except_type_cd;
        public int i_grp_no;
        public int i_dd_exec_freq;
    }
}
