/*
 * PrintPage has the signature of a PrintDocument.PrintPage handler, so it can be attached
 * directly.
 */
using System.Drawing.Printing;

namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    internal interface IObjectPrinter
    {
        void BeginPrint();
        void PrintPage(object sender, PrintPageEventArgs e);
    }
}
