namespace Syvoto.UniLock.AdgangsEditor.Print {
    public interface IPrintCalculator {
        /// <summary>
        ///     Will return true if there is space for at least one more line
        /// </summary>
        bool LineSpaceAvailable(bool bold = false);
        /// <summary>
        /// Pass the same bold flag that the lines will be printed with, since it is part of the
        /// check.
        /// </summary>
        bool HasRoomForLines(int numberOfLinesWanted, bool bold = false);
    }
}
