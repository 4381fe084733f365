/*
 * Progress callback type with the same signature as Torvero.progress_delegate, yet not assignable
 * to it.
 */
namespace Torvero.BizSamLoad
{
    public delegate void progress_delegate(int Value, string sText, string sProgressText, int iMax, bool ValueChange, bool TextChange, bool ProgressText, bool MaxChange);
}
