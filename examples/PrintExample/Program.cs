// Example of the Torvero.Print print, Excel and grid helpers: a window with a TankGrid that is filled, its
// column layout saved to and restored from the registry (TrGridFuncs), its print previewed
// (TankPrint) and exported to an .xls file (TrExcel). Dialogs that the helpers open (the preview,
// the "saved" message) are closed by a timer after a moment, so the program ends by itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TankCompornent;
using Torvero;

namespace PrintExample
{
	/// <summary>
	/// Fills the grid in its constructor, then runs every example step once from RunSteps after the
	/// form is first shown and closes itself at the end; tmrClose runs alongside so that modal
	/// dialogs opened by the steps do not block the program.
	/// </summary>
	public class frmPrintExample : Form
	{
		private TankGrid grdHangMok;
		private Timer tmrClose;
		/// <summary>
		/// Time each other form was first seen visible by the timer; a form is closed only on a
		/// later tick, once its wait has passed.
		/// </summary>
		private Dictionary<Form, DateTime> dicOpened = new Dictionary<Form, DateTime>();
		private string sExcelPath;

		public frmPrintExample(string sExcelPath)
		{
			this.sExcelPath = sExcelPath;
			Text = "PrintExample";
			ClientSize = new Size(520, 300);

			grdHangMok = new TankGrid();
			grdHangMok.Name = "grdHangMok";
			grdHangMok.Dock = DockStyle.Fill;
			grdHangMok.AllowUserToAddRows = false;
			grdHangMok.Columns.Add("code", "코드");
			grdHangMok.Columns.Add("name", "명칭");
			grdHangMok.Columns.Add("amt", "금액");
			Controls.Add(grdHangMok);

			// 진료비 항목 표를 그리드에 채운다
			TrHangMok hangMok = new TrHangMok();
			hangMok.LoadHangMok();
			// Amounts are (i + 1) * 12345 with thousands separators, e.g. row 1 gets "12,345" and
			// row 9 "111,105"; Total parses these back.
			string[] sCodes = { "0101", "0102", "0301", "0302", "0401", "0901", "0902", "1001", "C01" };
			for (int i = 0; i < sCodes.Length; i++)
				grdHangMok.Rows.Add(sCodes[i], hangMok.GetHangMok(sCodes[i]), ((i + 1) * 12345).ToString("#,##0"));

			// 열린 대화상자(미리보기, 메시지)를 잠시 보여준 뒤 닫는다
			tmrClose = new Timer();
			// Checked every 250 ms, so a dialog stays open for its wait plus up to two tick
			// intervals.
			tmrClose.Interval = 250;
			tmrClose.Tick += new EventHandler(tmrClose_Tick);
			tmrClose.Start();

			Shown += new EventHandler(frmPrintExample_Shown);
		}

		/// <summary>
		/// The preview dialog waits 4 seconds and any other form 1 second; the main form and hidden
		/// forms are skipped.
		/// </summary>
		private void tmrClose_Tick(object sender, EventArgs e)
		{
			// Copied into a list first because Close removes the form from Application.OpenForms,
			// which would break the enumeration.
			foreach (Form f in new List<Form>(EnumForms()))
			{
				if (f == this || !f.Visible) continue;
				if (!dicOpened.ContainsKey(f)) { dicOpened[f] = DateTime.Now; continue; }
				double nSeconds = f is PrintPreviewDialog ? 4 : 1;
				if ((DateTime.Now - dicOpened[f]).TotalSeconds >= nSeconds)
				{
					Console.WriteLine("  closing dialog: " + f.GetType().Name + " \"" + f.Text + "\"");
					f.Close();
				}
			}
		}

		private static IEnumerable<Form> EnumForms()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}

		private void frmPrintExample_Shown(object sender, EventArgs e)
		{
			// BeginInvoke queues RunSteps to run after the Shown handler returns; the modal
			// preview and message boxes it opens run their own message loops, in which tmrClose
			// keeps ticking.
			BeginInvoke(new MethodInvoker(RunSteps));
		}

		private void RunSteps()
		{
			try
			{
				Console.WriteLine("1. grid filled: " + grdHangMok.Rows.Count + " rows, columns " + Widths());

				// 2. 컬럼 레이아웃 저장 -> 변경 -> 복원
				grdHangMok.DisplayLayout.Bands[0].Columns["code"].Width = 60;
				grdHangMok.DisplayLayout.Bands[0].Columns["name"].Width = 260;
				grdHangMok.DisplayLayout.Bands[0].Columns["amt"].Width = 110;
				// Saves the widths just set (60, 260, 110) under "PrintExample"; the changes that
				// follow are undone only if GetRegesteryGridData restores them, which the printed
				// widths show.
				bool bSaved = TrGridFuncs.SaveRegesteryGridData("PrintExample", grdHangMok);
				Console.WriteLine("2. layout saved to registry (" + bSaved + "): " + Widths());
				grdHangMok.DisplayLayout.Bands[0].Columns["code"].Width = 30;
				grdHangMok.DisplayLayout.Bands[0].Columns["name"].Width = 30;
				grdHangMok.DisplayLayout.Bands[0].Columns["amt"].Hidden = true;
				Console.WriteLine("   layout changed: " + Widths());
				TrGridFuncs.GetRegesteryGridData("PrintExample", grdHangMok);
				Console.WriteLine("   layout restored: " + Widths());

				// 3. 그리드 인쇄 미리보기
				TankPrint tankPrint = new TankPrint();
				tankPrint.Font = new Font(FontFamily.GenericMonospace, 10);
				tankPrint.PrintSetting();
				tankPrint.PaperLeftMargin = 50;
				tankPrint.PaperRightMargin = 50;
				tankPrint.PaperTopMargin = 50;
				tankPrint.PaperBottomMargin = 50;
				tankPrint.Landscape = false;
				tankPrint.Title = "진료비 항목표";
				tankPrint.PrintSubtitleEveryPage = true;
				tankPrint.AddSubTitle("코드|8|L|N|N");
				tankPrint.AddSubTitle("명칭|30|L|N|N");
				tankPrint.AddSubTitle("금액|12|R|Y|Y");
				tankPrint.PrintEveryPage(TankPrintType.SUBTITLE, "", "", true);
				tankPrint.PrintLine(TankPrintType.SUBTITLE, "", "", true);
				foreach (DataGridViewRow row in grdHangMok.Rows)
					tankPrint.PrintLine(TankPrintType.FORMATTED, row.Cells[0].Value + "|" + row.Cells[1].Value + "|" + row.Cells[2].Value, "", false);
				// In print_Writer a SINGLELINE draws a rule just above the current row and
				// decrements nRow, so it takes no row of its own.
				tankPrint.PrintLine(TankPrintType.SINGLELINE, "", "", false);
				// print_Writer draws "합계" at the first column's left edge and the sum in the first
				// column, counting from column 0, whose ExistTotal flag is set.
				tankPrint.PrintLine(TankPrintType.TOTAL, "합계|" + Total().ToString("#,##0"), "", true);
				Console.WriteLine("3. print preview of " + grdHangMok.Rows.Count + " grid rows (closes by itself)");
				// Blocks until the preview dialog is closed, which tmrClose does after about 4
				// seconds.
				tankPrint.Preview();
				Console.WriteLine("   preview closed");

				// 4. 엑셀 내보내기
				TrExcel trExcel = new TrExcel("항목표");
				trExcel.Title = "진료비 항목표";
				trExcel.AddSubTitle("코드|8|L|N|N|");
				trExcel.AddSubTitle("명칭|30|L|N|N|");
				trExcel.AddSubTitle("금액|12|R|N|Y|#,##0");
				trExcel.PrintLine(PrintType.SUBTITLE, "", true);
				foreach (DataGridViewRow row in grdHangMok.Rows)
					trExcel.PrintLine(PrintType.FORMATTED, row.Cells[0].Value + "|" + row.Cells[1].Value + "|" + row.Cells[2].Value, false);
				trExcel.PrintLine(PrintType.DOUBLELINE, "", false);
				trExcel.PrintLine(PrintType.TOTAL, "합계|" + Total().ToString("#,##0"), true);
				trExcel.MakeExcel();
				trExcel.WriteExcel(sExcelPath);
				Console.WriteLine("4. excel written: " + sExcelPath + " (" + new FileInfo(sExcelPath).Length + " bytes)");
				using (FileStream fs = File.OpenRead(sExcelPath))
				{
					// Reads the written .xls back with NPOI's HSSF reader; GetRow gives null for
					// rows with no cells, which are skipped.
					NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
					for (int r = 0; r <= sheet.LastRowNum; r++)
					{
						NPOI.SS.UserModel.IRow row = sheet.GetRow(r);
						if (row == null) continue;
						List<string> lst = new List<string>();
						foreach (NPOI.SS.UserModel.ICell cell in row.Cells) lst.Add(cell.ToString());
						Console.WriteLine("   read back row " + r + ": " + string.Join(" | ", lst.ToArray()));
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("error: " + ex);
			}
			// Runs even after an error, so Application.Run in Main returns and the program ends.
			Close();
		}

		private long Total()
		{
			long nTotal = 0;
			foreach (DataGridViewRow row in grdHangMok.Rows)
				nTotal += long.Parse(row.Cells[2].Value.ToString().Replace(",", ""));
			return nTotal;
		}

		private string Widths()
		{
			List<string> lst = new List<string>();
			foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in grdHangMok.DisplayLayout.Bands[0].Columns)
				lst.Add(col.Key + "=" + col.Width + (col.Hidden ? "(hidden)" : ""));
			return string.Join(", ", lst.ToArray());
		}
	}

	public static class Program
	{
		/// <summary>
		/// Windows Forms and its common dialogs need a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// The first argument, if given, is the .xls output path; otherwise PrintExample.xls in
			// the user's temp folder.
			string sExcelPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "PrintExample.xls");
			Application.EnableVisualStyles();
			Application.Run(new frmPrintExample(sExcelPath));
			Console.WriteLine("done");
		}
	}
}
