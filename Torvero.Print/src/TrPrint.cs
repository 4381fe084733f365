/*
 * Buffers report lines and column definitions and turns them into pages in two passes, both driven
 * by the PrintDocument events. Callers define columns with AddSubTitle, queue lines with PrintLine
 * or PrintBlankLine, and call Preview. In that pass each PrintPage event lays out one page from
 * the queued lines, draws it and records every string and rule, with its coordinates and page
 * number, through Print_Add. A later Print shows the printer dialog in BeginPrint, with its range
 * capped by the page count the preview found, and then replays the recorded items for the chosen
 * pages, using one PrintPage event per copy of each page. Positions are worked out in points,
 * while paper sizes and margins are held in hundredths of an inch and scaled by 72/100. Progress
 * lives in shared fields such as _nPageNum, _nCurrentRow, nPrintCount, nPageCnt and _IsPreView,
 * which are reset when a pass ends.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing.Imaging;

namespace Torvero
{
	/// <summary>
    /// 폼에서 출력내용의 항백 문자열 형태
	/// </summary>
	public enum PrintType
	{
		/// <summary>
		/// Chooses how print_Writer lays out a line's Contents. DOUBLELINE is recorded as two
		/// SINGLELINE items and TOTAL as TEXT items, so the replay in prtDoc_PrintPage only meets
		/// the other kinds.
		/// </summary>
		BLANK = 0,
		TEXT = 1,
		FORMATTED = 2,
		SUBTITLE = 3,
		SUBTOTAL = 4,
		TOTAL = 5,
		SINGLELINE = 6,
		DOUBLELINE = 7,
		DASHEDLINE = 8,
		SPLITTEXT = 9
	}
    public enum TankPrintType
	{
		BLANK = 0,
		TEXT = 1,
		FORMATTED = 2,
		SUBTITLE = 3,
		SUBTOTAL = 4,
		TOTAL = 5,
		SINGLELINE = 6,
		DOUBLELINE = 7,
		DASHEDLINE = 8,
        SPLITTEXT = 9,
        NEWLINE = 10
	}
    
	public class TrPrint
	{
		private bool _landscape;								// Landscape      
		/// <summary>
		/// Hundredths of an inch, as passed to PaperSize. In landscape, width and height are
		/// swapped when PaperSize runs, and "* 72 / 100" turns them into points.
		/// </summary>
		private int _PaperWidth;								// 용지폭(math 단위)
		private int _PaperHeight;								// 용지길이(math 단위)
		private float _PaperLeftMargin;							// 용지여백 - 왼쪽
		private float _PaperRightMargin;						// 용지여백 - 오른쪽 
		/// <summary>
		/// Printable width is paper width less both margins. For A4 landscape with the default
		/// margins this is 1169 - 40 - 30 = 1099.
		/// </summary>
		private float _ContextWidth; 							// 용지출력 영역 폭 
		private float _ContextHeight;							// 용지출력 영역 길이 		

		private TrField _trField;								// 컬럼 (NAME. 표시폭, 표시정렬, 소계출력여부, 합계출력여부)
		private TrFieldList _SubTitles;							// 컬럼 콜렉션                               
		private PrintDocument _prtDoc;							// 출력 document정보
		private System.Drawing.Font _font;						// 출력폰트 정보                       
		private TrLineList _trLines;							// 출력할 라인의 정보들 (출력시작라인, 항백문자열, 출력속성)
		private bool blFirst;									// 프리뷰모드 설정변경시 기준화면 지정

		// 페이지 번호 
		private int _nPageNum;									// 페이지 숫자 
		/// <summary>
		/// Page count from the last completed layout pass. BeginPrint uses it as the dialog's
		/// ToPage, and the requested ToPage is checked against it.
		/// </summary>
		private int nPageNumMemory;								// 인쇄페이지 유지
		/// <summary>
		/// Index into _trLines during the layout pass and into tankPrintList during the replay
		/// pass.
		/// </summary>
		private int _nCurrentRow;  								// 출력라인 숫자 : 용지 출력 길이 기준 
		/// <summary>
		/// Copies of the current page drawn so far in the replay pass. It is compared with nPageCnt
		/// and reset to 0 once a page has all its copies.
		/// </summary>
		private int nPrintCount;								// 인쇄부수 카운트
		private int _nFromPage = 1;								// 시작페이지
		private int _nToPage = 999999999;						// 종료페이지 

		/// <summary>
		/// True during the layout pass. The real-print pass also sets it to true after reading the
		/// dialog once, so later page events skip the dialog block.
		/// </summary>
		private bool _IsPreView;								// 인쇄 상태확인 
		/// <summary>
		/// Top offset added to every row's y position: 30 points on page 1 (below the title) and 10
		/// on later pages.
		/// </summary>
		private float _fStartTop;								// Grid자료의 경우 첫행은 10으로 시작 (불필요한 여백발생하여 이를 제어함)
		
		/// <summary>
		/// Chooses which preview dialog class _prevDlg holds. It is set once in the constructor and
		/// checked before every cast of _prevDlg.
		/// </summary>
		private int nOSVer = -1; 								// 프린트 창 방식
		private object _prevDlg;								// 프린트 창 
		private System.Windows.Forms.PrintDialog _prtDlg;		// 컨트롤에서 다이얼로그 연결
		public bool PrintSubtitleEveryPage;						// 페이지별 출력구분값을 여부 판별
		public string Title = ""; 								// 출력 타이틀 : 항상 프린트 클레스에 입력되도록 수정
		/// <summary>
		/// -1 selects the layout pass in prtDoc_PrintPage. Any other value is the copy count for
		/// the replay pass and is set from the print dialog.
		/// </summary>
		private int nPageCnt = -1; 								// 최초 페이지 출력부수

		/// <summary>
		/// Every drawn item with its position and page number, filled by Print_Add during preview
		/// and replayed during printing.
		/// </summary>
		LinePrintList tankPrintList;
		/// <summary>
		/// Result of the dialog shown in BeginPrint. The first real-print PrintPage event reads it
		/// to decide between printing and cancelling.
		/// </summary>
		private DialogResult _prtDlgResult;						// 프린트 창 결과
		/// <summary>
		/// //  출력폰트 정의
		/// </summary>
		public System.Drawing.Font Font 
		{
			get { return _font;     }
			set { _font = value;    }
		}

		/// <summary>
		/// // 용지 출력 방향 결정
		/// </summary>
		public bool Landscape
		{
            get { return _landscape; }
			set 
			{
                _landscape = value;
                // Only the document's orientation changes here. _PaperWidth and _PaperHeight are
                // swapped only inside PaperSize, so PaperSize has to be called again after this
                // setter for the layout to follow.
                _prtDoc.DefaultPageSettings.Landscape = _landscape;
			}
		}

		/// <summary>
		/// // LEFT 여백
		/// </summary>
		public float PaperLeftMargin
		{
			get { return _PaperLeftMargin; }
			set { 
					_PaperLeftMargin = value; 
					// Recomputes _ContextWidth only. _SubTitles receives margin values only in
					// PaperSize.
					SetContextRange();
				}
		}

		/// <summary>
		/// // RIGHT 여백
		/// </summary>
		public float PaperRightMargin
		{
			get { return _PaperRightMargin; }
			set { 
					_PaperRightMargin = value; 
					SetContextRange();
				}
		}

		/// <summary>
		///  // 출력영역 폭을 여백에 따라 변화한다.
		/// </summary>
		private void SetContextRange()                                  
		{
			// _ContextHeight is the full paper height, because no top or bottom margin is kept.
			_ContextWidth		= _PaperWidth - _PaperLeftMargin - _PaperRightMargin;
			_ContextHeight		= _PaperHeight;
		}
		
		/// <summary>
		/// // 생성자 
		/// </summary>  
		public TrPrint()
		{
			//프린터 설정화면 결정
			if(System.Environment.SystemDirectory.ToUpper().IndexOf("WINDOWS") > -1)
					nOSVer = (int)TankOS.Win95;
				else
					nOSVer = (int)TankOS.Win98;
			
			_nPageNum = 0;

			// 여백은 기본값 (너무 많은것은 오히려 혼란을 초래함) :2014-1-2
			_PaperLeftMargin = 40;
			_PaperRightMargin = 30;              	        
			
			_SubTitles = new TrFieldList();

			_prtDoc = new System.Drawing.Printing.PrintDocument();
            _prtDoc.PrinterSettings.DefaultPageSettings.Margins.Left = 100; 						//Left 여백을 100 주어 프린트 시 잘못되는 오류를 잡아줌(프린트 시만!)
            // StandardPrintController prints without the default progress dialog.
            _prtDoc.PrintController = new StandardPrintController();
			_prtDoc.PrintPage += new PrintPageEventHandler(prtDoc_PrintPage);
			_prtDoc.BeginPrint += new PrintEventHandler(prtDoc_BeginPrint);
            // Set before PaperSize so that the A4 size 827 x 1169 is stored swapped, with
            // _PaperWidth 1169 and _PaperHeight 827.
            Landscape = true;
            PaperSize("First custom size", 827,1169);                                                                                     // A4 용지 설정
			// The Win95 value picks the Infragistics preview dialog; any other value picks the
			// standard PrintPreviewDialog.
			if(nOSVer == (int)TankOS.Win95)
			{
				_prevDlg = new Infragistics.Win.Printing.UltraPrintPreviewDialog();
				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).Activated += new EventHandler(prev_Activated);
				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).Closing += new CancelEventHandler(prev_Closing);

				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).Document = _prtDoc;
				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).DisplayPrintStatus = false;
				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).ThumbnailAreaVisible = false;
			}else{
				_prevDlg = new PrintPreviewDialog();
				((PrintPreviewDialog)_prevDlg).Activated += new EventHandler(prev_Activated);
				((PrintPreviewDialog)_prevDlg).Closing += new CancelEventHandler(prev_Closing);
				((PrintPreviewDialog)_prevDlg).Document = _prtDoc;
			}
            _prtDlg = new System.Windows.Forms.PrintDialog();
            _trLines = new TrLineList();        		                                            // 입력라인정보 
            // Default body font for every line, column header and page number. The title uses its
            // own 14-point bold font.
            _font = new Font("굴림체", 9);
			if(nOSVer == (int)TankOS.Win95)
			{
				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).Width = 800;
				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).Height = 600;
			}
			else
			{
				((PrintPreviewDialog)_prevDlg).SetBounds(0,0,800,600); 
			}
			Title = "";
			// Lets prev_Activated centre the preview the first time it is shown.
			blFirst = true;
			PrintSubtitleEveryPage = false;
		}

		private void SetPaperSize()                                                                                  
		{
		}

        /// <summary>
		/// // 컬럼 설정
		/// string 값은 |을 기준으로 분리됨 
        /// [|오른쪽에 값|뒤에서2번째 숫자|오른쪽정렬 - 표시()|소계출력여부 - 표시()|합계출력여부 - 표시() ]
		/// </summary>
		public void AddSubTitle(string item)                                                                                                                         // 서브 타이틀은 Title에 대한 상세정보 
		{
			// Expects at least five '|' parts: name|size|R-or-other|Y-or-other|Y-or-other. For
			// example, "Amt|12|R|Y|N" gives a right-aligned column 12 wide with a subtotal and no
			// total. Fewer parts throw IndexOutOfRangeException.
			string[] s = item.Split('|');

			// A new TrField is created on each call. _trField only keeps the most recently added
			// column.
			_trField = new TrField();
			_trField.Font = _font;
			// A non-numeric size part makes Convert.ToInt32 throw a FormatException.
			_trField.DisplaySize = Convert.ToInt32(s[1]);

			// Only an exact "R" right-aligns the column; any other value, including "r", gives
			// left alignment.
			if (s[2] == "R")
			{
				_trField.TextAlign = ContentAlignment.MiddleRight;		// 문자열 출력기준 : 오른쪽으로 해서 컬럼의 크기에 맞추어 문자열 출력
				_trField.DisplayName = TrFuncs.PadLX(s[0], _trField.DisplaySize);
			}else{
				_trField.TextAlign = ContentAlignment.MiddleLeft;		// 문자열 출력기준 : 왼쪽으로 해서 컬럼의 크기에 맞추어 문자열 출력
				_trField.DisplayName = TrFuncs.PadX(s[0], _trField.DisplaySize);
			}

			// Only an exact "Y" turns the flag on.
			if(s[3] == "Y")
				_trField.ExistSubTotal = true;
			else
				_trField.ExistSubTotal = false;

			if(s[4] == "Y")
				_trField.ExistTotal = true;
			else
				_trField.ExistTotal = false;

			_SubTitles.Add(_trField); // 컬럼 설정을 끝내고 컬럼콜렉션에 포함 시킴
		}

		/// <summary>
		// 컬럼설정 초기화
		/// </summary>
		public void DeleteSubTitle()                                                                                 
		{                                                                                                             
			_SubTitles.Clear();
		}

		/// <summary>
		// 용지명, 폭, 길이 설정 
		/// </summary>
        public void PaperSize(string PaperName, int width, int height)                                              
		{
            System.Drawing.Printing.PaperSize paperMySize = new System.Drawing.Printing.PaperSize(PaperName, width, height);
			if(_landscape)
			{
				_PaperWidth		= height;
				_PaperHeight	= width;
			}
			else
			{
				_PaperWidth		= width;
				_PaperHeight	= height;
			}
            _prtDoc.DefaultPageSettings.PaperSize = paperMySize;
            
			SetContextRange();
			_SubTitles.PaperContextWidth = _ContextWidth;
			_SubTitles.PaperLeftMargin = _PaperLeftMargin;
			_SubTitles.PaperRightMargin = _PaperRightMargin;
		}

		/// <summary>
		//  문자열 입력/편집
		/// PrintType.Blank(공백), Perint.TEXT(단순텍스트), PrintType.FORMATTED(포맷행 -타이틀을 제외한 출력행, 필드값마다 분리),  PrintType.SUBTITLE(자료출력 - 컬럼정보를 읽어서 넘격줌)
		/// PrintType.SUBTOTAL(컬럼정보중 소계출력여부)  PrintType.TOTAL(컬럼정보중 합계출력여부)   PrintType.SINGLELINE(한줄라인)    PrintType.DOUBLELINE(두줄라인)
		/// PrintType.DASHEDLINE(점선입력)      PrintType.SPLITTEXT(왼쪽과 오른쪽 정렬을 달리한 구분 입력)
		/// </summary>
		public void PrintLine(PrintType Gubun, string Content, bool Bold)                                                                                                                                                  // print문자열을 편집
		{
			// Lines are only queued here. Nothing is measured or drawn until a PrintPage event
			// runs the layout pass.
			TrLine trLine = new TrLine();
            
		    trLine.PrintType	= Gubun;			// 입력유형 
			trLine.Contents		= Content;			// 문자열 (|이 경우 분리자로 인식함)
			trLine.Bold			= Bold;				// 진하게 또는 강조하여 출력 
			_trLines.Add(trLine);					// 입력내용을 콜력션에 포함

		}

		/// <summary>
		/// 1줄 공백 추가
		/// </summary>
		public void PrintBlankLine()                                                                                           
		{
			TrLine trLine = new TrLine();

			trLine.PrintType = PrintType.BLANK;
			trLine.Contents = "";
			trLine.Bold = false;
			_trLines.Add(trLine);
		}

		/// <summary>
		/// 프리뷰화면으로 출력
		/// </summary>
		public void Preview()                                                                                          
		{
			// Starts a fresh layout pass. A new tankPrintList discards items recorded by any
			// earlier pass, and ShowDialog blocks while the dialog raises the PrintPage events.
			_IsPreView = true;
			_nPageNum = 0;
			_nCurrentRow = 0;
			tankPrintList = new LinePrintList();
			if(nOSVer == (int)TankOS.Win95)
				((Infragistics.Win.Printing.UltraPrintPreviewDialog)_prevDlg).ShowDialog();
			else
				((PrintPreviewDialog)_prevDlg).ShowDialog();
			// Resets the page range to "all pages" once the preview closes, so a range chosen for
			// an earlier print does not carry over.
			_nFromPage = 1;
			_nToPage = 999999999;
		}

		/// <summary>
		/// 실제 출력-프린터로 
		/// </summary>
		public void Print()                                                                                            
		{
			// This pass replays tankPrintList as filled by the last Preview, so Preview has to run
			// first. BeginPrint then shows the printer dialog before any page is drawn.
			_IsPreView = false;
			_nPageNum = 0; 
			_nCurrentRow = 0;  
			_prtDoc.PrintController = new StandardPrintController();	// 미리보기가 남긴 controller 대신 (Mono)
			_prtDoc.Print();
		}

		/// <summary>
		/// // 타이틀출력(각 화면의 타이틀)
		/// </summary>
		private void PrintTitle(Graphics grfx)                                                                         
		{
			// Drawn only on the first page, at a fixed y of 10 points.
			Font fontTitle = new Font("굴림체", 14, FontStyle.Bold);
            SizeF tSize = new SizeF();

			tSize =  new SizeF();
			tSize = grfx.MeasureString(Title, fontTitle);
			// Centres the title across the full paper width in points. _PaperWidth is an int, so
			// 1169 * 72 / 100 is 841, and a 200-point title starts at x = 320.5.
			grfx.DrawString(Title, fontTitle, Brushes.Black, (_PaperWidth * 72 /100 - tSize.Width) / 2, 10);
			// Recorded at the same coordinates so that the replay pass redraws it in the same
			// place.
			Print_Add(fontTitle,null, Title,(_PaperWidth * 72 /100 - tSize.Width) / 2,  0, 10,  0 , PrintType.TEXT);
		}

		/// <summary>
		//  컬럼 입력이 있을 경우 출력 
		/// </summary>
		private void PrintSubTitle(Graphics grfx)                                                                       
		{
			// Without column definitions no header row is drawn.
			if( _SubTitles.Count == 0)
				return;

			for (int i = 0; i < _SubTitles.Count; i++)
			{
				// Headers sit at _fStartTop, the top offset of the page, with each x taken from
				// the Left value set by _SubTitles.SetPosition.
				grfx.DrawString(_SubTitles[i].DisplayName, _font, Brushes.Black, _SubTitles[i].Left, _fStartTop);
				Print_Add(_font, null, _SubTitles[i].DisplayName, _SubTitles[i].Left,  0, _fStartTop,  0 , PrintType.TEXT);
			}
		}

		/// <summary>
		/// // 페이지 번호와 하단 라인 출력
		/// </summary>
		private void PrintPageNo(Graphics grfx, float maxrow, float fHeight)                                           
		{
			System.Drawing.Pen myPen;                              //  부분 : SCALE 
			string strPageNo = _nPageNum.ToString() + " 페이지";
			float fStart;
 
			// Bottom footer position. For landscape A4, 827 * 72 / 100 is 595 in integer division,
			// so fStart is 595 minus the font height minus 23 points.
			fStart = _PaperHeight * 72 / 100 - _font.GetHeight(grfx) - 23 ;

			myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5f);
			myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; 
			// Right-aligns the page number to the right edge of the printable area. Spaces are
			// swapped for '*' before measuring so they count toward the width like visible
			// characters.
			grfx.DrawString(strPageNo, _font, Brushes.Black, _ContextWidth * 72f / 100f - grfx.MeasureString(strPageNo.Replace(" ","*"),_font).Width + _PaperLeftMargin  *72f / 100f , fStart);	// Page No
			Print_Add(_font, myPen, strPageNo, _ContextWidth * 72f / 100f - grfx.MeasureString(strPageNo.Replace(" ","*"),_font).Width + _PaperLeftMargin  *72f / 100f, 0,  fStart,  0 , PrintType.TEXT);

			// A rule across the printable width sits 2.5 points above the page number.
			grfx.DrawLine(myPen, _PaperLeftMargin * 72 / 100, fStart  - 2.5f , (_PaperLeftMargin + _ContextWidth) * 72f / 100f,  fStart  - 2.5f); //photo SCALE 
			// The content is the page string but the type is SINGLELINE, so the replay draws only
			// the line for this entry.
			Print_Add(_font, myPen, strPageNo, _PaperLeftMargin * 72 / 100, (_PaperLeftMargin + _ContextWidth) * 72 / 100, fStart - 2.5f, fStart - 2.5f,  PrintType.SINGLELINE);
		}

		/// <summary>
		//  데이타 프린트
		/// </summary>
		private void print_Writer(Graphics grfx, ref int nRow, TrLine trLine, float fHeight, ref float fHeight2)                      
		{
			int nSubtitlecolumnNumber	= 0;													// 출력할 자료(TrFieldList)를 이동
			int i;																				// FOR문 전용 번호 
			string[] s;																			// 필드에 값 출력을 위해 문자열에서 |를 기준
			Pen myPen;																			// 라인설정시 사용 할  팬 
			Font bFont, _TankFont;																// 폰트 보관 
			SizeF tSizeStr1, tSizeStr2;															// 문자열 기준 - 현재필드 폰트, 왼쪽 폰트(강조시 기준) 
			float fTemp = 0;																	// 필드에 있는 데이터를 출력하기 전에 앞에 정렬을 실시하기 위한 폭을 임시 보관 
			// Row y equals line height times nRow plus _fStartTop. The caller increments nRow
			// before calling, so with a line height of 12 and _fStartTop of 30 the first row lands
			// at 42. fHeight2 reports that value back so the caller can stop near the page bottom.
			float fStartHeight = fHeight * nRow + _fStartTop;
			fHeight2 = fHeight * nRow + _fStartTop;
			string sTemp;
			// Contents is split on '|'. FORMATTED, SUBTOTAL, TOTAL and SPLITTEXT place each part
			// separately.
			s = trLine.Contents.Split('|');
			// The bold variant is built for every line, because SUBTOTAL and TOTAL measure with
			// both fonts even when only one is drawn.
			_TankFont = new Font(_font.Name, _font.Size, FontStyle.Bold);

			if(trLine.Bold)
				bFont = _TankFont;
			else
				bFont = _font;

			switch (trLine.PrintType)
			{
				case PrintType.BLANK:			// 공백 출력 한행 출력 
                    // Blank rows draw nothing; the entry is recorded so that the row keeps its
                    // page number.
                    Print_Add(bFont,null, string.Empty, _PaperLeftMargin * 72f / 100f, 0, fStartHeight, 0,  PrintType.BLANK);
                    break;
                    
                case PrintType.TEXT:			// 단순 텍스트 출력 
					grfx.DrawString(s[0].ToString(), bFont, Brushes.Black, _PaperLeftMargin * 72 / 100, fStartHeight);
					Print_Add(bFont,null, s[0].ToString(),_PaperLeftMargin * 72 / 100,   0, fStartHeight,  0 , PrintType.TEXT);
					
                    break;

				case PrintType.FORMATTED:		// 필드(컬럼콜력션에 있는 모든 설정을 의미)에 있는 내용을 출력함 	                    
					// Part i goes to column i. The line must not have more parts than there are
					// columns, or indexing _SubTitles fails.
					for (i = 0; i < s.Length; i++)
                    {
						if (_SubTitles[i].TextAlign == ContentAlignment.MiddleRight)
						{
							// The last part of a right-aligned row is trimmed and given one
							// trailing space before padding, which keeps it slightly off the right
							// edge.
							if(s.Length -1 == i)
								sTemp = TrFuncs.PadLX(s[i].Trim() + " " , _SubTitles[i].DisplaySize);
							else
								sTemp = TrFuncs.PadLX(s[i], _SubTitles[i].DisplaySize);
						}else{
							// Left-aligned parts are passed through TrFuncs.MidX with the column's
							// DisplaySize.
							sTemp = TrFuncs.MidX(s[i], 1, _SubTitles[i].DisplaySize);
						}

						grfx.DrawString(sTemp, bFont, Brushes.Black, _SubTitles[i].Left, fStartHeight);
						Print_Add(bFont,null, sTemp,_SubTitles[i].Left,  0, fStartHeight,  0 , PrintType.TEXT);
					}
					break;
				
				case PrintType.SUBTITLE:		// s단순 컬럼출력 : (FORMATTED와 같으나 문자열을 입력하지 못함, 정렬기준그대로)
					// Contents is ignored here, and the column names are redrawn in the line's
					// font.
					for (i = 0; i < _SubTitles.Count; i++)
					{    
						grfx.DrawString(_SubTitles[i].DisplayName, bFont, Brushes.Black, _SubTitles[i].Left, fStartHeight);
						Print_Add(bFont, null, _SubTitles[i].DisplayName, _SubTitles[i].Left,  0, fStartHeight,  0 , PrintType.TEXT);
					}
				    break;

				case PrintType.SUBTOTAL:		// 컬럼에 있는 소계열열 	                  
                    for (i = 0; i < s.Length; i++)
                    {
						// The first part is the label and always goes to column 0.
						if (i == 0)
						{
							grfx.DrawString(s[i], bFont, Brushes.Black, _SubTitles[i].Left, fStartHeight);
							Print_Add(bFont, null, s[i], _SubTitles[i].Left,  0, fStartHeight,  0 , PrintType.TEXT);
						}else{
							// Each later part goes to the next column flagged for a subtotal. The
							// scan resumes where the previous part stopped. With columns Name(N),
							// Qty(Y), Price(N), Amt(Y), "Sum|10|500" puts 10 under Qty and 500
							// under Amt. Parts left over once the columns run out are not drawn.
							while(nSubtitlecolumnNumber < _SubTitles.Count)
							{
								if(_SubTitles[nSubtitlecolumnNumber].ExistSubTotal)
								{
									if (_SubTitles[nSubtitlecolumnNumber].TextAlign == ContentAlignment.MiddleRight)
									{
										if(_SubTitles.Count -1 == nSubtitlecolumnNumber  )
											s[i] = TrFuncs.PadLX(s[i].Trim() + " "  , _SubTitles[nSubtitlecolumnNumber].DisplaySize);
										else
											s[i] = TrFuncs.PadLX(s[i], _SubTitles[nSubtitlecolumnNumber].DisplaySize);
									}

									// Bold text is wider, so x is moved left by the width
									// difference between the bold and regular font. The bold
									// string then ends where the regular-font string would.
									if (trLine.Bold)
									{
										tSizeStr1 = new SizeF();
										tSizeStr2 = new SizeF();
										tSizeStr1 = grfx.MeasureString(s[i].Replace(" ","*"), _font);
										tSizeStr2 = grfx.MeasureString(s[i].Replace(" ","*"), _TankFont);
										fTemp = _SubTitles[nSubtitlecolumnNumber].Left + tSizeStr1.Width - tSizeStr2.Width;
									}else{
										fTemp = _SubTitles[nSubtitlecolumnNumber].Left;
									}

									grfx.DrawString(s[i], bFont, Brushes.Black, fTemp , fStartHeight);
									Print_Add(bFont,null, s[i],  fTemp,0, fStartHeight,  0 , PrintType.TEXT);
							    	nSubtitlecolumnNumber ++;
									// Stops the scan after placing one part. The counter was
									// already advanced, so the next part searches from the
									// following column.
									break;
								}else{
							        nSubtitlecolumnNumber ++;
								}
							}
						}
					}
					break;

				case PrintType.TOTAL :		// 컬럼에 있는 합계열 -- Subtotal의 washraut                  
                    // Same placement as SUBTOTAL, using the ExistTotal flag instead.
                    for (i = 0; i < s.Length; i++)
                    {
						if (i == 0)
						{
							grfx.DrawString(s[i], bFont, Brushes.Black, _SubTitles[i].Left, fStartHeight);
							Print_Add(bFont,null, s[i],  _SubTitles[i].Left, 0, fStartHeight,  0 , PrintType.TEXT);
						}
						else
						{
							while(nSubtitlecolumnNumber < _SubTitles.Count)
							{
								if(_SubTitles[nSubtitlecolumnNumber].ExistTotal)
								{
									if (_SubTitles[nSubtitlecolumnNumber].TextAlign == ContentAlignment.MiddleRight)
									{
										// Unlike SUBTOTAL, the last column's value is padded
										// without trimming or adding a space.
										s[i] = TrFuncs.PadLX(s[i], _SubTitles[nSubtitlecolumnNumber].DisplaySize);										
									}

									if (trLine.Bold)
									{
										tSizeStr1 = new SizeF();
										tSizeStr2 = new SizeF();
										tSizeStr1 = grfx.MeasureString(s[i].Replace(" ","*"), _font);
										tSizeStr2 = grfx.MeasureString(s[i].Replace(" ","*"), _TankFont);
										// In the last column a bold total is pulled a further 5
										// points to the left.
										if(_SubTitles.Count -1 == nSubtitlecolumnNumber)
											fTemp = _SubTitles[nSubtitlecolumnNumber].Left + tSizeStr1.Width - tSizeStr2.Width - 5;
										else
											fTemp = _SubTitles[nSubtitlecolumnNumber].Left + tSizeStr1.Width - tSizeStr2.Width ;
									}else{
										fTemp = _SubTitles[nSubtitlecolumnNumber].Left;
									}

									grfx.DrawString(s[i], bFont, Brushes.Black, fTemp, fStartHeight);
									Print_Add(bFont,null, s[i],  fTemp, 0, fStartHeight,  0 , PrintType.TEXT);
							    	nSubtitlecolumnNumber ++;
									break;
								}else{
							        nSubtitlecolumnNumber ++;
								}
							}
						}
					}
					break;
				
				case PrintType.SINGLELINE:		// 한줄에 라인을 추가함  			                  
					myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5f);
					myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; 
					grfx.DrawLine(myPen, _PaperLeftMargin * 72f / 100f, fStartHeight - 2.5f, (_PaperLeftMargin + _ContextWidth) * 72f / 100f, fStartHeight - 2.5f);
					Print_Add(bFont, myPen, string.Empty, _PaperLeftMargin * 72 / 100, (_PaperLeftMargin + _ContextWidth) * 72 / 100, fStartHeight - 2.5f, fStartHeight - 2.5f,  PrintType.SINGLELINE);
                    // A rule does not use a row of its own. Undoing the increment means the next
                    // line gets the same nRow, so its text sits just under this rule, which is
                    // drawn 2.5 points above that row's top (for example, rule at 63.5 and text at
                    // 66).
                    nRow -= 1;
                    break;

				case PrintType.DOUBLELINE:		// 두줄에 라인을 추가함                    
					myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5f);
					myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; 
					grfx.DrawLine(myPen, _PaperLeftMargin * 72f / 100f, fStartHeight - 3, (_PaperLeftMargin + _ContextWidth) * 72f / 100f, fStartHeight - 3);
					// Two solid rules 1 point apart, 3 and 2 points above the row top.
					grfx.DrawLine(myPen, _PaperLeftMargin * 72f / 100f, fStartHeight - 2, (_PaperLeftMargin + _ContextWidth) * 72f / 100f, fStartHeight - 2);
					// Recorded as two SINGLELINE items, which the replay draws as plain lines.
					Print_Add(bFont, myPen, string.Empty,  _PaperLeftMargin * 72 / 100, (_PaperLeftMargin + _ContextWidth) * 72 / 100, fStartHeight - 3, fStartHeight - 3,  PrintType.SINGLELINE);
					Print_Add(bFont, myPen, string.Empty,  _PaperLeftMargin * 72 / 100, (_PaperLeftMargin + _ContextWidth) * 72 / 100, fStartHeight - 2, fStartHeight - 2,  PrintType.SINGLELINE);
                    nRow -= 1;
                    break;
                        
                case PrintType.DASHEDLINE:		// 점선을 라인을 추가함 
					myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5f);
					myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; 
					grfx.DrawLine(myPen, _PaperLeftMargin * 72f / 100f, fStartHeight - 2.5f, (_PaperLeftMargin + _ContextWidth) * 72f / 100f, fStartHeight - 2.5f);
					Print_Add(bFont, myPen, string.Empty, _PaperLeftMargin * 72 / 100, (_PaperLeftMargin + _ContextWidth) * 72 / 100, fStartHeight - 2.5f, fStartHeight - 2.5f,  PrintType.DASHEDLINE);
                    nRow -= 1;
                    break;

				case PrintType.SPLITTEXT:		// 문자열을 넘기면 왼쪽은 왼쪽정렬, 오른쪽을 우측정렬로 출력                     
					// Needs at least two parts: part 0 is left-aligned at the left margin.
					grfx.DrawString(s[0].ToString(), bFont, Brushes.Black, _PaperLeftMargin * 72 / 100, fStartHeight);
					Print_Add(bFont,null, s[0], _PaperLeftMargin * 72 / 100,  0, fStartHeight,  0 , PrintType.TEXT);

					// Part 1 ends at the right edge of the printable area, using the same
					// measurement as the page number.
					grfx.DrawString(s[1].ToString(), bFont, Brushes.Black, _ContextWidth * 72f / 100f - grfx.MeasureString(s[1].Replace(" ","*"),bFont).Width + _PaperLeftMargin  *72 /100, fStartHeight);
					Print_Add(bFont,null, s[1], _ContextWidth * 72f / 100f - grfx.MeasureString(s[1].Replace(" ","*"),bFont).Width + _PaperLeftMargin  *72 /100, 0, fStartHeight,  0 , PrintType.TEXT);
                    break;
			}
		}
		
		////////////////////////////print preview control이벤트
		/// <summary>
		// 화면을 중앙에 위치할 수 있게 설정 
		/// </summary>
		private void prev_Activated(object sender, EventArgs e)                                                       
		{
			// Centres the dialog on the working area only on its first activation after opening,
			// so moving it or switching back to it later does not re-centre it.
			if (blFirst) 
			{
				if(nOSVer == (int)TankOS.Win95)
					((Infragistics.Win.Printing.UltraPrintPreviewDialog)sender).SetDesktopLocation(SystemInformation.WorkingArea.Size.Width / 2 - ((Infragistics.Win.Printing.UltraPrintPreviewDialog)sender).Width / 2, SystemInformation.WorkingArea.Size.Height / 2 - ((Infragistics.Win.Printing.UltraPrintPreviewDialog)sender).Height / 2);
				else
					((PrintPreviewDialog)sender).SetDesktopLocation(SystemInformation.WorkingArea.Size.Width / 2 - ((PrintPreviewDialog)sender).Width / 2, SystemInformation.WorkingArea.Size.Height / 2 - ((PrintPreviewDialog)sender).Height / 2);
				
				blFirst = false;			
			}
		}

		/// <summary>
		// 클로징 
		/// </summary>
		private void prev_Closing(object sender, System.ComponentModel.CancelEventArgs e)                             
		{
			// Re-arms the centring for the next time the preview opens.
			blFirst = true;
		}

		/// <summary>
		// 인쇄 시작 전 프린터 설정
		/// </summary>
		private void prtDoc_BeginPrint(object sender, PrintEventArgs e)
		{
			// Preview runs need no printer dialog. The dialog only appears for the pass started by
			// Print.
			if (_IsPreView)
				return;
			_prtDlg.AllowSomePages = true;										// "Pages" radio button 사용 가능
			_prtDlg.Document = _prtDoc;
			_prtDlg.PrinterSettings.FromPage = 1;
			// The default range covers every page found by the last preview.
			_prtDlg.PrinterSettings.ToPage = nPageNumMemory;
			// Stored for the first PrintPage event, which applies or cancels the job.
			_prtDlgResult = _prtDlg.ShowDialog();
		}
		
		////////////////////////////--------------------
		/// <summary>
		/// 각 화면은 전체 출력을 프린트 또는 프리뷰로 넘기면 아래의 화면이 처리
		/// </summary>
		private void prtDoc_PrintPage(object obj, PrintPageEventArgs e)                                                 

		{
			int nRow = 0;							// 출력라인의 갯수 
			float nCharMaxPage = 0;					// 1 PageMaximum character number : 현재 페이지를 출력하기 위해서 출력갯수/1행 
			float fHeight = 0;						// Charactor Height : 글자높이 
			float fHeight2 = 0;						// Height restore variable
			bool blFirstCopy = true;				// 현재 페이지의 첫번째 출력부수 여부
			bool blPagePrinted = false;				// 현재 페이지의 출력 여부

			try
			{
				// Zeroes the event's margins. Positions are computed from the code's own margin
				// fields instead.
				e.PageSettings.Margins.Left		= 0;
				e.PageSettings.Margins.Right	= 0;
				e.PageSettings.Margins.Bottom	= 0;
				e.PageSettings.Margins.Top		= 0;
			    
	            
	            // Line height of the body font, which sets the row spacing for the whole page.
	            fHeight = _font.GetHeight(e.Graphics);
                
                // Rows that fit in the margin bounds, minus one. For example, a height of 600 with
                // a line height of 12 gives 49 rows.
                nCharMaxPage = (e.MarginBounds.Height / fHeight )- 1;              // 용지폭/라인높이(글자크기)

				// Column x positions are recomputed for this page from the font and page settings.
				_SubTitles.SetPosition(_font, e);

				// 프린터 설정
				if (!_IsPreView)            	
				{
					// Runs only on the first page event of a real print, because _IsPreView is set
					// to true at the end of this block.
					if(DialogResult.OK == _prtDlgResult)
					{
						_nFromPage = _prtDlg.PrinterSettings.FromPage;
						_nToPage = _prtDlg.PrinterSettings.ToPage;
						// Copies the left and right margin fields into the dialog's page settings
						// and keeps its top and bottom values.
						Margins prtMargin = new Margins(Convert.ToInt32(_PaperLeftMargin), Convert.ToInt32(_PaperRightMargin), _prtDlg.PrinterSettings.DefaultPageSettings.Margins.Top, _prtDlg.PrinterSettings.DefaultPageSettings.Margins.Bottom);
						_prtDlg.PrinterSettings.DefaultPageSettings.Margins =  prtMargin;
                        
						// Both range checks can fire on the same event, and each shows its own
						// message before the cancel.
						if(_nFromPage < 1)
						{
							TrFuncs.btnOk("시작 인쇄 페이지에 최소값은 '1'입니다.", "확인");	
							e.Cancel = true;
						}
						if(nPageNumMemory < _nToPage)
						{
							TrFuncs.btnOk("종료 인쇄페이지에 범위가 넘었습니다.", "확인");	
							e.Cancel = true;
						}
						e.PageSettings.PrinterSettings.Copies = _prtDlg.PrinterSettings.Copies;         // 출력물 갯수 
						// The copy count is applied to the page settings before a cancelled job
						// returns.
						if(e.Cancel)
							return;
						nPageCnt = _prtDlg.PrinterSettings.Copies;
					}else{
						TrFuncs.btnOk("작업이 취소되었습니다.", "확인");	
						e.Cancel = true;
						return;
					}
					// Marks the dialog as handled so that later page events of this job skip this
					// block.
					_IsPreView = true;
				}

				// 그리기 시작
				Graphics grfx = e.Graphics;
				// From here on every coordinate is in points, which is why paper values are scaled
				// by 72/100.
				grfx.PageUnit = GraphicsUnit.Point;

				// nPageCnt is set only by the print dialog, so this branch is the replay of
				// recorded items; otherwise the queued lines are laid out afresh.
				if(nPageCnt != -1)
				{
					_nPageNum ++;
					// The page number of the first item still to be drawn decides which recorded
					// page this event prints.
					int nStartPage = tankPrintList[_nCurrentRow].nPageNumber; 											// 현재자료의 프린트 페이지 번호 저장 
					int nCurrentNo = _nCurrentRow;
					// Each copy of a page is printed by its own event. After the first copy the
					// loop rewinds _nCurrentRow and _nPageNum and requests one more page. With 2
					// copies, page 1 is printed twice before page 2 begins.
					while(nPageCnt > nPrintCount)																		// 출력부수 크면 반복 출력 
					{
						_nCurrentRow = nCurrentNo;
						if(!blFirstCopy)
						{
							nRow = 0;
							e.HasMorePages = true;
							_nPageNum --;

							if(nPrintCount == nPageCnt)   																// 마지막 페이지 출력부수가 원하지 않은 출력부수와 다를 경우 
								nPrintCount = 0;                
							return;	                                
						}

						while(tankPrintList.Count > _nCurrentRow)
						{
							// Items outside the chosen From–To range are skipped but still update
							// nStartPage.
							if(_nFromPage <= tankPrintList[_nCurrentRow].nPageNumber & _nToPage >= tankPrintList[_nCurrentRow].nPageNumber)		// 페이지가 입력범위 일 때 
							{
								// Only items from a single recorded page are drawn in one event.
								if(nStartPage == tankPrintList[_nCurrentRow].nPageNumber)												// 한페이지에 대한 출력 
								{
									switch(tankPrintList[_nCurrentRow].PrintType)
									{
										case PrintType.SINGLELINE  :			// 한줄라인 
										case PrintType.DASHEDLINE  :			// 점선라인 
											grfx.DrawLine(tankPrintList[_nCurrentRow].pen, tankPrintList[_nCurrentRow].fXStartLocation, tankPrintList[_nCurrentRow].fYStartLocation, tankPrintList[_nCurrentRow].fXEndLocation, tankPrintList[_nCurrentRow].fYEndLocation);
											break;
										
										case PrintType.TEXT:					// 일자열 
										case PrintType.FORMATTED:				// 컬럼에 있는 형식대로 출력 (컬럼별로 나눌때)
										case PrintType.SUBTITLE:				// 컬럼별로 정렬 	
										case PrintType.SUBTOTAL:				// 소계 컬럼 표시
										case PrintType.SPLITTEXT:				// 분리 문자열 
											// Page-number entries (built by PrintPageNo) are
											// rewritten with the replay counter, so the printed
											// pages are numbered from 1 even when the range starts
											// later.
											if(TrFuncs.RMidX(tankPrintList[_nCurrentRow].Contents, 1, 6) == "페이지")
												tankPrintList[_nCurrentRow].Contents = _nPageNum + " 페이지";
											
											grfx.DrawString(tankPrintList[_nCurrentRow].Contents, tankPrintList[_nCurrentRow].font, Brushes.Black, tankPrintList[_nCurrentRow].fXStartLocation, tankPrintList[_nCurrentRow].fYStartLocation);
											break;

										case PrintType.BLANK:				// 공백은 그릴 필요 없음 
											break;
									}
									blPagePrinted = true;
									nStartPage = tankPrintList[_nCurrentRow].nPageNumber;										// 다음 페이지를 찾기 위해서
								}else{														
									// Once something has been drawn, a new page number ends this
									// page. Before that, the code adopts the new page and
									// re-examines the same item without advancing.
									if(blPagePrinted)
										break;
									nStartPage = tankPrintList[_nCurrentRow].nPageNumber;
									continue;
								}
							}else{
								nStartPage = tankPrintList[_nCurrentRow].nPageNumber;										// 다음 페이지를 출력 하기 위해서 
							}
							_nCurrentRow ++;
						}
						nPrintCount ++;
						blFirstCopy = false;
					}

					// Items remain, so another page event is requested. The copy counter is
					// cleared once the current page has all its copies.
					if(_nCurrentRow != tankPrintList.Count)
					{
						if(nPrintCount == nPageCnt)
							nPrintCount = 0;
						nRow = 0;
						e.HasMorePages = true;
					}else{
						// End of the job: every counter is reset and nPageCnt returns to -1, so
						// the next event series starts with layout again.
						_IsPreView = false;
						nPrintCount = 0;
						_nPageNum = 0;
						_nCurrentRow = 0;
						nRow = 0;
						nPageCnt = -1;
						e.HasMorePages = false;
					}
				}else{
			        // Layout pass: places the queued lines and records each item for the later
			        // replay.
			        _nPageNum++;

					// Reserves rows for the title, header and footer: 7 on the first page and 6 on
					// later pages.
					if (_nPageNum == 1)
					{
						nCharMaxPage -= 7;                        
					}
					else
					{
						nCharMaxPage -= 6;
					}

					// _nCurrentRow is 0 only at the start of the pass, so the title appears on
					// page 1 alone.
					if (_nCurrentRow == 0)
					{
						PrintTitle(grfx);
					}

					if (_nPageNum == 1)
					{
						_fStartTop = 30;
					}
					else
					{
						_fStartTop = 10;
					}

					// Fills rows until the page's row budget or the queued lines run out.
					while (nRow < nCharMaxPage && _nCurrentRow < _trLines.Count)
					{
						nRow++;	                      
					    
						// Column headers are repeated at the top of each page only when
						// PrintSubtitleEveryPage is set.
						if (nRow == 1 && PrintSubtitleEveryPage == true)
					    {
							PrintSubTitle(grfx); 
						}
						
						print_Writer(grfx, ref nRow, _trLines[_nCurrentRow], fHeight, ref fHeight2);
						_nCurrentRow ++;
                                                
						// Ends the page early once a row's y passes 545 points, whatever row
						// budget is left.
						if(545f < fHeight2)
							break;
					}
					// The footer is drawn on every page, including a page that received no rows.
					PrintPageNo(grfx, nCharMaxPage, fHeight);                                                          //PageNo 출력

					// All lines are placed: the page total is saved for the print dialog and the
					// counters are reset, so Print can replay from the start.
					if (_nCurrentRow == _trLines.Count)
					{
						_IsPreView = false;
						nPageNumMemory = _nPageNum;
						_nPageNum = 0;
						_nCurrentRow = 0;
						nRow = 0;
						e.HasMorePages = false;

					}else{
						nRow = 0;
						e.HasMorePages = true;
					}
				}
			}catch (Exception ex){
				// Any failure in layout or replay cancels the job and shows the exception message.
				e.Cancel = true;
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		///  출력전의 데이터 보관용 collection
		/// </summary>
        private void Print_Add(System.Drawing.Font font, System.Drawing.Pen pen, string contents, float XStartLocation, float XEndLocation, float YStartLocation, float YEndLocation, PrintType printType)
		{
			// Records one drawn item. Fields ending in End are used only by line items, and text
			// items pass 0 for them.
			LinePrint LinePrint = new LinePrint();
			LinePrint.font = font;
			LinePrint.pen = pen;
			LinePrint.Contents = contents;
			LinePrint.fXStartLocation = XStartLocation;
			LinePrint.fXEndLocation = XEndLocation;
			LinePrint.fYStartLocation = YStartLocation;
			LinePrint.fYEndLocation = YEndLocation;
			// Stamps the item with the page being laid out. The replay uses this number to group
			// items into pages and to check the range.
			LinePrint.nPageNumber = _nPageNum;
			LinePrint.PrintType = printType;
			tankPrintList.Add(LinePrint);
		}
	}
    /// <summary>
	/// NT계열과 95계열의 다른 Print 설정을 위한 OS버전명시
	/// </summary>
	public enum TankOS
	{
		/// <summary>
		/// Only Win95 and Win98 are assigned in this file; they choose between the two preview
		/// dialogs in TrPrint.
		/// </summary>
		Win95	= 0,
		Win98	= 1,
		XP		= 2,
		CE		= 3,
		NT2000	= 4,
		NET2003	= 5,
		VISTA	= 6// 추가 2011-6-26
	}
}
