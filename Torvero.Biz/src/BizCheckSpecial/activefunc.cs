/*
 * Public delegate taking an S_TASK array and returning an int.
 */
namespace Torvero.BizCheckSpecial
{
    public delegate int activefunc(S_TASK[] task);
}
