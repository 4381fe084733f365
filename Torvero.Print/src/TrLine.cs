/*
 * Plain record of one line to print: kind, text and bold flag.
 */
namespace Torvero
{
	internal class TrLine
	{
		public PrintType PrintType;
		public string Contents;
		public bool Bold;
	}
}
