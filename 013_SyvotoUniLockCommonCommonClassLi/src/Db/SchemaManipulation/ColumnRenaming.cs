namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Represents a renaming of a column.
    /// </summary>
    public class ColumnRenaming
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnRenaming" /> class.
        /// </summary>
        /// <param name="oldName">The old name, as a full name but must be unqualified. For example '[oldColumnName]'.</param>
        /// <param name="newName">The new name, as a full name but must be unqualified. For example '[newColumnName]'.</param>
        public ColumnRenaming(string oldName, string newName)
        {
            // Both names are stored as given, with nothing checked. They should be bracketed and
            // unqualified, e.g. '[OldName]' and '[NewName]'.
            OldName = oldName;
            NewName = newName;
        }

        /// <summary>
        /// Gets the old name, as a full name but must be unqualified. For example '[oldColumnName]'.
        /// </summary>
        public string OldName { get; private set; }

        /// <summary>
        /// Gets the new name, as a full name but must be unqualified. For example '[newColumnName]'.
        /// </summary>
        public string NewName { get; private set; }
    }
}
