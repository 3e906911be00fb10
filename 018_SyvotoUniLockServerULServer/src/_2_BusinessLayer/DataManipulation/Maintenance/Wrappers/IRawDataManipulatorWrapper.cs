using System.Collections.Generic;
using System.Data.Common;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Maintenance.Wrappers
{
    /// <summary>
    /// The raw data manipulator as the business layer calls it: failed results come back as
    /// DataManipulationException.
    /// </summary>
    public interface IRawDataManipulatorWrapper
    {
        UniLockDBResult GetSchema(out List<string> fields, DatabaseType databaseType, string tableName);

        UniLockDBResult GetRawReader(DatabaseType databaseType, string tableName, out DbDataReader reader, out List<string> fields);

        void DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause);

        void DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string identificationField, object identificationValue);

        void SaveProgramRevision(System.DateTime revision, DatabaseType databaseType, string tableName);

        void SaveDatabaseRevision(System.DateTime revision, DatabaseType databaseType, string tableName);

        void LoadDatabaseRevision(out System.DateTime revision, DatabaseType databaseType, string tableName);

        void SaveProgramVersion(int programVersion, DatabaseType databaseType, string tableName);

        void SaveProgramBuildNumber(int buildNumber, DatabaseType databaseType, string tableName);

        void LoadEnvironmentSetup(out IRawBaseTypeObject rawEnvironmentSetup, uint objectType, DatabaseType databaseType, string tableName);

        void LoadPicturePathSetup(out IRawBaseTypeObjects rawPicturePathSetups, uint objectType, DatabaseType databaseType, string tableName);

        void SavePicturePathSetup(IRawBaseTypeObjects rawPicturePathSetups, DatabaseType databaseType, string tableName);

        uint SaveLocalityConnection(IRawBaseTypeObject rawLocalityConnection, uint objectType, DatabaseType databaseType, string tableName);
    }
}
