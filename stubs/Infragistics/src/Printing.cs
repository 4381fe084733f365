// Stand-in for Infragistics.Win.Printing (the commercial Infragistics print preview, not to be had):
// UltraPrintPreviewDialog as the WinForms PrintPreviewDialog it acts as.
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	public class UltraPrintPreviewDialog : PrintPreviewDialog
	{
		/// <summary>The "printing page n" status window while pages are laid out (kept only: the WinForms preview decides it).</summary>
		public bool DisplayPrintStatus { get; set; } = true;

		/// <summary>The page thumbnails beside the preview (this dialog shows none, whatever the value).</summary>
		public bool ThumbnailAreaVisible { get; set; } = true;
	}
}
