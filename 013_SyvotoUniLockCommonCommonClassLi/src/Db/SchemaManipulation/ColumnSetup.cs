namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Represents a column to be created.
    /// </summary>
    public class ColumnSetup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnSetup" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">The T-SQL data type.</param>
        /// <param name="nullable"><c>True</c> to indicate that T-SQL NULL values can be inserted into the column. This is set by default.</param>
        /// <param name="identity">If set to <c>true</c> then this is an identity column.</param>
        /// <param name="defaultValue">T-SQL literal to be used as the default value for the column.</param>
        /// <param name="collation">Specific collation to use on the column. This is specified by T-SQL collation name.</param>
        public ColumnSetup(
            string name,
            ULDataType dataType,
            bool nullable = true,
            bool identity = false,
            string defaultValue = null,
            string collation = null)
        {
            // No value is checked or copied here. The name and the T-SQL literals are stored as
            // given.
            Name = name;
            DataType = dataType;
            // Nullable defaults to true, so a NOT NULL column must pass false explicitly.
            Nullable = nullable;
            // Identity does not turn Nullable off. SQL Server rejects a nullable identity column,
            // so pass nullable: false together with identity: true.
            Identity = identity;
            DefaultValue = defaultValue;
            // A null collation leaves the column on the database default. Otherwise this must be a
            // T-SQL collation name such as Latin1_General_CI_AS.
            Collation = collation;
        }

        /// <summary>
        /// Gets the name to give the column.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the data type of the column.
        /// </summary>
        public ULDataType DataType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [nullable].
        /// </summary>
        public bool Nullable { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [identity].
        /// </summary>
        public bool Identity { get; private set; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        public string DefaultValue { get; private set; }

        /// <summary>
        /// Gets the collation.
        /// </summary>
        public string Collation { get; private set; }
    }
}
