/*
 * Internal delegate taking a cls_gsa_apit_collection and a count; returns int.
 */
namespace Torvero.BizCheckSpecial
{

    internal delegate int prediction_joj_jojung(cls_gsa_apit_collection gsa_mesg, int gsi_cnt);
}
