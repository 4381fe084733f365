/*
 * Public delegate receiving one clsReference.STRUCT_LST argument and returning nothing.
 */
namespace Torvero.BizSamLoad
{
    public delegate void DATAJUBSU(clsReference.STRUCT_LST structLST);
}
