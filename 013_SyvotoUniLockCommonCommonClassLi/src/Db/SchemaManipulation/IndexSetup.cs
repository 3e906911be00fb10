using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Represents an index or primary key on a table.
    /// </summary>
    public class IndexSetup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IndexSetup" /> class for a one-column index.
        /// </summary>
        /// <param name="name">Name of the index.</param>
        /// <param name="indexType">Type of the index.</param>
        /// <param name="indexedColumnName">Name of the column to be indexed, as a full and unqualfied name. For example '[columnName]'.</param>
        /// <param name="fillFactor">The fill factor.</param>
        /// <param name="isUnique">If set to <c>true</c> then the index will be marked as unique; else it will be non-unique.</param>
        public IndexSetup(string name, ULIndexKeyType indexType, string indexedColumnName, byte? fillFactor = null, bool? isUnique = false)
            : this(name, indexType, GetNameList(indexedColumnName), new List<string>(), fillFactor, isUnique)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexSetup" /> class for a one-column index.
        /// </summary>
        /// <param name="name">Name of the index.</param>
        /// <param name="indexType">Type of the index.</param>
        /// <param name="indexedColumnName">Name of the column to be indexed, as a full and unqualfied name. For example '[columnName]'.</param>
        /// <param name="includedColumnName">Name of a column to be included in the index, as a full and unqualfied name. For example '[columnName]'.</param>
        /// <param name="fillFactor">The fill factor.</param>
        /// <param name="isUnique">If set to <c>true</c> then the index will be marked as unique; else it will be non-unique.</param>
        public IndexSetup(string name, ULIndexKeyType indexType, string indexedColumnName, string includedColumnName, byte? fillFactor = null, bool? isUnique = false)
            : this(name, indexType, GetNameList(indexedColumnName), GetNameList(includedColumnName), fillFactor, isUnique)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexSetup" /> class for a one-column index.
        /// </summary>
        /// <param name="name">Name of the index.</param>
        /// <param name="indexType">Type of the index.</param>
        /// <param name="indexedColumnName">Name of the column to be indexed, as a full and unqualfied name. For example '[columnName]'.</param>
        /// <param name="includedColumnNames">Names of columns to be included in the index, as a full and unqualfied name. For example '[columnName]'.</param>
        /// <param name="fillFactor">The fill factor.</param>
        /// <param name="isUnique">If set to <c>true</c> then the index will be marked as unique; else it will be non-unique.</param>
        public IndexSetup(string name, ULIndexKeyType indexType, string indexedColumnName, IEnumerable<string> includedColumnNames, byte? fillFactor = null, bool? isUnique = false)
            : this(name, indexType, GetNameList(indexedColumnName), includedColumnNames, fillFactor, isUnique)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexSetup" /> class for a multicolumn index.
        /// </summary>
        /// <param name="name">Name of the index.</param>
        /// <param name="indexType">Type of the index.</param>
        /// <param name="indexedColumnNames">Names of the columns to be indexed, as full and unqualfied names.</param>
        /// <param name="fillFactor">The fill factor.</param>
        /// <param name="isUnique">If set to <c>true</c> then the index will be marked as unique; else it will be non-unique.</param>
        public IndexSetup(string name, ULIndexKeyType indexType, IEnumerable<string> indexedColumnNames, byte? fillFactor = null, bool? isUnique = false)
            : this(name, indexType, indexedColumnNames, new List<string>(), fillFactor, isUnique)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexSetup" /> class for a multicolumn index.
        /// </summary>
        /// <param name="name">Name of the index.</param>
        /// <param name="indexType">Type of the index.</param>
        /// <param name="indexedColumnNames">Names of the columns to be indexed, as full and unqualfied names.</param>
        /// <param name="includedColumnName">Name of a column to be included in the index, as a full and unqualfied name. For example '[columnName]'.</param>
        /// <param name="fillFactor">The fill factor.</param>
        /// <param name="isUnique">If set to <c>true</c> then the index will be marked as unique; else it will be non-unique.</param>
        public IndexSetup(string name, ULIndexKeyType indexType, IEnumerable<string> indexedColumnNames, string includedColumnName, byte? fillFactor = null, bool? isUnique = false)
            : this(name, indexType, indexedColumnNames, GetNameList(includedColumnName), fillFactor, isUnique)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexSetup" /> class for a multicolumn index.
        /// </summary>
        /// <param name="name">Name of the index.</param>
        /// <param name="indexType">Type of the index.</param>
        /// <param name="indexedColumnNames">Names of the columns to be indexed, as full and unqualfied names.</param>
        /// <param name="includedColumnNames">Names of columns to be included in the index, as a full and unqualfied name. For example '[columnName]'.</param>
        /// <param name="fillFactor">The fill factor.</param>
        /// <param name="isUnique">If set to <c>true</c> then the index will be marked as unique; else it will be non-unique.</param>
        public IndexSetup(string name, ULIndexKeyType indexType, IEnumerable<string> indexedColumnNames, IEnumerable<string> includedColumnNames, byte? fillFactor = null, bool? isUnique = false)
        {
            // Every other constructor funnels here. A bare null for the included-column argument
            // is ambiguous between the string, IEnumerable<string> and byte? overloads. Cast it,
            // or leave it out.
            Name = name;
            IndexType = indexType;
            // Null becomes an empty list, so IndexedColumnNames is never null. The sequence is
            // stored by reference: later changes to the caller's collection show up here, and a
            // lazy query is re-enumerated on each use.
            IndexedColumnNames = indexedColumnNames ?? new List<string>();
            // Same rule as the indexed columns: never null, stored by reference.
            IncludedColumnNames = includedColumnNames ?? new List<string>();
            // Null leaves the fill factor to the server. Nothing here checks the range: a byte
            // allows up to 255, while SQL Server accepts 0 to 100.
            FillFactor = fillFactor;
            // Every overload defaults this to false. Null is stored only when a caller passes it
            // explicitly.
            IsUnique = isUnique;
        }

        /// <summary>
        /// Gets the name of the index or constraint.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the type of the index.
        /// </summary>
        public ULIndexKeyType IndexType { get; private set; }

        /// <summary>
        /// Gets the columns names indexed, each in order.
        /// </summary>
        public IEnumerable<string> IndexedColumnNames { get; private set; }

        /// <summary>
        /// Gets the names of columns included in the index, which are then only accessible and not searchable, filterable, or sortable.
        /// </summary>
        public IEnumerable<string> IncludedColumnNames { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the index key columns are to be uniquely indexed.
        /// </summary>
        public bool? IsUnique { get; private set; }

        /// <summary>
        /// Gets the fill factor at which to create the index; this is the percentage to which each leaf-level page
        /// of the index is filled when it is created.
        /// </summary>
        public byte? FillFactor { get; private set; }

        /// <summary>
        /// Gets the default name for a given unqualified table name.
        /// </summary>
        /// <param name="tableName">Name of the unqualified table.</param>
        /// <param name="isUnique">If set to <c>true</c> then this is a unique constraint; else a non-unique index.</param>
        /// <returns>The default name of the index or constraint.</returns>
        public static string GetDefaultName(string tableName, bool isUnique = false)
        {
            // For example, "Card" gives "IX_Card", or "UX_Card" when unique. Pass the table name
            // unbracketed, because it is pasted in as given.
            return string.Format(isUnique ? "UX_{0}" : "IX_{0}", tableName);
        }

        /// <summary>
        /// Gets the default name for a given unqualified table name.
        /// </summary>
        /// <param name="tableName">Name of the unqualified table.</param>
        /// <param name="columnName">Name of a column to include in the name.</param>
        /// <param name="isUnique">If set to <c>true</c> then this is a unique constraint; else a non-unique index.</param>
        /// <returns>The default name of the index or constraint.</returns>
        public static string GetDefaultName(string tableName, string columnName, bool isUnique = false)
        {
            // There is no separator: ("Card", "DoorID") gives "IX_CardDoorID". Two indexes of the
            // same uniqueness on the same table and column get the same name.
            return GetDefaultName(tableName, isUnique) + columnName;
        }

        /// <summary>
        /// Gets the default name for a given unqualified table name.
        /// </summary>
        /// <param name="tableName">Name of the unqualified table.</param>
        /// <param name="columnName">Name of a column to include in the name.</param>
        /// <param name="isUnique">If set to <c>true</c> then this is a unique constraint; else a non-unique index.</param>
        /// <returns>The default name of the index or constraint.</returns>
        public static string GetDefaultNameWithUnderscore(string tableName, string columnName, bool isUnique = false)
        {
            // ("Card", "DoorID") gives "IX_Card_DoorID", which differs from GetDefaultName for the
            // same inputs. Dropping or finding an index by name must use the form it was created
            // with.
            return GetDefaultName(tableName, isUnique) + "_" + columnName;
        }

        /// <summary>
        /// Converts a single name into an enumeration.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>An enumeration of names which contains the name.</returns>
        protected static IEnumerable<string> GetNameList(string name)
        {
            // A null name gives null rather than a list holding null, so the main constructor sees
            // no columns. PrimaryKeySetup relies on this too, which is why it is protected.
            if (name != null)
            {
                return new List<string> { name };
            }

            return null;
        }
    }
}
