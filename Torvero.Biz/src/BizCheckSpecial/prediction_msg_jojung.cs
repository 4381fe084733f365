/*
 * Internal delegate taking a cls_gsa_mesg_collection, a StringCollection and a count; returns int.
 */
namespace Torvero.BizCheckSpecial
{
    using System.Collections.Specialized;

    internal delegate int prediction_msg_jojung(cls_gsa_mesg_collection gsa_mesg, StringCollection gsa_conf_rst_code, int gsi_cnt);
}
