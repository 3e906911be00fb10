namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    /// <summary>
    /// A printer output: writes the formatted lines and calculates their layout on the page.
    /// </summary>
    public interface IPrinter : IPrintWriterFormatted, IPrintCalculator
    {
    }
}
