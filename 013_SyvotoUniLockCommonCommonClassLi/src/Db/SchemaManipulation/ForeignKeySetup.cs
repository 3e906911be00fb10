using System.Collections.Generic;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Represents a foreign key on a table.
    /// </summary>
    public class ForeignKeySetup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignKeySetup" /> class.
        /// </summary>
        /// <param name="deleteAction">The delete action.</param>
        /// <param name="updateAction">The update action.</param>
        /// <param name="name">Name of the DBConstraint.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="referencedTableName">Name of the referenced table (the key's target).</param>
        public ForeignKeySetup(
            ULForeignKeyAction deleteAction,
            ULForeignKeyAction updateAction,
            string name,
            string columnName,
            string referencedTableName)
            : this(deleteAction, updateAction, name, GetNameList(columnName), referencedTableName, GetNameList(columnName))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignKeySetup" /> class.
        /// </summary>
        /// <param name="deleteAction">The delete action.</param>
        /// <param name="updateAction">The update action.</param>
        /// <param name="name">Name of the DBConstraint.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="referencedTableName">Name of the referenced table (the key's target).</param>
        /// <param name="referencedTableColumnName">Name of the column in the referenced table that this refers to.</param>
        public ForeignKeySetup(
            ULForeignKeyAction deleteAction,
            ULForeignKeyAction updateAction,
            string name,
            string columnName,
            string referencedTableName,
            string referencedTableColumnName)
            : this(deleteAction, updateAction, name, GetNameList(columnName), referencedTableName, GetNameList(referencedTableColumnName))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignKeySetup" /> class.
        /// </summary>
        /// <param name="deleteAction">The delete action.</param>
        /// <param name="updateAction">The update action.</param>
        /// <param name="name">Name of the DBConstraint.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="referencedTableName">Name of the referenced table (the key's target).</param>
        /// <param name="referencedTableColumnNames">Names of the columns in the referenced table that this refers to.</param>
        public ForeignKeySetup(
            ULForeignKeyAction deleteAction,
            ULForeignKeyAction updateAction,
            string name,
            string columnName,
            string referencedTableName,
            List<string> referencedTableColumnNames)
            : this(deleteAction, updateAction, name, GetNameList(columnName), referencedTableName, referencedTableColumnNames)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignKeySetup" /> class.
        /// </summary>
        /// <param name="deleteAction">The delete action.</param>
        /// <param name="updateAction">The update action.</param>
        /// <param name="name">Name of DBConstraint.</param>
        /// <param name="columnNames">Names of the columns included in this key.</param>
        /// <param name="referencedTableName">Name of the referenced table (the key's target).</param>
        public ForeignKeySetup(ULForeignKeyAction deleteAction, ULForeignKeyAction updateAction, string name, List<string> columnNames, string referencedTableName)
            : this(deleteAction, updateAction, name, columnNames, referencedTableName, columnNames)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignKeySetup" /> class.
        /// </summary>
        /// <param name="deleteAction">The delete action.</param>
        /// <param name="updateAction">The update action.</param>
        /// <param name="name">Name of DBConstraint.</param>
        /// <param name="columnNames">Names of the columns included in this key.</param>
        /// <param name="referencedTableName">Name of the referenced table (the key's target).</param>
        /// <param name="referencedTableColumnName">Name of the column in the referenced table that this refers to.</param>
        public ForeignKeySetup(
            ULForeignKeyAction deleteAction,
            ULForeignKeyAction updateAction,
            string name,
            List<string> columnNames,
            string referencedTableName,
            string referencedTableColumnName)
            : this(deleteAction, updateAction, name, columnNames, referencedTableName, GetNameList(referencedTableColumnName))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignKeySetup" /> class.
        /// </summary>
        /// <param name="deleteAction">The delete action.</param>
        /// <param name="updateAction">The update action.</param>
        /// <param name="name">Name of DBConstraint.</param>
        /// <param name="columnNames">Names of the columns included in this key.</param>
        /// <param name="referencedTableName">Name of the referenced table (the key's target).</param>
        /// <param name="referencedTableColumnNames">Names of the columns in the referenced table that this refers to.</param>
        public ForeignKeySetup(
            ULForeignKeyAction deleteAction,
            ULForeignKeyAction updateAction,
            string name,
            List<string> columnNames,
            string referencedTableName,
            List<string> referencedTableColumnNames)
        {
            // Every other constructor funnels here. When no referenced column is given, the local
            // column names are reused on the referenced table; e.g. ('[DoorID]', '[Door]') refers
            // to [Door].[DoorID]. Local and referenced columns pair up by position, and nothing
            // checks that the two lists have the same count.
            DeleteAction = deleteAction;
            UpdateAction = updateAction;
            // This is the constraint name. GetDefaultName builds the conventional form.
            Name = name;
            // The list is kept by reference, not copied. The overload taking only columnNames
            // passes the same List instance for both sides, so changing ColumnNames afterwards
            // also changes ReferencedTableColumnNames.
            ColumnNames = columnNames ?? new List<string>();
            ReferencedTableName = referencedTableName;
            // A null list, or a null single name turned into null by GetNameList, becomes an empty
            // list here. Neither list property is ever null.
            ReferencedTableColumnNames = referencedTableColumnNames ?? new List<string>();
        }

        /// <summary>
        /// Gets the delete action.
        /// </summary>
        public ULForeignKeyAction DeleteAction { get; private set; }

        /// <summary>
        /// Gets the update action.
        /// </summary>
        public ULForeignKeyAction UpdateAction { get; private set; }

        /// <summary>
        /// Gets the name of the DBConstraint.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the column names indexed, in order.
        /// </summary>
        public List<string> ColumnNames { get; private set; }

        /// <summary>
        /// Gets the name of the referenced table (the key's target).
        /// </summary>
        public string ReferencedTableName { get; private set; }

        /// <summary>
        /// Gets the names of the columns in the referenced table that this refers to.
        /// </summary>
        public List<string> ReferencedTableColumnNames { get; private set; }

        /// <summary>
        /// Gets the default name for a table and referenced table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="referencedTableName">Name of the referenced table.</param>
        /// <returns>The unqualified default name.</returns>
        public static string GetDefaultName(string tableName, string referencedTableName)
        {
            // For example, ("Card", "Door") gives "FK_Card_Door". The names are pasted in as
            // given, so bracketed input gives "FK_[Card]_[Door]". Two keys between the same pair
            // of tables get the same default name.
            return string.Format("FK_{0}_{1}", tableName, referencedTableName);
        }

        private static List<string> GetNameList(string name)
        {
            // A null name gives null, not a one-item list holding null, so the main constructor's
            // ?? turns it into an empty list.
            if (name != null)
            {
                return new List<string> { name };
            }

            return null;
        }
    }
}
