/*
 * Enumerates four options for how an empty line is treated.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print {
    public enum EmptyLineBehavior {
        NoColumns,
        EmptyColumn,
        Ignore,
        EndOfFile
    }
}
