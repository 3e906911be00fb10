/*
 * Translates the library's own schema descriptions (UL data types, key actions, index types and
 * the column, index and foreign key setups) into SQL Server Management Objects and applies them to
 * a database through SMO. The conversion methods feed the builder methods, which create SMO
 * objects from setups and call Create, Drop, Rename or Alter on them. The Add methods skip null
 * entries and names that already exist, and the Drop and Rename methods skip names that are not
 * found, so these calls can be repeated without error. The alter flag decides whether the table's
 * pending changes are sent with Table.Alter at the end. CreateTable passes false everywhere
 * because it sends the table with Create and then creates each index and foreign key on its own.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
    {
    /// <summary>
    /// Holds no fields, so every call works only on the SMO objects passed in and nothing is shared
    /// between calls.
    /// </summary>
    public class SchemaManipulatorSmo:ISchemaManipulatorSmo
        {
        #region Conversions

        /// <summary>
        /// Any value other than Cascade, SetDefault or SetNull, including unknown enum values,
        /// becomes NoAction.
        /// </summary>
        public ForeignKeyAction ConvertForeignKeyAction(ULForeignKeyAction foreignKeyAction)
            {
            switch(foreignKeyAction)
                {
                case ULForeignKeyAction.Cascade:
                    return ForeignKeyAction.Cascade;
                case ULForeignKeyAction.SetDefault:
                    return ForeignKeyAction.SetDefault;
                case ULForeignKeyAction.SetNull:
                    return ForeignKeyAction.SetNull;

                default:
                    return ForeignKeyAction.NoAction;
                }
            }

        /// <summary>
        /// Only primary and unique keys carry over; anything else becomes None, which AddIndexes
        /// treats as a plain index that may take included columns.
        /// </summary>
        public IndexKeyType ConvertIndexKeyType(ULIndexKeyType indexKeyType)
            {
            switch(indexKeyType)
                {
                case ULIndexKeyType.DriPrimaryKey:
                    return IndexKeyType.DriPrimaryKey;

                case ULIndexKeyType.DriUniqueKey:
                    return IndexKeyType.DriUniqueKey;

                default:
                    return IndexKeyType.None;
                }
            }

        /// <summary>
        /// Returns null for any value not listed below; AddColumns then skips the column rather
        /// than creating it with no type.
        /// </summary>
        public DataType ConvertDataType(ULDataType dataType)
            {
            switch(dataType.DataType)
                {
                case ULSqlDataType.BigInt:
                    return DataType.BigInt;

                case ULSqlDataType.Binary:
                    return DataType.Binary(dataType.MaxLengthOrScale);

                case ULSqlDataType.Bit:
                    return DataType.Bit;

                case ULSqlDataType.Char:
                    return DataType.Char(dataType.MaxLengthOrScale);

                case ULSqlDataType.Date:
                    return DataType.Date;

                case ULSqlDataType.DateTime:
                    return DataType.DateTime;

                case ULSqlDataType.DateTime2:
                    return DataType.DateTime2(dataType.MaxLengthOrScale);

                case ULSqlDataType.DateTimeOffset:
                    return DataType.DateTimeOffset(dataType.MaxLengthOrScale);

                case ULSqlDataType.Decimal:
                    // MaxLengthOrScale is passed as the scale and Precision as the precision, so
                    // MaxLengthOrScale 2 with Precision 10 gives decimal(10,2).
                    return DataType.Decimal(dataType.MaxLengthOrScale,dataType.Precision);

                case ULSqlDataType.Float:
                    return DataType.Float;

                case ULSqlDataType.Geography:
                    return DataType.Geography;

                case ULSqlDataType.Geometry:
                    return DataType.Geometry;

                case ULSqlDataType.HierarchyId:
                    return DataType.HierarchyId;

                case ULSqlDataType.Image:
                    return DataType.Image;

                case ULSqlDataType.Int:
                    return DataType.Int;

                case ULSqlDataType.Money:
                    return DataType.Money;

                case ULSqlDataType.NChar:
                    return DataType.NChar(dataType.MaxLengthOrScale);

                case ULSqlDataType.NText:
                    return DataType.NText;

                case ULSqlDataType.Numeric:
                    return DataType.Numeric(dataType.MaxLengthOrScale,dataType.Precision);

                case ULSqlDataType.NVarChar:
                    return DataType.NVarChar(dataType.MaxLengthOrScale);

                case ULSqlDataType.NVarCharMax:
                    return DataType.NVarCharMax;

                case ULSqlDataType.Real:
                    return DataType.Real;

                case ULSqlDataType.SmallDateTime:
                    return DataType.SmallDateTime;

                case ULSqlDataType.SmallInt:
                    return DataType.SmallInt;

                case ULSqlDataType.SmallMoney:
                    return DataType.SmallMoney;

                case ULSqlDataType.SysName:
                    return DataType.SysName;

                case ULSqlDataType.Text:
                    return DataType.Text;

                case ULSqlDataType.Time:
                    return DataType.Time(dataType.MaxLengthOrScale);

                case ULSqlDataType.Timestamp:
                    return DataType.Timestamp;

                case ULSqlDataType.TinyInt:
                    return DataType.TinyInt;

                case ULSqlDataType.UniqueIdentifier:
                    return DataType.UniqueIdentifier;

                case ULSqlDataType.UserDefinedDataType:
                    // The three user-defined kinds are named by Type within Schema instead of by
                    // length.
                    return DataType.UserDefinedDataType(dataType.Type,dataType.Schema);

                case ULSqlDataType.UserDefinedTableType:
                    return DataType.UserDefinedTableType(dataType.Type,dataType.Schema);

                case ULSqlDataType.UserDefinedType:
                    return DataType.UserDefinedType(dataType.Type,dataType.Schema);

                case ULSqlDataType.VarBinary:
                    return DataType.VarBinary(dataType.MaxLengthOrScale);

                case ULSqlDataType.VarBinaryMax:
                    return DataType.VarBinaryMax;

                case ULSqlDataType.VarChar:
                    return DataType.VarChar(dataType.MaxLengthOrScale);

                case ULSqlDataType.VarCharMax:
                    return DataType.VarCharMax;

                case ULSqlDataType.Variant:
                    return DataType.Variant;

                case ULSqlDataType.Xml:
                    // For Xml, Type and Schema name the XML schema collection and its schema.
                    return DataType.Xml(dataType.Type,dataType.Schema);

                default:
                    return null;
                }
            }

        #endregion

        #region Table operations

        /// <summary>
        /// Looks the table up by name alone in the database's table collection.
        /// </summary>
        public bool ExistingTable(Database smoDatabase,string tableName)
            {
            return smoDatabase.Tables.Contains(tableName);
            }

        public Table CreateTable(Database smoDatabase,string tableName,IEnumerable<ColumnSetup> columnSetups)
            {
            // All CreateTable overloads end in the five-argument version; this one passes no index
            // setup.
            return CreateTable(smoDatabase,tableName,columnSetups, null);
            }

        public Table CreateTable(Database smoDatabase,string tableName,IEnumerable<ColumnSetup> columnSetups,IndexSetup indexSetup)
            {
            // An empty list means no foreign keys are added.
            return CreateTable(smoDatabase,tableName,columnSetups,indexSetup,new List<ForeignKeySetup>());
            }

        public Table CreateTable(Database smoDatabase,string tableName,IEnumerable<ColumnSetup> columnSetups,IndexSetup indexSetup,ForeignKeySetup foreignKeySetup)
            {
            // A null foreignKeySetup still lands in the list and is skipped later by
            // AddForeignKeys.
            return CreateTable(smoDatabase,tableName,columnSetups,indexSetup,new List<ForeignKeySetup>() {foreignKeySetup});
            }

        public Table CreateTable(Database smoDatabase,string tableName,IEnumerable<ColumnSetup> columnSetups,IndexSetup indexSetup,IEnumerable<ForeignKeySetup> foreignKeySetups)
            {
            // An existing table is returned as it is; the given columns, index and foreign keys
            // are then ignored.
            if(ExistingTable(smoDatabase,tableName)) return FindTable(smoDatabase,tableName,false);
            var smoTable = new Table(smoDatabase,tableName);

            // alter is false because the table is not yet on the server; Create below sends all
            // the columns in one statement.
            AddColumns(smoTable,false,columnSetups);
            // Must run before indexes and foreign keys, because those are created on the server
            // with their own Create calls and need the table to exist.
            smoTable.Create();

            if(indexSetup!=null) AddIndexes(smoTable,false,new List<IndexSetup>() {indexSetup});
            if(foreignKeySetups!=null) AddForeignKeys(smoTable,false,foreignKeySetups);

            return smoTable;
            }

        /// <summary>
        /// Does nothing when the names are invalid, when newName is already taken or when oldName
        /// is not found.
        /// </summary>
        public void RenameTable(Database smoDatabase,string oldName,string newName)
            {
            if(RenamingValid(oldName,newName) && !smoDatabase.Tables.Contains(newName))
                {
                var smoTable = FindTable(smoDatabase,oldName,false);

                if(smoTable!=null)
                    {
                    // After the rename each column's default constraint is dropped and re-added
                    // with the same text, and the final Alter sends the changes.
                    smoTable.Rename(newName);

                    //Add old default constraint to renamed column
                    foreach(Column smoColumn in smoTable.Columns)
                        UpdateDefaultConstraint(smoColumn);

                    smoTable.Alter();
                    }
                }
            }

        #endregion

        #region Column operations

        /// <summary>
        /// Like the other params overloads in this class, this one only forwards the array as a
        /// list.
        /// </summary>
        public void AddColumns(Table smoTable,bool alter,params ColumnSetup[] columnSetups)
            {
            AddColumns(smoTable,alter,columnSetups.ToList());
            }

        /// <summary>
        /// Null setups, unmapped data types and names that already exist are skipped without error.
        /// </summary>
        public void AddColumns(Table smoTable,bool alter,IEnumerable<ColumnSetup> columnSetups)
            {
            foreach(var columnSetup in columnSetups)
                {
                if(columnSetup==null)
                    continue;

                var dataType = ConvertDataType(columnSetup.DataType);

                //Column not created if data type is not set
                if(dataType==null)
                    continue;

                // The indexer yields null when no column has that name; an existing column is kept
                // unchanged and its setup ignored.
                var smoColumn = smoTable.Columns[columnSetup.Name];

                if(smoColumn!=null)
                    continue;

                smoColumn = new Column(smoTable,columnSetup.Name) {DataType = dataType,Nullable = columnSetup.Nullable};

                // Only null skips the default, so an empty string still creates a constraint; the
                // text is used as the SQL default expression.
                if(columnSetup.DefaultValue!=null)
                    smoColumn.AddDefaultConstraint().Text = columnSetup.DefaultValue;

                // Only the increment is set to 1; the seed keeps SMO's default.
                if(columnSetup.Identity)
                    {
                    smoColumn.Identity = true;
                    smoColumn.IdentityIncrement = 1;
                    }

                // A null or empty collation leaves the server default in place.
                if(!string.IsNullOrEmpty(columnSetup.Collation))
                    smoColumn.Collation = columnSetup.Collation;

                // The column joins the local collection only; it reaches the server through a
                // later Create or Alter.
                smoTable.Columns.Add(smoColumn);
                }

            // With alter false the caller must send the table itself, as CreateTable does with
            // Create.
            if(alter)
                smoTable.Alter();
            }

        public void RenameColumns(Table smoTable,bool alter,params ColumnRenaming[] columnRenaming)
            {
            RenameColumns(smoTable,alter,columnRenaming.ToList());
            }

        /// <summary>
        /// Null entries, invalid name pairs and old names that are not found are skipped.
        /// </summary>
        public void RenameColumns(Table smoTable,bool alter,IEnumerable<ColumnRenaming> columnsRenaming)
            {
            foreach(var columnRenaming in columnsRenaming)
                {
                if(columnRenaming==null)
                    continue;

                if(!RenamingValid(columnRenaming.OldName,columnRenaming.NewName))
                    continue;

                var smoColumn = smoTable.Columns[columnRenaming.OldName];

                if(smoColumn!=null)
                    {
                    smoColumn.Rename(columnRenaming.NewName);

                    //Add old default constraint to renamed column
                    UpdateDefaultConstraint(smoColumn);
                    }
                }

            if(alter)
                smoTable.Alter();
            }

        public void DropColumns(Table smoTable,bool alter,params string[] columnNames)
            {
            DropColumns(smoTable,alter,columnNames.ToList());
            }

        /// <summary>
        /// Null or empty names and names not found are skipped.
        /// </summary>
        public void DropColumns(Table smoTable,bool alter,IEnumerable<string> columnNames)
            {
            foreach(var columnName in columnNames)
                {
                if(string.IsNullOrEmpty(columnName))
                    continue;

                var smoColumn = smoTable.Columns[columnName];

                if(smoColumn!=null)
                    smoColumn.Drop();
                }

            if(alter)
                smoTable.Alter();
            }

        public void AlterColumns(Table smoTable,bool alter,params ColumnAlter[] columnsAlters)
            {
            AlterColumns(smoTable,alter,columnsAlters.ToList());
            }

        /// <summary>
        /// Only the fields that are set change: a null DataType, a Nullable without value or a null
        /// DefaultValue leave that part alone.
        /// </summary>
        public void AlterColumns(Table smoTable,bool alter,IEnumerable<ColumnAlter> columnsAlters)
            {
            foreach(var columnAlter in columnsAlters)
                {
                if(columnAlter==null)
                    continue;

                var smoColumn = smoTable.Columns[columnAlter.Name];

                if(smoColumn!=null)
                    {
                    if(columnAlter.DataType!=null)
                        smoColumn.DataType = ConvertDataType(columnAlter.DataType);

                    if(columnAlter.Nullable.HasValue)
                        smoColumn.Nullable = columnAlter.Nullable.Value;

                    if(columnAlter.DefaultValue!=null)
                        {
                        // A column has at most one default constraint, so any existing one is
                        // dropped before the new text is added.
                        smoColumn.DefaultConstraint?.Drop();
                        smoColumn.AddDefaultConstraint().Text = columnAlter.DefaultValue;
                        }

                    // Each changed column is altered by itself, so the table Alter below is not
                    // needed for these changes.
                    smoColumn.Alter();
                    }
                }

            if(alter)
                smoTable.Alter();
            }

        #endregion

        #region Index operations

        /// <summary>
        /// True when exactly one index on the table carries this name.
        /// </summary>
        public bool ExistingIndex(Table smoTable,string indexName)
            {
            return FindIndex(smoTable,indexName)!=null;
            }

        public void AddIndexes(Table smoTable,bool alter,params IndexSetup[] indexSetups)
            {
            AddIndexes(smoTable,alter,indexSetups.ToList());
            }

        /// <summary>
        /// Null setups and index names already on the table are skipped.
        /// </summary>
        public void AddIndexes(Table smoTable,bool alter,IEnumerable<IndexSetup> indexSetups)
            {
            foreach(var indexSetup in indexSetups)
                {
                if(indexSetup==null)
                    continue;

                if(FindIndex(smoTable,indexSetup.Name)!=null)
                    continue;

                var indexKeyType = ConvertIndexKeyType(indexSetup.IndexType);

                // Only primary keys are clustered; unique keys and plain indexes are created
                // nonclustered.
                var smoIndex = new Index(smoTable,indexSetup.Name)
                               {
                                   IsClustered = indexKeyType==IndexKeyType.DriPrimaryKey,
                                   IndexKeyType = indexKeyType
                               };

                // FillFactor and IsUnique are set only when given and otherwise keep SMO defaults.
                if(indexSetup.FillFactor.HasValue)
                    smoIndex.FillFactor = indexSetup.FillFactor.Value;

                if(indexSetup.IsUnique.HasValue)
                    smoIndex.IsUnique = indexSetup.IsUnique.Value;

                // Key columns follow the order of IndexedColumnNames, which sets the index key
                // order.
                foreach(var indexColumnName in indexSetup.IndexedColumnNames)
                    {
                    var smoColumn = new IndexedColumn(smoIndex,indexColumnName);
                    smoIndex.IndexedColumns.Add(smoColumn);
                    }

                // Included columns are added only to plain indexes; for primary and unique keys
                // IncludedColumnNames is ignored.
                if(indexKeyType==IndexKeyType.None)
                    foreach(var includeColumnName in indexSetup.IncludedColumnNames)
                        {
                        var smoColumn = new IndexedColumn(smoIndex,includeColumnName) {IsIncluded = true};
                        smoIndex.IndexedColumns.Add(smoColumn);
                        }

                smoIndex.IgnoreDuplicateKeys = false;

                // Each index is created on the server as soon as it is built, independent of the
                // alter flag.
                smoIndex.Create();
                }

            if(alter)
                smoTable.Alter();
            }

        /// <summary>
        /// Does nothing when the names are invalid or the index is not found.
        /// </summary>
        public void RenameIndex(Table smoTable,string oldName,string newName)
            {
            if(!RenamingValid(oldName,newName))
                return;

            var smoIndex = FindIndex(smoTable,oldName);

            smoIndex?.Rename(newName);
            }

        public void DropIndexes(Table smoTable,bool alter,params string[] indexNames)
            {
            DropIndexes(smoTable,alter,indexNames.ToList());
            }

        /// <summary>
        /// Null or empty names and indexes not found are skipped.
        /// </summary>
        public void DropIndexes(Table smoTable,bool alter,IEnumerable<string> indexNames)
            {
            foreach(var indexName in indexNames)
                {
                if(string.IsNullOrEmpty(indexName))
                    continue;

                var smoIndex = FindIndex(smoTable,indexName);

                smoIndex?.Drop();
                }

            if(alter)
                smoTable.Alter();
            }

        #endregion

        #region Primary key operations

        /// <summary>
        /// The setup goes through AddIndexes as its single entry, so key type and clustering follow
        /// its IndexType there, and an existing index with the same name makes this a no-op.
        /// </summary>
        public void AddPrimaryKey(Table smoTable,bool alter,PrimaryKeySetup primaryKeySetup)
            {
            AddIndexes(smoTable,alter,primaryKeySetup);
            }

        public void DropPrimaryKey(Table smoTable,bool alter)
            {
            // SingleOrDefault yields null when the table has no primary key, and the drop is then
            // skipped.
            var primaryKey = smoTable.Indexes.Cast<Index>().SingleOrDefault(pk => pk.IndexKeyType==IndexKeyType.DriPrimaryKey);

            primaryKey?.Drop();

            if(alter)
                smoTable.Alter();
            }

        #endregion

        #region Foreign key operations

        public bool ExistingForeignKey(Table smoTable,string foreignKeyName)
            {
            return FindForeignKey(smoTable,foreignKeyName)!=null;
            }

        public void AddForeignKeys(Table smoTable,bool alter,params ForeignKeySetup[] foreignKeySetups)
            {
            AddForeignKeys(smoTable,alter,foreignKeySetups.ToList());
            }

        /// <summary>
        /// Null setups, setups whose two column lists differ in length and names already on the
        /// table are skipped without error.
        /// </summary>
        public void AddForeignKeys(Table smoTable,bool alter,IEnumerable<ForeignKeySetup> foreignKeySetups)
            {
            foreach(var foreignKeySetup in foreignKeySetups)
                {
                if(foreignKeySetup==null)
                    continue;

                if(foreignKeySetup.ColumnNames.Count!=foreignKeySetup.ReferencedTableColumnNames.Count)
                    continue;

                if(FindForeignKey(smoTable,foreignKeySetup.Name)!=null)
                    continue;

                // The referenced table is always looked for in the dbo schema, whatever schema it
                // is actually in.
                var smoForeignKey = new ForeignKey(smoTable,foreignKeySetup.Name)
                                    {
                                        ReferencedTable = foreignKeySetup.ReferencedTableName,
                                        ReferencedTableSchema = "dbo",
                                        DeleteAction = ConvertForeignKeyAction(foreignKeySetup.DeleteAction),
                                        UpdateAction = ConvertForeignKeyAction(foreignKeySetup.UpdateAction)
                                    };

                // Columns pair by position: ColumnNames [A, B] with ReferencedTableColumnNames [X,
                // Y] gives A referencing X and B referencing Y.
                for(var i = 0;i<foreignKeySetup.ColumnNames.Count;i++)
                    {
                    var localColumnName = foreignKeySetup.ColumnNames[i];
                    var referencedColumnName = foreignKeySetup.ReferencedTableColumnNames[i];

                    var smoColumn = new ForeignKeyColumn(smoForeignKey,localColumnName,referencedColumnName);
                    smoForeignKey.Columns.Add(smoColumn);
                    }

                // Each key is created on the server as soon as it is built, independent of the
                // alter flag.
                smoForeignKey.Create();
                }

            if(alter)
                smoTable.Alter();
            }

        /// <summary>
        /// Does nothing when the names are invalid or the key is not found.
        /// </summary>
        public void RenameForeignKey(Table smoTable,string oldName,string newName)
            {
            if(!RenamingValid(oldName,newName))
                return;

            var smoForeignKey = FindForeignKey(smoTable,oldName);

            smoForeignKey?.Rename(newName);
            }

        public void DropForeignKeys(Table smoTable,bool alter,params string[] foreignKeyNames)
            {
            DropForeignKeys(smoTable,alter,foreignKeyNames.ToList());
            }

        /// <summary>
        /// Names with no matching key are skipped.
        /// </summary>
        public void DropForeignKeys(Table smoTable,bool alter,IEnumerable<string> foreignKeyNames)
            {
            foreach(var foreignKeyName in foreignKeyNames)
                {
                var smoForeignKey = FindForeignKey(smoTable,foreignKeyName);

                smoForeignKey?.Drop();
                }

            if(alter)
                smoTable.Alter();
            }

        #endregion

        #region Help methods

        /// <summary>
        /// With allowNew true it would return a new Table not yet on the server; every call in this
        /// class passes false and so gets null for a missing table.
        /// </summary>
        private static Table FindTable(Database smoDatabase,string tableName,bool allowNew)
            {
            if(smoDatabase.Tables.Contains(tableName))
                return smoDatabase.Tables[tableName];
            if(!allowNew)
                return null;
            return new Table(smoDatabase,tableName);
            }

        /// <summary>
        /// Names are compared with ==, which is ordinal and case-sensitive.
        /// </summary>
        private static Index FindIndex(Table smoTable,string indexName)
            {
            return smoTable.Indexes.Cast<Index>().SingleOrDefault(ix => ix.Name==indexName);
            }

        private static ForeignKey FindForeignKey(Table smoTable,string foreignKeyName)
            {
            return smoTable.ForeignKeys.Cast<ForeignKey>().SingleOrDefault(fk => fk.Name==foreignKeyName);
            }

        /// <summary>
        /// A rename counts only when both names are non-empty and differ; the comparison is
        /// case-sensitive, so renaming Id to ID is accepted.
        /// </summary>
        private static bool RenamingValid(string oldName,string newName)
            {
            if(string.IsNullOrEmpty(oldName))
                return false;
            if(string.IsNullOrEmpty(newName))
                return false;
            if(string.Equals(oldName,newName,StringComparison.InvariantCulture))
                return false;
            return true;
            }

        /// <summary>
        /// The text is read before Drop so the re-added constraint keeps the same expression; a
        /// column without a default is left alone.
        /// </summary>
        private static void UpdateDefaultConstraint(Column smoColumn)
            {
            if(smoColumn.DefaultConstraint!=null)
                {
                var defaultConstraint = smoColumn.DefaultConstraint.Text;

                smoColumn.DefaultConstraint.Drop();

                smoColumn.AddDefaultConstraint().Text = defaultConstraint;
                }
            }

        #endregion
        }
    }
