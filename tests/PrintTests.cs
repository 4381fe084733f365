/*
 * Checks the report and print components end to end. TrExcel writes .xls files that NPOI reads
 * back cell by cell, and TrGridFuncs saves a grid's column layout and restores it. TrPrint and
 * TankPrint lay out multi-page reports in preview and on the printer, and TrHangMok and TrExtra
 * give names and keys. The components open modal windows, so calls that raise them run inside
 * WithDialogsClosed, whose timer closes each modal form and returns the names of those it closed.
 * Tests use that list to tell an expected notice from an error box.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TankCompornent;
using Torvero;
using Xunit;

namespace SmartCheck.Tests
{
    public class PrintTests
    {
        // The helpers open modal windows (preview, "saved" message); close each one shortly after it opens
        // and return the names of the windows closed.
        static List<string> WithDialogsClosed(Action action)
        {
            List<string> lstClosed = new List<string>();
            // A WinForms timer ticks on the UI thread, and the modal window's own message loop
            // keeps it ticking while action waits on that window; every 1500 ms each open modal
            // form is recorded and closed.
            Timer tmr = new Timer { Interval = 1500 };
            tmr.Tick += (s, e) =>
            {
                // Copies the open forms first, since closing one changes Application.OpenForms
                // during the loop.
                foreach (Form f in new List<Form>(EnumForms()))
                    if (f.Modal) { lstClosed.Add(f.GetType().Name + ":" + f.Text); f.Close(); }
            };
            tmr.Start();
            // The timer is stopped and disposed even if action throws, so no later tick closes
            // another test's windows.
            try { action(); } finally { tmr.Stop(); tmr.Dispose(); }
            return lstClosed;
        }

        static IEnumerable<Form> EnumForms()
        {
            // Application.OpenForms is a non-generic collection; this yields its items typed as
            // Form.
            foreach (Form f in Application.OpenForms) yield return f;
        }

        static ISheet WriteAndReadBack(TrExcel excel)
        {
            string sFile = Path.Combine(Path.GetTempPath(), "trexcel" + Guid.NewGuid().ToString("N") + ".xls");
            // MakeExcel builds the workbook before WriteExcel saves it, and the save raises a
            // message window that the timer closes.
            excel.MakeExcel();
            WithDialogsClosed(() => excel.WriteExcel(sFile));
            // NPOI reads the whole workbook into memory, so the sheet stays usable after the
            // stream is closed.
            using (FileStream fs = File.OpenRead(sFile)) return new HSSFWorkbook(fs).GetSheetAt(0);
        }

        [Fact]
        public void TrExcel_WritesXlsThatNpoiReadsBack()
        {
            TrExcel excel = new TrExcel("Sheet");
            excel.Title = "항목표";
            excel.AddSubTitle("코드|8|L|N|N|");
            // Each subtitle line is pipe-separated; this second column ends with the number format
            // #,##0.
            excel.AddSubTitle("금액|12|R|Y|Y|#,##0");
            excel.PrintLine(PrintType.SUBTITLE, "", true);
            excel.PrintLine(PrintType.FORMATTED, "0101|1,234", false);
            excel.PrintLine(PrintType.SUBTOTAL, "소계|63,550", true);
            excel.PrintLine(PrintType.TOTAL, "합계|12,345", true);
            ISheet sheet = WriteAndReadBack(excel);
            // Row 0 holds the title, row 2 the subtitles and row 3 the first data line; the text
            // 1,234 is read back as the number 1234, and the subtotal and total lines follow in
            // rows 4 and 5.
            Assert.Equal("항목표", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("금액", sheet.GetRow(2).GetCell(1).StringCellValue);
            Assert.Equal("0101", sheet.GetRow(3).GetCell(0).StringCellValue);
            Assert.Equal(1234d, sheet.GetRow(3).GetCell(1).NumericCellValue);
            Assert.Equal(63550d, sheet.GetRow(4).GetCell(1).NumericCellValue);
            Assert.Equal(12345d, sheet.GetRow(5).GetCell(1).NumericCellValue);

            // A one-column sheet: its title region is that one cell.
            excel = new TrExcel("Sheet");
            excel.Title = "코드표";
            excel.AddSubTitle("코드|8|L|N|N|");
            excel.PrintLine(PrintType.FORMATTED, "0101", false);
            sheet = WriteAndReadBack(excel);
            Assert.Equal("코드표", sheet.GetRow(0).GetCell(0).StringCellValue);
            // With no SUBTITLE line printed, the data line lands in row 2 instead of row 3.
            Assert.Equal("0101", sheet.GetRow(2).GetCell(0).StringCellValue);
        }

        // A 97-2003 report longer than one sheet goes on in the second sheet: no line is lost, none passes row 65535.
        [Fact]
        public void TrExcel_LongReportGoesOnInSecondSheet()
        {
            TrExcel excel = new TrExcel();
            excel.AddSubTitle("코드|8|L|N|N|");
            excel.PrintLine(PrintType.SUBTITLE, "", true);
            // Writes 65539 data lines, C1 to C65539, more than one 97-2003 sheet's 65536 rows can
            // hold.
            for (int i = 1; i < 65540; i++) excel.PrintLine(PrintType.FORMATTED, "C" + i, false);
            string sFile = Path.Combine(Path.GetTempPath(), "trexcel" + Guid.NewGuid().ToString("N") + ".xls");
            excel.MakeExcel();
            // The only window the save raises is the notice, so no error box appeared.
            Assert.Equal(new[] { "MessageBoxForm:확인" }, WithDialogsClosed(() => excel.WriteExcel(sFile)));
            using (FileStream fs = File.OpenRead(sFile))
            {
                HSSFWorkbook wb = new HSSFWorkbook(fs);
                // The first sheet ends with C65532 at row 65534; the second goes on at row 1 with
                // C65533 through C65539 at row 7, so every line is kept.
                Assert.Equal("C65532", wb.GetSheetAt(0).GetRow(65534).GetCell(0).StringCellValue);
                Assert.Equal("C65533", wb.GetSheetAt(1).GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal("C65539", wb.GetSheetAt(1).GetRow(7).GetCell(0).StringCellValue);
            }
        }

        [Fact]
        public void TrGridFuncs_SavesAndRestoresColumnLayout()
        {
            TankGrid grid = new TankGrid { Name = "grd" + Guid.NewGuid().ToString("N") };
            grid.Columns.Add("code", "코드");
            grid.Columns.Add("name", "명칭");
            grid.Columns.Add("amt", "금액");
            grid.DisplayLayout.Bands[0].Columns["code"].Width = 70;
            grid.DisplayLayout.Bands[0].Columns["name"].Width = 210;
            grid.DisplayLayout.Bands[0].Columns["amt"].Header.VisiblePosition = 0;
            // The layout is saved under PrintTests, then changed (narrow code, hidden name, amt
            // moved last) before it is restored.
            Assert.True(TrGridFuncs.SaveRegesteryGridData("PrintTests", grid));

            grid.DisplayLayout.Bands[0].Columns["code"].Width = 20;
            grid.DisplayLayout.Bands[0].Columns["name"].Hidden = true;
            grid.DisplayLayout.Bands[0].Columns["amt"].Header.VisiblePosition = 2;
            TrGridFuncs.GetRegesteryGridData("PrintTests", grid);

            Assert.Equal(70, grid.DisplayLayout.Bands[0].Columns["code"].Width);
            Assert.Equal(210, grid.DisplayLayout.Bands[0].Columns["name"].Width);
            Assert.False(grid.DisplayLayout.Bands[0].Columns["name"].Hidden);
            // Moving amt to position 0 before saving gives the order amt, code, name, so the
            // restored display indexes are 1, 2, 0.
            Assert.Equal(new[] { 1, 2, 0 }, new[] { "code", "name", "amt" }.Select(s => grid.Columns[s].DisplayIndex));
        }

        /// <summary>
        /// Reads a private instance field by reflection; a wrong name makes GetField return null
        /// and the call throw.
        /// </summary>
        static T Field<T>(object obj, string sField) => (T)obj.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);

        // Preview lays the pages out through the preview dialog (Mono's needs a print queue: a dummy one does),
        // print sends them to the printer (the dummy queue): count the pages laid out for the one asked.
        static void AssertPages(PrintDocument doc, bool bPreview, Action run)
        {
            int nPages = 0;
            bool bMore = true;
            // Only pages from the controller asked for, preview or print, are counted, so a
            // handler left on a document ignores the other mode's pages; bMore keeps the last
            // HasMorePages.
            doc.PrintPage += (s, e) => { if (doc.PrintController.IsPreview == bPreview) { nPages++; bMore = e.HasMorePages; Assert.False(e.Cancel); } };
            List<string> lstClosed = WithDialogsClosed(run);
            // At least two pages, the last saying no more follow, and no message box closed
            // together mean the report ran to its end without an error window.
            Assert.True(nPages >= 2, "pages: " + nPages + ", windows: " + string.Join(",", lstClosed));
            Assert.False(bMore);
            Assert.DoesNotContain(lstClosed, s => s.StartsWith("MessageBox"));
        }

        [Fact]
        public void TrPrint_And_TankPrint_RenderPagesInPreview_TankPrintRefreshesAndPrints()
        {
            TrPrint trPrint = new TrPrint();
            trPrint.Title = "항목표";
            trPrint.AddSubTitle("코드|8|L|N|N");
            trPrint.AddSubTitle("금액|12|R|Y|Y");
            trPrint.PrintLine(PrintType.SUBTITLE, "", true);
            for (int i = 0; i < 60; i++) trPrint.PrintLine(PrintType.FORMATTED, "C" + i + "|" + i * 100, false);
            // The total 177000 is the sum of i × 100 for i from 0 to 59, that is 1770 × 100.
            trPrint.PrintLine(PrintType.TOTAL, "합계|177000", true);
            AssertPages(Field<PrintDocument>(trPrint, "_prtDoc"), true, trPrint.Preview);

            TankPrint tankPrint = new TankPrint();
            tankPrint.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10);
            tankPrint.PrintSetting();
            tankPrint.Landscape = false;
            tankPrint.PaperLeftMargin = tankPrint.PaperRightMargin = tankPrint.PaperTopMargin = tankPrint.PaperBottomMargin = 50;
            tankPrint.AddSubTitle("코드|8|L|N|N");
            tankPrint.AddSubTitle("금액|12|R|Y|Y");
            tankPrint.PrintSubtitleEveryPage = true;
            tankPrint.PrintEveryPage(TankPrintType.SUBTITLE, "", "", true);
            tankPrint.PrintLine(TankPrintType.SUBTITLE, "", "", true);
            for (int i = 0; i < 80; i++) tankPrint.PrintLine(TankPrintType.FORMATTED, "C" + i + "|" + i * 100, "", false);
            // The 80 rows sum to 316000 (3160 × 100); the subtitle is set to repeat on every page.
            tankPrint.PrintLine(TankPrintType.TOTAL, "합계|316000", "", true);

            // 새로고침 in the open preview lays the pages out again on a new document, which a print then
            // sends to the printer.
            Button btnRefresh = Field<Button>(tankPrint, "btnRefresh");
            int nRefreshed = 0;
            // Counts pages laid out on whichever document prtDoc holds when the button is clicked.
            btnRefresh.Click += (s, e) => Field<PrintDocument>(tankPrint, "prtDoc").PrintPage += (s2, e2) => nRefreshed++;
            Timer tmrRefresh = new Timer { Interval = 500 };
            // The tick at 500 ms comes before the 1500 ms tick that closes the preview, and
            // stopping first makes it click 새로고침 only once.
            tmrRefresh.Tick += (s, e) => { tmrRefresh.Stop(); btnRefresh.PerformClick(); };
            AssertPages(Field<PrintDocument>(tankPrint, "prtDoc"), true, () => { tmrRefresh.Start(); tankPrint.Preview(); });
            Assert.True(nRefreshed >= 2, "pages after 새로고침: " + nRefreshed);
            // Reads prtDoc again, so printing uses the document built by the refresh.
            AssertPages(Field<PrintDocument>(tankPrint, "prtDoc"), false, tankPrint.Print);
        }

        [Fact]
        public void TrHangMok_GivesCategoryNames()
        {
            TrHangMok hangMok = new TrHangMok();
            hangMok.LoadHang();
            hangMok.LoadHangMok();
            // Both lists are loaded before any lookup; two-character, four-character and
            // C-prefixed codes all resolve to names.
            Assert.Equal("진찰료", hangMok.GetHangMok("01"));
            Assert.Equal("외용약", hangMok.GetHangMok("0302"));
            Assert.Equal("CT진단", hangMok.GetHangMok("C01"));
        }

        [Fact]
        public void TrExtra_GivesClaimKeyOfV060Header()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "jinkey" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(sFile, "060   1234567890A10020240105 10 121202401000012\r\n");
            // The key is built from fields of the fixed-width header line, joined with '|'.
            Assert.Equal("202401|1234567890|01211|000012|V060|20240105|2|1|1|1", TrExtra.GetFileJinKey(sFile));
        }
    }
}
