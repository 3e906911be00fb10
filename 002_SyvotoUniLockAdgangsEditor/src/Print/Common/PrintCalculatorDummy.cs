/*
 * Implements IPrintCalculator so that every query reports room left, which means callers never
 * break to a new page.
 */
using System.Drawing.Printing;

namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public class PrintCalculatorDummy : IPrintCalculator
    {
        public bool LineSpaceAvailable(bool bold = false)
        {
            return true;
        }

        public bool HasRoomForLines(int numberOfLinesWanted, bool bold = false)
        {
            return true;
        }
    }
}
