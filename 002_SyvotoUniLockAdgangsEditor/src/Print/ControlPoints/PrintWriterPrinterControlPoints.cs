/*
 * Printer writer for control point lists that ignores the requested column count and always lays
 * out its columns through SetupColumnPos with the value 25.
 */
using System.Drawing.Printing;
using Syvoto.UniLock.AdgangsEditor.Print.Common;

namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    public class PrintWriterPrinterControlPoints : PrintWriterPrinter
    {
        public PrintWriterPrinterControlPoints(PrintDocument printDocument) : base(printDocument)
        {
        }

        public override void SetupPrintPage(int columnCount)
        {
            SetupMargins();
            SetPageWidth();
            SetLinePos();
            SetupColumnPos(25);
            SetupStringFormats();
        }
    }
}
