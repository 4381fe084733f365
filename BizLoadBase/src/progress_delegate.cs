/*
 * Declares a void callback type taking an int, two strings, another int and four bools.
 */
namespace BizLoadBase
{
	public delegate void progress_delegate(int Value, string sText, string sProgressText, int iMax, bool ValueChange, bool TextChange, bool ProgressText, bool MaxChange);
}
