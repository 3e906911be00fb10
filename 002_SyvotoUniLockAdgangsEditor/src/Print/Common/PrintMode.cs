/*
 * Print targets. PrintPreview and Paper are aliases that share the values of Preview and Printer.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public enum PrintMode
    {
        None,
        Printer,
        Preview,
        Csv,
        PrintPreview = Preview,
        Paper = Printer
    }
}
