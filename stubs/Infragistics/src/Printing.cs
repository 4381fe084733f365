// Stand-in for Infragistics.Win.Printing (the commercial Infragistics print preview, not to be had):
// UltraPrintPreviewDialog as the WinForms PrintPreviewDialog it acts as.
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	public class UltraPrintPreviewDialog : PrintPreviewDialog
	{
		private bool bDisplayPrintStatus = true;
		private bool bThumbnailAreaVisible = true;

		/// <summary>False: pages are laid out for the preview without the "printing page n" status window.</summary>
		public bool DisplayPrintStatus
		{
			get { return bDisplayPrintStatus; }
			set { bDisplayPrintStatus = value; }
		}

		/// <summary>The page thumbnails beside the preview (this dialog shows none, whatever the value).</summary>
		public bool ThumbnailAreaVisible
		{
			get { return bThumbnailAreaVisible; }
			set { bThumbnailAreaVisible = value; }
		}
	}
}
