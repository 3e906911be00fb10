/*
 * Rebuilds the License table of the Data database around a new layout while keeping its rows.
 * Execute first reads the license rows into memory and deletes them from the table. It then
 * renames three columns, makes LicenseNumber and LicenseKey non-null ints, adds a primary key over
 * that pair and adds an index on Active. Next it clears the Active flag on every active license
 * but one. Finally it writes each kept row back under the new column names, so the in-memory list
 * is the only carrier of license data between the delete and the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20191017 : DataDbUpdate
    {
        /// <summary>
        /// Object type code used both when loading the old rows and when building the new ones, so
        /// the rewritten rows carry the same type as the loaded ones.
        /// </summary>
        const uint ObjectTypeLicense = 46u;

        const string TableLicense = "License";

        /// <summary>
        /// Each old/new pair below is used twice: ModifyTable renames the column from the old name
        /// to the new one, and SaveLicenses reads the old name from a loaded row and writes the new
        /// one.
        /// </summary>
        const string ColumnOldNumberOfDaysLeft = "NumberOfDaysUsed";
        const string ColumnNewNumberOfDaysLeft = "NumberOfDaysLeft";

        const string ColumnOldDatabaseChangedNumber = "DatabaseChangeNumber";
        const string ColumnNewDatabaseChangedNumber = "DatabaseChangedNumber";

        const string ColumnOldLicenseChecksum = "LicenseCheck";
        const string ColumnNewLicenseChecksum = "LicenseChecksum";

        const string ColumnLicenseNumber = "LicenseNumber";
        const string ColumnLicenseKey = "LicenseKey";

        const string ColumnInstallDateTime = "InstallDateTime";
        const string ColumnLicenseChangedDate = "LicenseChangedDate";

        const string ColumnIsDemo = "IsDemo";
        const string ColumnDemoStartDate = "DemoStartDate";
        const string ColumnDemoLastDateUsed = "DemoLastDateUsed";

        const string ColumnActive = "Active";

        /// <summary>
        /// The order is fixed: rows must be read before they are deleted and the table is altered,
        /// flags are changed in memory only, and saving comes last because it reads the schema
        /// produced by ModifyTable.
        /// </summary>
        public override void Execute()
        {
            IRawBaseTypeObjects rawOldLicenses;

            // Load and delete old licenses.
            LoadLicenses(out rawOldLicenses);

            // Modify License table.
            ModifyTable();

            // Deactivate licenses.
            DeactivateLicenses(ref rawOldLicenses);

            // Save Licenses.
            SaveLicenses(rawOldLicenses);
        }

        /// <summary>
        /// Keeps one license active. Rows whose Active value is not exactly true, including null,
        /// are left alone. The rest sort demo licenses first (IsDemo descending), then by
        /// LicenseChangedDate ascending, and all but the last are set inactive. Example: active
        /// demo A, product B changed earlier and product C changed later give the order A, B, C, so
        /// A and B are cleared and C stays active. The list holds the same row objects as
        /// rawOldLicenses, so the cleared flags reach SaveLicenses.
        /// </summary>
        static void DeactivateLicenses(ref IRawBaseTypeObjects rawOldLicenses)
        {
            // Find first active product license.
            var activeOldLicenses = rawOldLicenses.
                Where(l => Equals(l[ColumnActive], true)). // Only get active licenses in sorting.
                OrderByDescending(l => l[ColumnIsDemo]).
                ThenBy(l => l[ColumnLicenseChangedDate]).ToList();

            if (activeOldLicenses.Any())
            {
                // Make all active licenses in-active except for the most recent (non-demo, most recent)
                // product license.
                for (var licIndex = 0; licIndex < activeOldLicenses.Count - 1; ++licIndex) // Skip most recent licence.
                    activeOldLicenses[licIndex][ColumnActive] = false; // Diasble license.
            }
        }

        /// <summary>
        /// The delete runs right after the load and before ModifyTable, so from here until
        /// SaveLicenses the license data exists only in rawOldLicenses.
        /// </summary>
        void LoadLicenses(out IRawBaseTypeObjects rawOldLicenses)
        {
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawOldLicenses, ObjectTypeLicense, DatabaseType, TableLicense);
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TableLicense, string.Empty);
        }

        /// <summary>
        /// Applies the schema changes in this order: column renames, then the type change, then the
        /// primary key, then the index on Active.
        /// </summary>
        void ModifyTable()
        {
            // Rename columns.
            var columnRenus = new List<ColumnRenaming>()
            {
                new ColumnRenaming(ColumnOldDatabaseChangedNumber, ColumnNewDatabaseChangedNumber),
                new ColumnRenaming(ColumnOldLicenseChecksum, ColumnNewLicenseChecksum),
                new ColumnRenaming(ColumnOldNumberOfDaysLeft, ColumnNewNumberOfDaysLeft)
            };
            SchemaManipulator.RenameColumns(DatabaseType, TableLicense, columnRenus);

            // Alter columns.
            var columnAlters = new List<ColumnAlter>()
            {
                new ColumnAlter(ColumnLicenseNumber, ULDataType.Int, false),
                new ColumnAlter(ColumnLicenseKey, ULDataType.Int, false)
            };
            // Both columns become Int, with false as the third argument; the save step replaces
            // nulls with 0 to match. A primary key needs non-null columns, so this alter has to
            // run before AddPrimaryKey.
            SchemaManipulator.AlterColumns(DatabaseType, TableLicense, columnAlters);


            // Add primary key.
            var newPrimKey = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableLicense),
                new List<string>() { ColumnLicenseNumber, ColumnLicenseKey });

            SchemaManipulator.AddPrimaryKey(DatabaseType, TableLicense, newPrimKey);

            // Add index on 'Active'.
            var newIndex = new IndexSetup(IndexSetup.GetDefaultName(TableLicense, false),
                ULIndexKeyType.Default,
                ColumnActive);
            
            SchemaManipulator.AddIndexes(DatabaseType, TableLicense, newIndex);
        }

        /// <summary>
        /// Must run after ModifyTable, because the schema read here is what gives each new row the
        /// renamed columns and the altered key columns.
        /// </summary>
        void SaveLicenses(IRawBaseTypeObjects rawOldLicenses)
        {
            // Create license schema to use in conversion
            RawDataLayerWrapped.GetSchema(out var newSchema, DatabaseType, TableLicense);

            // Convert old licenses to new products and save.
            foreach (var oldLicense in rawOldLicenses)
            {
                // Only the columns listed here are copied. A null LicenseNumber or LicenseKey
                // becomes 0 because both are now non-null key columns. Active carries whatever
                // DeactivateLicenses left in the row.
                var newLicense = new RawBaseTypeObject(ObjectTypeLicense, newSchema)
                {
                    [ColumnNewDatabaseChangedNumber] = oldLicense[ColumnOldDatabaseChangedNumber], // Rename DatabaseChangeNumber.
                    [ColumnNewLicenseChecksum] = oldLicense[ColumnOldLicenseChecksum], // Rename LicenseCheck.
                    [ColumnNewNumberOfDaysLeft] = oldLicense[ColumnOldNumberOfDaysLeft], // Rename NumberOfDaysUsed.

                    [ColumnLicenseNumber] = oldLicense[ColumnLicenseNumber] ?? 0, // Make sure columns are not null.
                    [ColumnLicenseKey] = oldLicense[ColumnLicenseKey] ?? 0, // Make sure columns are not null.

                    [ColumnInstallDateTime] = oldLicense[ColumnInstallDateTime],
                    [ColumnLicenseChangedDate] = oldLicense[ColumnLicenseChangedDate],

                    [ColumnIsDemo] = oldLicense[ColumnIsDemo],
                    [ColumnDemoStartDate] = oldLicense[ColumnDemoStartDate],
                    [ColumnDemoLastDateUsed] = oldLicense[ColumnDemoLastDateUsed],

                    [ColumnActive] = oldLicense[ColumnActive]
                };

                // Save new license.
                RawDataLayerWrapped.SaveBaseTypeObject(newLicense, DatabaseType, TableLicense);
            }
        }
    }
}
