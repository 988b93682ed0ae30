// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// the print document and print preview dialog, on their WinForms counterparts.
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
    public class UltraPrintDocument : PrintDocument { }

    public class UltraPrintPreviewDialog : PrintPreviewDialog { }
}
