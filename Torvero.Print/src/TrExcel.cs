/*
 * Builds a spreadsheet report with the Infragistics Excel library. AddSubTitle parses
 * pipe-delimited column definitions into a TrExcelField list and sets the matching worksheet
 * column's alignment, number format and width. PrintLine and PrintBlankLine only queue TrLine
 * records. MakeExcel then writes the title row and replays the queue through print_Writer, which
 * lays out each line by its PrintType and moves to a second sheet near the Excel 97-2003 row
 * limit. WriteExcel saves the workbook, so subtitles must be added before lines are rendered and
 * MakeExcel must run before WriteExcel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Torvero
{
	/// <summary>
	/// Per-column settings filled by TrExcel.AddSubTitle; DisplaySize is in characters and becomes
	/// Excel width units once multiplied by 256.
	/// </summary>
	internal class TrExcelField { 
		private int _displaySize;		// the Display size of column in Characters
		private Font _font;				// the font of the column
								
		public string DisplayName;		// 이름 
		public System.Drawing.ContentAlignment TextAlign; // 문자배열 
		public bool ExistSubTotal;		// 소계여부  
		public bool ExistTotal;			// 총계여부 
		public float Left;					// the Position of the Left Side
		public SizeF SizeF;					// the Rectangle  
		public string Format;				// 숫자 천단위 콤마 여부 


		/// <summary>
		/// Defaults give a left-aligned column with no subtotal, no total and no format string;
		/// Font stays null.
		/// </summary>
		public TrExcelField()
		{
			_displaySize = 0;
			DisplayName = "";
			TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ExistSubTotal = false;
			ExistTotal = false;
			Left = 0;
			SizeF = new SizeF();
			Format = "";
		}


		public System.Drawing.Font Font
		{
			get { return _font; }
			set { _font = value; }
		}


		public int DisplaySize
		{
			get { return _displaySize; }
			set { _displaySize = value; }
		}

	}


	/// <summary>
	/// Typed collection whose hooks reject, by exact runtime type comparison, anything that is not
	/// precisely a TrExcelField, so subclasses are refused too.
	/// </summary>
	internal class TrExcelFieldList : CollectionBase
	{
		public TrExcelField this[int index]
		{
			get
			{
				return((TrExcelField)List[index]);
			}

			set
			{
				List[index] = value;
			}
		}

		public int Add(TrExcelField value)
		{
			return(List.Add(value));
		}

		public int IndexOf(TrExcelField value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, TrExcelField value)
		{
			List.Insert(index, value);
		}

		public void Remove(TrExcelField value)
		{
			List.Remove(value);
		}

		public bool Contains(TrExcelField value)
		{
			return(List.Contains(value));
		}

		protected override void OnInsert(int index, Object value) 
		{
			// Type.GetType with this name resolves the type in the calling assembly; comparing
			// Type objects requires an exact match.
			if (value.GetType() != System.Type.GetType("Torvero.TrExcelField"))
			{
				throw new ArgumentException("value must be of type Torvero.TrExcelField.", "value");
			}
		}

		protected override void OnRemove(int index, Object value) 
		{
			if (value.GetType() != System.Type.GetType("Torvero.TrExcelField")) 
			{
				throw new ArgumentException("value must be of type Torvero.TrExcelField.", "value"); 
			}
		}

		protected override void OnSet(int index, Object oldValue, Object newValue) 
		{
			if (newValue.GetType() != System.Type.GetType("Torvero.TrExcelField")) 
			{
				throw new ArgumentException("newValue must be of type Torvero.TrExcelField.", "newValue");
			}
		}

		protected override void OnValidate(Object value) 
		{
			if (value.GetType() != System.Type.GetType("Torvero.TrExcelField")) 
			{
				throw new ArgumentException("value must be of type Torvero.TrExcelField.");
			}
		}
	}

	public class TrExcel : object
	{

		//스트링의 경우 리스트에 넣어줘서 각각의 제목에 맞게 출력할수 있도록하는 클래스
		private TrExcelField _TrExcelField;
		/// <summary>
		/// Position in this list is the worksheet column index: entry n configures column n, and
		/// FORMATTED fields are matched to entries by position.
		/// </summary>
		private TrExcelFieldList _SubTitles;
		/// <summary>
		/// Lines wait here until MakeExcel renders them; nothing reaches the sheet before then.
		/// </summary>
		private TrLineList _TrLines;	
		
		public bool PrintSubtitleEveryPage;  // Subject 를 매 페이지 출력(true), 또는 첫페이지에만 출력(false) 

		private int _fontsize = 10;			// default font size
		/// <summary>
		/// Measured in characters; MeasuringSize multiplies it by 256, so 145 gives 37120 width
		/// units.
		/// </summary>
		private double _width = 145;			// default the width of body printed into 
		
		public string Title = "";			// Page Title


		//Excel에 쓰기위한 변수및 프로퍼티 지정
		Infragistics.Excel.Workbook _wb;
		Infragistics.Excel.Worksheet _ws;

		// 시트 2개에 저장할 수 있도록 변수 추가(임시)
		Infragistics.Excel.Worksheet _ws2;
		
		/// <summary>
		/// Creates both sheets so MakeExcel has a second sheet to continue on once the first fills.
		/// </summary>
		public TrExcel()
		{
			_SubTitles = new TrExcelFieldList();
		    _wb = new Infragistics.Excel.Workbook();
			_ws = _wb.Worksheets.Add("Analysis");
			_ws2 = _wb.Worksheets.Add("Analysis2");
			_TrLines = new TrLineList();
			this.Title = "";
			PrintSubtitleEveryPage = false;
		}

		/// <summary>
		/// Only one sheet is created here and _ws2 stays null; MeasuringSize checks for that before
		/// copying widths.
		/// </summary>
		public TrExcel(string strSheetName)
		{
			_SubTitles = new TrExcelFieldList();
			_wb = new Infragistics.Excel.Workbook();
			_ws = _wb.Worksheets.Add(strSheetName);
			_TrLines = new TrLineList();
			this.Title = "";
			PrintSubtitleEveryPage = false;
		}

		/// <summary>
		/// Spreads unused width evenly over the subtitle columns. Example: 145 characters gives
		/// 37120 units; columns of 10, 20 and 30 characters total 15360, so each gains
		/// (37120-15360)/3, truncated to 7253. If the columns already exceed the total, the spare
		/// is clamped to 0. With no subtitles the loops never run.
		/// </summary>
		public void MeasuringSize()
		{
			int i;

			double dTotalWidth = _width * 256.0;  
			double nColWidth = 0;

			for(i = 0; i < _SubTitles.Count; i++)
			{
				nColWidth += _ws.Columns[i].Width;
			}

			double dSpare = (dTotalWidth - nColWidth) / _SubTitles.Count;      

			if(dSpare <0) dSpare =0;

			for(i = 0; i < _SubTitles.Count; i++)
			{
				_ws.Columns[i].Width += (int)dSpare;
				// The second sheet copies the first sheet's widths so continued rows line up
				// column for column.
				if (_ws2 != null)
					_ws2.Columns[i].Width = _ws.Columns[i].Width;
			}
		}

		/// <summary>
		/// Expects at least six fields, "name|size|align|subtotal|total|format"; fewer throws, and
		/// size must parse as an integer. Example: "Amount|12|R|Y|N|#,##0" gives a right-aligned,
		/// 3072-unit column that takes subtotals but not totals. Any align other than "R" means
		/// left; any flag other than "Y" means false.
		/// </summary>
		public void AddSubTitle(String item)
		{
			string[] Field = item.Split(new char[] {'|'});

			_TrExcelField = new TrExcelField();
			_TrExcelField.Font = null;
			_TrExcelField.DisplayName  = Field[0];
			_TrExcelField.DisplaySize = Convert.ToInt32(Field[1]);

			if(Field[2] == "R")
				_TrExcelField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			else
				_TrExcelField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				
			if(Field[3] == "Y")
				_TrExcelField.ExistSubTotal = true;
			else
				_TrExcelField.ExistSubTotal = false;

			if(Field[4] == "Y")
				_TrExcelField.ExistTotal = true;
			else
				_TrExcelField.ExistTotal = false;

			_TrExcelField.Format = Field[5];
			
			// Adding first makes Count-1 the index of this new column for the column settings
			// below.
			_SubTitles.Add(_TrExcelField);

			// Excel 에 쓸 Column Width 를 제목에서 읽어온 값으로 정하기 위해 아래 추가
			if(Field[2] == "R")
				_ws.Columns[_SubTitles.Count-1].CellFormat.Alignment = Infragistics.Excel.HorizontalCellAlignment.Right;
			else
				_ws.Columns[_SubTitles.Count-1].CellFormat.Alignment = Infragistics.Excel.HorizontalCellAlignment.Left;

			// An empty format leaves the column's existing number format untouched.
			if(_TrExcelField.Format != "")
				_ws.Columns[_SubTitles.Count-1].CellFormat.FormatString = _TrExcelField.Format;

			_ws.Columns[_SubTitles.Count-1].CellFormat.VerticalAlignment = Infragistics.Excel.VerticalCellAlignment.Top;
			_ws.Columns[_SubTitles.Count-1].Width = _TrExcelField.DisplaySize * 256;
		}
		
		/// <summary>
		/// Queues the line only; Content is pipe-delimited in the layout that print_Writer expects
		/// for the given PrintType.
		/// </summary>
		public void PrintLine(PrintType Gubun,String Content,bool Bold)
		{
			TrLine TrLines = new TrLine();

			TrLines.PrintType = Gubun;
			TrLines.Contents  = Content;
			TrLines.Bold      = Bold;
			_TrLines.Add(TrLines);
		}

		public void PrintBlankLine()
		{
			TrLine TrLines = new TrLine();

			TrLines.PrintType = PrintType.BLANK;
			TrLines.Contents  = "";
			TrLines.Bold      = false;
			_TrLines.Add(TrLines);
		}

		/// <summary>
		/// Merges row 0 across every subtitle column, so at least one subtitle must exist or the
		/// merge would end at column -1.
		/// </summary>
		private  void PrintTitle()  //엑셀셀 작업
		{
			_ws.MergedCellsRegions.Add(0,0,0,_SubTitles.Count-1); // 제목을 출력할 칼럼수만큼 시트 합치기
			_ws.Rows[0].Cells[0].Value = Title;
			_ws.Rows[0].Cells[0].CellFormat.Font.Name = "굴림";
			_ws.Rows[0].Cells[0].CellFormat.Font.Bold = Infragistics.Excel.ExcelDefaultableBoolean.True;
			_ws.Rows[0].Cells[0].CellFormat.Font.Height = 280;
			_ws.Rows[0].Cells[0].CellFormat.Alignment = Infragistics.Excel.HorizontalCellAlignment.Center;
			_ws.Rows[0].Height = 280;  // MS에서의 Height 는 point 의 20배를 append 시켜줌
		}

		/// <summary>
		/// Renders one queued line into row nRow of _ws; nRow is passed by ref so border-only lines
		/// can hand their row back to the caller.
		/// </summary>
		private void print_Writer(ref int nRow, TrLine trLine)
		{
			int i;
			int nSubTitle;
			string[] Field = trLine.Contents.Split(new char[] {'|'});

			_ws.Rows[nRow].CellFormat.Font.Name = "굴림";
			// Font height is in twentieths of a point, so 20 * 10 = 200 gives 10 pt.
			_ws.Rows[nRow].CellFormat.Font.Height = 20 * this._fontsize;
			
			if( trLine.Bold)
				_ws.Rows[nRow].CellFormat.Font.Bold = Infragistics.Excel.ExcelDefaultableBoolean.True;

			switch (trLine.PrintType)
			{
				case PrintType.TEXT:
					_ws.Rows[nRow].Cells[0].Value = Field[0].ToString();
					break;
				// Field i goes to column i, so a line must not carry more fields than there are
				// subtitles. In right-aligned columns a leading '~' strips the flag and stores
				// plain text with the cell format cleared. Text that TrFuncs.IsNumeric scores 0 or
				// 1 after comma removal is stored as a double so the column format applies, for
				// example "1,234" becomes 1234. Blank fields leave the cell empty.
				case PrintType.FORMATTED:
					for(i = 0 ; i < Field.Length ; i++)
					{
						if(_SubTitles[i].TextAlign == System.Drawing.ContentAlignment.MiddleRight)
						{
							if(TrFuncs.MidX(Field[i],1,1) == "~") // 앞글자에 Flag 인 '~' 가 있으면 숫자변환을 하지 않는다.
							{
								Field[i] = TrFuncs.MidX(Field[i],2);
								_ws.Rows[nRow].Cells[i].CellFormat.FormatString = null;
								_ws.Rows[nRow].Cells[i].Value = Field[i];
							}
							else if(TrFuncs.IsNumeric(Field[i].Replace(",","")) ==0 || TrFuncs.IsNumeric(Field[i].Replace(",","")) ==1)
								_ws.Rows[nRow].Cells[i].Value = TrFuncs.StrToDouble(Field[i].Replace(",",""),true);//Replace는 콤마 제거 
							else if (Field[i].Trim() != "")
								_ws.Rows[nRow].Cells[i].Value = Field[i];
					     }
					     else
					     {
							 // Left-aligned columns store non-blank text as-is and wrap it inside
							 // the cell.
							 if (Field[i].Trim() != "")
								 _ws.Rows[nRow].Cells[i].Value = Field[i];
							 _ws.Rows[nRow].Cells[i].CellFormat.WrapText = Infragistics.Excel.ExcelDefaultableBoolean.True;
						 }
					}
					break;
				case PrintType.SUBTITLE:
					for(i = 0 ; i < _SubTitles.Count; i++)
					{
						_ws.Rows[nRow].Cells[i].Value = _SubTitles[i].DisplayName;
					}
					break;
				// Field 0 is the label in column 0. Each later field goes to the next column
				// flagged ExistSubTotal, scanning forward from the previous match. With flags
				// N,Y,N,Y and "Sum|10|20", "Sum" lands in column 0, 10 in column 1 and 20 in
				// column 3. Fields left over after the last flagged column are dropped.
				case PrintType.SUBTOTAL:
					nSubTitle = 0;
					for(i = 0; i < Field.Length; i++)
					{
						if(i == 0)  //구분값  쓰기
						    _ws.Rows[nRow].Cells[i].Value = Field[i];
						else
						{
							while(nSubTitle < _SubTitles.Count)
							{
								if(_SubTitles[nSubTitle].ExistSubTotal )
								{
							          if(TrFuncs.MidX(Field[i],1,1) == "~") // 앞글자에 Flag 인 '~' 가 있으면 숫자변환을 하지 않는다.
									  {
										   Field[i] = TrFuncs.MidX(Field[i],2);
										   _ws.Rows[nRow].Cells[nSubTitle].CellFormat.FormatString = null;
										   _ws.Rows[nRow].Cells[nSubTitle].Value = Field[i];
							          }
								      else
								          _ws.Rows[nRow].Cells[nSubTitle].Value = TrFuncs.StrToDouble(Field[i]);

									nSubTitle = nSubTitle + 1;  
									break;// while 문의 종료 
								}
								else
								{
									nSubTitle = nSubTitle + 1;
								}
							}//while(nSubTitle < _SubTitles.Count)
						}// else
					}// for(i=0;~)
					break;
				// Same column mapping as SUBTOTAL but keyed on ExistTotal. There is no '~'
				// handling; text that fails the numeric test is stored as a string.
				case PrintType.TOTAL:
					nSubTitle = 0;
					for(i = 0; i < Field.Length; i++)
					{
						if(i == 0)  //구분값  쓰기
							_ws.Rows[nRow].Cells[i].Value = Field[i];
						else
						{
							while(nSubTitle < _SubTitles.Count)
							{
								if(_SubTitles[nSubTitle].ExistTotal)
								{
									if(TrFuncs.IsNumeric(Field[i].Replace(",","")) ==0 || TrFuncs.IsNumeric(Field[i].Replace(",","")) ==1)
									{
										 _ws.Rows[nRow].Cells[nSubTitle].Value = TrFuncs.StrToDouble(Field[i]);
									}
									else
										 _ws.Rows[nRow].Cells[nSubTitle].Value = Field[i];

									nSubTitle = nSubTitle + 1;  
									break;// while 문의 종료 
								}
								else
								{
									nSubTitle = nSubTitle + 1;
								}
							}//while(nSubTitle < _SubTitles.Count)
						}// else
					}// for(i=0;~)
					break;
				// Sets the current row's top border, then steps nRow back so the next line reuses
				// this row and the border sits above its content.
				case PrintType.SINGLELINE:
					_ws.Rows[nRow].CellFormat.TopBorderStyle = Infragistics.Excel.CellBorderLineStyle.Thin;
					nRow = nRow - 1;
					break;
				case PrintType.DOUBLELINE:
					_ws.Rows[nRow].CellFormat.TopBorderStyle = Infragistics.Excel.CellBorderLineStyle.Double;
					nRow = nRow - 1;
					break;
				case PrintType.DASHEDLINE:
					_ws.Rows[nRow].CellFormat.TopBorderStyle = Infragistics.Excel.CellBorderLineStyle.Dashed;
					nRow = nRow - 1;
					break;
				// Expects "left|right": the left text goes to column 0 and the right text to the
				// last subtitle column, right-aligned. It needs at least two fields.
				case PrintType.SPLITTEXT:
					_ws.Rows[nRow].Cells[0].Value = Field[0].ToString();
					_ws.Rows[nRow].Cells[_SubTitles.Count-1].Value = Field[1].ToString();
					_ws.Rows[nRow].Cells[_SubTitles.Count-1].CellFormat.Alignment = Infragistics.Excel.HorizontalCellAlignment.Right;		        
					break;
				// Writes nothing, but the caller has already advanced the row, so an empty row
				// remains.
				case PrintType.BLANK:
					break;
		   }
		}





		/// <summary>
		/// Same rendering as the overload above, aimed at a given sheet; MakeExcel uses it for
		/// _ws2, so layout changes must be made in both overloads.
		/// </summary>
		private void print_Writer(ref int nRow, TrLine trLine, Infragistics.Excel.Worksheet _wst)
		{
			int i;
			int nSubTitle;
			string[] Field = trLine.Contents.Split(new char[] {'|'});

			_wst.Rows[nRow].CellFormat.Font.Name = "굴림";
			_wst.Rows[nRow].CellFormat.Font.Height = 20 * this._fontsize;
			
			if( trLine.Bold)
				_wst.Rows[nRow].CellFormat.Font.Bold = Infragistics.Excel.ExcelDefaultableBoolean.True;

			switch (trLine.PrintType)
			{
				case PrintType.TEXT:
					_wst.Rows[nRow].Cells[0].Value = Field[0].ToString();
					break;
				case PrintType.FORMATTED:
					for(i = 0 ; i < Field.Length ; i++)
					{
						if(_SubTitles[i].TextAlign == System.Drawing.ContentAlignment.MiddleRight)
						{
							if(TrFuncs.MidX(Field[i],1,1) == "~") // 앞글자에 Flag 인 '~' 가 있으면 숫자변환을 하지 않는다.
							{
								Field[i] = TrFuncs.MidX(Field[i],2);
								_wst.Rows[nRow].Cells[i].CellFormat.FormatString = null;
								_wst.Rows[nRow].Cells[i].Value = Field[i];
							}
							else if(TrFuncs.IsNumeric(Field[i].Replace(",","")) ==0 || TrFuncs.IsNumeric(Field[i].Replace(",","")) ==1)
								_wst.Rows[nRow].Cells[i].Value = TrFuncs.StrToDouble(Field[i].Replace(",",""),true);//Replace는 콤마 제거 
							else if (Field[i].Trim() != "")
								_wst.Rows[nRow].Cells[i].Value = Field[i];
						}
						else
						{
							if (Field[i].Trim() != "")
								_wst.Rows[nRow].Cells[i].Value = Field[i];
							_wst.Rows[nRow].Cells[i].CellFormat.WrapText = Infragistics.Excel.ExcelDefaultableBoolean.True;
						}
					}
					break;
				case PrintType.SUBTITLE:
					for(i = 0 ; i < _SubTitles.Count; i++)
					{
						_wst.Rows[nRow].Cells[i].Value = _SubTitles[i].DisplayName;
					}
					break;
				case PrintType.SUBTOTAL:
					nSubTitle = 0;
					for(i = 0; i < Field.Length; i++)
					{
						if(i == 0)  //구분값  쓰기
							_wst.Rows[nRow].Cells[i].Value = Field[i];
						else
						{
							while(nSubTitle < _SubTitles.Count)
							{
								if(_SubTitles[nSubTitle].ExistSubTotal )
								{
									if(TrFuncs.MidX(Field[i],1,1) == "~") // 앞글자에 Flag 인 '~' 가 있으면 숫자변환을 하지 않는다.
									{
										Field[i] = TrFuncs.MidX(Field[i],2);
										_wst.Rows[nRow].Cells[nSubTitle].CellFormat.FormatString = null;
										_wst.Rows[nRow].Cells[nSubTitle].Value = Field[i];
									}
									else
										_wst.Rows[nRow].Cells[nSubTitle].Value = TrFuncs.StrToDouble(Field[i]);

									nSubTitle = nSubTitle + 1;  
									break;// while 문의 종료 
								}
								else
								{
									nSubTitle = nSubTitle + 1;
								}
							}//while(nSubTitle < _SubTitles.Count)
						}// else
					}// for(i=0;~)
					break;
				case PrintType.TOTAL:
					nSubTitle = 0;
					for(i = 0; i < Field.Length; i++)
					{
						if(i == 0)  //구분값  쓰기
							_wst.Rows[nRow].Cells[i].Value = Field[i];
						else
						{
							while(nSubTitle < _SubTitles.Count)
							{
								if(_SubTitles[nSubTitle].ExistTotal)
								{
									if(TrFuncs.IsNumeric(Field[i].Replace(",","")) ==0 || TrFuncs.IsNumeric(Field[i].Replace(",","")) ==1)
									{
										_wst.Rows[nRow].Cells[nSubTitle].Value = TrFuncs.StrToDouble(Field[i]);
									}
									else
										_wst.Rows[nRow].Cells[nSubTitle].Value = Field[i];

									nSubTitle = nSubTitle + 1;  
									break;// while 문의 종료 
								}
								else
								{
									nSubTitle = nSubTitle + 1;
								}
							}//while(nSubTitle < _SubTitles.Count)
						}// else
					}// for(i=0;~)
					break;
				case PrintType.SINGLELINE:
					_wst.Rows[nRow].CellFormat.TopBorderStyle = Infragistics.Excel.CellBorderLineStyle.Thin;
					nRow = nRow - 1;
					break;
				case PrintType.DOUBLELINE:
					_wst.Rows[nRow].CellFormat.TopBorderStyle = Infragistics.Excel.CellBorderLineStyle.Double;
					nRow = nRow - 1;
					break;
				case PrintType.DASHEDLINE:
					_wst.Rows[nRow].CellFormat.TopBorderStyle = Infragistics.Excel.CellBorderLineStyle.Dashed;
					nRow = nRow - 1;
					break;
				case PrintType.SPLITTEXT:
					_wst.Rows[nRow].Cells[0].Value = Field[0].ToString();
					_wst.Rows[nRow].Cells[_SubTitles.Count-1].Value = Field[1].ToString();
					_wst.Rows[nRow].Cells[_SubTitles.Count-1].CellFormat.Alignment = Infragistics.Excel.HorizontalCellAlignment.Right;		        
					break;
				case PrintType.BLANK:
					break;
			}
		}

		/// <summary>
		/// The title occupies row 0, and iRow is advanced before each line, so the first queued
		/// line lands on row 2 and row 1 stays empty. f_iRow remembers the latest SUBTITLE line so
		/// the header can be repeated on the second sheet.
		/// </summary>
		public void MakeExcel()
		{
			int iRow = 0; //엑셀 행수 카운팅하기 위한 변수
			int i = 0;
			int f_iRow = 0; //제목 다시 출력하기 위해 제목행수 업데이트시키기 위한 변수
			
			try
			{
				PrintTitle();
				iRow++;

				for(i = 0 ; i < _TrLines.Count ; i++)
				{
					iRow++;
					// The switch is keyed on the queue index i, not on iRow. At i = 65533 with no
					// border lines, iRow is 65535, the last row an Excel 97-2003 sheet has. A bold
					// continuation note fills that row. On _ws2 the header line goes to row 0, a
					// double border sits on top of row 1 (the border line hands row 1 back), and
					// line i then fills row 1.
					if (i > 65532 && _wb.CurrentFormat.Equals(Infragistics.Excel.WorkbookFormat.Excel97To2003))
					{
						if(i == 65533)
						{
							TrLine TrLineTitle = new TrLine();
							TrLineTitle.PrintType = PrintType.TEXT;
							TrLineTitle.Contents = "다음 시트에 계속...";
							TrLineTitle.Bold = true;
							print_Writer(ref iRow, TrLineTitle);

							iRow = 0;
							TrLineTitle = new TrLine();
							TrLineTitle.PrintType = PrintType.DOUBLELINE;
							TrLineTitle.Contents = "";
							TrLineTitle.Bold = false;
							print_Writer(ref iRow, _TrLines[f_iRow], _ws2);
							iRow = 1;
							print_Writer(ref iRow, TrLineTitle, _ws2);
							iRow++;
							print_Writer(ref iRow, _TrLines[i], _ws2);
						}
						else
							print_Writer(ref iRow, _TrLines[i], _ws2);
					}
					else
					{
						print_Writer(ref iRow, _TrLines[i]);
					}
					// Matches the enum by its name; the index lets a later sheet switch repeat the
					// most recent header.
					if( _TrLines[i].PrintType.ToString() == "SUBTITLE") f_iRow = i;
				}//trLine loop
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}//MakeExcel

		/// <summary>
		/// Merges the region and aligns it, puts thin left borders on the first and last columns of
		/// the first row, and puts a thin bottom border on the row above across the range.
		/// nFirstRow must be at least 1. Example: (3,0,3,2) merges row 3, columns 0-2, and
		/// underlines row 2, columns 0-2. Only the first sheet is touched.
		/// </summary>
		public void MakeCellMerge(int nFirstRow, int nFirstColumn, int nLastRow, int nLastColumn, Infragistics.Excel.HorizontalCellAlignment alignment)
		{
			_ws.MergedCellsRegions.Add(nFirstRow, nFirstColumn, nLastRow, nLastColumn).CellFormat.Alignment = alignment;
			_ws.Rows[nFirstRow].Cells[nFirstColumn].CellFormat.LeftBorderStyle = Infragistics.Excel.CellBorderLineStyle.Thin;
			_ws.Rows[nFirstRow].Cells[nLastColumn].CellFormat.LeftBorderStyle = Infragistics.Excel.CellBorderLineStyle.Thin;
			for(int i = nFirstColumn; i <= nLastColumn; i++)
			{
				_ws.Rows[nFirstRow-1].Cells[i].CellFormat.BottomBorderStyle = Infragistics.Excel.CellBorderLineStyle.Thin;
			}
		}

		/// <summary>
		/// Always writes the BIFF8 (.xls) format. Success and failure are both reported through
		/// dialogs, and the exception is not rethrown.
		/// </summary>
		public void WriteExcel(string fFilename)
		{
			try
			{
				Infragistics.Excel.BIFF8Writer.WriteWorkbookToFile(_wb, fFilename);
				TrFuncs.btnOk("저장이 완료되었습니다.","확인");
			}
			catch(Exception se)
			{
                TrFuncs.btnOk("저장중 오류가 발생하였습니다.","확인");
				MessageBox.Show(se.Message);
			}
		}
	}//public class TrExcel ~
}//namespace Torvero ~
