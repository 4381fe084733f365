namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// Same signature as Torvero.progress_delegate, but a distinct type, so the two cannot be
    /// assigned to each other.
    /// </summary>
    public delegate void progress_delegate(int Value, string sText, string sProgressText, int iMax, bool ValueChange, bool TextChange, bool ProgressText, bool MaxChange);
}
