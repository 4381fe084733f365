// Stand-in for Infragistics.Excel (the commercial Infragistics Excel object model, not to be had):
// Workbook / Worksheet / rows, columns, cells, their formats and merged regions, kept in memory, and
// BIFF8Writer, which hands the workbook on to NPOI (HSSF) and writes a real Excel 97-2003 .xls file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Infragistics.Excel
{
	public enum WorkbookFormat { Excel97To2003 }
	/// <summary>
	/// This stub's enumeration has no False member, so a format cannot turn off bold or wrapping
	/// that an enclosing format turns on; Infragistics' ExcelDefaultableBoolean also has False.
	/// </summary>
	public enum ExcelDefaultableBoolean { Default, True }
	/// <summary>
	/// Only a few alignments exist in this stub, where Infragistics also offers General, Fill,
	/// Justify and others; Default is written out as Excel's General alignment.
	/// </summary>
	public enum HorizontalCellAlignment { Default, Left, Center, Right }
	/// <summary>
	/// Only Top can be set in this stub, where Infragistics also has Center, Bottom, Justify and
	/// Distributed; Default is written out as bottom alignment.
	/// </summary>
	public enum VerticalCellAlignment { Default, Top }
	/// <summary>
	/// The stub has three line styles, where Infragistics has many more, such as Medium and Thick;
	/// Default is written out as no border.
	/// </summary>
	public enum CellBorderLineStyle { Default, Thin, Dashed, Double }

	public class Workbook
	{
		private readonly WorksheetCollection worksheets = new WorksheetCollection();
		private WorkbookFormat eFormat = WorkbookFormat.Excel97To2003;

		public WorksheetCollection Worksheets { get { return worksheets; } }
		public WorkbookFormat CurrentFormat { get { return eFormat; } }
	}

	public class WorksheetCollection : IEnumerable
	{
		private readonly List<Worksheet> lst = new List<Worksheet>();

		public Worksheet Add(string name)
		{
			Worksheet ws = new Worksheet(name);
			lst.Add(ws);
			return ws;
		}

		public IEnumerator GetEnumerator() { return lst.GetEnumerator(); }
	}

	public class Worksheet
	{
		private readonly string sName;
		internal readonly WorksheetRowCollection rows = new WorksheetRowCollection();
		internal readonly WorksheetColumnCollection columns = new WorksheetColumnCollection();
		internal readonly WorksheetMergedCellsRegionCollection regions = new WorksheetMergedCellsRegionCollection();

		internal Worksheet(string name) { sName = name; }

		public string Name { get { return sName; } }
		public WorksheetRowCollection Rows { get { return rows; } }
		public WorksheetColumnCollection Columns { get { return columns; } }
		public WorksheetMergedCellsRegionCollection MergedCellsRegions { get { return regions; } }
	}

	/// <summary>Rows by index; a row comes into being when first asked for.</summary>
	public class WorksheetRowCollection
	{
		internal readonly SortedDictionary<int, WorksheetRow> dic = new SortedDictionary<int, WorksheetRow>();

		public WorksheetRow this[int index]
		{
			get
			{
				// Only a negative index is refused here. Infragistics also refuses an index at or
				// past the format's row limit, which is 65536 rows in Excel 97-2003. This stub
				// leaves that check to NPOI when the file is written.
				if (index < 0) throw new ArgumentOutOfRangeException("index");
				WorksheetRow row;
				if (!dic.TryGetValue(index, out row)) { row = new WorksheetRow(index); dic[index] = row; }
				return row;
			}
		}
	}

	public class WorksheetRow
	{
		internal readonly SortedDictionary<int, WorksheetCell> cells = new SortedDictionary<int, WorksheetCell>();
		private readonly WorksheetCellCollection cellCollection;
		internal readonly CellFormat format = new CellFormat();
		private int nHeight = -1;

		internal WorksheetRow(int index) { cellCollection = new WorksheetCellCollection(this); }

		public WorksheetCellCollection Cells { get { return cellCollection; } }
		public IWorksheetCellFormat CellFormat { get { return format; } }
		/// <summary>Row height in twentieths of a point; -1 is the default height.</summary>
		public int Height { get { return nHeight; } set { nHeight = value; } }
	}

	public class WorksheetCellCollection
	{
		private readonly WorksheetRow row;
		internal WorksheetCellCollection(WorksheetRow row) { this.row = row; }

		public WorksheetCell this[int index]
		{
			get
			{
				if (index < 0) throw new ArgumentOutOfRangeException("index");
				WorksheetCell cell;
				if (!row.cells.TryGetValue(index, out cell)) { cell = new WorksheetCell(); row.cells[index] = cell; }
				return cell;
			}
		}
	}

	public class WorksheetCell
	{
		internal readonly CellFormat format = new CellFormat();
		public object Value;
		public IWorksheetCellFormat CellFormat { get { return format; } }
	}

	public class WorksheetColumnCollection
	{
		internal readonly SortedDictionary<int, WorksheetColumn> dic = new SortedDictionary<int, WorksheetColumn>();

		public WorksheetColumn this[int index]
		{
			get
			{
				if (index < 0) throw new ArgumentOutOfRangeException("index");
				WorksheetColumn col;
				if (!dic.TryGetValue(index, out col)) { col = new WorksheetColumn(); dic[index] = col; }
				return col;
			}
		}
	}

	public class WorksheetColumn
	{
		internal readonly CellFormat format = new CellFormat();
		/// <summary>Width in 256ths of a character; the default width is 8 characters (2048).</summary>
		public int Width = 2048;
		public IWorksheetCellFormat CellFormat { get { return format; } }
	}

	public class WorksheetMergedCellsRegionCollection
	{
		internal readonly List<WorksheetMergedCellsRegion> lst = new List<WorksheetMergedCellsRegion>();

		public WorksheetMergedCellsRegion Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
		{
			WorksheetMergedCellsRegion r = new WorksheetMergedCellsRegion(firstRow, firstColumn, lastRow, lastColumn);
			lst.Add(r);
			return r;
		}
	}

	public class WorksheetMergedCellsRegion
	{
		internal readonly int nFirstRow, nFirstColumn, nLastRow, nLastColumn;
		internal readonly CellFormat format = new CellFormat();

		internal WorksheetMergedCellsRegion(int firstRow, int firstColumn, int lastRow, int lastColumn)
		{
			nFirstRow = firstRow; nFirstColumn = firstColumn; nLastRow = lastRow; nLastColumn = lastColumn;
		}

		public IWorksheetCellFormat CellFormat { get { return format; } }

		internal bool Contains(int row, int col)
		{
			return row >= nFirstRow && row <= nLastRow && col >= nFirstColumn && col <= nLastColumn;
		}
	}

	public interface IWorkbookFont
	{
		ExcelDefaultableBoolean Bold { get; set; }
		/// <summary>Font height in twentieths of a point; -1 is the default.</summary>
		int Height { get; set; }
		string Name { get; set; }
	}

	public interface IWorksheetCellFormat
	{
		HorizontalCellAlignment Alignment { get; set; }
		VerticalCellAlignment VerticalAlignment { get; set; }
		string FormatString { get; set; }
		IWorkbookFont Font { get; }
		/// <summary>
		/// Only top, bottom and left borders exist in this stub. Infragistics' cell format also has
		/// a right border, along with fill, rotation and other settings that cannot be set here.
		/// </summary>
		CellBorderLineStyle TopBorderStyle { get; set; }
		CellBorderLineStyle BottomBorderStyle { get; set; }
		CellBorderLineStyle LeftBorderStyle { get; set; }
		ExcelDefaultableBoolean WrapText { get; set; }
	}

	/// <summary>A format; every property left at its default takes the value of the enclosing format (cell, merged region, row, column).</summary>
	internal class CellFormat : IWorksheetCellFormat, IWorkbookFont
	{
		public HorizontalCellAlignment Alignment { get; set; }
		public VerticalCellAlignment VerticalAlignment { get; set; }
		public string FormatString { get; set; }
		public CellBorderLineStyle TopBorderStyle { get; set; }
		public CellBorderLineStyle BottomBorderStyle { get; set; }
		public CellBorderLineStyle LeftBorderStyle { get; set; }
		public ExcelDefaultableBoolean WrapText { get; set; }
		public IWorkbookFont Font { get { return this; } }
		ExcelDefaultableBoolean IWorkbookFont.Bold { get; set; }
		int IWorkbookFont.Height { get; set; } = -1;
		string IWorkbookFont.Name { get; set; }

		internal bool IsDefault
		{
			get { return Resolve(new CellFormat[] { this }).Key() == new CellFormat().Key(); }
		}

		/// <summary>The first non-default value of each property, nearest format first.</summary>
		internal static CellFormat Resolve(IEnumerable<CellFormat> chain)
		{
			CellFormat r = new CellFormat();
			IWorkbookFont rf = r;
			foreach (CellFormat f in chain)
			{
				if (f == null) continue;
				IWorkbookFont ff = f;
				if (r.Alignment == HorizontalCellAlignment.Default) r.Alignment = f.Alignment;
				if (r.VerticalAlignment == VerticalCellAlignment.Default) r.VerticalAlignment = f.VerticalAlignment;
				if (r.FormatString == null) r.FormatString = f.FormatString;
				if (r.TopBorderStyle == CellBorderLineStyle.Default) r.TopBorderStyle = f.TopBorderStyle;
				if (r.BottomBorderStyle == CellBorderLineStyle.Default) r.BottomBorderStyle = f.BottomBorderStyle;
				if (r.LeftBorderStyle == CellBorderLineStyle.Default) r.LeftBorderStyle = f.LeftBorderStyle;
				if (r.WrapText == ExcelDefaultableBoolean.Default) r.WrapText = f.WrapText;
				if (rf.Bold == ExcelDefaultableBoolean.Default) rf.Bold = ff.Bold;
				if (rf.Height < 0) rf.Height = ff.Height;
				if (rf.Name == null) rf.Name = ff.Name;
			}
			return r;
		}

		internal string Key()
		{
			IWorkbookFont f = this;
			return Alignment + "|" + VerticalAlignment + "|" + FormatString + "|" + TopBorderStyle + "|" + BottomBorderStyle + "|"
				+ LeftBorderStyle + "|" + WrapText + "|" + FontKey();
		}

		internal string FontKey()
		{
			IWorkbookFont f = this;
			return f.Bold + "|" + f.Height + "|" + f.Name;
		}
	}

	/// <summary>Writes a workbook as an Excel 97-2003 (BIFF8) file, through NPOI's HSSF writer.</summary>
	public static class BIFF8Writer
	{
		public static void WriteWorkbookToFile(Workbook workbook, string fileName)
		{
			HSSFWorkbook wb = new HSSFWorkbook();
			Dictionary<string, ICellStyle> dicStyles = new Dictionary<string, ICellStyle>();
			Dictionary<string, IFont> dicFonts = new Dictionary<string, IFont>();

			foreach (Worksheet ws in workbook.Worksheets)
			{
				ISheet sheet = wb.CreateSheet(ws.Name);

				foreach (KeyValuePair<int, WorksheetColumn> kv in ws.columns.dic)
				{
					sheet.SetColumnWidth(kv.Key, Math.Max(0, Math.Min(kv.Value.Width, 255 * 256)));
					if (!kv.Value.format.IsDefault)
						sheet.SetDefaultColumnStyle(kv.Key, GetStyle(wb, dicStyles, dicFonts, CellFormat.Resolve(new CellFormat[] { kv.Value.format })));
				}

				// NPOI refuses a one-cell region: that cell is written unmerged, with the region's format.
				foreach (WorksheetMergedCellsRegion r in ws.regions.lst)
					if (r.nFirstRow != r.nLastRow || r.nFirstColumn != r.nLastColumn) sheet.AddMergedRegion(new CellRangeAddress(r.nFirstRow, r.nLastRow, r.nFirstColumn, r.nLastColumn));

				foreach (KeyValuePair<int, WorksheetRow> kvRow in ws.rows.dic)
				{
					WorksheetRow wr = kvRow.Value;
					IRow row = sheet.CreateRow(kvRow.Key);
					if (wr.Height >= 0) row.Height = (short)wr.Height;
					if (!wr.format.IsDefault)
						row.RowStyle = GetStyle(wb, dicStyles, dicFonts, CellFormat.Resolve(new CellFormat[] { wr.format }));

					foreach (KeyValuePair<int, WorksheetCell> kvCell in wr.cells)
					{
						ICell cell = row.CreateCell(kvCell.Key);
						SetValue(cell, kvCell.Value.Value);
						WorksheetColumn col;
						ws.columns.dic.TryGetValue(kvCell.Key, out col);
						CellFormat region = null;
						foreach (WorksheetMergedCellsRegion r in ws.regions.lst)
							if (r.Contains(kvRow.Key, kvCell.Key)) { region = r.format; break; }
						CellFormat resolved = CellFormat.Resolve(new CellFormat[] { kvCell.Value.format, region, wr.format, col == null ? null : col.format });
						cell.CellStyle = GetStyle(wb, dicStyles, dicFonts, resolved);
					}
				}
			}

			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				wb.Write(fs);
			}
		}

		private static void SetValue(ICell cell, object value)
		{
			if (value == null || value is DBNull) return;
			if (value is string) cell.SetCellValue((string)value);
			else if (value is bool) cell.SetCellValue((bool)value);
			else if (value is DateTime) cell.SetCellValue((DateTime)value);
			else if (value is double || value is float || value is decimal || value is int || value is long || value is short || value is byte || value is uint || value is ulong || value is ushort || value is sbyte)
				cell.SetCellValue(Convert.ToDouble(value));
			else cell.SetCellValue(value.ToString());
		}

		private static ICellStyle GetStyle(HSSFWorkbook wb, Dictionary<string, ICellStyle> dicStyles, Dictionary<string, IFont> dicFonts, CellFormat f)
		{
			string sKey = f.Key();
			ICellStyle style;
			if (dicStyles.TryGetValue(sKey, out style)) return style;

			style = wb.CreateCellStyle();
			style.Alignment = ToNpoi(f.Alignment);
			style.VerticalAlignment = ToNpoi(f.VerticalAlignment);
			if (!string.IsNullOrEmpty(f.FormatString)) style.DataFormat = wb.CreateDataFormat().GetFormat(f.FormatString);
			style.BorderTop = ToNpoi(f.TopBorderStyle);
			style.BorderBottom = ToNpoi(f.BottomBorderStyle);
			style.BorderLeft = ToNpoi(f.LeftBorderStyle);
			style.WrapText = f.WrapText == ExcelDefaultableBoolean.True;

			IWorkbookFont ff = f;
			if (ff.Bold != ExcelDefaultableBoolean.Default || ff.Height >= 0 || ff.Name != null)
			{
				IFont font;
				string sFontKey = f.FontKey();
				if (!dicFonts.TryGetValue(sFontKey, out font))
				{
					font = wb.CreateFont();
					font.IsBold = ff.Bold == ExcelDefaultableBoolean.True;
					if (ff.Height >= 0) font.FontHeight = ff.Height;
					if (ff.Name != null) font.FontName = ff.Name;
					dicFonts[sFontKey] = font;
				}
				style.SetFont(font);
			}
			dicStyles[sKey] = style;
			return style;
		}

		private static HorizontalAlignment ToNpoi(HorizontalCellAlignment a)
		{
			switch (a)
			{
				case HorizontalCellAlignment.Left: return HorizontalAlignment.Left;
				case HorizontalCellAlignment.Center: return HorizontalAlignment.Center;
				case HorizontalCellAlignment.Right: return HorizontalAlignment.Right;
				default: return HorizontalAlignment.General;
			}
		}

		private static VerticalAlignment ToNpoi(VerticalCellAlignment a)
		{
			return a == VerticalCellAlignment.Top ? VerticalAlignment.Top : VerticalAlignment.Bottom;
		}

		private static BorderStyle ToNpoi(CellBorderLineStyle s)
		{
			switch (s)
			{
				case CellBorderLineStyle.Thin: return BorderStyle.Thin;
				case CellBorderLineStyle.Dashed: return BorderStyle.Dashed;
				case CellBorderLineStyle.Double: return BorderStyle.Double;
				default: return BorderStyle.None;
			}
		}
	}
}
