/*
 * Plain record of one printed item: kind, text, key, bold flag, font, pen, start and end
 * coordinates, page number.
 */
using System.Drawing;

namespace Torvero
{
	internal class LinePrint
	{
		public PrintType PrintType;
		public string Contents;
        public string sKey;
		public bool Bold;
		public Font font;
		public Pen pen;
		public float fXStartLocation;
		public float fYStartLocation;
		public float fXEndLocation;
		public float fYEndLocation;
		public int nPageNumber;
	}
}
