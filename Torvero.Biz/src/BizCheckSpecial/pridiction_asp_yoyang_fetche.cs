/*
 * Public delegate given a char and two strings; returns a DataTable.
 */
namespace Torvero.BizCheckSpecial
{
    using System.Data;

    public delegate DataTable pridiction_asp_yoyang_fetche(char cGugun, string sYkiho, string s3Year);
}
