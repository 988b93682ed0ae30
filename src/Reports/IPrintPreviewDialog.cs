using System;
using System.Windows.Forms;
using Infragistics.Win.Printing;

namespace BLASTPlanSystem.Reports
{
	/// <summary>
	/// Defines the common API for our PrintPreview object.
	/// </summary>
	/// <remarks>
	/// This class is required because the Infragistics UltraPrintPreviewDialog
	/// object does not implement the IWin32Window interface. We require this to do
	/// modal positioning relative to MDI instances.
	/// </remarks>
	public interface IPrintPreviewDialog : System.IDisposable
	{
		/// <summary>
		/// Show a PrintPreviewDialog box.
		/// </summary>
		void ShowDialog();

		/// <summary>
		/// Show a PrintPreviewDialog box specifying the parent window.
		/// </summary>
		void ShowDialog(IWin32Window parentWindow);

		/// <summary>
		/// Show a PrintPreviewDialog box.
		/// </summary>
		void Show();

		/// <summary>
		/// Populated with the UltraPrintDocument to preview.
		/// </summary>
		UltraPrintDocument Document {get; set;}
	}
}
