namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Represents an alteration of an existing column.
    /// </summary>
    public class ColumnAlter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnAlter" /> class for a <see cref="ULDataType" /> change.
        /// </summary>
        /// <param name="name">The column name. Must be a full name, but unqualified. For example, '[TransactionID]'.</param>
        /// <param name="dataType">The new column data type.</param>
        public ColumnAlter(string name, ULDataType dataType)
            : this(name, dataType, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnAlter" /> class for a nullability change.
        /// </summary>
        /// <param name="name">The column name. Must be a full name, but unqualified. For example, '[TransactionID]'.</param>
        /// <param name="nullable"><c>True</c> to indicate that the column should now be nullable; otherwise <c>false</c> if it should no longer be nullable.</param>
        public ColumnAlter(string name, bool nullable)
            : this(name, null, nullable, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnAlter" /> class for a default value change.
        /// </summary>
        /// <param name="name">The column name. Must be a full name, but unqualified. For example, '[TransactionID]'.</param>
        /// <param name="defaultValue">
        /// <c>null</c> if the default value should be removed; otherwise a T-SQL literal which will be the new 
        /// default value.
        /// </param>
        public ColumnAlter(string name, string defaultValue)
            : this(name, null, null, defaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnAlter" /> class, 
        /// used when you need to change several properties of the column at once.
        /// </summary>
        /// <param name="name">The column name. Must be a full name, but unqualified. For example, '[TransactionID]'.</param>
        /// <param name="dataType">The new column data type.</param>
        /// <param name="nullable"><c>True</c> to indicate that the column should now be nullable; otherwise <c>false</c> if it should no longer be nullable.</param>
        /// <param name="defaultValue">
        /// <c>null</c> if the default value should be removed; otherwise a T-SQL literal which will be the new 
        /// default value.
        /// </param>
        public ColumnAlter(string name, ULDataType dataType = null, bool? nullable = null, string defaultValue = null)
        {
            // Every constructor ends up here. DataType and Nullable use null to mean "leave
            // unchanged". DefaultValue has no such marker: a type-only or nullability-only alter
            // stores the same null that the default-value constructor documents as removing the
            // default. A bare null second argument is ambiguous between the ULDataType and string
            // overloads, so cast it, e.g. (string)null, to remove a default.
            Name = name;
            DataType = dataType;
            // This is tri-state: true makes the column nullable, false makes it NOT NULL, and null
            // leaves it as it is.
            Nullable = nullable;
            // The value must already be a T-SQL literal, such as 0 or N'abc', not a raw .NET
            // value.
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// Gets the name of the column to be changed.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the new data type of the column. This is <c>null</c> to indicate no change should be made.
        /// </summary>
        public ULDataType DataType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the column should now be nullable. This is <c>null</c> to indicate no change should be
        /// made.
        /// </summary>
        public bool? Nullable { get; private set; }

        /// <summary>
        /// Gets the new default value, as a T-SQL literal.
        /// </summary>
        public string DefaultValue { get; private set; }
    }
}
