namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    /// <summary>
    /// Defines how an empty line from client side is handled.
    /// An empty line might have all columns blank, or all text columns blank.
    /// </summary>
    public enum EmptyLineBehavior
    {
        /// <summary>
        /// No text columns or check box columns in client, causes normal/standard handling
        /// </summary>
        NoColumns,
        /// <summary>
        /// All relevant columns are blank
        /// </summary>
        EmptyColumn,
        /// <summary>
        /// Columns exists an have values, text line will be printed
        /// </summary>
        Ignore,
        /// <summary>
        /// Columns exists and are all blank, empty line does not produce a line when printed
        /// </summary>
        EndOfFile
    }
}
