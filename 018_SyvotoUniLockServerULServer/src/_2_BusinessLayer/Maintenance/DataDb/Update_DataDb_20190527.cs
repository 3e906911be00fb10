/*
 * Reshapes three setup tables in place. First, rows of _FeltVisningsNavne whose Culture is other
 * than 1 or 2 are deleted. Then, for each table, the primary key is dropped, columns are altered,
 * dropped or renamed, the table is renamed, and a new primary key is added. Each new key is
 * created only after the rename, so its default name is built from the new table name. No
 * existence checks are made, so every step expects the old layout.
 */
using Syvoto.SharedLibrary.Sql;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190527 : DataDbUpdate
    {
        private const string TablePersonMasterFieldNamingDk = "_FeltVisningsNavne";
        private const string TablePersonMasterFieldNamingUk = "PersonMasterFieldNaming";

        private const string TablePersonSearchNameSetupDk = "_NavnefeltUdfyldning";
        private const string TablePersonSearchNameSetupUk = "PersonSearchNameSetup";

        private const string TablePersonPicturePathSetupOld = "PictureFolderName";
        private const string TablePersonPicturePathSetupNew = "PersonPicturePathSetup";

        private const string ColumnCategory = "VisningsKategori";
        private const string ColumnCulture = "Culture";

        private const string ColumnFieldNumberDk = "FeltNr";
        private const string ColumnFieldNumberUk = "FieldNumber";

        private const string ColumnFieldNameDk = "VisningsNavn";
        private const string ColumnFieldNameUk = "FieldName";

        private const string ColumnOid = "OID";
        private const string ColumnNameDk = "Navn";
        private const string ColumnCreatedDk = "Oprettet";
        private const string ColumnChangedDk = "Aendret";

        private const string ColumnMasterDataFieldNumberDk = "StamdataFeltNr";
        private const string ColumnMasterDataFieldNumberUk = "MasterDataFieldNumber";

        public override void Execute()
        {
            //TableFieldNames field number and field name renaming
            var columnRenamings = new List<ColumnRenaming>
            {
                new ColumnRenaming(ColumnFieldNumberDk, ColumnFieldNumberUk),
                new ColumnRenaming(ColumnFieldNameDk, ColumnFieldNameUk)
            };

            // Builds the NOT IN condition as text and deletes the matching rows before any schema
            // change, so only rows with Culture 1 or 2 reach the new composite key.
            var condConditionCult = SqlCondition.Get(SqlCompareCondition.NotIn(ColumnCulture, 1, 2)).Condition;
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TablePersonMasterFieldNamingDk, condConditionCult.ToString());

            SchemaManipulator.DropPrimaryKey(DatabaseType, TablePersonMasterFieldNamingDk);
            SchemaManipulator.DropColumns(DatabaseType, TablePersonMasterFieldNamingDk, ColumnCategory);
            // The renames run after VisningsKategori is dropped and before the table rename, so
            // they still address _FeltVisningsNavne by its old name.
            SchemaManipulator.RenameColumns(DatabaseType, TablePersonMasterFieldNamingDk, columnRenamings);

            SchemaManipulator.RenameTable(DatabaseType, TablePersonMasterFieldNamingDk, TablePersonMasterFieldNamingUk);

            // The new key spans Culture and FieldNumber, so each field number may appear once per
            // culture. Duplicate pairs left in the table would stop the key from being created.
            var pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TablePersonMasterFieldNamingUk), new[] { ColumnCulture, ColumnFieldNumberUk });
            SchemaManipulator.AddPrimaryKey(DatabaseType, TablePersonMasterFieldNamingUk, pk);

            // One alteration, OID to BigInt, is shared by the two later tables. It is applied to
            // each before that table gets its new OID primary key.
            var colAlter = new ColumnAlter(ColumnOid, ULDataType.BigInt, false);

            //TableSearchNameFields
            columnRenamings = new List<ColumnRenaming>
            {
                new ColumnRenaming(ColumnFieldNumberDk, ColumnFieldNumberUk),
                new ColumnRenaming(ColumnMasterDataFieldNumberDk, ColumnMasterDataFieldNumberUk)
            };

            SchemaManipulator.DropPrimaryKey(DatabaseType, TablePersonSearchNameSetupDk);
            SchemaManipulator.AlterColumns(DatabaseType, TablePersonSearchNameSetupDk, colAlter);
            // Navn, Oprettet and Aendret are dropped outright, so their data is lost. The same
            // three columns are also dropped from the picture path table below.
            SchemaManipulator.DropColumns(DatabaseType, TablePersonSearchNameSetupDk, ColumnNameDk, ColumnCreatedDk, ColumnChangedDk);
            SchemaManipulator.RenameColumns(DatabaseType, TablePersonSearchNameSetupDk, columnRenamings);

            SchemaManipulator.RenameTable(DatabaseType, TablePersonSearchNameSetupDk, TablePersonSearchNameSetupUk);

            pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TablePersonSearchNameSetupUk), ColumnOid);
            SchemaManipulator.AddPrimaryKey(DatabaseType, TablePersonSearchNameSetupUk, pk);

            //TablePersonPicturePathSetupOld
            SchemaManipulator.DropPrimaryKey(DatabaseType, TablePersonPicturePathSetupOld);
            SchemaManipulator.AlterColumns(DatabaseType, TablePersonPicturePathSetupOld, colAlter);
            SchemaManipulator.DropColumns(DatabaseType, TablePersonPicturePathSetupOld, ColumnNameDk, ColumnCreatedDk, ColumnChangedDk);
            // This reuses the renaming list built for the search name table, so FeltNr and
            // StamdataFeltNr are renamed here too.
            SchemaManipulator.RenameColumns(DatabaseType, TablePersonPicturePathSetupOld, columnRenamings);

            SchemaManipulator.RenameTable(DatabaseType, TablePersonPicturePathSetupOld, TablePersonPicturePathSetupNew);

            pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TablePersonPicturePathSetupNew), ColumnOid);
            SchemaManipulator.AddPrimaryKey(DatabaseType, TablePersonPicturePathSetupNew, pk);
        }
    }
}
