/*
 * Prepares each log search page by setting margins, page width, line position and string formats
 * in that order; the columnCount argument is not used.
 */
using System.Drawing.Printing;
using Syvoto.UniLock.AdgangsEditor.Print.Common;

namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    public class PrintWriterPrinterLogSearch : PrintWriterPrinter
    {
        public PrintWriterPrinterLogSearch(PrintDocument printDocument)
            : base(printDocument)
        {
        }

        public override void SetupPrintPage(int columnCount)
        {
            SetupMargins();
            SetPageWidth();
            SetLinePos();
            SetupStringFormats();
        }
    }
}
