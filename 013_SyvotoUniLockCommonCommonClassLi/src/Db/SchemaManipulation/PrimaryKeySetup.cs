using System.Collections.Generic;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Represents a primary key on a table.
    /// </summary>
    public class PrimaryKeySetup : IndexSetup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrimaryKeySetup" /> class for a one-column primary key.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="indexedColumnName">Name of the index column.</param>
        public PrimaryKeySetup(
            string name,
            string indexedColumnName)
            : this(name, GetNameList(indexedColumnName))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrimaryKeySetup" /> class for a multicolumn primary key.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="indexedColumnNames">Names of the index columns, in order.</param>
        public PrimaryKeySetup(
            string name,
            IEnumerable<string> indexedColumnNames)
            : base(name, ULIndexKeyType.DriPrimaryKey, indexedColumnNames, null, false)
        {
        }

        /// <summary>
        /// Gets the default name for a given unqualified table name.
        /// </summary>
        /// <param name="tableName">Name of the unqualified table.</param>
        /// <returns>The default name of the index or constraint.</returns>
        public static string GetDefaultName(string tableName)
        {
            // For example, "Card" gives "PK_Card", with no column suffix. Primary keys built by
            // this class never set a fill factor or included columns and store IsUnique as false;
            // the DriPrimaryKey type is what marks them.
            return string.Format("PK_{0}", tableName);
        }
    }
}
