/*
 * Answers whether the page has room for one or more lines, optionally bold.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common {
    public interface IPrintCalculator {
        bool LineSpaceAvailable(bool bold = false);
        bool HasRoomForLines(int numberOfLinesWanted, bool bold = false);
    }
}
