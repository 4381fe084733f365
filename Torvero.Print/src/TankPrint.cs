/*
 * Collects report lines, column captions and per-page header rows through the public add methods,
 * lays them out into pages when the preview dialog renders the document, and replays them when
 * printing. Callers set Font, call PrintSetting to build the lists and the PrintDocument, then
 * PaperSize, the margins and Landscape, which use prtDoc and SubTitles, and then add lines and
 * call Preview. During the preview, prtDoc_PrintPage pages through tankLines with PrintTitle,
 * PrintSubTitle, print_Writer and PrintPageNo, and Print_Add records each draw into tankPrintList,
 * tagged with its page number. Print then redraws only the recorded entries in the chosen page
 * range, each page as many times as the copy count, and saves the margins and font to the registry
 * when it finishes. The refresh button rebuilds tankLines from tankLinesMemory and runs the layout
 * again with the panel's settings.
 */
#region [Using namespace]
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinEditors;

#endregion

namespace Torvero
{
	/// <summary>
	/// 문서 출력 및 미리보기를 처리한다.
	/// </summary>
	public partial class TankPrint
	{
		private bool		bLandscape;							//용지전체방향

		/// <summary>
		/// Width and height are in hundredths of an inch, as passed to PaperSize, which swaps them
		/// for landscape; the drawing code turns them into points with *72/100, so 827 becomes 595
		/// after integer division.
		/// </summary>
		private int			nPaperWidth;						//용지전체폭 (용지크기를 바꾸면 계산필요)
		private int			nPaperHeight;						//용지전체높이 (용지크기를 바꾸면 계산필요)

		/// <summary>
		/// SetContextRange subtracts the margins from the paper size, and the horizontal drawing
		/// code scales them by the same *72/100, so in those places they share the paper size's
		/// unit.
		/// </summary>
		private float		nPaperLeftMargin;					//용지의 좌측여백 (mm)
		private float		nPaperRightMargin;					//용지의 우측여백 (mm)
		private float		nPaperBottomMargin;					//용지의 하단여백 (mm)
		private float		nPaperTopMargin;					//용지의 상단여백 (mm)

		public bool UserLayout
		{
			get{ return bUserLayout; }
			set{ bUserLayout = value; }
		}

		private float		nContextWidth;						//컨텐츠 폭	(mm) - 여백계산됨
		private float		nContextHeight;						//컨텐츠 높이 (mm) - 여백계산됨

		private TankField						tankField;
		private TankFieldList					SubTitles;
		private System.Drawing.Printing.PrintDocument prtDoc;
		private System.Drawing.Font				font;
		private TankLineList					tankLines;
		private TankLinePrintList				tankPrintList;
		private TankLineSubList					tankLineSub;
		private TankEveryPageLineList			tankEveryPageList;
		private TankHeaderUnderLineList			tankHeaderUnderList;
		/// <summary>
		/// Set true before a preview is shown so that prev_Activated centres the dialog only on its
		/// first activation; prev_Closing and the refresh button set it back to true.
		/// </summary>
		private bool							blFirst;
		/// <summary>
		/// Page being laid out or replayed; Print_Add stamps each recorded entry with it, and the
		/// layout pass copies the final value into nPageNumMemory.
		/// </summary>
		private int								nPageNum;
		/// <summary>
		/// Page total from the last finished layout pass; the print path rejects an end page larger
		/// than this.
		/// </summary>
		private int								nPageNumMemory;
		/// <summary>
		/// Cursor into tankLines during layout and into tankPrintList during replay; it keeps its
		/// value between PrintPage events, so each page resumes where the last one stopped.
		/// </summary>
		private int								nCurrentRow;
		/// <summary>
		/// False only at the start of a Print call: the first PrintPage event then reads the range
		/// and copy count from the panel and sets it true, so later pages skip that step.
		/// </summary>
		private bool							bIsPreView;
		/// <summary>
		/// Top of the body in points: PaperTopMargin, plus the title height on the first page. Rows
		/// are placed at fStartTop + row height × row index.
		/// </summary>
		private float							fStartTop;
		/// <summary>
		/// Vertical position reached on the current page; the layout loop tests it against the page
		/// bottom, and PrintTitle and PrintSubTitle move it down.
		/// </summary>
		private float							fWorkLocation;
		/// <summary>
		/// Holds either an UltraPrintPreviewDialog or a PrintPreviewDialog depending on tankOS, so
		/// every use casts it under the same tankOS test.
		/// </summary>
		private object							prevDlg;
		private PrintDialog						prtDlg;
		/// <summary>
		/// Copies of the current page already drawn during the replay; it is reset to 0 once it
		/// reaches nPageCnt.
		/// </summary>
		private int								nPrintCount;
		private bool							bSubtitleEveryPage;
		private bool							bUserLayout;
		private TankOS							tankOS;
		/// <summary>
		/// Second copy of every added line; the refresh button rebuilds tankLines from it, which
		/// discards the rows PrintSubTitle inserted into tankLines during an earlier layout.
		/// </summary>
		private TankLineMemoryList				tankLinesMemory;
		private float							fDrawLine;

		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPrintFrom;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPrintTo;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor txtPrintCnt;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor txtFontSize;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTopMargins;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBottomMargins;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRightMargins;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLeftMargins;
		private Infragistics.Win.UltraWinEditors.UltraFontNameEditor cmbFontName;
		private Infragistics.Win.Misc.UltraLabel lbFontType;
		private Infragistics.Win.Misc.UltraLabel lbFontSize;
		private Infragistics.Win.Misc.UltraLabel lbChar;
		private Infragistics.Win.Misc.UltraLabel lbPrintFromTo;
		private Infragistics.Win.Misc.UltraLabel lbPrintCnt;
		private Infragistics.Win.Misc.UltraLabel lbBottomMargins;
		private Infragistics.Win.Misc.UltraLabel lbTopMargins;
		private Infragistics.Win.Misc.UltraLabel lbRightMargins;
		private Infragistics.Win.Misc.UltraLabel lbLeftMargins;
		private System.Windows.Forms.Panel plTankAdd;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet opLandscape;
		private Infragistics.Win.Misc.UltraButton btnRefresh;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucHeader;

		public System.Drawing.Font Font
		{
			get { return font; }
			set 
			{ 
				font = value; 
				// The size list holds 8 through 14 in order, so index = size − 8; size 10 gives
				// index 2. PrintPage writes SelectedIndex + 8 back to the registry.
				txtFontSize.SelectedIndex = TrFuncs.StrToInt(font.Size.ToString()) - 8;
			}
		}

		public bool Landscape
		{
			get{ return bLandscape; }
			set
			{
				bLandscape = value;
				prtDoc.DefaultPageSettings.Landscape = bLandscape;
				// Needs PrintSetting to have run first, because prtDoc is written above. PaperSize
				// reads Landscape, so the flag has to be stored before this call for the sides to
				// swap.
				PaperSize("First custom size", 827, 1169);
				// Index 0 is the landscape item, which matches the DataValue "0" test in the
				// refresh button.
				opLandscape.CheckedIndex = (bLandscape.Equals(true))? 0 : 1;
			}
		}
		
		public float PaperLeftMargin
		{
			get { return nPaperLeftMargin; }
			set
			{
				// Each margin setter also writes its text box and recomputes the content size, so
				// PaperSize must come first; otherwise the content size is computed from a zero
				// paper size.
				nPaperLeftMargin	= value;
				txtLeftMargins.Text = value.ToString();
				SetContextRange();	
			}
		}

		public float PaperRightMargin
		{
			get { return nPaperRightMargin; }
			set
			{
				nPaperRightMargin	= value;
				txtRightMargins.Text = value.ToString();
				SetContextRange();
			}
		}

		public float PaperTopMargin
		{
			get { return nPaperTopMargin; }
			set
			{
				nPaperTopMargin		= value;
				txtTopMargins.Text	= value.ToString();
				SetContextRange();
			}
		}

		public float PaperBottomMargin
		{
			get { return nPaperBottomMargin; }
			set
			{
				nPaperBottomMargin	= value;
				txtBottomMargins.Text = value.ToString();
				SetContextRange();
			}
		}

		private void SetContextRange()
		{
			// Example: width 827 with left and right margins of 50 gives a content width of 727.
			nContextWidth	= nPaperWidth  - PaperLeftMargin - PaperRightMargin;
			nContextHeight	= nPaperHeight - PaperTopMargin  - PaperBottomMargin;
		}

		public bool PrintSubtitleEveryPage
		{
			get { return bSubtitleEveryPage; }
			set
			{
				bSubtitleEveryPage = value;
				ucHeader.Checked = bSubtitleEveryPage;
			}
		}

		/// <summary>
		/// Page range used by the replay; the upper bound 999999999 lets every page through, and
		/// Preview and the refresh button restore these defaults.
		/// </summary>
		private int		nFromPage = 1;
		private int		nToPage = 999999999;
		public string	Title = "";
		/// <summary>
		/// A value of −1 selects the layout pass in prtDoc_PrintPage. The print path sets it to the
		/// copy count, which selects the replay, and the end of the replay sets it back to −1.
		/// </summary>
		private int		nPageCnt = -1;

		public TankPrint()
		{
			// Must run before the branch below, because the NT2000 case restyles plTankAdd.
			InitializeComponent();

			//운영체제를 구분하여
			if(System.Environment.SystemDirectory.ToUpper().IndexOf("WINDOWS")>-1)
			{
				// A SystemDirectory that contains WINDOWS in any letter case, such as
				// C:\Windows\System32, selects the Infragistics preview dialog; any other path
				// selects the standard one.
				tankOS = TankOS.XP;
			}
			else
			{
				tankOS = TankOS.NT2000;
				// For the standard dialog, the panel takes the system control colour and is moved
				// to the back of the z-order.
				plTankAdd.BackColor = System.Drawing.SystemColors.Control;
				plTankAdd.SendToBack();
			}
		}

		/// <summary>
		/// Must be called after Font is set, because it reads Font.Name, and before any member that
		/// uses the lists, prtDoc or SubTitles. Calling it again discards all added lines and
		/// captions.
		/// </summary>
		public void PrintSetting()
		{
			//초기치를 설정한다.
			nPageNum = 0;			
			cmbFontName.Value = Font.Name;
			txtFontSize.Text = Font.Size.ToString();			
			
			SubTitles = new TankFieldList();

			//Reset the Document system
			prtDoc = new System.Drawing.Printing.PrintDocument();
			// StandardPrintController prints without the status dialog that the default controller
			// shows.
			prtDoc.PrintController = new System.Drawing.Printing.StandardPrintController();
			prtDlg = new PrintDialog();

			tankLines = new TankLineList();
			tankLineSub = new TankLineSubList();
			tankLinesMemory = new TankLineMemoryList();
			tankEveryPageList = new TankEveryPageLineList();
			tankHeaderUnderList = new TankHeaderUnderLineList();
			
			blFirst = true;
			
			// 인쇄 관련 사항 초기화
			prtDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prtDoc_PrintPage);

			// 미리보기 관련 사항 초기화			
			if(tankOS == TankOS.XP)
			{
				// The settings panel with the refresh button goes inside whichever preview dialog
				// is created, so layout settings are edited from the preview itself.
				prevDlg = new UltraPrintPreviewDialog();				
				((UltraPrintPreviewDialog)prevDlg).Activated += new EventHandler(prev_Activated);
				((UltraPrintPreviewDialog)prevDlg).Closing += new System.ComponentModel.CancelEventHandler(this.prev_Closing);
				((UltraPrintPreviewDialog)prevDlg).Controls.Add(this.plTankAdd);//버튼을 넣는다.			
				((UltraPrintPreviewDialog)prevDlg).Document = prtDoc;

				((UltraPrintPreviewDialog)prevDlg).DisplayPrintStatus = false;
				((UltraPrintPreviewDialog)prevDlg).Width = 800; // 화면 크기를 조정
				((UltraPrintPreviewDialog)prevDlg).Height = 600;
			}
			else
			{
				prevDlg = new System.Windows.Forms.PrintPreviewDialog();				
				((System.Windows.Forms.PrintPreviewDialog)prevDlg).Activated += new EventHandler(prev_Activated);
				((System.Windows.Forms.PrintPreviewDialog)prevDlg).Closing += new System.ComponentModel.CancelEventHandler(this.prev_Closing);				
				((System.Windows.Forms.PrintPreviewDialog)prevDlg).Document = prtDoc;
				((System.Windows.Forms.PrintPreviewDialog)prevDlg).Controls.Add(this.plTankAdd);//버튼을 넣는다.
				((System.Windows.Forms.PrintPreviewDialog)prevDlg).SetBounds(0, 0, 800, 600);
			}
			
		}

		/// <summary>
		/// Builds the settings panel: margin editors, copy count, font size and name, page range
		/// boxes, orientation option, the every-page header check and the refresh button. The
		/// refresh button runs Button_Click, and each text box selects all its text on entering
		/// edit mode. Copy counts offered are 1 to 10 and font sizes 8 to 14; orientation DataValue
		/// "0" is landscape and "1" is portrait.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			this.plTankAdd = new System.Windows.Forms.Panel();
			this.txtPrintFrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPrintTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPrintCnt = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.txtFontSize = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.txtTopMargins = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtBottomMargins = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtRightMargins = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtLeftMargins = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.cmbFontName = new Infragistics.Win.UltraWinEditors.UltraFontNameEditor();
			this.lbFontType = new Infragistics.Win.Misc.UltraLabel();
			this.lbFontSize = new Infragistics.Win.Misc.UltraLabel();
			this.lbChar = new Infragistics.Win.Misc.UltraLabel();
			this.lbPrintFromTo = new Infragistics.Win.Misc.UltraLabel();
			this.lbPrintCnt = new Infragistics.Win.Misc.UltraLabel();
			this.lbBottomMargins = new Infragistics.Win.Misc.UltraLabel();
			this.lbTopMargins = new Infragistics.Win.Misc.UltraLabel();
			this.lbRightMargins = new Infragistics.Win.Misc.UltraLabel();
			this.lbLeftMargins = new Infragistics.Win.Misc.UltraLabel();
			this.opLandscape = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.btnRefresh = new Infragistics.Win.Misc.UltraButton();
			this.ucHeader = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.plTankAdd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrintFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPrintTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPrintCnt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFontSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTopMargins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBottomMargins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRightMargins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLeftMargins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFontName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.opLandscape)).BeginInit();
			// 
			// btnRefresh
			// 
			appearance23.BackColor = System.Drawing.Color.Transparent;
			appearance23.BackColor2 = System.Drawing.Color.Silver;
			appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.btnRefresh.Appearance = appearance23;
			this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
			this.btnRefresh.Location = new System.Drawing.Point(656, 0);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(64, 42);
			this.btnRefresh.TabIndex = 60;
			this.btnRefresh.Text = "새로고침";
			this.btnRefresh.Click += new System.EventHandler(this.Button_Click);
			// 
			// plTankAdd
			// 
			this.plTankAdd.AutoScroll = true;
			this.plTankAdd.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(171)), ((System.Byte)(200)), ((System.Byte)(247)));
			this.plTankAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.plTankAdd.Dock = System.Windows.Forms.DockStyle.Top;
			this.plTankAdd.Controls.Add(this.ucHeader);
			this.plTankAdd.Controls.Add(this.btnRefresh);
			this.plTankAdd.Controls.Add(this.opLandscape);
			this.plTankAdd.Controls.Add(this.txtPrintFrom);
			this.plTankAdd.Controls.Add(this.txtPrintTo);
			this.plTankAdd.Controls.Add(this.txtPrintCnt);
			this.plTankAdd.Controls.Add(this.txtFontSize);
			this.plTankAdd.Controls.Add(this.txtTopMargins);
			this.plTankAdd.Controls.Add(this.txtBottomMargins);
			this.plTankAdd.Controls.Add(this.txtRightMargins);
			this.plTankAdd.Controls.Add(this.txtLeftMargins);
			this.plTankAdd.Controls.Add(this.cmbFontName);
			this.plTankAdd.Controls.Add(this.lbFontType);
			this.plTankAdd.Controls.Add(this.lbFontSize);
			this.plTankAdd.Controls.Add(this.lbChar);
			this.plTankAdd.Controls.Add(this.lbPrintFromTo);
			this.plTankAdd.Controls.Add(this.lbPrintCnt);
			this.plTankAdd.Controls.Add(this.lbBottomMargins);
			this.plTankAdd.Controls.Add(this.lbTopMargins);
			this.plTankAdd.Controls.Add(this.lbRightMargins);
			this.plTankAdd.Controls.Add(this.lbLeftMargins);
			this.plTankAdd.Location = new System.Drawing.Point(36, 221);
			this.plTankAdd.Name = "plTankAdd";
			this.plTankAdd.Size = new System.Drawing.Size(704, 45);
			this.plTankAdd.TabIndex = 6;
			// 
			// txtPrintFrom
			// 
			appearance6.TextHAlign = Infragistics.Win.HAlign.Right;
			this.txtPrintFrom.Appearance = appearance6;
			this.txtPrintFrom.Location = new System.Drawing.Point(383, 0);
			this.txtPrintFrom.Name = "txtPrintFrom";
			this.txtPrintFrom.Size = new System.Drawing.Size(52, 21);
			this.txtPrintFrom.TabIndex = 48;
			this.txtPrintFrom.AfterEnterEditMode += new EventHandler(this.TXT_AfterEnterEditMode);
			// 
			// txtPrintTo
			// 
			this.txtPrintTo.Appearance = appearance6;
			this.txtPrintTo.Location = new System.Drawing.Point(457, 0);
			this.txtPrintTo.Name = "txtPrintTo";
			this.txtPrintTo.Size = new System.Drawing.Size(52, 21);
			this.txtPrintTo.TabIndex = 47;
			this.txtPrintTo.AfterEnterEditMode += new EventHandler(this.TXT_AfterEnterEditMode);
			// 
			// txtPrintCnt
			// 
			this.txtPrintCnt.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.txtPrintCnt.Location = new System.Drawing.Point(274, 0);
			this.txtPrintCnt.Name = "txtPrintCnt";
			this.txtPrintCnt.Size = new System.Drawing.Size(52, 21);
			this.txtPrintCnt.TabIndex = 58;
			this.txtPrintCnt.Text = "1";
			this.txtPrintCnt.Items.Add("1", "1");
			this.txtPrintCnt.Items.Add("2", "2");
			this.txtPrintCnt.Items.Add("3", "3");
			this.txtPrintCnt.Items.Add("4", "4");
			this.txtPrintCnt.Items.Add("5", "5");
			this.txtPrintCnt.Items.Add("6", "6");
			this.txtPrintCnt.Items.Add("7", "7");
			this.txtPrintCnt.Items.Add("8", "8");
			this.txtPrintCnt.Items.Add("9", "9");
			this.txtPrintCnt.Items.Add("10", "10");
			this.txtPrintCnt.SelectedIndex = 0;
			// 
			// txtFontSize
			// 
			this.txtFontSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.txtFontSize.Location = new System.Drawing.Point(274, 21);
			this.txtFontSize.Name = "txtFontSize";
			this.txtFontSize.Size = new System.Drawing.Size(52, 21);
			this.txtFontSize.TabIndex = 57;
			this.txtFontSize.Text = "10";
			this.txtFontSize.Items.Add("8", "8");
			this.txtFontSize.Items.Add("9", "9");
			this.txtFontSize.Items.Add("10", "10");
			this.txtFontSize.Items.Add("11", "11");
			this.txtFontSize.Items.Add("12", "12");
			this.txtFontSize.Items.Add("13", "13");
			this.txtFontSize.Items.Add("14", "14");
			// 
			// txtTopMargins
			// 
			this.txtTopMargins.Appearance = appearance6;
			this.txtTopMargins.Location = new System.Drawing.Point(165, 0);
			this.txtTopMargins.Name = "txtTopMargins";
			this.txtTopMargins.Size = new System.Drawing.Size(52, 21);
			this.txtTopMargins.TabIndex = 44;
			this.txtTopMargins.AfterEnterEditMode += new EventHandler(this.TXT_AfterEnterEditMode);
			// 
			// txtBottomMargins
			// 
			this.txtBottomMargins.Appearance = appearance6;
			this.txtBottomMargins.Location = new System.Drawing.Point(165, 21);
			this.txtBottomMargins.Name = "txtBottomMargins";
			this.txtBottomMargins.Size = new System.Drawing.Size(52, 21);
			this.txtBottomMargins.TabIndex = 43;
			this.txtBottomMargins.AfterEnterEditMode += new EventHandler(this.TXT_AfterEnterEditMode);
			// 
			// txtRightMargins
			// 
			this.txtRightMargins.Appearance = appearance6;
			this.txtRightMargins.Location = new System.Drawing.Point(56, 21);
			this.txtRightMargins.Name = "txtRightMargins";
			this.txtRightMargins.Size = new System.Drawing.Size(52, 21);
			this.txtRightMargins.TabIndex = 42;
			this.txtRightMargins.AfterEnterEditMode += new EventHandler(this.TXT_AfterEnterEditMode);
			// 
			// txtLeftMargins
			// 
			this.txtLeftMargins.Appearance = appearance6;
			this.txtLeftMargins.Location = new System.Drawing.Point(56, 0);
			this.txtLeftMargins.Name = "txtLeftMargins";
			this.txtLeftMargins.Size = new System.Drawing.Size(52, 21);
			this.txtLeftMargins.TabIndex = 41;
			this.txtLeftMargins.AfterEnterEditMode += new EventHandler(this.TXT_AfterEnterEditMode);
			// 
			// cmbFontName
			// 
			this.cmbFontName.Location = new System.Drawing.Point(383, 21);
			this.cmbFontName.Name = "cmbFontName";
			this.cmbFontName.Size = new System.Drawing.Size(128, 21);
			this.cmbFontName.TabIndex = 40;
			this.cmbFontName.Text = "ultraFontNameEditor1";
			this.cmbFontName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			// 
			// lbFontType
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BackColor2 = System.Drawing.Color.Silver;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lbFontType.Appearance = appearance3;
			this.lbFontType.BackColor = System.Drawing.Color.White;
			this.lbFontType.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbFontType.Location = new System.Drawing.Point(327, 21);
			this.lbFontType.Name = "lbFontType";
			this.lbFontType.Size = new System.Drawing.Size(56, 21);
			this.lbFontType.TabIndex = 38;
			this.lbFontType.Text = "글꼴설정";
			// 
			// lbFontSize
			// 
			this.lbFontSize.Appearance = appearance3;
			this.lbFontSize.BackColor = System.Drawing.Color.White;
			this.lbFontSize.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbFontSize.Location = new System.Drawing.Point(218, 21);
			this.lbFontSize.Name = "lbFontSize";
			this.lbFontSize.Size = new System.Drawing.Size(56, 21);
			this.lbFontSize.TabIndex = 37;
			this.lbFontSize.Text = "글자크기";
			// 
			// lbChar
			// 
			this.lbChar.Appearance = appearance3;
			this.lbChar.BackColor = System.Drawing.Color.White;
			this.lbChar.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbChar.Location = new System.Drawing.Point(432, 0);
			this.lbChar.Name = "lbChar";
			this.lbChar.Size = new System.Drawing.Size(25, 21);
			this.lbChar.TabIndex = 36;
			this.lbChar.Text = "~";
			// 
			// lbPrintFromTo
			// 
			this.lbPrintFromTo.Appearance = appearance3;
			this.lbPrintFromTo.BackColor = System.Drawing.Color.White;
			this.lbPrintFromTo.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbPrintFromTo.Location = new System.Drawing.Point(327, 0);
			this.lbPrintFromTo.Name = "lbPrintFromTo";
			this.lbPrintFromTo.Size = new System.Drawing.Size(56, 21);
			this.lbPrintFromTo.TabIndex = 31;
			this.lbPrintFromTo.Text = "인쇄범위";
			// 
			// lbPrintCnt
			// 
			this.lbPrintCnt.Appearance = appearance3;
			this.lbPrintCnt.BackColor = System.Drawing.Color.White;
			this.lbPrintCnt.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbPrintCnt.Location = new System.Drawing.Point(218, 0);
			this.lbPrintCnt.Name = "lbPrintCnt";
			this.lbPrintCnt.Size = new System.Drawing.Size(56, 21);
			this.lbPrintCnt.TabIndex = 30;
			this.lbPrintCnt.Text = "인쇄매수";
			// 
			// lbBottomMargins
			// 
			this.lbBottomMargins.Appearance = appearance3;
			this.lbBottomMargins.BackColor = System.Drawing.Color.White;
			this.lbBottomMargins.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbBottomMargins.Location = new System.Drawing.Point(109, 21);
			this.lbBottomMargins.Name = "lbBottomMargins";
			this.lbBottomMargins.Size = new System.Drawing.Size(56, 21);
			this.lbBottomMargins.TabIndex = 27;
			this.lbBottomMargins.Text = "하단여백";
			// 
			// lbTopMargins
			// 
			this.lbTopMargins.Appearance = appearance3;
			this.lbTopMargins.BackColor = System.Drawing.Color.White;
			this.lbTopMargins.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbTopMargins.Location = new System.Drawing.Point(109, 0);
			this.lbTopMargins.Name = "lbTopMargins";
			this.lbTopMargins.Size = new System.Drawing.Size(56, 21);
			this.lbTopMargins.TabIndex = 26;
			this.lbTopMargins.Text = "상단여백";
			// 
			// lbRightMargins
			// 
			this.lbRightMargins.Appearance = appearance3;
			this.lbRightMargins.BackColor = System.Drawing.Color.White;
			this.lbRightMargins.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbRightMargins.Location = new System.Drawing.Point(0, 21);
			this.lbRightMargins.Name = "lbRightMargins";
			this.lbRightMargins.Size = new System.Drawing.Size(56, 21);
			this.lbRightMargins.TabIndex = 23;
			this.lbRightMargins.Text = "우측여백";
			// 
			// lbLeftMargins
			// 
			this.lbLeftMargins.Appearance = appearance3;
			this.lbLeftMargins.BackColor = System.Drawing.Color.White;
			this.lbLeftMargins.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lbLeftMargins.Location = new System.Drawing.Point(0, 0);
			this.lbLeftMargins.Name = "lbLeftMargins";
			this.lbLeftMargins.Size = new System.Drawing.Size(56, 21);
			this.lbLeftMargins.TabIndex = 22;
			this.lbLeftMargins.Text = "좌측여백";
			// 
			// opLandscape
			// 
			this.opLandscape.BackColor = System.Drawing.Color.Transparent;
			this.opLandscape.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem1.DataValue = "0";
			valueListItem1.DisplayText = "가로출력";
			valueListItem2.DataValue = "1";
			valueListItem2.DisplayText = "세로출력";
			this.opLandscape.Items.Add(valueListItem1);
			this.opLandscape.Items.Add(valueListItem2);
			this.opLandscape.ItemSpacingVertical = 5;
			this.opLandscape.Location = new System.Drawing.Point(512, 1);
			this.opLandscape.Name = "opLandscape";
			this.opLandscape.Size = new System.Drawing.Size(80, 39);
			this.opLandscape.TabIndex = 56;
			this.opLandscape.Text = "가로출력";
			this.opLandscape.TextIndentation = 4;
			// 
			// ucHeader
			// 
			this.ucHeader.BackColor = System.Drawing.Color.Transparent;
			this.ucHeader.Location = new System.Drawing.Point(584, 6);
			this.ucHeader.Name = "ucHeader";
			this.ucHeader.Size = new System.Drawing.Size(72, 32);
			this.ucHeader.TabIndex = 61;
			this.ucHeader.Text = "매장마다Title인쇄";
			this.plTankAdd.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPrintFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPrintTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPrintCnt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFontSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTopMargins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBottomMargins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRightMargins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLeftMargins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFontName)).EndInit();

		}

		public void AddSubTitle(string item)
		{
			//SubTitle의 Key명,크기,및 정렬방법
			//명칭|크기|(L:Left,R:Right)|(Y:소계있음,N:소계없음)|(Y:총계있음,N:총계없음)
			string[] arrStr;

			// Parses one pipe-separated spec such as "Qty|10|R|Y|N": size 10, right-aligned and
			// padded by PadLX to 10, subtotal on, total off. Any third part other than R means
			// left alignment, and any flag other than Y means false.
			arrStr = item.Split(new char[]{'|'});
			
			tankField = new TankField();
            // The field keeps a reference to the font current at this call; when the refresh
            // button later assigns a new Font object to font, this field keeps the old one.
            tankField.Font			= font;
			// Fewer than five parts throws IndexOutOfRangeException, and a non-numeric size throws
			// FormatException from Convert.ToInt32.
			tankField.DisplaySize	= Convert.ToInt32(arrStr[1]);

			if (arrStr[2] == "R") // 우측정렬
			{
				tankField.TextAlign = ContentAlignment.MiddleRight;
				tankField.DisplayName = TrFuncs.PadLX(arrStr[0],tankField.DisplaySize);
			}
			else	// 좌측정렬
			{
				tankField.TextAlign	 = ContentAlignment.MiddleLeft;
				tankField.DisplayName = TrFuncs.PadX(arrStr[0],tankField.DisplaySize);
			}

			if (arrStr[3] == "Y")
				tankField.ExistSubTotal = true;
			else
				tankField.ExistSubTotal = false;

			if (arrStr[4] == "Y")
				tankField.ExistTotal = true;
			else
				tankField.ExistTotal = false;

			SubTitles.Add(tankField);
		}

		public void AddSubTitle(string sKey, string sCaption, int nSize, ContentAlignment alignment, int nOriginX, int nOriginY, int nSpanX, int nSpanY, bool bExistTotal, bool ExistSubTotal, bool bIsNext)
		{
			// Takes the caption's grid origin and span directly; unlike the string overload, the
			// caption is stored without padding.
			tankField = new TankField();
            tankField.Font			= font;
			tankField.DisplaySize	= nSize;
			tankField.Key = sKey;
			tankField.DisplayName = sCaption;
			tankField.TextAlign = alignment;
			tankField.nOriginX = nOriginX;
			tankField.nOriginY = nOriginY;
			tankField.nSpanX = nSpanX;
			tankField.nSpanY = nSpanY;
			tankField.ExistTotal = bExistTotal;
			tankField.ExistSubTotal = ExistSubTotal;
			tankField.bIsNext = bIsNext;			

			SubTitles.Add(tankField);
		}

		public void DeleteSubTitle()
		{
			// Clears only the captions; added lines and per-page rows stay.
			SubTitles.Clear();
		}

		public void PaperSize(string PaperName,int width,int height)
		{
			System.Drawing.Printing.PaperSize size = new PaperSize("A4",width,height);			
			
			//Paper의 설정(전체값) 단위:inch (mm : 0.0394를 곱한다)
			if(Landscape)
			{
				// In landscape the sides swap, so 827 × 1169 becomes width 1169 and height 827.
				// The PaperSize object keeps the unswapped values, and
				// DefaultPageSettings.Landscape handles the rotation.
				nPaperWidth = height;
				nPaperHeight = width;
			}
			else
			{
				nPaperWidth = width;
				nPaperHeight = height;
			}

			prtDoc.DefaultPageSettings.PaperSize = size;

			//Context의 설정
			SetContextRange();
			
			//SubTitle에 용지폭 대입하기
			SubTitles.PaperContextWidth = nContextWidth;
			// SubTitles receives the content width and the side margins, so PrintSetting must have
			// created it before this call.
			SubTitles.PaperLeftMargin = PaperLeftMargin;
			SubTitles.PaperRightMargin = PaperRightMargin;
		}

		/// <summary>
		/// Every PrintLine overload adds the line to tankLines and a separate TankLineMemory with
		/// the same fields to tankLinesMemory; layout consumes and may change tankLines, while the
		/// copy is what the refresh button restores.
		/// </summary>
		public void PrintLine(TankPrintType Gubun, string Content, string sKey, bool Bold)
		{
			//공통 라인 출력보관
			TankLine tanklineTemp;
			TankLineMemory tanklineMemoryTemp;

			tanklineTemp				= new TankLine();
			tanklineTemp.TankPrintType	= Gubun;
			tanklineTemp.Contents		= Content;
			tanklineTemp.Bold			= Bold;
			tanklineTemp.sKey			= sKey;

			tankLines.Add(tanklineTemp);

			tanklineMemoryTemp				= new TankLineMemory();
			tanklineMemoryTemp.TankPrintType= Gubun;
			tanklineMemoryTemp.Contents		= Content;
			tanklineMemoryTemp.Bold			= Bold;
			tanklineMemoryTemp.sKey			= sKey;			

			tankLinesMemory.Add(tanklineMemoryTemp);
		}

		public void PrintLine(TankPrintType Gubun, string Content, string sKey, int INDEX, bool Bold)
		{
			//공통 라인 출력보관
			TankLine tanklineTemp;
			TankLineMemory tanklineMemoryTemp;

			tanklineTemp				= new TankLine();
			tanklineTemp.TankPrintType	= Gubun;
			tanklineTemp.Contents		= Content;
			tanklineTemp.Bold			= Bold;
			tanklineTemp.sKey			= sKey;
			// INDEX is what PrintSubTitle compares with tankLineSub entries to pick the group
			// header written when captions repeat on a new page.
			tanklineTemp.INDEX			= INDEX;

			tankLines.Add(tanklineTemp);

			tanklineMemoryTemp				= new TankLineMemory();
			tanklineMemoryTemp.TankPrintType= Gubun;
			tanklineMemoryTemp.Contents		= Content;
			tanklineMemoryTemp.Bold			= Bold;
			tanklineMemoryTemp.sKey			= sKey;	
			tanklineMemoryTemp.INDEX		= INDEX;

			tankLinesMemory.Add(tanklineMemoryTemp);
		}

		public void PrintLine(TankPrintType Gubun, string Content, string sKey, int INDEX, bool Bold, bool bMultyLine)
		{
			//공통 라인 출력보관
			TankLine tanklineTemp;
			TankLineMemory tanklineMemoryTemp;

			tanklineTemp			= new TankLine();
			tanklineTemp.TankPrintType = Gubun;
			tanklineTemp.Contents	= Content;
			tanklineTemp.Bold		= Bold;
			tanklineTemp.bMultyLine = bMultyLine;
			tanklineTemp.sKey		= sKey;
			tanklineTemp.INDEX		= INDEX;

			tankLines.Add(tanklineTemp);

			tanklineMemoryTemp				= new TankLineMemory();
			tanklineMemoryTemp.TankPrintType= Gubun;
			tanklineMemoryTemp.Contents		= Content;
			tanklineMemoryTemp.Bold			= Bold;
			tanklineMemoryTemp.bMultyLine	= bMultyLine;
			tanklineMemoryTemp.sKey			= sKey;	
			tanklineMemoryTemp.INDEX		= INDEX;

			tankLinesMemory.Add(tanklineMemoryTemp);
		}

		/// <summary>
		/// PrintSubTitle walks these rows on pages after the first when PrintSubtitleEveryPage is
		/// on: a TEXT row gets a rule above it and takes a row, a SINGLELINE row gets only a rule,
		/// and a SUBTITLE row brings in the column captions.
		/// </summary>
		public void PrintEveryPage(TankPrintType Gubun, string Content, string sKey, bool Bold)
		{
			//필요한 경우 모든 페이징에 대해 상단에 출력되는 타이틀을 출력한다.
			TankEveryPageLine tanklineTemp;
			
			tanklineTemp				= new TankEveryPageLine();
			tanklineTemp.TankPrintType	= Gubun;
			tanklineTemp.Contents		= Content;
			tanklineTemp.Bold			= Bold;
			tanklineTemp.sKey			= sKey;

			tankEveryPageList.Add(tanklineTemp);
		}

		public void PrintUnderHeader(TankPrintType Gubun, string Content, string sKey, bool Bold, int nCheck)
		{
			TankHeaderUnderLine tanklineTemp;
			
			tanklineTemp				= new TankHeaderUnderLine();
			tanklineTemp.TankPrintType	= Gubun;
			tanklineTemp.Contents		= Content;
			tanklineTemp.Bold			= Bold;
			tanklineTemp.sKey			= sKey;
			tanklineTemp.nIndex			= nCheck;

			// Before appending, every existing entry whose nIndex equals its own list position
			// receives this Content.
			for(int i =0; i < tankHeaderUnderList.Count; i ++)
			{
				if(tankHeaderUnderList[i].nIndex == i)
				{
					tankHeaderUnderList[i].Contents = Content;	
				}
			}

			tankHeaderUnderList.Add(tanklineTemp);	
		}

		public void PrintSubTitleUpper(TankPrintType Gubun, string Content, string sKey, bool UPPER, int INDEX, bool Bold, bool bMultyLine)
		{
			//공통 라인 출력보관
			TankLineSub tankSubLineTemp;

			// Matched by INDEX against the data line at the top of a page where captions repeat:
			// with UPPER true, PrintSubTitle writes the entry above the captions; otherwise it is
			// inserted into tankLines followed by a rule line.
			tankSubLineTemp				= new TankLineSub();
			tankSubLineTemp.TankPrintType = Gubun;
			tankSubLineTemp.Contents	= Content;
			tankSubLineTemp.Bold		= Bold;
			tankSubLineTemp.bUpper		= UPPER;
			tankSubLineTemp.bMultyLine	= bMultyLine;
			tankSubLineTemp.sKey		= sKey;
			tankSubLineTemp.INDEX		= INDEX;

			tankLineSub.Add(tankSubLineTemp);
		}

		public void PrintBlankLine()
		{
			//빈 라인 출력
			TankLine tanklineTemp;
			TankLineMemory tanklineMemoryTemp;

			// sKey and INDEX keep their default values on both copies.
			tanklineTemp				= new TankLine();
			tanklineTemp.TankPrintType	= TankPrintType.BLANK;
			tanklineTemp.Contents		= "";
			tanklineTemp.Bold			= false;

			tankLines.Add(tanklineTemp);

			tanklineMemoryTemp				= new TankLineMemory();
			tanklineMemoryTemp.TankPrintType= TankPrintType.BLANK;
			tanklineMemoryTemp.Contents		= "";
			tanklineMemoryTemp.Bold			= false;

			tankLinesMemory.Add(tanklineMemoryTemp);
		}

		public void Preview()
		{
			bIsPreView = true;
			nPageNum = 0;
			nCurrentRow = 0;
			
			// A fresh record list each time. ShowDialog makes the dialog render the document,
			// which runs the layout pass and fills this list for a later Print; the call returns
			// when the dialog closes.
			tankPrintList = new TankLinePrintList();
			
			//미리보기
			if(tankOS == TankOS.XP)
			{
				((UltraPrintPreviewDialog)prevDlg).ShowDialog();
			}
			else
			{
				((System.Windows.Forms.PrintPreviewDialog)prevDlg).ShowDialog();
			}

			//폐이지 초기화
			nFromPage = 1;
			// After the dialog closes, the range goes back to all pages.
			nToPage = 999999999;
		}

		/// <summary>
		/// Field-by-field copies between the two line types, so an entry in tankLines and its copy
		/// in tankLinesMemory are separate objects.
		/// </summary>
		private TankLineMemory TankLineToTankLineMemory(TankLine tanklineTemp)
		{
			TankLineMemory tanklineMemoryTemp;

			tanklineMemoryTemp = new TankLineMemory();

			tanklineMemoryTemp.bMultyLine	= tanklineTemp.bMultyLine;
			tanklineMemoryTemp.Bold			= tanklineTemp.Bold;
			tanklineMemoryTemp.Contents		= tanklineTemp.Contents;
			tanklineMemoryTemp.sKey			= tanklineTemp.sKey;
			tanklineMemoryTemp.INDEX		= tanklineTemp.INDEX;
			tanklineMemoryTemp.TankPrintType= tanklineTemp.TankPrintType;
			
			return tanklineMemoryTemp;
		}

		private TankLine TankLineMemoryToTankLine(TankLineMemory tanklineTemp)
		{
			TankLine tankLine;

			tankLine = new TankLine();

			tankLine.bMultyLine	= tanklineTemp.bMultyLine;
			tankLine.Bold		= tanklineTemp.Bold;
			tankLine.Contents	= tanklineTemp.Contents;
			tankLine.sKey		= tanklineTemp.sKey;
			tankLine.INDEX		= tanklineTemp.INDEX;
			tankLine.TankPrintType= tanklineTemp.TankPrintType;
			
			return tankLine;
		}

		/// <summary>
		/// 실제 프린터 처리를 한다
		/// </summary>
		public void Print()
		{
			//실제 프린트 출력
			bIsPreView = false;
			nPageNum = 0;
			nCurrentRow = 0;

			// Outside preview the replay branch needs tankPrintList from an earlier preview.
			// Print() creates no list of its own. The preview leaves its own controller on the
			// document (Mono), so the printer's is set again.
			prtDoc.PrintController = new System.Drawing.Printing.StandardPrintController();
			prtDoc.Print();
		}

		/// <summary>
		/// Title 프린트 출력
		/// </summary>
		private void PrintTitle(System.Drawing.Graphics grfx)
		{
			// The title uses the current font family at 14 point bold, centred on the full paper
			// width: with width 827 the page is 595 points, so a 195-point title starts at x =
			// 200.
			System.Drawing.Font Font = new System.Drawing.Font(font.Name,14,FontStyle.Bold);
			SizeF size = new SizeF();
			size = grfx.MeasureString(this.Title,Font);
			
			grfx.DrawString(this.Title,Font,Brushes.Black,(nPaperWidth*72/100 - size.Width)/2,PaperTopMargin);
			// Recorded with the same coordinates so the replay redraws it; the y value is
			// PaperTopMargin taken directly as points.
			Print_Add(Font,null,this.Title,(nPaperWidth*72/100 - size.Width)/2,0,PaperTopMargin,0,TankPrintType.TEXT);
			
			// Body rows then start below the title.
			fStartTop += size.Height;
			fWorkLocation = fStartTop;
		}

		/// <summary>
		///SubTitle 프린트 출력
		/// </summary>
		private void PrintSubTitle(System.Drawing.Graphics grfx, ref int nRow,ref bool bSubTitleEvery, float fHeight, System.Drawing.Printing.PrintPageEventArgs e)
		{
			int i,j;
			int nRet = 0;
			bool bMoveCurrentRow = false;
			float fLocation = 0;

			// Draws nothing when there are no captions. Otherwise it walks tankEveryPageList and
			// draws the caption block for each SUBTITLE row, plus text and rules for TEXT and
			// SINGLELINE rows. nRow is passed by ref and is left on the row after the block for
			// the caller's next line.
			if(SubTitles.Count==0) return;

			// Rows map to y as row height × row + fStartTop; for example, 12 × 3 + 40 = 76 points.
			float fSubLine = fHeight * nRow + fStartTop;

			SizeF size;
			System.Drawing.Size sz;			
			System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5F);
			myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			for(int nn = 0 ; nn < tankEveryPageList.Count; nn ++)
			{
				TankEveryPageLine tanklineTemp = tankEveryPageList[nn];

				switch(tanklineTemp.TankPrintType) 
				{
					case TankPrintType.FORMATTED	:continue;
					//----------------------------------------------------------------------------
					case TankPrintType.TEXT			:

						//기존 Title라인을 그려준다.
						grfx.DrawLine(myPen, PaperLeftMargin * 72 / 100, fSubLine - 2.5F, (PaperLeftMargin+nContextWidth)*72/100,fSubLine -2.5F);
						// Every draw in this method is paired with a Print_Add that uses the same
						// coordinates, so the replay reproduces the page; rules sit 2.5 points
						// above their text row.
						Print_Add(font,myPen,"",PaperLeftMargin * 72 / 100, (PaperLeftMargin+nContextWidth)*72/100,fSubLine -2.5F,fSubLine -2.5F,TankPrintType.SINGLELINE);

						//텍스트를 출력하고
						grfx.DrawString(tanklineTemp.Contents,font, Brushes.Black, PaperLeftMargin*72/100, fSubLine);
						Print_Add(font,null,tanklineTemp.Contents,PaperLeftMargin*72/100,0,fSubLine,0,TankPrintType.TEXT);

						// A TEXT row takes one row; a SINGLELINE row below draws a rule without
						// moving down.
						nRow++;
						nRet++;

						fSubLine = fHeight * nRow + fStartTop;

						continue;
					//----------------------------------------------------------------------------
					case TankPrintType.SINGLELINE	:

						//라인을 출력한다.
						grfx.DrawLine(myPen, PaperLeftMargin * 72 / 100, fSubLine - 2.5F, (PaperLeftMargin+nContextWidth)*72/100,fSubLine -2.5F);
						Print_Add(font,myPen,"",PaperLeftMargin * 72 / 100, (PaperLeftMargin+nContextWidth)*72/100,fSubLine -2.5F,fSubLine -2.5F,TankPrintType.SINGLELINE);							

						continue;
					//----------------------------------------------------------------------------
					case TankPrintType.SUBTITLE		:break;
					//----------------------------------------------------------------------------
					default							:continue;

				} //end switch

				//디비상에서 INDEX값을 이용 조건에 맞는 tankLines.INDEX와 INDEX가 일치하는 경우 
				if(bSubTitleEvery == false)
				{
					// The group-header lookup runs once per page, because blnAlready is a local of
					// each PrintPage event and is flipped to true here.
					bSubTitleEvery = true;
					
					for(i =0; i < tankLineSub.Count; i ++)
					{
						// Compares the data line about to be printed, tankLines[nCurrentRow], with
						// each entry; only the first match is used, because of the break below.
						if(tankLines[nCurrentRow].INDEX == tankLineSub[i].INDEX)
						{
							TankLine tankTemp;

							tankTemp = new TankLine();

							tankTemp.bMultyLine	= tankLineSub[i].bMultyLine;
							tankTemp.Bold		= tankLineSub[i].Bold;
							tankTemp.Contents	= tankLineSub[i].Contents;
							tankTemp.sKey		= tankLineSub[i].sKey;
							tankTemp.TankPrintType= tankLineSub[i].TankPrintType;

							//프린트내용을 상단으로 하고
							if(tankLineSub[i].bUpper == true)
							{
								//타이틀 수는
								bMoveCurrentRow = false;

								// Written now, above the captions, and given its own row.
								print_Writer(grfx,ref nRow, tankTemp,fHeight,0,ref bSubTitleEvery,e);
								nRow ++;
							}
							//타이틀 아래에 프린트를 시작
							else
							{
								// Inserted at nCurrentRow, so the main loop prints this header
								// line and then a rule before the data line; bMoveCurrentRow makes
								// the first caption draw an extra full-width rule.
								tankLines.Insert(nCurrentRow,tankTemp);
							
								tankTemp = new TankLine();
								tankTemp.bMultyLine	= false;
								tankTemp.Bold		= true;
								tankTemp.Contents	= "";
								tankTemp.sKey		= "";
								tankTemp.TankPrintType= TankPrintType.SINGLELINE;

								bMoveCurrentRow = true;

								tankLines.Insert(nCurrentRow + 1,tankTemp);
							}

							break;
						}
					}
				}

				//Sub Title 처리하기

				for(i =0; i < SubTitles.Count; i ++)
				{
					if(i>0)
					{
						// A field taller than the one before starts a deeper header level. Its
						// rule runs from the left margin to the right edge of the last field in
						// the run that shares its height. For heights 1,2,2,1 with i = 1, the scan
						// stops at field 3 and uses field 2's Left plus its width in points.
						if( SubTitles[i].Height != SubTitles[i-1].Height && SubTitles[i].Height > SubTitles[i-1].Height)
						{
							fLocation = 0;
							for(j = i; j < SubTitles.Count;j++)
							{
								if(SubTitles[j].Height != SubTitles[j-1].Height && j > i)
								{
									fLocation += SubTitles[j-1].Left + SubTitles[j-1].SizeF.Width * 72 / 100;
									break;
								}
								else
								{
									if(j+1 == SubTitles.Count)
									{
										fLocation += SubTitles[j].Left + SubTitles[j].SizeF.Width * 72 / 100;
									}
								}
							}

							myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5F);
							myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

							fSubLine = fHeight*(nRow + SubTitles[i].Height) + fStartTop;

							grfx.DrawLine(myPen, PaperLeftMargin*72/100,fSubLine-2.5F, fLocation,fSubLine-2.5F);
							Print_Add(font,myPen,"",PaperLeftMargin*72/100,fLocation,fSubLine-2.5F,fSubLine-2.5F,TankPrintType.SINGLELINE);
						}
						// 타이틀이 어떤 위치에서 작은 타이틀로 이어질 떄 필수 계산을 넣는다.
						// 상, 하, 이동 필수 계산 넣는다.
						if(bSubTitleEvery == true && tankLineSub.Count > 0 && tankLineSub[0].bUpper == true)
						{
							// When the group header was written above the captions, a full-width
							// rule goes one row higher to separate the two.
							fSubLine = fHeight*(nRow + SubTitles[i].Height-1) + fStartTop;

							grfx.DrawLine(myPen, PaperLeftMargin*72/100,fSubLine-2.5F, (PaperLeftMargin+nContextWidth)*72/100,fSubLine-2.5F);
							Print_Add(font, myPen,"",PaperLeftMargin*72/100,(PaperLeftMargin+nContextWidth)*72/100,fSubLine-2.5F,fSubLine-2.5F,TankPrintType.SINGLELINE);
								
							fSubLine = fHeight*(nRow + SubTitles[i].Height) + fStartTop;
						}

							//nRow값이 달라질때 라인을 그어준다.
						if(SubTitles[i].nOriginY != SubTitles[i-1].nOriginY)
						{
							// A change in nOriginY starts a new caption line: move down a row and
							// rule across the full width.
							nRow ++;

							fSubLine = fHeight*(nRow + SubTitles[i].Height) + fStartTop;

							grfx.DrawLine(myPen, PaperLeftMargin*72/100,fSubLine-2.5F, (PaperLeftMargin+nContextWidth)*72/100,fSubLine-2.5F);
							Print_Add(font,myPen,"",PaperLeftMargin*72/100,(PaperLeftMargin+nContextWidth)*72/100,fSubLine-2.5F,fSubLine-2.5F,TankPrintType.SINGLELINE);
						}

						// 타이틀이 어떤 위치에서 작은 타이틀로 이어질 떄 필수 계산을 넣는다.
						if( SubTitles[i].Height != SubTitles[i-1].Height && SubTitles[i].Height > SubTitles[i-1].Height)
						{
							// A taller field also takes one more row.
							nRow ++;
						}
					}
					else if(bMoveCurrentRow)
					{
						myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5F);
						myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

						fSubLine = fHeight*(nRow + SubTitles[i].Height) + fStartTop;

						grfx.DrawLine(myPen, PaperLeftMargin*72/100,fSubLine-2.5F, (PaperLeftMargin+nContextWidth)*72/100,fSubLine-2.5F);
						Print_Add(font,myPen,"",PaperLeftMargin*72/100,(PaperLeftMargin+nContextWidth)*72/100,fSubLine-2.5F,fSubLine-2.5F,TankPrintType.SINGLELINE);
					}

					// The caption x position is Right minus text width when right-aligned, Left
					// plus half the spare width when centred, and Left otherwise; with Left 100,
					// Right 200 and width 40 these give 160 and 130.
					if(SubTitles[i].TextAlign == ContentAlignment.MiddleRight)
					{
						size = grfx.MeasureString(SubTitles[i].DisplayName,font);

						sz = size.ToSize();

						fLocation = SubTitles[i].Right - sz.Width ;
					}
					else if(SubTitles[i].TextAlign == ContentAlignment.MiddleCenter)
					{
						size = grfx.MeasureString(SubTitles[i].DisplayName,font);

						sz = size.ToSize();

						fLocation = SubTitles[i].Left + ((SubTitles[i].Right - SubTitles[i].Left)-sz.Width)/2;
					}
					else
					{
						fLocation = SubTitles[i].Left;
					}

					fSubLine = fHeight * nRow + fStartTop;
					
					grfx.DrawString(SubTitles[i].DisplayName,font,Brushes.Black,fLocation,fSubLine);
					Print_Add(font,null,SubTitles[i].DisplayName,fLocation,0,fSubLine,0,TankPrintType.TEXT);
				}
					
				// After the captions, a double rule 3 and 2 points above the next row closes the
				// block.
				nRow++;

				fSubLine = fHeight * nRow + fStartTop;

				grfx.DrawLine(myPen, PaperLeftMargin*72/100,fSubLine-3, (PaperLeftMargin+nContextWidth)*72/100,fSubLine-3);
				Print_Add(font,myPen,"",PaperLeftMargin*72/100,(PaperLeftMargin+nContextWidth)*72/100,fSubLine-3,fSubLine-3,TankPrintType.SINGLELINE);

				grfx.DrawLine(myPen, PaperLeftMargin*72/100,fSubLine-2, (PaperLeftMargin+nContextWidth)*72/100,fSubLine-2);
				Print_Add(font,myPen,"",PaperLeftMargin*72/100,(PaperLeftMargin+nContextWidth)*72/100,fSubLine-2,fSubLine-2,TankPrintType.SINGLELINE);
			}

			// Lands on the row after the last block, or wherever the TEXT rows left it when no
			// SUBTITLE row was found.
			fWorkLocation = fSubLine;
		}
		
		/// <summary>
		/// 현재 페이지 번호 프린트 출력
		/// </summary>
		private void PrintPageNo(System.Drawing.Graphics grfx, float fHeight)
		{
			System.Drawing.Pen myPen;

			string sPageNo = nPageNum.ToString() + " 페이지";

			// Footer y = paper height in points − font height − bottom margin, for example 841 −
			// 14 − 50 = 777; the rule sits 3 points above it.
			float fLocation = nPaperHeight*72/100 - font.GetHeight(grfx) - PaperBottomMargin;

			// Right-aligned to the content's right edge; measuring with '*' in place of the space
			// makes the space count as a character as wide as '*'.
			grfx.DrawString(sPageNo, font,Brushes.Black,nContextWidth * 72 / 100 - grfx.MeasureString(sPageNo.Replace(" ","*"),font).Width + PaperLeftMargin*72/100,fLocation);
			Print_Add(font,null,sPageNo,nContextWidth * 72 / 100 - grfx.MeasureString(sPageNo.Replace(" ","*"),font).Width + PaperLeftMargin*72/100,0,fLocation,0,TankPrintType.TEXT);
			
			//라인을 출력한다.
			myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5F);
			myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			grfx.DrawLine(myPen, PaperLeftMargin * 72 / 100, fLocation - 3, (PaperLeftMargin+nContextWidth)*72/100,fLocation -3);
			Print_Add(font,myPen,sPageNo,PaperLeftMargin * 72 / 100, (PaperLeftMargin+nContextWidth)*72/100,fLocation -3,fLocation -3,TankPrintType.SINGLELINE);
		}
		// 윈도우의 위치를 초기화 하고 화면상에 나타낸다.
		private void prev_Activated(object sender, System.EventArgs e)
		{
			// Centres the dialog in the desktop working area on its first activation after blFirst
			// was set, then clears the flag so later activations leave its position alone.
			if(blFirst)
			{
				//왼쪽으로 몰려서 표현되는 문제를 해결하기 위해
				if(tankOS == TankOS.XP)
				{
					((UltraPrintPreviewDialog)sender).SetDesktopLocation(
						System.Windows.Forms.SystemInformation.WorkingArea.Size.Width/2 - ((UltraPrintPreviewDialog)sender).Width/2,
						System.Windows.Forms.SystemInformation.WorkingArea.Size.Height/2 - ((UltraPrintPreviewDialog)sender).Height/2);
				}
				else
				{
					((System.Windows.Forms.PrintPreviewDialog)sender).SetDesktopLocation(
						System.Windows.Forms.SystemInformation.WorkingArea.Size.Width/2 - ((System.Windows.Forms.PrintPreviewDialog)sender).Width/2,
						System.Windows.Forms.SystemInformation.WorkingArea.Size.Height/2 - ((System.Windows.Forms.PrintPreviewDialog)sender).Height/2);
				}
	

				blFirst = false;
			}
		}

		private void prev_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The next showing centres the dialog again.
			blFirst = true;
		}
		/// <summary>
		/// 인쇄 전 모든 MAPPING 정보 초기화 (PrintLine 에 의한 지정한 TankprintList 생성)
		/// </summary>
		private void prtDoc_PrintPage(object obj, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// i counts the rows placed on the current page and is passed by ref to PrintSubTitle
			// and print_Writer.
			int i = 0;

			// nRow is the row height from the font; fCurrentHeight is the font's integer Height,
			// and half of it is kept free at the page bottom.
			float nRow;
			int nPrintRow,tempRow;			
			bool bUpContext = false;	//header
			int fCurrentHeight=0;
			// blnRow marks the first pass of the copy loop; blnBreak marks that the current page
			// has drawn something, so the next change of page number ends it.
			bool blnRow = true;
			// Handed to PrintSubTitle so the group-header lookup happens once per page.
			bool blnAlready = false;
			bool blnBreak = false;

			System.Drawing.Font Font;
			System.Drawing.Graphics grfx;

			try
			{
			
				nRow = font.GetHeight(e.Graphics);

				fCurrentHeight = font.Height;

				//글꼴의 높이로 SubTitle의 y좌표계산
				SubTitles.SetPosition(font, e);	

				if(!bIsPreView)
				{
					// Read from the panel only on the first page of a print.
					nFromPage		= TrFuncs.StrToInt(txtPrintFrom.Text,true);
					nToPage			= TrFuncs.StrToInt(txtPrintTo.Text,true);

					if (TrFuncs.StrToLong(txtPrintFrom.Text,true) < 1)
					{
						TrFuncs.btnOk("시작 인쇄 페이지에 최소값은 '1'입니다.", "확인");
						e.Cancel = true;
						return;
					}

					// nPageNumMemory is set at the end of the layout pass, so a print needs a
					// finished preview for this bound; after 5 laid-out pages, an end page of 6
					// cancels the job.
					if (nPageNumMemory < TrFuncs.StrToLong(txtPrintTo.Text,true))
					{
						TrFuncs.btnOk("종료 인쇄페이지에 범위가 넘었습니다.", "확인");
						e.Cancel = true;
						return;
					}

					nPageCnt		= TrFuncs.StrToInt(txtPrintCnt.Text,true);
				
					bIsPreView = true;
				}

				grfx = e.Graphics;

				// From here on every coordinate is in points, which is why sizes in hundredths of
				// an inch are scaled by 72/100.
				grfx.PageUnit = GraphicsUnit.Point;

				//Default로 설정하는 폰트
				Font = new System.Drawing.Font(font.Name,font.Size,FontStyle.Bold);

				// Replay pass. With a copy count of 2, the first event draws page 1, sets
				// nPrintCount to 1, loops, rewinds nCurrentRow and returns with more pages. The
				// second event draws page 1 again, reaches 2, and leaves nCurrentRow on page 2's
				// first entry with the counter reset, so pages come out 1,1,2,2.
				if (nPageCnt != -1)
				{										
					nPageNum++;

					// tempRow holds the page number of the entry under the cursor; nPrintRow is
					// where this page starts, so each copy can rewind to it.
					tempRow = tankPrintList[nCurrentRow].nPageNumber;
					nPrintRow = nCurrentRow;
			
					while(nPageCnt > nPrintCount)
					{
						nCurrentRow = nPrintRow; 
					
						// On the loop's second pass the page was already drawn once in this event,
						// so the event ends here; nPageNum is stepped back so that the next event
						// counts the same page.
						if(!blnRow)
						{
							i=0;								

							e.HasMorePages = true;

							nPageNum--;

							if(nPrintCount == nPageCnt)
							{
								nPrintCount = 0;
							}

							return;
						}

						while(tankPrintList.Count > nCurrentRow)
						{
							// Entries outside nFromPage..nToPage are skipped. If the page number
							// changes before anything was drawn, tempRow follows it without
							// advancing, so the next iteration draws that page; once something was
							// drawn, a change ends the page.
							if(nFromPage <= tankPrintList[nCurrentRow].nPageNumber && nToPage >= tankPrintList[nCurrentRow].nPageNumber)
							{
								//해당 페이지가 같으면 출력, 아니면 페이지 개수 +1
								if(tempRow == tankPrintList[nCurrentRow].nPageNumber)
								{
									// Lines use the recorded pen and both end points, text types
									// use the recorded font and start point, and BLANK and any
									// other type draw nothing.
									switch (tankPrintList[nCurrentRow].TankPrintType) 
									{
										case TankPrintType.SINGLELINE	:
										case TankPrintType.DASHEDLINE	:grfx.DrawLine(tankPrintList[nCurrentRow].pen, 
																				tankPrintList[nCurrentRow].fXStartLocation, 
																				tankPrintList[nCurrentRow].fYStartLocation, 
																				tankPrintList[nCurrentRow].fXEndLocation, 
																				tankPrintList[nCurrentRow].fYEndLocation);break;

										case TankPrintType.TEXT			:
										case TankPrintType.FORMATTED	:
										case TankPrintType.SUBTITLE		:
										case TankPrintType.SUBTOTAL		:
										case TankPrintType.SPLITTEXT	:grfx.DrawString(tankPrintList[nCurrentRow].Contents,
																				tankPrintList[nCurrentRow].font,
																				Brushes.Black,
																				tankPrintList[nCurrentRow].fXStartLocation, 
																				tankPrintList[nCurrentRow].fYStartLocation);break;

										case TankPrintType.BLANK		:
										default	:;break;
									}

									blnBreak = true;
									tempRow = tankPrintList[nCurrentRow].nPageNumber;

								}
								else
								{
									if(blnBreak)
									{
										break;
									}
									tempRow = tankPrintList[nCurrentRow].nPageNumber;
									continue;
								}
							}
							else
							{
								tempRow = tankPrintList[nCurrentRow].nPageNumber;
							}												

							nCurrentRow++;
						}

						nPrintCount ++;
						blnRow = false;
					} 
				

					// Entries remain, so another page follows, and the copy counter restarts once
					// this page has received all its copies.
					if(nCurrentRow != tankPrintList.Count)
					{
						if(nPrintCount ==nPageCnt){nPrintCount=0;}

						i=0;

						e.HasMorePages = true;
					}
					else
					{
						//출력 끝났음
						bIsPreView = false;
						// Replay finished: the state returns to the layout defaults so the next
						// rendering lays out again.
						nPrintCount=0;
						nPageNum = 0;
						nCurrentRow = 0;
						nPageCnt	= -1;
            
						i=0;

						e.HasMorePages = false;

						// Margins, font size (index + 8) and font name are written under a key of
						// the current user's registry each time a print completes.
						Microsoft.Win32.RegistryKey regkey = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
						regkey.SetValue("PrintPaperLeftMargin", PaperLeftMargin);
						regkey.SetValue("PrintPaperRightMargin", PaperRightMargin);
						regkey.SetValue("PrintPaperTopMargin", PaperTopMargin);
						regkey.SetValue("PrintBottomMargin", PaperBottomMargin);
						regkey.SetValue("PrintFontSize", (txtFontSize.SelectedIndex + 8));
						regkey.SetValue("PrintFontName", cmbFontName.Text);
						regkey.Close();
					}
				}
				else
				{
					//최초인 경우 타이틀 출력 위치 설정
					nPageNum++;		

					// Layout pass: each page begins at the top margin, and only the first page, at
					// nCurrentRow 0, gets the title.
					fStartTop = PaperTopMargin;
					fWorkLocation = fStartTop;

					if(nCurrentRow == 0)
					{
						//타이틀만 출력
						PrintTitle(grfx);
					}

					// Keeps placing lines while y + row + half the font height stays above the
					// page bottom minus a row and the bottom margin. With height 1169 (841
					// points), rows of 12, a font height of 16 and a bottom margin of 50,
					// placement stops once y reaches 759.
					while((fWorkLocation + nRow + fCurrentHeight/2 < nPaperHeight * 72 / 100 - nRow - PaperBottomMargin) && nCurrentRow < tankLines.Count)
					{
						i ++;	

						// On later pages with PrintSubtitleEveryPage on, the caption block is
						// drawn once before the first line.
						if(nPageNum > 1 && bSubtitleEveryPage && !bUpContext)
						{							
							bUpContext = true;
							PrintSubTitle(grfx,ref i,ref blnAlready,nRow,e);
						}

						// A false return ends the page with the current line still pending,
						// because nCurrentRow is not advanced.
						if(!print_Writer(grfx, ref i, tankLines[nCurrentRow],nRow,fCurrentHeight,ref blnAlready,e))
							break;						
					
						nCurrentRow++;
					}
					
					PrintPageNo(grfx,nRow);

					if(nCurrentRow != tankLines.Count)
					{
						//출력할것이 아직 남아있음
						if(tankLines.Count <= (nCurrentRow + 1))
						{
							//출력할 것 끝났음
							if(tankLines[nCurrentRow].TankPrintType == TankPrintType.DASHEDLINE || tankLines[nCurrentRow].TankPrintType == TankPrintType.SINGLELINE || tankLines[nCurrentRow].TankPrintType == TankPrintType.DOUBLELINE)
							{
								// When only one line is left and it is a rule, layout ends instead
								// of starting a page for it; 10 lines with the cursor on a
								// SINGLELINE at index 9 finish with the current page count.
								bIsPreView = false;

								// The page total fills the page-range boxes and bounds the end
								// page of a later Print.
								nPageNumMemory = nPageNum;
								nPageNum = 0;
								nCurrentRow = 0;

								txtPrintFrom.Text = "1";
								txtPrintTo.Text = nPageNumMemory.ToString();

								i=0;

								e.HasMorePages = false;

								return;
							}
						}

						//현재 페이지만 출력
						i=0;

						e.HasMorePages = true;
					}
					else
					{
						bIsPreView = false;

						nPageNumMemory = nPageNum;
						nPageNum = 0;
						nCurrentRow = 0;

						txtPrintFrom.Text = "1";
						txtPrintTo.Text = nPageNumMemory.ToString();

						i=0;

						e.HasMorePages = false;
					}
				}
			}
			catch(Exception padEx)
			{
				// Any exception cancels the whole job and shows its message.
				e.Cancel = true;
				MessageBox.Show(padEx.Message);
			}
		}

		/// <summary>
		/// 출력 데이터를 Tankprintlist에 전달
		/// </summary>
		private void Print_Add(System.Drawing.Font font,System.Drawing.Pen pen, string contents,float XStartLocation, float XEndLocation, float YStartLocation,float YEndLocation,TankPrintType printType)
		{
			TankLinePrint printListTemp;
			
			printListTemp				= new TankLinePrint();
			printListTemp.font			= font;
			printListTemp.pen			= pen;
			printListTemp.Contents		= contents;
			printListTemp.fXStartLocation=XStartLocation ;
			printListTemp.fXEndLocation	= XEndLocation;
			printListTemp.fYStartLocation=YStartLocation;
			printListTemp.fYEndLocation	= YEndLocation;
			// The page tag is the value of nPageNum at the time of the call, which is how the
			// replay groups entries into pages; font and pen are stored as references.
			printListTemp.nPageNumber	= nPageNum;
			printListTemp.TankPrintType	= printType;

			tankPrintList.Add(printListTemp);
		}

		private void Button_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each margin goes through its setter, which updates the text box and the content
				// size. A non-numeric value throws FormatException, which the catch shows, and the
				// margins assigned before it keep their new values.
				PaperBottomMargin = System.Convert.ToSingle(txtBottomMargins.Text);
				PaperTopMargin = System.Convert.ToSingle(txtTopMargins.Text);
				PaperLeftMargin = System.Convert.ToSingle(txtLeftMargins.Text);
				PaperRightMargin = System.Convert.ToSingle(txtRightMargins.Text);

				nPageNum = 0;

				// The new Font object replaces font, while caption fields keep the font they were
				// created with.
				font = new System.Drawing.Font(cmbFontName.Value.ToString(), System.Convert.ToSingle(txtFontSize.Text));

				bSubtitleEveryPage = ucHeader.Checked;

				tankPrintList = new TankLinePrintList();

				// tankLines is rebuilt from the memory list, dropping the rows PrintSubTitle
				// inserted during the previous layout.
				tankLines.Clear();

				for(int i = 0; i < tankLinesMemory.Count; i ++)
				{
					tankLines.Add(TankLineMemoryToTankLine(tankLinesMemory[i]));
				}

				
				// The new PrintDocument gets its own PrintPage handler, and it has to exist before
				// Landscape below, which writes its page settings.
				prtDoc = new System.Drawing.Printing.PrintDocument();
				prtDoc.PrintController = new System.Drawing.Printing.StandardPrintController();

				// 인쇄 관련 사항 초기화
				prtDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prtDoc_PrintPage);

				blFirst = true;

				// DataValue "0" means landscape; the setter also applies the fixed paper size
				// again.
				this.Landscape = Convert.ToString(this.opLandscape.CheckedItem.DataValue).Equals("0")?true:false;

				nFromPage = 1;
				nToPage = 999999999;
				// bIsPreView true and nCurrentRow 0 make the next rendering a layout pass from the
				// first line.
				bIsPreView = true;
			
				nCurrentRow = 0;

				SubTitles.Recalcurated = false;

				//미리보기
				if(tankOS == TankOS.XP)
				{
					((UltraPrintPreviewDialog)prevDlg).Document = prtDoc;
					((UltraPrintPreviewDialog)prevDlg).Activate();
				}
				else
				{
					((System.Windows.Forms.PrintPreviewDialog)prevDlg).Document = prtDoc;
					((System.Windows.Forms.PrintPreviewDialog)prevDlg).PrintPreviewControl.InvalidatePreview(); // Mono 는 Document 를 바꿔도 다시 그리지 않는다
					((System.Windows.Forms.PrintPreviewDialog)prevDlg).Activate();
				}
			}
			catch(Exception ex)
			{
				TrFuncs.btnOk(ex.Message, "확인");
			}
		}

		/// <summary>
		/// Selects all the text when an editor enters edit mode, so typing replaces the old value;
		/// every control wired to this handler is an UltraTextEditor, which the cast relies on.
		/// </summary>
		private void TXT_AfterEnterEditMode(object sender, System.EventArgs e)
		{
			((Infragistics.Win.UltraWinEditors.UltraTextEditor)sender).SelectionStart = 0;
			((Infragistics.Win.UltraWinEditors.UltraTextEditor)sender).SelectionLength = ((Infragistics.Win.UltraWinEditors.UltraTextEditor)sender).Text.Length;
		}
	}
}
