/*
 * Root-namespace progress callback; the namespaced delegates with identical parameters are
 * distinct, non-convertible types.
 */
namespace Torvero
{
    public delegate void progress_delegate(int Value, string sText, string sProgressText, int iMax, bool ValueChange, bool TextChange, bool ProgressText, bool MaxChange);
}
